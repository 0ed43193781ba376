/*
 * Drives MainForm through its controls and checks the result against readings in a test database.
 * The checks cover the chart's points, the two date pickers after preset, scroll, drag, zoom and
 * wheel actions, the error codes from ReadDBDrawChart, and what ends up in EleCon.xml. Each test
 * calls Start first, with Start(false) where the form must come up with default settings. Dialogs
 * opened by a click are driven by callbacks passed to WhenShown before that click; the asserts
 * afterwards read values those callbacks stored.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using EleCon;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Compares chart values with Amps readings through DoubleComparer, because the form's
    /// arithmetic can differ from the test's in the last bits.
    /// </summary>
    public class MainFormTests : UiTest
    {
        [Fact]
        public void RangeDrawChartsTheSensorsAmpsWithTheirMovingAverage()
        {
            Start();
            DateTime end = Newest;
            Draw(end.AddHours(-1), end);

            // Each stored reading is shown multiplied by 60. One reading a minute over an hour,
            // counting both ends, gives 61 values.
            double[] amps = Amps(end.AddHours(-1), end).Select(a => a * 60).ToArray();
            Assert.Equal(61, amps.Length);
            Assert.Equal(amps, Chart.Series[0].Points.Select(p => p.YValues[0]), new DoubleComparer());
            // A 60-minute range averages over 6 readings, the first average after the sixth reading.
            Assert.Equal(56, Chart.Series[1].Points.Count);
            // The last average covers the last six of the 61 values, indexes 55 to 60. The first
            // average lands on index 5, which gives 61 − 5 = 56 points.
            Assert.Equal(amps.Skip(55).Average(), Chart.Series[1].Points.Last().YValues[0], 9);
            Assert.StartsWith("センサーアドレス 1001  データ取得日時 ", Chart.Titles[0].Text);
            Assert.Equal("期間 0日 1時間 0分", Find<Label>("labelMin").Text);

            // A range under ten minutes is drawn too, its average being each reading itself.
            Draw(end.AddMinutes(-5), end);
            Assert.Equal(6, Chart.Series[0].Points.Count);
            Assert.Equal(Chart.Series[0].Points.Select(p => p.YValues[0]), Chart.Series[1].Points.Select(p => p.YValues[0]));

            // With no range chosen, the reader charts the last 60 minutes only.
            DateTime begin = DateTime.MinValue, now = DateTime.MinValue, lastUpdate = DateTime.MinValue;
            Chart chart = Chart;
            Assert.Equal(ReadDBDrawChart.ErrorReason.OK, new ReadDBDrawChart().readDBDrawChart(form, form.config, ref chart, ref begin, ref now, false, ref lastUpdate));
            // The begin returned must fall inside the last 61 minutes and not after the returned
            // now.
            Assert.InRange(begin, DateTime.Now.AddMinutes(-61), now);
        }

        [Fact]
        public void RangeDrawMarksTheRequestedEndsWithEmptyPointsAndEnterDrawsToo()
        {
            Start();
            DateTime oldest = Oldest;
            // The range reaches 30 minutes before the oldest reading and 30 minutes after it.
            Draw(oldest.AddMinutes(-30), oldest.AddMinutes(30));

            DataPointCollection points = Chart.Series[0].Points;
            Assert.True(points.First().IsEmpty);
            // The empty point sits at the requested begin, not at the first reading. The 31 real
            // points run from the oldest reading to 30 minutes after it.
            Assert.Equal(oldest.AddMinutes(-30).ToOADate(), points.First().XValue, 9);
            Assert.Equal(31, points.Count(p => !p.IsEmpty));

            // Enter in a date picker draws too.
            DateTime newest = Newest;
            BeginPicker.Value = newest.AddMinutes(-30);
            EndPicker.Value = newest.AddMinutes(30);
            // Enter is raised on the end picker through its protected OnKeyDown, as a real key
            // press would reach it.
            Raise(EndPicker, "OnKeyDown", new KeyEventArgs(Keys.Return));
            // An end past the newest reading gives an empty last point, and a begin inside the
            // data gives a real first point.
            Assert.True(Chart.Series[0].Points.Last().IsEmpty);
            Assert.False(Chart.Series[0].Points.First().IsEmpty);
        }

        [Fact]
        public void ReadersReportAFileThatCannotBeOpenedAndOtherErrorsApart()
        {
            Start();
            ReadDBDrawChart reader = new ReadDBDrawChart();
            DateTime begin = DateTime.Now.AddHours(-1), end = DateTime.Now, lastUpdate = DateTime.MinValue;
            Chart chart = Chart;
            EnergyParam param = new EnergyParam();
            var sensors = new System.Collections.Generic.List<EnergySensor>();

            // The folder does not exist, so the file cannot be created or opened. Each of the four
            // readers must report NoSuchFile, and the form must stay enabled afterwards.
            form.config.dbPath = Path.Combine(dir, "no-such-folder", "energy.db");
            Assert.Equal(ReadDBDrawChart.ErrorReason.NoSuchFile, reader.readDBDrawChart(form, form.config, ref chart, ref begin, ref end, true, ref lastUpdate));
            Assert.Equal(ReadDBDrawChart.ErrorReason.NoSuchFile, reader.readInfo(form, form.config, ref param, ref sensors));
            Assert.Equal(ReadDBDrawChart.ErrorReason.NoSuchFile, reader.readNewestDt(form, form.config, ref end));
            Assert.Equal(ReadDBDrawChart.ErrorReason.NoSuchFile, reader.readOldestDt(form, form.config, ref begin));
            Assert.True(form.Enabled);

            form.config.dbPath = Path.Combine(dir, "empty.db");
            // A file that opens but yields no usable data is reported as Other, not as NoSuchFile.
            Assert.Equal(ReadDBDrawChart.ErrorReason.Other, reader.readDBDrawChart(form, form.config, ref chart, ref begin, ref end, true, ref lastUpdate));
            Assert.Equal(ReadDBDrawChart.ErrorReason.Other, reader.readInfo(form, form.config, ref param, ref sensors));
        }

        [Fact]
        public void PresetSpansEndAtTheNewestReadingAndAllSpanStartsAtTheOldest()
        {
            Start();
            DateTime newest = Newest;
            var spans = new[]
            {
                Tuple.Create("button10Min", newest.AddMinutes(-10)), Tuple.Create("button30Min", newest.AddMinutes(-30)),
                Tuple.Create("button1Hour", newest.AddHours(-1)), Tuple.Create("button6Hour", newest.AddHours(-6)),
                Tuple.Create("button12Hour", newest.AddHours(-12)), Tuple.Create("button1Day", newest.AddDays(-1)),
                Tuple.Create("button7Day", newest.AddDays(-7)), Tuple.Create("button1Month", newest.AddMonths(-1)),
                Tuple.Create("button1Year", newest.AddYears(-1)), Tuple.Create("buttonAllSpan", Oldest),
            };
            // Each preset button sets the begin to the newest reading minus its span and the end
            // to the newest reading. For example, button1Day gives newest − 1 day to newest. The
            // All button begins at the oldest reading instead.
            foreach (var span in spans)
            {
                Click(span.Item1);
                Assert.Equal(span.Item2, BeginPicker.Value);
                Assert.Equal(newest, EndPicker.Value);
            }
            // After the All button, the chart has one point per stored reading.
            Assert.Equal(Amps(Oldest, newest).Length, Chart.Series[0].Points.Count);
            // From the oldest to the newest reading is 4319 minutes, shown as 2 days, 23 hours and
            // 59 minutes.
            Assert.Equal("期間 2日 23時間 59分", Find<Label>("labelMin").Text);
        }

        [Fact]
        public void ScrollButtonsAndDragMoveTheRange()
        {
            Start();
            DateTime newest = Newest;
            Draw(newest.AddDays(-2), newest.AddDays(-1));

            // On a 1440-minute range, a skip moves the range by a tenth of its width, 144 minutes.
            // buttonFutureSkip undoes it, and buttonPast then moves the range by one minute.
            Click("buttonPastSkip");
            Assert.Equal(newest.AddDays(-2).AddMinutes(-144), BeginPicker.Value);
            Click("buttonFutureSkip");
            Click("buttonPast");
            Assert.Equal(newest.AddDays(-1).AddMinutes(-1), EndPicker.Value);
            Click("buttonFuture");
            Assert.Equal(newest.AddDays(-1), EndPicker.Value);

            // The end buttons jump to the oldest or newest reading and keep the width, here 1440
            // minutes.
            Click("buttonPastEnd");
            Assert.Equal(Oldest, BeginPicker.Value);
            Assert.Equal(1440, Minutes(BeginPicker.Value, EndPicker.Value));
            Click("buttonFutureEnd");
            Assert.Equal(newest, EndPicker.Value);
            Assert.Equal(1440, Minutes(BeginPicker.Value, EndPicker.Value));

            // A 30-minute view skips the 10-minute minimum; dragging left by more than 10 px goes to the future.
            Draw(newest.AddHours(-2), newest.AddHours(-2).AddMinutes(30));
            Raise(Chart, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 200, 0));
            // A 5-pixel drag leaves the range alone. A 20-pixel drag to the left moves it 10
            // minutes toward the future.
            Raise(Chart, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 295, 200, 0));
            Assert.Equal(newest.AddHours(-2), BeginPicker.Value);
            Raise(Chart, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 280, 200, 0));
            Assert.Equal(newest.AddHours(-2).AddMinutes(10), BeginPicker.Value);
            // Returning to the press point restores the original range, so the shift is measured
            // from the mouse-down position, not from the last move.
            Raise(Chart, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 300, 200, 0));
            Assert.Equal(newest.AddHours(-2), BeginPicker.Value);
        }

        [Fact]
        public void ZoomButtonsAndWheelNarrowAndWidenTheRange()
        {
            Start();
            DateTime newest = Newest;
            Draw(newest.AddDays(-2), newest.AddDays(-1));

            // Zooming in keeps 62.5% of the width, centred: 1440 becomes 900 minutes, and 270
            // minutes are cut from each end. Zooming out multiplies the width by 1.6 and restores
            // 1440.
            Click("buttonZoomUp");
            Assert.Equal(newest.AddDays(-2).AddMinutes(270), BeginPicker.Value);
            Assert.Equal(900, Minutes(BeginPicker.Value, EndPicker.Value));
            Click("buttonZoomDown");
            Assert.Equal(newest.AddDays(-2), BeginPicker.Value);
            Assert.Equal(1440, Minutes(BeginPicker.Value, EndPicker.Value));

            // The wheel zooms only while the pointer is over the chart.
            Raise(Chart, "OnMouseLeave", EventArgs.Empty);
            Raise(form, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
            Assert.Equal(1440, Minutes(BeginPicker.Value, EndPicker.Value));
            Raise(Chart, "OnMouseEnter", EventArgs.Empty);
            Raise(form, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
            Assert.Equal(900, Minutes(BeginPicker.Value, EndPicker.Value));
            Raise(form, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
            Assert.Equal(1440, Minutes(BeginPicker.Value, EndPicker.Value));
        }

        [Fact]
        public void ZoomKeepsTenMinutesAtLeastAndStopsAtTheNewestReading()
        {
            Start();
            DateTime newest = Newest;
            Draw(newest.AddMinutes(-12), newest);
            // 12 × 0.625 = 7.5 minutes is below the 10-minute floor, so the width becomes 10. One
            // minute is cut from each end, giving newest − 11 to newest − 1. A second zoom leaves
            // it at 10.
            Click("buttonZoomUp");
            Assert.Equal(newest.AddMinutes(-11), BeginPicker.Value);
            Assert.Equal(10, Minutes(BeginPicker.Value, EndPicker.Value));
            Click("buttonZoomUp");
            Assert.Equal(10, Minutes(BeginPicker.Value, EndPicker.Value));

            Draw(newest.AddHours(-1), newest);
            Click("buttonZoomDown");
            // Zooming out from 60 minutes would add 18 minutes on each side. The end cannot pass
            // the newest reading, so only the begin moves, to newest − 78.
            Assert.Equal(newest.AddMinutes(-78), BeginPicker.Value);
            Assert.Equal(newest, EndPicker.Value);
        }

        [Fact]
        public void KindKwhRedrawsInKilowattsAndIsSaved()
        {
            Start();
            DateTime end = Newest;
            Draw(end.AddMinutes(-30), end);

            // Index 1 selects KWH. Application.DoEvents lets the selection handler redraw and save
            // the setting before the checks.
            Find<ComboBox>("comboBoxKind").SelectedIndex = 1;
            Application.DoEvents();

            // In KWH mode each reading is multiplied by 60, then by 100, then by 0.001.
            double[] kw = Amps(end.AddMinutes(-30), end).Select(a => a * 60 * 100 * 0.001).ToArray();
            Assert.Equal(kw, Chart.Series[0].Points.Select(p => p.YValues[0]), new DoubleComparer());
            Assert.Equal("KWH", Chart.Series[0].Name);
            Assert.Contains("<kind>Kwh</kind>", File.ReadAllText(Path.Combine(dir, "EleCon.xml")));
        }

        [Fact]
        public void AutoUpdateRedrawsUpToNowKeepingTheWidthOnlyWithAutoScrollAndBothStatesAreRestored()
        {
            Start();
            // The last ten minutes of readings are deleted, so the row inserted below is the only
            // newer data for the auto update to find.
            Sql("DELETE FROM energy_history WHERE dt > datetime('now', 'localtime', '-10 minutes')");
            Find<CheckBox>("checkBoxAutoUpdate").Checked = true;
            Find<CheckBox>("checkBoxAutoScroll").Checked = true;
            DateTime newest = Newest;
            Draw(newest.AddHours(-1), newest);

            DateTime now = DateTime.Now;
            // Truncates now to the whole minute; for example 12:34:56.7 becomes 12:34:00.
            DateTime minute = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerMinute));
            // This row is for sensor 1001. Its reading of 0.1 must appear as 0.1 × 60 = 6.0 at
            // that minute.
            Sql("INSERT INTO energy_history VALUES (1001, '" + minute.ToString("yyyy-MM-dd HH:mm:ss") + "', 0.1, 600, 0.27)");
            AMinutePasses();
            // The end lands up to a minute past now.
            Assert.InRange(EndPicker.Value, minute, minute.AddMinutes(1.01));
            // With auto scroll on, the range moves forward and keeps its 60-minute width.
            Assert.Equal(60, Minutes(BeginPicker.Value, EndPicker.Value));
            DataPoint last = Chart.Series[0].Points.Last(p => !p.IsEmpty);
            Assert.Equal(minute.ToOADate(), last.XValue, 9);
            Assert.Equal(6.0, last.YValues[0], 9);

            Find<CheckBox>("checkBoxAutoScroll").Checked = false;
            Draw(newest.AddHours(-1), newest);
            AMinutePasses();
            // With auto scroll off, the begin stays where it was and only the end moves forward,
            // so the range widens.
            Assert.Equal(newest.AddHours(-1), BeginPicker.Value);
            Assert.InRange(EndPicker.Value, minute, minute.AddMinutes(1.01));

            form.Dispose();
            // The form is rebuilt from the saved file, so both check boxes and the database path
            // must come back as they were left.
            Start(false);
            Assert.True(Find<CheckBox>("checkBoxAutoUpdate").Checked);
            Assert.False(Find<CheckBox>("checkBoxAutoScroll").Checked);
            Assert.Equal(dbPath, form.config.dbPath);
        }

        /// <summary>
        /// Sets MainForm's private static lastUpdate field back one minute through reflection, then
        /// pumps messages for 2.5 seconds. This gives the form's periodic check time to see that a
        /// minute has passed. If the field is renamed, GetField returns null and SetValue throws.
        /// </summary>
        private void AMinutePasses()
        {
            typeof(MainForm).GetField("lastUpdate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, DateTime.Now.AddMinutes(-1));
            DateTime until = DateTime.Now.AddSeconds(2.5);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        [Fact]
        public void StartWithoutSettingsFileGivesTheLastDayInAmps()
        {
            Start(false);
            Assert.Equal("EleCon 1.0.0.0", form.Text);
            Assert.Equal(new[] { "アンペア", "KWH" }, Find<ComboBox>("comboBoxKind").Items.Cast<string>());
            Assert.Equal("アンペア", Find<ComboBox>("comboBoxKind").Text);
            // With no saved settings, the range is one day, 1440 minutes, ending within a minute
            // of now, and Amps is the selected kind.
            Assert.InRange(Minutes(BeginPicker.Value, EndPicker.Value), 1439.9, 1440.1);
            Assert.InRange(EndPicker.Value, DateTime.Now.AddMinutes(-1), DateTime.Now);
            Assert.False(Find<CheckBox>("checkBoxAutoUpdate").Checked);
        }

        [Fact]
        public void SettingsChooseTheFileAndSensorAndTheNextDrawUsesThem()
        {
            Start(false);
            int listed = 0;
            WhenShown(f => f is ConfigForm, f =>
            {
                Find<TextBox>("textBoxDbPath", f).Text = dbPath;
                // ValidateChildren raises Validated on the path box, which reloads the sensor list
                // from the new file.
                f.ValidateChildren();
                ListBox list = Find<ListBox>("listBoxSensor", f);
                listed = list.Items.Count;
                // Index 1 is the second listed sensor, address 1002. OK then writes it to config,
                // and the form saves the settings to EleCon.xml.
                list.SelectedIndex = 1;
                Find<Button>("buttonOK", f).PerformClick();
            });
            Click("buttonConfig");

            Assert.Equal(2, listed);
            Assert.Equal(dbPath, form.config.dbPath);
            Assert.Equal(1002u, form.config.sensorAddr);
            string saved = File.ReadAllText(Path.Combine(dir, "EleCon.xml"));
            Assert.Contains("<dbPath>" + dbPath + "</dbPath>", saved);
            Assert.Contains("<sensorAddr>1002</sensorAddr>", saved);

            DateTime end = Newest;
            Draw(end.AddMinutes(-30), end);
            Assert.StartsWith("センサーアドレス 1002", Chart.Titles[0].Text);
            Assert.Equal(Amps(end.AddMinutes(-30), end, 1002).Select(a => a * 60), Chart.Series[0].Points.Select(p => p.YValues[0]), new DoubleComparer());
        }

        [Fact]
        public void SettingsWithAFileInAMissingFolderShowTheErrorAndCancelKeepsTheConfig()
        {
            Start();
            string missing = Path.Combine(dir, "no-such-folder", "energy.db");
            form.config.dbPath = missing;
            string caption = null;
            int listed = -1;
            // The message box comes first because the dialog's Load handler reads the missing file
            // before the dialog is shown. Only then is the handler for the ConfigForm itself
            // registered.
            WhenShown(f => f.GetType().Name.Contains("MessageBox"), box =>
            {
                caption = box.Text;
                box.Close();
                WhenShown(f => f is ConfigForm, f =>
                {
                    listed = Find<ListBox>("listBoxSensor", f).Items.Count;
                    Find<TextBox>("textBoxDbPath", f).Text = dbPath;
                    // The path was changed, but Cancel must leave both dbPath and sensorAddr
                    // untouched.
                    Find<Button>("buttonCancel", f).PerformClick();
                });
            });
            Click("buttonConfig");

            Assert.Equal("EleCon 1.0.0.0 エラー", caption);
            Assert.Equal(0, listed);
            Assert.Equal(missing, form.config.dbPath);
            Assert.Equal(1001u, form.config.sensorAddr);
        }

        [Fact]
        public void PrintPreviewsTheChartInsideTheMarginsOfALandscapePageAndPrintsIt()
        {
            Start();
            DateTime end = Newest;
            Draw(end.AddHours(-1), end);
            string pdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // Counts the PDF files already there, so that a new one shows the print went through.
            int printed = Directory.Exists(pdfFolder) ? Directory.GetFiles(pdfFolder).Length : 0;
            PageSettings settings = null;
            Rectangle margins = Rectangle.Empty;
            Bitmap page = null;
            WhenShown(f => f is PrintPreviewForm, f =>
            {
                PrintDocument pd = Find<PrintPreviewControl>("printPreviewControl1", f).Document;
                settings = pd.DefaultPageSettings;
                pd.PrintPage += (s, e) => margins = e.MarginBounds;
                // Printing through a PreviewPrintController renders the page to an image for
                // inspection. The PrintPage handler above captures the margin rectangle.
                PreviewPrintController controller = new PreviewPrintController();
                pd.PrintController = controller;
                pd.Print();
                page = new Bitmap(controller.GetPreviewPageInfo()[0].Image);
                // The toolbar button prints again through its own StandardPrintController,
                // replacing the one set above.
                Find<ToolStrip>("toolStrip1", f).Items["toolStripButtonPrint"].PerformClick();
                f.Close();
            });
            Click("buttonPrint");

            Assert.True(settings.Landscape);
            int longSide = Math.Max(settings.PaperSize.Width, settings.PaperSize.Height);
            int shortSide = Math.Min(settings.PaperSize.Width, settings.PaperSize.Height);
            // Landscape puts the long side across. A margin of 50 hundredths of an inch is kept on
            // each edge.
            Assert.Equal(Rectangle.FromLTRB(50, 50, longSide - 50, shortSide - 50), margins);
            // The page image has one pixel a page unit (a hundredth of an inch).
            int inside = 0, outside = 0;
            for (int y = 0; y < page.Height; y += 2)
            {
                for (int x = 0; x < page.Width; x += 2)
                {
                    // Every second pixel in each direction is sampled, and any pixel with
                    // brightness below 0.9 counts as ink. Ink must be plentiful inside the margins
                    // and absent outside them.
                    if (page.GetPixel(x, y).GetBrightness() < 0.9)
                    {
                        if (margins.Contains(x, y)) inside++; else outside++;
                    }
                }
            }
            Assert.True(inside > 1000);
            Assert.Equal(0, outside);

            // The printer's stand-in writes each printed page to a PDF file.
            DateTime until = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < until && !(Directory.Exists(pdfFolder) && Directory.GetFiles(pdfFolder).Length > printed))
            {
                System.Threading.Thread.Sleep(200);
            }
            Assert.True(Directory.GetFiles(pdfFolder).Length > printed);
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            // Calls the control's protected On… method by name through reflection, as the real
            // input would. DoEvents then runs what the handler queued before the caller asserts.
            typeof(Control).GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        /// <summary>
        /// Treats doubles within 1e-9 as equal. GetHashCode returns 0 for every value, so
        /// near-equal values never hash apart and Equals alone decides.
        /// </summary>
        private class DoubleComparer : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double x, double y) { return Math.Abs(x - y) < 1e-9; }
            public int GetHashCode(double obj) { return 0; }
        }
    }
}
