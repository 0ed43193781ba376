/*
 * Holds four settings (first_run, supply_voltage, ghg_factor, currency_symbol) that readInfo fills
 * from energy_param rows; the parameterless constructor zeroes the numbers and empties the text,
 * and the other sets all four.
 */
namespace EleCon
{
  class EnergyParam
  {
    public uint first_run { set; get; }
    public uint supply_voltage { set; get; }
    public uint ghg_factor { set; get; }
    public string currency_symbol { set; get; }

    public EnergyParam()
    {
      first_run = 0;
      supply_voltage = 0;
      ghg_factor = 0;
      currency_symbol = string.Empty;
    }
    public EnergyParam( uint first_run, uint supply_voltage, uint ghg_factor, string currency_symbol)
    {
      this.first_run = first_run;
      this.supply_voltage = supply_voltage;
      this.ghg_factor = ghg_factor;
      this.currency_symbol = currency_symbol;
    }
  }
}
