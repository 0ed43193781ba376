/*
 * Lets the user pick a time window, reads data for it through ReadDBDrawChart, draws it into
 * chart1 and keeps the settings in an XML file. The preset, pan, zoom, mouse, key, combo box and
 * timer handlers only set the two date pickers and then call
 * buttonReadRangeAndDraw.PerformClick(), so every redraw runs through
 * buttonReadDBAndDrawChart_Click. That handler passes config, the chart, the two dates and
 * lastUpdate to ReadDBDrawChart, copies the adjusted dates back into the pickers and config, and
 * saves config. MainForm_Load must run first. Its initializing flag stops redraws, and some saves,
 * while it sets up the controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using System.Drawing.Printing;

namespace EleCon
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Shared settings object. readConfig replaces it at load, and the settings dialog replaces
        /// it when the user presses OK.
        /// </summary>
        public Config config = new Config();

        /// <summary>
        /// Set in the constructor, so it holds the most recently constructed form.
        /// </summary>
        public static MainForm mainForm = null;

        public MainForm()
        {
            InitializeComponent();
            mainForm = this;
            // The wheel handler is attached to the form rather than the chart, so
            // chart1_MouseWheel uses mouseOnChart to act only while the pointer is over the chart.
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(chart1_MouseWheel); 
        }

        /// <summary>
        /// Reads AssemblyTitleAttribute. The result is used in the window title, error captions and
        /// the settings file name.
        /// </summary>
        public static string MyTitle()
        {
            // Title
            return ((AssemblyTitleAttribute)System.Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute))).Title;
        }

        public static string MyVer()
        {
            // Version
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public static string MyTitleVer()
        {
            return MyTitle() + " " + MyVer();
        }


        /// <summary>
        /// Deserializes a Config from config.configPath. configPath is copied back because the path
        /// is not taken from the file contents. Any exception, such as a missing file or bad XML,
        /// returns the passed-in defaults unchanged.
        /// </summary>
        private Config readConfig(Config config)
        {
            try
            {
                Config wkConfig;
                XmlSerializer configSerializer = new XmlSerializer(typeof(Config));
                using (FileStream configStream = new FileStream(config.configPath, FileMode.Open))
                {
                    wkConfig = (Config)configSerializer.Deserialize(configStream);
                }
                wkConfig.configPath = config.configPath;

                return wkConfig;
            }
            catch(System.Exception)
            {
                return config;
            }
        }
        

        /// <summary>
        /// FileMode.Create truncates an existing file before serializing. Any failure is reported
        /// in a dialog showing the path and the exception text instead of being thrown.
        /// </summary>
        internal void writeConfig(Config config)
        {
            try
            {
                XmlSerializer configSerializer = new XmlSerializer(typeof(Config));    
                FileStream configStream = new FileStream(config.configPath, FileMode.Create);    
                                         
                configSerializer.Serialize(configStream, config);
                                         
                configStream.Close();  
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, "設定ファイルが保存できません。" + Environment.NewLine + config.configPath + Environment.NewLine + ex.ToString(), MainForm.MyTitleVer() + " エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stays true until the end of MainForm_Load, so control events raised while loading can
        /// tell they came from setup.
        /// </summary>
        private static bool initializing = true;
        
        private void MainForm_Load(object sender, EventArgs e)
        {
            this.Text = MainForm.MyTitleVer();

            // The settings file lives in the current working directory and is named after the
            // assembly title.
            config.configPath = System.IO.Directory.GetCurrentDirectory() + "\\" + MainForm.MyTitle() + ".xml";
            // Defaults to the last 24 hours. These values survive only if readConfig fails and
            // returns this object.
            config.dtBegin = DateTime.Now.AddDays(-1);
            config.dtEnd = DateTime.Now;

            config = readConfig(config);

            dateTimePickerBegin.Value = config.dtBegin;
            dateTimePickerEnd.Value = config.dtEnd;

            comboBoxKind.Items.Clear();
            comboBoxKind.Items.Add(Config.kindText[(int)Config.Kind.Amp]);
            comboBoxKind.Items.Add(Config.kindText[(int)Config.Kind.Kwh]);
            // The index is taken as the enum's integer value, so the items above must be added in
            // the enum's numeric order. Setting it raises SelectedIndexChanged, which saves config
            // but does not redraw while initializing is true.
            comboBoxKind.SelectedIndex = (int)config.kind;

            checkBoxAutoScroll.Checked = config.autoScroll;
            checkBoxAutoUpdate.Checked = config.autoUpdate;

            // Ticks start here, but timer1_Tick does nothing unless auto update is checked and the
            // database settings are filled in.
            timer1.Start();

            // Cleared last, so the checkbox and combo box events raised above skip their redraw
            // and checkbox save.
            initializing = false;
        }

        /// <summary>
        /// Central redraw. Every PerformClick in this form comes from buttonReadRangeAndDraw, so
        /// those calls run with autoRange set to true.
        /// </summary>
        private void buttonReadDBAndDrawChart_Click(object sender, EventArgs e)
        {
            DateTime DtBegin = dateTimePickerBegin.Value;
            DateTime DtEnd = dateTimePickerEnd.Value;
            bool autoRange = false;

            if (sender == buttonReadRangeAndDraw)
            {
                autoRange = true;
            }

            ReadDBDrawChart readDBDC = new ReadDBDrawChart();
            // The dates and lastUpdate are passed by ref, and ReadDBDrawChart may change them. The
            // adjusted range is what gets shown and saved below.
            ReadDBDrawChart.ErrorReason rc = readDBDC.readDBDrawChart(this, config, ref chart1, ref DtBegin, ref DtEnd, autoRange, ref lastUpdate);

            // Only NoSuchFile produces a message. Other results continue quietly.
            if (rc == ReadDBDrawChart.ErrorReason.NoSuchFile)
            {
                MessageBox.Show(this, "DBファイルが開けません。", MainForm.MyTitleVer() + " エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            dateTimePickerBegin.Value = DtBegin;
            dateTimePickerEnd.Value = DtEnd;

            config.dtBegin = DtBegin;
            config.dtEnd = DtEnd;

            // Config is saved on every redraw, so the last viewed range is restored at the next
            // start.
            writeConfig(config);

            TimeSpan ts = config.dtEnd - config.dtBegin;

            // Each part is truncated. For a span of 1 day 2 h 30 min: TotalDays 1.10 gives 1,
            // TotalHours 26.5 gives 26 % 24 = 2, and TotalMinutes 1590 % 60 = 30.
            labelMin.Text = "期間 " + (int)ts.TotalDays + "日 " + (int)ts.TotalHours % 24 + "時間 " + (int)ts.TotalMinutes % 60 + "分";
        }

        /// <summary>
        /// Written by readDBDrawChart through ref. timer1_Tick compares it with the clock to limit
        /// automatic redraws.
        /// </summary>
        private static DateTime lastUpdate;

        /// <summary>
        /// Preset spans end at the newest timestamp that readNewestDt finds, starting from Now, and
        /// reach back by the chosen amount. "All" starts at the oldest timestamp instead.
        /// </summary>
        private void buttonRangeDraw_Click(object sender, EventArgs e)
        {
            DateTime DtEnd = DateTime.Now;

            ReadDBDrawChart readDBDC = new ReadDBDrawChart();

            readDBDC.readNewestDt(this, config, ref DtEnd);

            // If the sender matches no button below, the begin stays at Now.
            DateTime DtBegin = DateTime.Now;
          
            if (sender == button10Min)
            {
                DtBegin = DtEnd.AddMinutes(-10);
            }
            else if (sender == button30Min)
            {
                DtBegin = DtEnd.AddMinutes(-30);
            }
            else if (sender == button1Hour)
            {
                DtBegin = DtEnd.AddHours(-1);
            }
            else if (sender == button6Hour)
            {
                DtBegin = DtEnd.AddHours(-6);
            }
            else if (sender == button12Hour)
            {
                DtBegin = DtEnd.AddHours(-12);
            }
            else if (sender == button1Day)
            {
                DtBegin = DtEnd.AddDays(-1);
            }
            else if (sender == button7Day)
            {
                DtBegin = DtEnd.AddDays(-7);
            }
            else if (sender == button1Month)
            {
                // AddMonths clamps the day, so an end on March 31 gives a begin on the last day of
                // February.
                DtBegin = DtEnd.AddMonths(-1);
            }
            else if (sender == button1Year)
            {
                DtBegin = DtEnd.AddYears(-1);
            }
            else if (sender == buttonAllSpan)
            {
                readDBDC.readOldestDt(this, config, ref DtBegin);
            }
          
            dateTimePickerBegin.Value = DtBegin;
            dateTimePickerEnd.Value = DtEnd;

            buttonReadRangeAndDraw.PerformClick();

        }

        /// <summary>
        /// Pans the window while keeping its length. A skip is one tenth of the span with a
        /// 10-minute floor: a 6-hour span moves 36 minutes, and a 1-hour span moves 10 minutes
        /// instead of 6. The single-step buttons move 1 minute.
        /// </summary>
        private void buttonLeftRight_Click(object sender, EventArgs e)
        {
            TimeSpan ts = dateTimePickerEnd.Value - dateTimePickerBegin.Value;

            double skipMin = ts.TotalMinutes / 10;
            if (skipMin < 10)
            {
                skipMin = 10;
            }

            DateTime DtBegin = dateTimePickerBegin.Value;
            DateTime DtEnd = dateTimePickerEnd.Value;

            // The jump-to-end buttons anchor one edge at the oldest or newest timestamp and
            // rebuild the other edge from the old span.
            if (sender == buttonPastEnd)
            {
                ReadDBDrawChart readDBDC = new ReadDBDrawChart();
                readDBDC.readOldestDt(this, config, ref DtBegin);
                DtEnd = DtBegin.AddMinutes(ts.TotalMinutes);
            }
            else if (sender == buttonPastSkip)
            {
                DtBegin = DtBegin.AddMinutes(-skipMin);
                DtEnd = DtEnd.AddMinutes(-skipMin);
            }
            else if (sender == buttonPast)
            {
                DtBegin = DtBegin.AddMinutes(-1);
                DtEnd = DtEnd.AddMinutes(-1);
            }
            else if (sender == buttonFuture)
            {
                DtBegin = DtBegin.AddMinutes(1);
                DtEnd = DtEnd.AddMinutes(1);
            }
            else if (sender == buttonFutureSkip)
            {
                DtBegin = DtBegin.AddMinutes(skipMin);
                DtEnd = DtEnd.AddMinutes(skipMin);
            }
            else if (sender == buttonFutureEnd)
            {
                ReadDBDrawChart readDBDC = new ReadDBDrawChart();
                readDBDC.readNewestDt(this, config, ref DtEnd);
                DtBegin = DtEnd.AddMinutes(-ts.TotalMinutes);
            }

            dateTimePickerBegin.Value = DtBegin;
            dateTimePickerEnd.Value = DtEnd;

            buttonReadRangeAndDraw.PerformClick();
        }

        /// <summary>
        /// Zooms around the current window, then redraws through buttonReadRangeAndDraw. baseDt is
        /// the midpoint, used when zooming in would leave less than 10 minutes.
        /// </summary>
        private void buttonZoomUpDown_Click(object sender, EventArgs e)
        {
            DateTime DtBegin = dateTimePickerBegin.Value;
            DateTime DtEnd = dateTimePickerEnd.Value;

            TimeSpan ts = DtEnd - DtBegin;
            double baseMin = ts.TotalMinutes;
            DateTime baseDt = DtBegin.AddMinutes(baseMin/2.0);
            double deltaMin = baseMin;

            if (sender == buttonZoomUp)
            {
                // Each side moves inward by 0.1875 of the span, with a 10-minute floor. For a
                // 600-minute span, 112.5 minutes comes off each side, leaving 375 minutes.
                deltaMin = deltaMin * 0.1875;
                if (deltaMin < 10)
                {
                    deltaMin = 10;
                }

                Console.WriteLine("deltaMin = " + deltaMin.ToString());

                ts = dateTimePickerEnd.Value - dateTimePickerBegin.Value;
                double chkMin = ts.TotalMinutes;

                // A window of 10 minutes or less is treated as fully zoomed in, and nothing
                // changes.
                if (chkMin <= 10)
                {
                    return;
                }

                DtBegin = DtBegin.AddMinutes(deltaMin);
                DtEnd = DtEnd.AddMinutes(-deltaMin);

                // For example, a 15-minute span with a 10-minute delta would become negative, so
                // the window is replaced by the midpoint ±5 minutes.
                if ((DtEnd - DtBegin).TotalMinutes < 10)
                {
                    DtBegin = baseDt.AddMinutes(-5);
                    DtEnd = baseDt.AddMinutes(5);
                }
            }
            else if (sender == buttonZoomDown)
            {
                // Each side moves outward by 0.3 of the span, with a 10-minute floor. For 600
                // minutes, 180 minutes is added on each side, giving 960 minutes, before the end
                // is limited to the newest data time.
                deltaMin = deltaMin * 0.3;
                if (deltaMin < 10)
                {
                    deltaMin = 10;
                }
                Console.WriteLine("deltaMin = " + deltaMin.ToString());

                DtBegin = DtBegin.AddMinutes(-deltaMin);
                DtEnd = DtEnd.AddMinutes(deltaMin);

                DateTime dtNewestDt = DateTime.Now;
                ReadDBDrawChart readDBDC = new ReadDBDrawChart();
                readDBDC.readNewestDt(this, config, ref dtNewestDt);
                if (dtNewestDt < DtEnd)
                {
                    DtEnd = dtNewestDt;
                }
            }

            // DateTimePicker throws when Value is set outside MinDate–MaxDate, so both edges are
            // clamped before assigning.
            if (DtBegin < dateTimePickerBegin.MinDate)
            {
                DtBegin = dateTimePickerBegin.MinDate;
            }
            dateTimePickerBegin.Value = DtBegin;

            if (DtEnd > dateTimePickerEnd.MaxDate)
            {
                DtEnd = dateTimePickerEnd.MaxDate;
            }
            dateTimePickerEnd.Value = DtEnd;

            buttonReadRangeAndDraw.PerformClick();
        }

        /// <summary>
        /// Drag state. mousePoint is the anchor that horizontal movement is measured from.
        /// </summary>
        private bool mouseDrag = false;
        private System.Drawing.Point mousePoint;

        /// <summary>
        /// Set while the pointer is inside the chart. Only the wheel handler reads it.
        /// </summary>
        private bool mouseOnChart = false;

        /// <summary>
        /// Turns on console tracing of the mouse handlers.
        /// </summary>
        private bool mouseLogEnable = false;

        private void chart1_MouseDown(object sender, MouseEventArgs e)
        {
            if (mouseLogEnable)
            {
                Console.WriteLine("MouseDown");
            }
            mouseDrag = true;
            mousePoint = new System.Drawing.Point(e.X, e.Y);
        }

        private void chart1_MouseUp(object sender, MouseEventArgs e)
        {
            if (mouseLogEnable)
            {
                Console.WriteLine("MouseUp");
            }
            mouseDrag = false;
        }

        private void chart1_MouseEnter(object sender, EventArgs e)
        {
            if (mouseLogEnable)
            {
                Console.WriteLine("MouseEnter");
            }
            mouseOnChart = true;
        }

        private void chart1_MouseLeave(object sender, EventArgs e)
        {
            if (mouseLogEnable)
            {
                Console.WriteLine("MouseLeave");
            }
            mouseDrag = false;
            mouseOnChart = false;
        } 

        private void chart1_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseLogEnable)
            {
                Console.WriteLine("MouseMove");
            }
            // If the left button is held but no drag is active, for example after the pointer
            // re-enters the chart, a drag starts from the current point.
            if (mouseDrag == false && ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left))
            {
                if (mouseLogEnable)
                {
                    Console.WriteLine("MouseDowned");
                }            
                chart1_MouseDown(sender, e);
            }
            
            if (mouseDrag)
            {
                Point newMousePoint = new System.Drawing.Point(e.X, e.Y);
                if (mouseLogEnable)
                {
                    Console.WriteLine("MouseMove " + mousePoint.ToString() + " => " + newMousePoint.ToString());
                }
                // Dragging left by more than 10 pixels pans toward the future, and dragging right
                // pans toward the past. Resetting the anchor after each skip means every further
                // 10-plus-pixel movement triggers another skip.
                if (newMousePoint.X + 10 < mousePoint.X)
                {
                    if (mouseLogEnable)
                    {
                        Console.WriteLine("未来へ");
                    }
                    buttonFutureSkip.PerformClick();
                    mousePoint = newMousePoint;
                }
                else if (newMousePoint.X > mousePoint.X + 10)
                {
                    if (mouseLogEnable)
                    {
                        Console.WriteLine("過去へ");
                    }
                    buttonPastSkip.PerformClick();
                    mousePoint = newMousePoint;
                }
            }
        }

        /// <summary>
        /// A positive Delta (wheel forward) zooms in and any other value zooms out, each notch
        /// handled as one button click.
        /// </summary>
        private void chart1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (mouseLogEnable)
            {
                Console.WriteLine("ホイール " + e.Delta/120);
            }
            if (mouseOnChart)
            {
                if (e.Delta > 0)
                {
                    buttonZoomUp.PerformClick();
                }
                else
                {
                    buttonZoomDown.PerformClick();
                }
            }
        }

        private void chart1_Click(object sender, EventArgs e)
        {
            // Gives the chart keyboard focus when it is clicked.
            chart1.Focus();
        }

        /// <summary>
        /// Saves the chosen kind right away. It redraws only after loading, so setting the index in
        /// MainForm_Load does not draw.
        /// </summary>
        private void comboBoxKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            config.kind = (Config.Kind) comboBoxKind.SelectedIndex;

            writeConfig(config);

            if (!initializing)
            {
                buttonReadRangeAndDraw.PerformClick();
            }
        }

        /// <summary>
        /// Runs every second, but the lastUpdate check limits redraws to about once a minute after
        /// the last successful update.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (checkBoxAutoUpdate.Checked == false)
            {
                return;
            }

            // Auto update stays idle until a database path and sensor address have been
            // configured.
            if (config.dbPath == String.Empty || config.sensorAddr == 0)
            {
                return;
            }

            DateTime nowDt = DateTime.Now;
            if(lastUpdate.AddMinutes(1) > nowDt)
            {
                return;
            }
            
            TimeSpan ts = dateTimePickerEnd.Value - dateTimePickerBegin.Value;
            dateTimePickerEnd.Value = DateTime.Now;
            dateTimePickerEnd.Value = dateTimePickerEnd.Value.AddSeconds(dateTimePickerEnd.Value.Second);

            // With auto scroll, the begin moves so the span stays the same. Without it, the begin
            // stays put and the window grows as the end advances.
            if (checkBoxAutoScroll.Checked)
            {
                dateTimePickerBegin.Value = dateTimePickerEnd.Value.AddMinutes(-ts.TotalMinutes);
            }
            
            buttonReadRangeAndDraw.PerformClick();
       }

        /// <summary>
        /// Both checkboxes share this handler, and sender decides which setting changes. Saving is
        /// skipped during load because the values came from the file.
        /// </summary>
        private void checkBoxAutoUpdateOrScroll_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == checkBoxAutoScroll)
            {
                config.autoScroll = checkBoxAutoScroll.Checked;
            }
            else if (sender == checkBoxAutoUpdate)
            {
                config.autoUpdate = checkBoxAutoUpdate.Checked;
            }
            if (!initializing)
            {
                writeConfig(config);
            }
        }

        /// <summary>
        /// Pressing Enter in either date picker redraws the range that was typed.
        /// </summary>
        private void dateTimePickerBeginEnd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buttonReadRangeAndDraw.PerformClick();
            }
        }

        /// <summary>
        /// Shows the settings dialog modally. Only OK takes the dialog's config and saves it.
        /// Cancel leaves the current config in use and saves nothing here.
        /// </summary>
        private void buttonConfig_Click(object sender, EventArgs e)
        {
            Config copyConfig = config;
           
            ConfigForm configForm = new ConfigForm(ref copyConfig);  
            configForm.parent = this;

            DialogResult rc = configForm.ShowDialog(this);        
            if (rc == DialogResult.OK)                          
            {
                config = configForm.config;                     
                writeConfig(config);                            
            }
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            using (PrintDocument pd = new PrintDocument())
            {
                // Margins are in hundredths of an inch, so 50 is half an inch on each side. The
                // document is disposed when the preview dialog closes.
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                // 用紙の向きを横にする。
                pd.DefaultPageSettings.Landscape = true;
                // 適当にマージンを設定する 
                pd.DefaultPageSettings.Margins.Left = 50;
                pd.DefaultPageSettings.Margins.Right = 50;
                pd.DefaultPageSettings.Margins.Top = 50;
                pd.DefaultPageSettings.Margins.Bottom = 50;
                PrintPreviewForm ppf = new PrintPreviewForm(pd);
                ppf.ShowDialog();
            }
        }

        /// <summary>
        /// Scales the chart into the printable area inside the margins. HasMorePages is not set, so
        /// the output is a single page.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            chart1.Printing.PrintPaint(ev.Graphics, ev.MarginBounds);
        }
    }
}
