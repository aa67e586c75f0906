/*
 * Drives Form1's tray menu, timed collection, version dialog, help viewer, update tool launch and
 * window-position saving by calling its private handlers through reflection. Checks come from form
 * visibility, grid cells, settings and log files whose paths are passed in environment variables.
 * Dispose clears those variables before the base cleanup, because they are process-wide and would
 * otherwise reach later tests.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CurrentMonitor.Tests
{
    /// <summary>Tray, collection, versions, help, update tool and window position.</summary>
    public class ToolTests : TestBase
    {
        /// <summary>
        /// Seconds since the Unix epoch in UTC, the same clock as the log's t attributes, so Now()
        /// - 60 makes a sample one minute old.
        /// </summary>
        static long Now()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        /// <summary>Sets an environment variable to a fresh log file for the test and returns its path.</summary>
        string LogEnv(string name)
        {
            // The log lives under SaveDir, so the base Dispose deletes it along with the folder.
            string log = Path.Combine(SaveDir, name + ".log");
            Environment.SetEnvironmentVariable(name, log);
            return log;
        }

        static bool LogHas(string log, string text)
        {
            // Returns false instead of throwing while the file is not yet written, so WaitFor
            // keeps polling until it appears.
            return File.Exists(log) && File.ReadAllText(log).Contains(text);
        }

        public override void Dispose()
        {
            Environment.SetEnvironmentVariable("TDUPDATETOOL_LOG", null);
            Environment.SetEnvironmentVariable("HELPVIEWER_LOG", null);
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
            base.Dispose();
        }

        [Fact]
        public void TrayMenu_HidesAndShowsTheWindows()
        {
            WriteLog(SaveDir, "U1", "a.xml", LogXml("B", "R", "TR-71", "5", Ch("°C", "", "", (Now() - 60) + "=1")));
            using (var f = new Form1())
            {
                f.Show();
                ClickGraph(f, "R");
                Assert.True(Form1.g_dlg.Visible);
                var icon = Get<NotifyIcon>(f, "notifyIcon1");

                // Hiding to the tray has to hide the graph window too, and it is the icon that
                // stays reachable.
                Call(f, "StoreTrayMenu_Click", null, EventArgs.Empty);
                Assert.False(f.Visible);
                Assert.False(Form1.g_dlg.Visible);
                Assert.True(icon.Visible);

                // A left click on the icon opens its menu (Mono's NotifyIcon has no ShowContextMenu).
                var menu = Get<ContextMenuStrip>(f, "notifyIconMenu");
                // The icon is passed as sender with a left-button event, which the handler must
                // answer by showing notifyIconMenu.
                Call(f, "notifyIcon1_MouseUp", icon, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.True(menu.Visible);
                menu.Close();

                Call(f, "DispGraphMenu_Click", null, EventArgs.Empty);
                Assert.True(Form1.g_dlg.Visible);
                Call(f, "DispMainMenu_Click", null, EventArgs.Empty);
                Assert.True(f.Visible);
                Assert.False(icon.Visible);

                // Close exits the program rather than hiding it; an empty OpenForms shows the
                // graph window went with it.
                Call(f, "CloseMenuItem_Click", null, EventArgs.Empty);
                Assert.True(f.IsDisposed);
                Assert.Empty(Application.OpenForms);
            }
        }

        [Fact]
        public void CollectTick_RunsTheAddInAndRefreshesElapsedTimes()
        {
            // The sample is 3 h 1 min old, and the expected text is "3" plus the hours suffix, so
            // the elapsed time is shown in whole hours.
            WriteLog(SaveDir, "U1", "a.xml", LogXml("B", "R", "TR-71", "5", Ch("°C", "", "", (Now() - 3 * 3600 - 60) + "=1")));
            // Set before Form1 is built, so the form starts with collection on.
            Properties.Settings.Default.op_collect = true;
            using (var f = new Form1())
            {
                var worker = Get<BackgroundWorker>(f, "bgWorker1");
                RunWorkerCompletedEventArgs done = null;
                // WaitFor pumps messages, which lets this completed event be delivered on the test
                // thread.
                worker.RunWorkerCompleted += (s, e) => done = e;
                // A seeded value proves that the tick rewrote the cell, not the form's first load.
                Row(f, "R").Cells["LastT2"].Value = "stale";

                Call(f, "timer1_Tick", null, EventArgs.Empty);
                Assert.True(WaitFor(() => done != null));
                Assert.Null(done.Error);
                Assert.Equal("3" + Properties.Resources.past_hours_mes, Row(f, "R").Cells["LastT2"].Value);

                // Settings → Get data settings and the test items reach the add-in manager too.
                Call(f, "GetDataSettingMenu_Click", null, EventArgs.Empty);
                Call(f, "test1ToolStripMenuItem_Click", null, EventArgs.Empty);
                Call(f, "test2ToolStripMenuItem_Click", null, EventArgs.Empty);
            }
        }

        [Fact]
        public void VersionMenu_ShowsTheAddInVersionsAndDeletesTheFile()
        {
            using (var f = new Form1())
            {
                string text = null;
                // Registered before the call because the dialog runs modally; the timer fires
                // inside its loop and closes it.
                WhenShown<AboutBox1>(d => { text = d.VersionInfotext.Text; d.Close(); });
                Call(f, "VersionMenu_Click", null, EventArgs.Empty);

                Assert.Equal("TdCrAddInMgr (stand-in add-in manager)\r\nVersion 0.0.0\r\n", text);
                // The version file is read into the dialog and then removed from the save folder.
                Assert.False(File.Exists(Path.Combine(SaveDir, "VersionInfo.txt")));
            }
        }

        [Fact]
        public void OpenHelpMenu_AsksTheViewerForTheHelpFile()
        {
            string log = LogEnv("HELPVIEWER_LOG");
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "helpviewer.sh"));
            using (var f = new Form1())
            {
                Call(f, "OpenHelpMenu_Click", null, EventArgs.Empty);
                Assert.True(WaitFor(() => LogHas(log, "CurrentMonitor.chm")));
            }
        }

        [Fact]
        public void UpdateTool_StartsWithMode1AtStartAndMode0FromTheMenu()
        {
            string log = LogEnv("TDUPDATETOOL_LOG");
            using (var f = new Form1())
            {
                // No call precedes this check, so building the form alone must start the tool in
                // mode 1.
                Assert.True(WaitFor(() => LogHas(log, "mode 1")));
                Call(f, "UpdateInfoMenu_Click", null, EventArgs.Empty);
                Assert.True(WaitFor(() => LogHas(log, "mode 0")));
            }
        }

        [Fact]
        public void WindowPosition_FollowsNormalMovesOnlyAndIsSavedAtClose()
        {
            var f = new Form1();
            f.Show();
            f.Location = new Point(120, 80);
            // A move while normal is written to the setting at once, before any close.
            Assert.Equal(new Point(120, 80), Properties.Settings.Default.UserLocation);

            // Xvfb has no window manager to maximize a shown window; a hidden one reports the state
            // it is given. (Mono ignores moves while minimized, so only maximized can be tried.)
            f.Hide();
            // A condition that never holds makes this a plain 300 ms message pump, so the hide
            // takes effect first.
            WaitFor(() => false, 300);
            f.WindowState = FormWindowState.Maximized;
            Assert.Equal(FormWindowState.Maximized, f.WindowState);
            f.Location = new Point(300, 200);
            // A move while maximized leaves the saved location at 120, 80.
            Assert.Equal(new Point(120, 80), Properties.Settings.Default.UserLocation);

            f.WindowState = FormWindowState.Normal;
            f.Close();
            // Reload reads the stored values, showing that close saved 120, 80 and not the
            // maximized move.
            Properties.Settings.Default.Reload();
            Assert.Equal(new Point(120, 80), Properties.Settings.Default.UserLocation);
        }
    }
}
