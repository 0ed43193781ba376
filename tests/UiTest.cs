/*
 * Provides a base for xUnit tests that isolates each test in a fresh temp directory, builds a
 * SQLite database there from a SQL script shipped beside the test assembly, and then opens
 * MainForm and works it through its named controls. Amps, Newest and Oldest read the database
 * directly so tests can compare what the window shows with the stored rows. Start must run before
 * Find, Click, Draw or the picker and chart properties, because those search the form field.
 * WhenShown is armed before a click that opens a modal dialog, and any failure in its action is
 * rethrown by that Click.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using EleCon;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test gets its own working directory (so its own EleCon.xml) and a database made by the
    /// logging software's stand-in script, and drives MainForm as a user does.
    /// </summary>
    public abstract class UiTest : IDisposable
    {
        protected readonly string dir;
        protected readonly string dbPath;
        protected MainForm form;
        private Exception failure;

        protected UiTest()
        {
            dir = Path.Combine(Path.GetTempPath(), "elecon-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The current directory is process-wide, so the per-test isolation holds only because
            // test parallelization is disabled.
            Directory.SetCurrentDirectory(dir);
            dbPath = Path.Combine(dir, "energy.db");
            // The script is read from the test output folder and runs in one ExecuteNonQuery;
            // opening the connection creates energy.db.
            Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "energy_monitor.sql")));
        }

        protected void Sql(string sql)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source = " + dbPath))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// BETWEEN is inclusive at both ends, so a row stamped exactly at end is returned. dt is
        /// compared as text, which is why both bounds are formatted the same way.
        /// </summary>
        protected double[] Amps(DateTime begin, DateTime end, uint addr = 1001)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source = " + dbPath))
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT ch1_amps_avg FROM energy_history WHERE addr = @addr AND dt BETWEEN @b AND @e ORDER BY dt", conn))
            {
                conn.Open();
                cmd.Parameters.AddWithValue("@addr", addr);
                cmd.Parameters.AddWithValue("@b", begin.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@e", end.ToString("yyyy-MM-dd HH:mm:ss"));
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    List<double> amps = new List<double>();
                    while (reader.Read())
                    {
                        amps.Add(reader.GetDouble(0));
                    }
                    return amps.ToArray();
                }
            }
        }

        /// <summary>
        /// MAX and MIN of text give the newest and oldest rows only because that timestamp format
        /// sorts chronologically. With no rows for sensor 1001, the parse fails.
        /// </summary>
        protected DateTime Newest { get { return DateTime.Parse(Scalar("SELECT MAX(dt) FROM energy_history WHERE addr = 1001")); } }
        protected DateTime Oldest { get { return DateTime.Parse(Scalar("SELECT MIN(dt) FROM energy_history WHERE addr = 1001")); } }

        private string Scalar(string sql)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source = " + dbPath))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                conn.Open();
                return cmd.ExecuteScalar().ToString();
            }
        }

        /// <summary>Starts the main window as Program.Main does, then points its config at the database.</summary>
        protected void Start(bool pointAtDb = true)
        {
            form = new MainForm();
            form.Show();
            // DoEvents lets load, shown and first-paint messages run before the config is changed.
            Application.DoEvents();
            if (pointAtDb)
            {
                // The config is overwritten only after Show, so anything the form read from it
                // while loading used its own values.
                form.config.dbPath = dbPath;
                form.config.sensorAddr = 1001;
            }
        }

        /// <summary>Finds a control by name in the main window, or in the given form.</summary>
        protected T Find<T>(string name, Control root = null) where T : Control
        {
            // Single throws when the name matches no control or more than one, searching all
            // nested children.
            return (T)(root ?? form).Controls.Find(name, true).Single();
        }

        protected void Click(string name)
        {
            // PerformClick runs the handler synchronously. A modal dialog blocks here until it
            // closes, so WhenShown must be armed first.
            Find<Button>(name).PerformClick();
            Application.DoEvents();
            if (failure != null)
            {
                throw new Exception("in a dialog", failure);
            }
        }

        protected DateTimePicker BeginPicker { get { return Find<DateTimePicker>("dateTimePickerBegin"); } }
        protected DateTimePicker EndPicker { get { return Find<DateTimePicker>("dateTimePickerEnd"); } }
        protected Chart Chart { get { return Find<Chart>("chart1"); } }

        protected void Draw(DateTime begin, DateTime end)
        {
            BeginPicker.Value = begin;
            EndPicker.Value = end;
            Click("buttonReadRangeAndDraw");
        }

        protected static double Minutes(DateTime begin, DateTime end)
        {
            // Rounding to three decimals absorbs floating-point noise; for example, 90 seconds
            // gives 1.5.
            return Math.Round((end - begin).TotalMinutes, 3);
        }

        /// <summary>Acts on the first open form that matches once a modal loop shows it; the form is closed if the action fails.</summary>
        protected void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            // A Windows Forms Timer ticks through the UI message loop, so it keeps firing inside a
            // dialog's modal loop.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (shown == null)
                {
                    return;
                }
                // Disposing stops further ticks, so the action runs once.
                timer.Dispose();
                try
                {
                    act(shown);
                }
                catch (Exception ex)
                {
                    failure = ex;
                    // Closing the dialog ends its modal loop, so the blocked Click returns and
                    // rethrows the stored failure.
                    shown.Close();
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            if (form != null)
            {
                form.Dispose();
            }
            // Flushes the messages from closing the window before the next test starts.
            Application.DoEvents();
        }
    }
}
