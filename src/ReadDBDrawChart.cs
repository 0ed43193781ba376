/*
 * Reads the SQLite database at config.dbPath and turns its contents into application data and a
 * chart. readInfo loads key/value settings from energy_param into an EnergyParam and the rows of
 * energy_sensor into a caller-supplied list. readOldestDt and readNewestDt find the earliest and
 * latest energy_history timestamps with a nonzero ch1_amps_avg for the configured sensor address.
 * readDBDrawChart queries one sensor's history over a time range and rebuilds chart1's title, area
 * and series from it. Each method opens and disposes its own connection, writes results through
 * ref parameters and reports failure through ErrorReason rather than by throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting ;
using System.Drawing ;
using System.Data.SQLite;
using System.Data.Common;

namespace EleCon
{
  class ReadDBDrawChart
  {
    /// <summary>
    /// Gates only the SQL text and per-row reading logs in readDBDrawChart; the column dumps in the
    /// other read loops print regardless of this flag.
    /// </summary>
    private static bool ReadDBDrawChart_DEBUG_LOG = false;
    /// <summary>
    /// Result of each public method here: an SQLite CantOpen failure maps to NoSuchFile, and any
    /// other caught exception maps to Other.
    /// </summary>
    public enum ErrorReason
    {
      OK,//0
      NoSuchFile,// since 1, 
      Other,// since 2
    }
    /// <summary>
    /// argEnergyParam is assigned only after the energy_param query completes, so a failure there
    /// leaves the caller's object untouched. A failure during the sensor query can leave
    /// argEnergySensorList cleared or partly filled.
    /// </summary>
    public ErrorReason readInfo(MainForm parent, Config config, ref EnergyParam argEnergyParam, ref List<EnergySensor> argEnergySensorList)
    {
      string strPath = config.dbPath;
      //
      //DB接続
      using (SQLiteConnection sqliteConn = new SQLiteConnection("Data Source = " + strPath))
      {
        using (SQLiteCommand cmdSelect = new SQLiteCommand())
        {
          try
          {
            // Starts from the default constructor, so any key absent from the table stays 0 or an
            // empty string.
            EnergyParam energyParam = new EnergyParam();
            sqliteConn.Open();
            cmdSelect.Connection = sqliteConn;
            //----------
            //
            cmdSelect.CommandText = "SELECT * FROM energy_param";
            using (SQLiteDataReader reader = cmdSelect.ExecuteReader())
            {
              while (reader.Read())
              {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                  System.Console.WriteLine(string.Format("[{0}] {1} ", i, reader[i].ToString()));
                }
                // Rows are key/value pairs: column 0 is matched case-insensitively by lowering it,
                // and rows with unrecognised keys are skipped. If a key appears twice, the later
                // row wins.
                string key = reader[0].ToString().ToLower();
                if (key.Equals("first_run"))
                {
                  // uint.Parse throws on an empty, negative or non-numeric value; the generic
                  // catch below turns that into ErrorReason.Other.
                  energyParam.first_run = uint.Parse(reader[1].ToString());
                }
                else if (key.Equals("supply_voltage"))
                {
                  energyParam.supply_voltage = uint.Parse(reader[1].ToString());
                }
                else if (key.Equals("ghg_factor"))
                {
                  energyParam.ghg_factor = uint.Parse(reader[1].ToString());
                }
                else if (key.Equals("currency_symbol"))
                {
                  energyParam.currency_symbol = reader[1].ToString();
                }
              }
            }
            argEnergyParam = energyParam;

            //----------
            // センサ接続情報
            //
            cmdSelect.CommandText = "SELECT * FROM energy_sensor";
            using (SQLiteDataReader reader = cmdSelect.ExecuteReader())
            {
              // Cleared only once this query has started, so the list keeps its old contents if
              // opening the connection or the first query fails.
              argEnergySensorList.Clear();
              while (reader.Read())
              {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                  System.Console.WriteLine(string.Format("[{0}] {1} ", i, reader[i].ToString()));
                }
                // Columns are taken by position: 0 and 2 are parsed as uint, 1 and 3 are kept as
                // text, and all four are passed in that order to the EnergySensor constructor.
                argEnergySensorList.Add(new EnergySensor(uint.Parse(reader[0].ToString()), reader[1].ToString(), uint.Parse(reader[2].ToString()), reader[3].ToString()));
              }
            }
          }
          catch (System.Data.SQLite.SQLiteException e)
          {
            System.Console.Write(e.ToString());
            if (e.ResultCode == System.Data.SQLite.SQLiteErrorCode.CantOpen)// Unable to open the database file
            {
              return ErrorReason.NoSuchFile;
            }
            return ErrorReason.Other;
          }
          catch (Exception e)
          {
            System.Console.Write(e.ToString());
            return ErrorReason.Other;
          }
          return ErrorReason.OK;
        }
      }
    }
    /// <summary>
    /// Finds the earliest dt in energy_history with a nonzero ch1_amps_avg for config.sensorAddr.
    /// oldestDt is first set to five minutes before now, so that value is what the caller keeps
    /// whenever the query fails.
    /// </summary>
    public ErrorReason readOldestDt(MainForm parent, Config config, ref DateTime oldestDt)
    {
      string strPath = config.dbPath;
      //
      oldestDt = DateTime.Now.AddMinutes(-5);
      //
      //DB接続
      using (SQLiteConnection sqliteConn = new SQLiteConnection("Data Source = " + strPath))
      {
        using (SQLiteCommand cmdSelect = new SQLiteCommand())
        {
          try
          {
            sqliteConn.Open();
            cmdSelect.Connection = sqliteConn;
            //
            cmdSelect.CommandText = "SELECT MIN(dt) FROM energy_history WHERE ch1_amps_avg <> 0 AND addr = @addr";
            // The address is bound as a parameter in its string form rather than spliced into the
            // SQL text.
            cmdSelect.Parameters.AddWithValue("@addr", string.Format("{0}", config.sensorAddr));
            using (SQLiteDataReader reader = cmdSelect.ExecuteReader())
            {
              while (reader.Read())
              {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                  System.Console.WriteLine(string.Format("[{0}] {1} ", i, reader[i].ToString()));
                }
                // MIN over no matching rows still yields one row holding NULL. Its text is empty,
                // so Convert.ToDateTime throws a FormatException, and the method returns Other
                // with the fallback still in place.
                oldestDt = Convert.ToDateTime(reader[0].ToString());
                System.Console.WriteLine("oldestDT " + oldestDt.ToString());
                // Only one row is read, as the aggregate query returns a single row.
                break;
              }
            }
          }
          catch (System.Data.SQLite.SQLiteException e)
          {
            System.Console.Write(e.ToString());
            if (e.ResultCode == System.Data.SQLite.SQLiteErrorCode.CantOpen)// Unable to open the database file
            {
              return ErrorReason.NoSuchFile;
            }
            return ErrorReason.Other;
          }
          catch (Exception e)
          {
            System.Console.Write(e.ToString());
            return ErrorReason.Other;
          }
          return ErrorReason.OK;
        }
      }
    }
    /// <summary>
    /// Works like readOldestDt but takes MAX(dt), and the fallback left in newestDt is the current
    /// time.
    /// </summary>
    public ErrorReason readNewestDt(MainForm parent, Config config, ref DateTime newestDt)
    {
      string strPath = config.dbPath;
      //
      newestDt = System.DateTime.Now;
      //
      //DB接続
      using (SQLiteConnection sqliteConn = new SQLiteConnection("Data Source = " + strPath))
      {
        using (SQLiteCommand cmdSelect = new SQLiteCommand())
        {
          try
          {
            sqliteConn.Open();
            cmdSelect.Connection = sqliteConn;
            //
            cmdSelect.CommandText = "SELECT MAX(dt) FROM energy_history WHERE ch1_amps_avg <> 0 AND addr = @addr";
            cmdSelect.Parameters.AddWithValue("@addr", string.Format("{0}", config.sensorAddr));
            using (SQLiteDataReader reader = cmdSelect.ExecuteReader())
            {
              while (reader.Read())
              {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                  System.Console.WriteLine(string.Format("[{0}] {1} ", i, reader[i].ToString()));
                }
                newestDt = Convert.ToDateTime(reader[0].ToString());
                System.Console.WriteLine("newestDt " + newestDt.ToString());
                break;
              }
            }
          }
          catch (System.Data.SQLite.SQLiteException e)
          {
            System.Console.Write(e.ToString());
            if (e.ResultCode == System.Data.SQLite.SQLiteErrorCode.CantOpen)// Unable to open the database file
            {
              return ErrorReason.NoSuchFile;
            }
            return ErrorReason.Other;
          }
          catch (Exception e)
          {
            System.Console.Write(e.ToString());
            return ErrorReason.Other;
          }
          return ErrorReason.OK;
        }
      }
    }

    //
    public ErrorReason readDBDrawChart(MainForm parent, Config config, ref Chart chart1, ref DateTime dtBegin, ref DateTime dtEnd, bool rangeFlg, ref DateTime lastUpdate)
    {
      // Plots config.sensorAddr's readings of the selected kind between dtBegin and dtEnd,
      // together with a moving average, and replaces chart1's title, area and series. With
      // rangeFlg false the range is the last 60 minutes, and on success dtBegin and dtEnd are
      // rewritten to the first and last positive reading found. lastUpdate receives the time the
      // rows finished loading. parent stays disabled for the whole run and is re-enabled on every
      // return path.
      string strPath = config.dbPath;
      //
      parent.Enabled = false;
      //
      //
      dtBegin = dtBegin.AddSeconds(-dtBegin.Second);
      // Seconds and milliseconds are stripped from both ends so they fall on whole minutes, e.g.
      // 10:23:47.512 becomes 10:23:00.000.
      dtEnd = dtEnd.AddSeconds(-dtEnd.Second);
      dtBegin = dtBegin.AddMilliseconds(-dtBegin.Millisecond);
      dtEnd = dtEnd.AddMilliseconds(-dtEnd.Millisecond);


      // Fallback bounds for the default range: if no reading is positive they never move, and the
      // axis and the returned range collapse to these start-up times.
      DateTime tmpDtMin = System.DateTime.Now;
      DateTime tmpDtMax = System.DateTime.Now;
      //
      // 未設定であれば、直近の60min
      // 
      if (rangeFlg == false)
      {
        // Assigned after the truncation above, so the default window keeps the current seconds;
        // the SQL bounds below still widen it to whole minutes.
        dtBegin = System.DateTime.Now.AddMinutes(-60);
        dtEnd = System.DateTime.Now;
      }
      //
      //DB接続
      using (SQLiteConnection sqliteConn = new SQLiteConnection("Data Source = " + strPath))
      {
        using (SQLiteCommand cmdSelect = new SQLiteCommand())
        {
          try
          {
            sqliteConn.Open();
            cmdSelect.Connection = sqliteConn;
            //
            /* chart1の初期化 */
            Series ampSeries = new Series(Config.kindText[(int)parent.config.kind]);
            // Points flagged IsEmpty are drawn with the dashed red EmptyPointStyle, which marks
            // the stretches padded at either end of the range.
            ampSeries.Color = Color.FromArgb(128, Color.SkyBlue);
            ampSeries.BorderColor = Color.Blue;
            ampSeries.ChartType = SeriesChartType.Area;
            ampSeries.MarkerStyle = MarkerStyle.Star4;
            ampSeries.MarkerSize = 2;
            ampSeries.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dash;
            ampSeries.EmptyPointStyle.Color = Color.FromArgb(128, Color.Red);
            ampSeries.EmptyPointStyle.BorderColor = Color.Red;
            //
            // date as x labbel
            //
            ampSeries.XValueType = ChartValueType.DateTime;

            /* chart1の初期化 */
            Series ampSeries2 = new Series(Config.kindText[(int)parent.config.kind] + "移動平均");
            // The moving-average line is always added to the chart, but it gets no points until
            // the window has filled.
            ampSeries2.Color = Color.FromArgb(128, Color.Green);
            ampSeries2.BorderColor = Color.Empty;
            ampSeries2.ChartType = SeriesChartType.Line;
            ampSeries2.MarkerStyle = MarkerStyle.None;
            // date as x labbel
            ampSeries2.XValueType = ChartValueType.DateTime;
            // Window length is one slot per ten minutes of range, e.g. a 60 minute range gives 6
            // slots. A range under ten minutes gets 1 slot, so its average is each reading itself.
            int ampSize2 = Math.Max(1, (int)((dtEnd - dtBegin).TotalMinutes/10));
            // Ring buffer for the moving average; slots not yet written stay 0.
            double[] aArray = new double[ampSize2];
            // a is the slot last written. It is incremented before each store, so the first value
            // lands in slot 1, not 0, unless the window has a single slot.
            int a = 0;
            for (int i = 0; i < ampSize2; i++)
            {
              aArray[i] = 0;
            }
            // Set once the ring wraps, i.e. at the ampSize2-th value. E.g. with 6 slots, values 1
            // to 5 fill slots 1 to 5 and the 6th wraps to slot 0, so the first averaged point is
            // plotted at the 6th reading.
            bool aFlg = false;
            //
            //
            bool uruikeiFlg = false;
            // Running-sum series on the secondary Y axis; uruikeiFlg is false, so it is neither
            // filled nor added to the chart.
            Series uruikeiSeries = new Series(Config.kindText[(int)parent.config.kind] + "累積");
            uruikeiSeries.Color = Color.FromArgb(255, Color.Purple);
            uruikeiSeries.BorderColor = Color.Purple;
            uruikeiSeries.ChartType = SeriesChartType.Line;
            uruikeiSeries.MarkerStyle = MarkerStyle.None;
            uruikeiSeries.XValueType = ChartValueType.DateTime;
            uruikeiSeries.YAxisType = AxisType.Secondary;
            double uruikeiValue = 0.0;
            //
            //
            bool lpfFlg = false;
            // Weighted-filter series; lpfFlg is false, so the tap setup, the filtering and this
            // series are all skipped.
            Series lpfSeries = new Series(Config.kindText[(int)parent.config.kind] + "LPF");
            lpfSeries.Color = Color.FromArgb(255, Color.Violet);
            lpfSeries.BorderColor = Color.Purple;
            lpfSeries.ChartType = SeriesChartType.Line;
            lpfSeries.MarkerStyle = MarkerStyle.None;
            // date as x labbel
            lpfSeries.XValueType = ChartValueType.DateTime;
            //
            int lpfTaps = (int)((dtEnd - dtBegin).TotalMinutes / 10);
            // lpfTuneCounter indexes the next write into lpfSampleArray, a ring of lpfTaps samples
            // sized like the average window but without its minimum of 1.
            int lpfTuneCounter = 0;
            double[] lpfSampleArray = new double[lpfTaps];
            double[] lpfTapArray = new double[lpfTaps];
            double delta = 0.5;
            if (lpfFlg == true)
            {
              //
              // 1
              // 1/2 + 1/4 + 1/8 + 1/16 ...
              //
              for (int i = 0; i < lpfTaps; i++)
              {
                lpfSampleArray[i] = 0;
                System.Console.WriteLine("aArray[" + i + "] = " + delta);
                // Tap i gets weight 0.5^(i+1), giving 0.5, 0.25, 0.125 and so on, so n taps sum to
                // 1 - 0.5^n; e.g. 6 taps sum to 63/64.
                lpfTapArray[i] = delta;
                delta *= 0.5;
              }
            }
            //
            string sql = "SELECT CAST(ch1_amps_avg as real), CAST(ch1_kw_avg as real), cost, dt from energy_history WHERE addr = @addr";
            cmdSelect.Parameters.AddWithValue("@addr", string.Format("{0}", config.sensorAddr));
            // Date bounds are inserted as text, the start at second 00 and the end at second 59,
            // so the whole last minute is included. E.g. a 10:00 to 11:00 range matches dt from
            // 10:00:00 through 11:00:59.
            sql += " AND '" + dtBegin.ToString("yyyy-MM-dd HH:mm:00") + "' <= dt AND dt <= '" + dtEnd.ToString("yyyy-MM-dd HH:mm:59") + "'";
            // Ascending order matters: skipping the leading zeros, the moving average, the running
            // sum and the min/max tracking all assume rows arrive oldest first.
            sql += " ORDER BY dt ASC";
            if (ReadDBDrawChart_DEBUG_LOG)System.Console.WriteLine("sql " + sql);
            cmdSelect.CommandText = sql;
            //
            //
            //
            bool first = true;
            using (SQLiteDataReader reader = cmdSelect.ExecuteReader())
            {
              while (reader.Read())
              {
                // Lets the form process pending messages during a long read while parent is
                // disabled.
                Application.DoEvents();
                //
                DateTime dtX = Convert.ToDateTime(reader[3].ToString());
                // The query casts these columns to real, so unboxing to double works; a NULL value
                // does not unbox and ends in the generic catch as Other.
                double amp = ((double)reader[0]) * 60.0;
                double kw = ((double)reader[1]) * 0.001;// kw
                if (ReadDBDrawChart_DEBUG_LOG)
                {
                  System.Console.WriteLine(
                    string.Format("{0} AmpAve {1}, KwAve {2},",
                    dtX, amp, kw));
                }
                //
                //
                // reading
                //
                double value = 0.0;
                // Any kind other than Amp or Kwh leaves value at 0, so no row passes the positive
                // check below and nothing is plotted.
                if (parent.config.kind == Config.Kind.Amp)
                {
                  value = amp;
                }
                else if (parent.config.kind == Config.Kind.Kwh)
                {
                  value = kw;
                }
                //
                if (value > 0)
                {
                  // Rows before the first positive value are skipped entirely; from then on every
                  // row is plotted, zeros included.
                  if (first == true)
                  {
                    first = false;
                    tmpDtMin = dtX;
                    // If data starts more than a minute after dtBegin, an empty point at dtBegin
                    // pads the gap so the series reaches the start of the range.
                    if (tmpDtMin > dtBegin.AddMinutes(1))
                    {
                      int index = ampSeries.Points.AddXY(dtBegin, 0);
                      ampSeries.Points[index].IsEmpty = true;
                    }
                  }
                  // tmpDtMax follows only positive readings, so trailing zeros are plotted but not
                  // counted in the default range.
                  tmpDtMax = dtX;
                }
                if (first == false)
                {
                  ampSeries.Points.AddXY(dtX, value);
                  if ((++a) >= ampSize2)
                  {
                    aFlg = true;
                    a = 0;
                  }
                  // Overwrites the oldest slot. The total is always divided by the full window
                  // size, so the average reflects only real data once aFlg is set.
                  aArray[a] = value;
                  double total = 0;
                  for (int i = 0; i < ampSize2; i++)
                  {
                    total += aArray[i];
                  }
                  double ave = total / ampSize2;
                  if (aFlg == true)
                  {
                    ampSeries2.Points.AddXY(dtX, ave);
                  }
                  if (uruikeiFlg == true)
                  {
                    uruikeiValue += value;
                    uruikeiSeries.Points.AddXY(dtX, uruikeiValue);
                  }
                  if (lpfFlg == true)
                  {
                    lpfSampleArray[lpfTuneCounter] = value;
                    // lpf
                    double lpfValue = 0;
                    for (int i = 0; i < lpfTaps; i++)
                    {
                      // i = 0 reads the sample just written, which gets the largest weight, and
                      // higher i walks back through older samples. E.g. with 4 taps and counter 1,
                      // the indices read are 1, 0, 3, 2.
                      lpfValue += lpfSampleArray[(lpfTuneCounter + lpfTaps - i) % lpfTaps] * lpfTapArray[i];
                    }
                    lpfTuneCounter = (lpfTuneCounter + 1) % lpfTaps;
                    lpfSeries.Points.AddXY(dtX, lpfValue);
                  }
                }
              }
              //
              lastUpdate = System.DateTime.Now;
              chart1.Titles.Clear();
              chart1.Titles.Add("センサーアドレス " + config.sensorAddr + "  データ取得日時 " + lastUpdate.ToString("yyyy年MM月dd日(dddd) HH時mm分ss秒"));
              //
              /* 軸の設定 */
              // X軸
              ChartArea area = new ChartArea();
              area.AxisX.Title = "日時";
              area.AxisX.TitleFont = new Font("Arial", 12);
              // Y軸
              area.AxisY.Title = Config.kindText[(int)parent.config.kind];
              area.AxisY.TitleFont = new Font("Arial", 12);
              // A chosen range fixes the X axis to that range; otherwise the axis spans the first
              // to the last positive reading.
              if (rangeFlg == true)
              {
                area.AxisX.Minimum = dtBegin.ToOADate();
                // 59秒はだめ
                dtEnd = dtEnd.AddSeconds(-dtEnd.Second);
                area.AxisX.Maximum = dtEnd.ToOADate();
              }
              else
              {
                area.AxisX.Minimum = tmpDtMin.ToOADate();
                area.AxisX.Maximum = tmpDtMax.ToOADate();
              }
              area.AxisX.LabelStyle.Format = "yyyy" + Environment.NewLine
                                                    + "M/d" + Environment.NewLine
                                                  + "HH:mm ";
              //
              area.AxisX.IsLabelAutoFit = false;// feels worse 

              // Labels and the major grid step in minutes, with the number of intervals left to
              // vary automatically.
              area.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
              area.AxisX.IntervalType = DateTimeIntervalType.Minutes;
              area.AxisX.IntervalOffset = 0;
              // https://stackoverflow.com/questions/12054042/wpf-chart-gridline-alignment/12062584#12062584
              area.AxisX.MajorGrid.IntervalType = DateTimeIntervalType.Minutes;
              area.AxisX.MinorGrid.Enabled = false;
              // The chart area is rebuilt from scratch on each call rather than edited.
              chart1.ChartAreas.Clear();
              chart1.ChartAreas.Add(area);
              
              // workaround
              // The end of period data update was troble since it can accept the newly added point.
              // This trick is adding some transparent data as a virtual end of period/days/weeks/... index.
              if (rangeFlg == true && tmpDtMax.AddMinutes(1) < dtEnd)
              {
                // Mirrors the start padding: when the last positive reading is more than a minute
                // before dtEnd, an empty point at dtEnd stretches the series to the end of the
                // range.
                int index = ampSeries.Points.AddXY(dtEnd, 0);
                ampSeries.Points[index].IsEmpty = true;
              }
            }

            sqliteConn.Close();
            if (rangeFlg == false)
            {
              // Only for the default range, the actual data span is returned to the caller through
              // the ref parameters.
              dtBegin = tmpDtMin;
              dtEnd = tmpDtMax;
            }
            // Series are swapped only after the read loop and the axis setup succeed, so an
            // exception before this point leaves the previous series in place while the title and
            // area may already be replaced.
            chart1.Series.Clear();
            chart1.Series.Add(ampSeries);
            chart1.Series.Add(ampSeries2);
            if (uruikeiFlg == true)
            {
              chart1.Series.Add(uruikeiSeries);
            }
            if (lpfFlg == true)
            {
              chart1.Series.Add(lpfSeries);
            }
          }
          catch (System.Data.SQLite.SQLiteException e)
          {
            System.Console.Write(e.ToString());
            if (e.ResultCode == System.Data.SQLite.SQLiteErrorCode.CantOpen)// Unable to open the database file
            {
              // Each exit re-enables parent, since it was disabled at the start of the method.
              parent.Enabled = true;

              return ErrorReason.NoSuchFile;
            }
            parent.Enabled = true;

            return ErrorReason.Other;
          }
          catch (Exception e)
          {
            System.Console.Write(e.ToString());
            parent.Enabled = true;

            return ErrorReason.Other;
          }
          parent.Enabled = true;

          return ErrorReason.OK;
        }
      }
    }
  }
}
