/*
 * Defines plain data holders for the program's settings: a sensor record, the application
 * configuration and a tariff record. Config's public properties carry the saved settings, while
 * kindText and configPath are marked XmlIgnore, which keeps them out of XML serialization.
 * TariffSetting clamps each date part as it is assigned. Its year setters read the date pickers on
 * MainForm.mainForm, so that form must exist before any tariff year is set, including through the
 * constructor.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;

namespace EleCon
{
    /// <summary>
    /// エネルギーモニター
    /// </summary>
    internal class EnergySensor
    {
        public uint addr { get; set; }
        public string name { get; set; }
        public uint model { get; set; }
        public string tariff_uid { get; set; }

        /// <summary>
        /// Fills every member, so a default sensor has zero numbers and empty, never null, strings.
        /// </summary>
        public EnergySensor()
        {
            this.addr = 0;
            this.name = String.Empty;
            this.model = 0;
            this.tariff_uid = String.Empty;
        }

        public EnergySensor(uint addr, string name, uint model, string tariff_uid)
        {
            this.addr = addr;
            this.name = name;
            this.model = model;
            this.tariff_uid = tariff_uid;
        }
    }

    /// <summary>
    /// 設定情報
    /// </summary>
    public class Config
    {
        /// <summary>
        /// 単位の文字列データ
        /// </summary>
        [XmlIgnore]
        public static string[] kindText = new[] { "アンペア", "KWH" };

        /// <summary>
        /// 単位の列挙型
        /// </summary>
        public enum Kind { Amp = 0, Kwh }

        /// <summary>
        /// 設定ファイルのパス
        /// </summary>
        [XmlIgnore]
        public string configPath;

        /// <summary>
        /// エネルギーのＳＱＬＩＴＥファイルのパス
        /// </summary>
        public string dbPath { get; set; }

        /// <summary>
        /// 計測の単位（アンペア、ＫＷＨ）
        /// </summary>
        public Kind kind { get; set; }

        /// <summary>
        /// グラフの表示期間の始め
        /// </summary>
        public DateTime dtBegin { get; set; }

        /// <summary>
        /// グラフの表示期間の終わり
        /// </summary>
        public DateTime dtEnd { get; set; }

        /// <summary>
        /// グラフのデータを自動更新するか
        /// </summary>
        public bool autoUpdate { get; set; }

        /// <summary>
        /// グラフが新しい日時に追加されたらスクロールさせるか
        /// </summary>
        public bool autoScroll { get; set; }

        /// <summary>
        /// センサーの固有ＩＤ
        /// </summary>
        public uint sensorAddr { get; set; }

        public Config()
        {
            // The path depends on the current working directory when the object is built, joined
            // with a backslash. For example, directory C:\Work and title T give C:\Work\T.xml.
            this.configPath = Directory.GetCurrentDirectory() + @"\" + MainForm.MyTitle() + @".xml";
            this.dbPath = "";
            this.kind = Kind.Amp;
            // The default window is roughly the last 24 hours. DateTime.Now is read twice, so the
            // span can exceed one day by the time between the two reads.
            this.dtBegin = DateTime.Now.AddDays(-1);
            this.dtEnd = DateTime.Now;
            this.autoUpdate = false;
            this.autoScroll = false;
            this.sensorAddr = 0;
        }
    }

    /// <summary>
    /// 使用料金情報
    /// </summary>
    internal class TariffSetting
    {
        /// <summary>
        /// These backing fields start at 0 when the parameterless constructor is used, because the
        /// clamping setters are bypassed. mm1 or dd1 can therefore be 0 even though the setters
        /// never store values below 1.
        /// </summary>
        private int _yyyy1;
        private int _mm1;
        private int _dd1;
        private int _yyyy2;
        private int _mm2;
        private int _dd2;
        public string name { get; set; }

        public int yyyy1
        {
            get { return this._yyyy1; }
            set
            {
                // Clamps the year to the range from the begin picker's MinDate year to the end
                // picker's MaxDate year. It reads MainForm.mainForm on every assignment, so a null
                // form throws NullReferenceException.
                if (value < MainForm.mainForm.dateTimePickerBegin.MinDate.Year)
                    this._yyyy1 = MainForm.mainForm.dateTimePickerBegin.MinDate.Year;
                else if (value > MainForm.mainForm.dateTimePickerEnd.MaxDate.Year)
                    this._yyyy1 = MainForm.mainForm.dateTimePickerEnd.MaxDate.Year;
                else
                    this._yyyy1 = value;
            }
        }

        public int mm1
        {
            get { return this._mm1; }
            set
            {
                // Out-of-range months are clamped rather than rejected: 0 becomes 1 and 13 becomes
                // 12.
                if (value < 1)
                    this._mm1 = 1;
                else if (value > 12)
                    this._mm1 = 12;
                else
                    this._mm1 = value;
            }
        }

        public int dd1
        {
            get { return this._dd1; }
            set
            {
                // The day is clamped only to 1..31, without regard to the month, so mm1 = 2 with
                // dd1 = 31 is kept as is.
                if (value < 1)
                    this._dd1 = 1;
                else if (value > 31)
                    this._dd1 = 31;
                else
                    this._dd1 = value;
            }
        }

        public int yyyy2
        {
            get { return this._yyyy2; }
            set
            {
                // Follows the same year clamping as yyyy1. Nothing here requires the second date
                // to fall after the first.
                if (value < MainForm.mainForm.dateTimePickerBegin.MinDate.Year)
                    this._yyyy2 = MainForm.mainForm.dateTimePickerBegin.MinDate.Year;
                else if (value > MainForm.mainForm.dateTimePickerEnd.MaxDate.Year)
                    this._yyyy2 = MainForm.mainForm.dateTimePickerEnd.MaxDate.Year;
                else
                    this._yyyy2 = value;
            }
        }

        public int mm2
        {
            get { return this._mm2; }
            set
            {
                // Months are clamped the same way as mm1, with no check against yyyy2 or dd2.
                if (value < 1)
                    this._mm2 = 1;
                else if (value > 12)
                    this._mm2 = 12;
                else
                    this._mm2 = value;
            }
        }

        public int dd2
        {
            get { return this._dd2; }
            set
            {
                // Days are clamped the same way as dd1, so an impossible date such as the 31st of
                // a 30-day month is kept.
                if (value < 1)
                    this._dd2 = 1;
                else if (value > 31)
                    this._dd2 = 31;
                else
                    this._dd2 = value;
            }
        }

        /// <summary>
        /// The cost values and kWh limits are stored unchecked. No ordering between cost1kWhUpper
        /// and cost2kWhUpper, and no sign on any cost, is enforced here.
        /// </summary>
        public double costBase { get; set; }
        public double cost1 { get; set; }
        public int cost1kWhUpper { get; set; }
        public double cost2 { get; set; }
        public int cost2kWhUpper { get; set; }
        public double cost3 { get; set; }
        public double costAdd { get; set; }
        public double costSub { get; set; }

        /// <summary>
        /// Leaves every number at 0 and name null, and skips all clamping.
        /// </summary>
        public TariffSetting()
        {
        }

        public TariffSetting(string name, int yyyy1, int mm1, int dd1, int yyyy2, int mm2, int dd2,
                        double costBase, double cost1, int cost1kWhUpper, double cost2, int cost2kWhUpper, double cost3, double costAdd, double costSub)
        {
            this.name = name;
            // Assigns through the properties rather than the fields, so the arguments are clamped.
            // For example, an mm1 of 14 is stored as 12 and a dd1 of 0 as 1.
            this.yyyy1 = yyyy1;
            this.mm1 = mm1;
            this.dd1 = dd1;
            this.yyyy2 = yyyy2;
            this.mm2 = mm2;
            this.dd2 = dd2;
            this.costBase = costBase;
            this.cost1 = cost1;
            this.cost1kWhUpper = cost1kWhUpper;
            this.cost2 = cost2;
            this.cost2kWhUpper = cost2kWhUpper;
            this.cost3 = cost3;
            this.costAdd = costAdd;
            this.costSub = costSub;
        }
    }

}
