/*
 * xUnit tests drive the graph windows through the main form. Each test writes logs into the save
 * folder, builds a Form1 and clicks Display on units by their remote name. It then checks the
 * shared GraphTabForm in Form1.g_dlg, the tab count in Form1.g_cnt, each tab's gCtrl chart and the
 * separate windows in Form1.graph_form. The steps run in order on one form, so each assertion
 * depends on the state the steps before it left.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace CurrentMonitor.Tests
{
    public class GraphTests : TestBase
    {
        /// <summary>
        /// Unix seconds. The logs below sample at T0, T0 + 600 and T0 + 1200, so ten minutes apart.
        /// </summary>
        const long T0 = 1700000000;

        /// <summary>
        /// Builds a log of one remote unit with the given number of identical °C channels. Each has
        /// limits 30 and 0 and the samples 21.5, 22.0 and 31.0, so the last value lies above 30.
        /// </summary>
        static string Log(string remote, int channels)
        {
            return LogXml("Base1", remote, "TR-71", "5", Enumerable.Range(0, channels)
                .Select(c => Ch("°C", "30", "0", T0 + "=21.5", (T0 + 600) + "=22.0", (T0 + 1200) + "=31.0")).ToArray());
        }

        [Fact]
        public void DisplayClick_OpensTabWithSeriesAndLegend_AndBringsAnOpenOneForward()
        {
            // Unit R1 has a °C channel with limits and a % channel without any, so the two legend
            // rows can differ.
            WriteLog(SaveDir, "U1", "a.xml", LogXml("Base1", "R1", "TR-71", "5",
                Ch("°C", "30", "0", T0 + "=21.5", (T0 + 600) + "=22.0", (T0 + 1200) + "=31.0"),
                Ch("%", "", "", T0 + "=45", (T0 + 600) + "=50")));
            WriteLog(SaveDir, "U1", "b.xml", Log("R2", 1));
            using (var f = new Form1())
            {
                ClickGraph(f, "R1");

                GraphTabForm g = Form1.g_dlg;
                Assert.True(g.Visible);
                Assert.Equal(1, Form1.g_cnt);
                Assert.Equal("R1", g.tabControl1.TabPages[0].Text);
                Chart chart = g.g_disp[0].chart1;
                // One series per channel, with points in file order.
                Assert.Equal(new[] { 21.5, 22.0, 31.0 }, chart.Series[0].Points.Select(p => p.YValues[0]));
                Assert.Equal(new[] { 45.0, 50.0 }, chart.Series[1].Points.Select(p => p.YValues[0]));
                // Custom items 1 and 2 belong to the two channels of R1.
                LegendItem ch1 = chart.Legends[0].CustomItems[1], ch2 = chart.Legends[0].CustomItems[2];
                Assert.True(ch1.Enabled && ch2.Enabled);
                Assert.False(chart.Legends[0].CustomItems[3].Enabled);
                // The current value is the last sample. The average is (21.5 + 22.0 + 31.0) / 3 =
                // 24.83, shown as "24.8".
                Assert.Equal(new[] { "31.0", "°C", "31.0", "21.5", "24.8" },
                    new[] { "C_cur", "C_unit", "C_max", "C_min", "C_ave" }.Select(c => ch1.Cells[c].Text));
                // 31.0 is above the limit 30, so the current cell is yellow. The % channel has no
                // limits, so its cell stays uncoloured.
                Assert.Equal(Color.Yellow, ch1.Cells["C_cur"].BackColor);
                // The % values keep the file's text, "50" and "45". Their average is (45 + 50) / 2
                // = 47.5.
                Assert.Equal(new[] { "50", "%", "50", "45", "47.5" },
                    new[] { "C_cur", "C_unit", "C_max", "C_min", "C_ave" }.Select(c => ch2.Cells[c].Text));
                Assert.NotEqual(Color.Yellow, ch2.Cells["C_cur"].BackColor);

                // A second unit gets a new tab, which becomes the selected one at index 1.
                ClickGraph(f, "R2");
                Assert.Equal(2, Form1.g_cnt);
                Assert.Equal(1, g.tabControl1.SelectedIndex);

                // A unit that already has a tab gets no new one; its tab is selected instead.
                ClickGraph(f, "R1");
                // The click gives the mutex back: another thread takes it at once.
                bool free = false;
                // A mutex belongs to the thread holding it, and a holder's own WaitOne succeeds
                // again, so only another thread can show that it is free. That thread releases
                // what it took, because a thread ending while holding a mutex leaves it abandoned.
                var other = new System.Threading.Thread(() =>
                {
                    free = Form1.mutex.WaitOne(0);
                    if (free) Form1.mutex.ReleaseMutex();
                });
                other.Start();
                other.Join();
                Assert.True(free);
                // The same tab window is reused, and the count stays at two.
                Assert.Same(g, Form1.g_dlg);
                Assert.Equal(2, Form1.g_cnt);
                Assert.Equal(2, g.tabControl1.TabCount);
                Assert.Equal(0, g.tabControl1.SelectedIndex);
            }
        }

        [Fact]
        public void TabMenu_ShowsSeparatelyClosesTabsAndClosingTheWindowResetsTheGraphs()
        {
            WriteLog(SaveDir, "U1", "a.xml", Log("R1", 1));
            // R2 has two channels, so its chart carries two series.
            WriteLog(SaveDir, "U1", "b.xml", Log("R2", 2));
            WriteLog(SaveDir, "U1", "c.xml", Log("R3", 1));
            using (var f = new Form1())
            {
                ClickGraph(f, "R1");
                ClickGraph(f, "R2");
                GraphTabForm g = Form1.g_dlg;
                // Reset zoom is only run here; nothing about it is checked.
                Call(g, "ResetZoomMenu_Click", null, EventArgs.Empty);

                // Show separately: R2 (selected) moves into its own window, points included.
                Call(g, "DispSeparateMenu_Click", null, EventArgs.Empty);
                // The moved tab is now the only window in graph_form.
                GraphForm sep = Assert.Single(Form1.graph_form);
                Assert.True(sep.Visible);
                Assert.EndsWith("R2", sep.Text);
                // The window shows the same log file as the grid row of R2.
                Assert.Equal(Row(f, "R2").Cells["FilePath"].Value, sep.gCtrl1.filename);
                Assert.Equal(2, sep.gCtrl1.chart1.Series.Count);
                // Series[1] is the second channel, which repeats the samples. Its legend item 2 is
                // yellow because 31.0 > 30.
                Assert.Equal(new[] { 21.5, 22.0, 31.0 }, sep.gCtrl1.chart1.Series[1].Points.Select(p => p.YValues[0]));
                Assert.Equal(Color.Yellow, sep.gCtrl1.chart1.Legends[0].CustomItems[2].Cells["C_cur"].BackColor);
                // g_cnt counts tabs: it drops from 2 to 1.
                Assert.Equal(1, Form1.g_cnt);
                Assert.Equal(new[] { "R1" }, g.tabControl1.TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Equal(Row(f, "R1").Cells["FilePath"].Value, Assert.Single(g.g_disp).filename);

                // The last tab is not moved out.
                Call(g, "DispSeparateMenu_Click", null, EventArgs.Empty);
                Assert.Single(Form1.graph_form);
                Assert.Equal(1, g.tabControl1.TabCount);

                // A Display click on the moved unit shows its window again instead of a tab.
                sep.Close();
                Assert.False(sep.Visible);
                ClickGraph(f, "R2");
                Assert.True(sep.Visible);
                Assert.Equal(1, Form1.g_cnt);

                // Close tab: the selected one goes, the other stays.
                ClickGraph(f, "R3");
                g.tabControl1.SelectedIndex = 0;
                Call(g, "CloseSelTabMenu_Click", null, EventArgs.Empty);
                Assert.Equal(1, Form1.g_cnt);
                Assert.Equal(new[] { "R3" }, g.tabControl1.TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Equal(Row(f, "R3").Cells["FilePath"].Value, Assert.Single(g.g_disp).filename);

                // Closing the last tab closes the window; CloseTab gives a fresh empty form.
                Call(g, "CloseSelTabMenu_Click", null, EventArgs.Empty);
                // After the last tab closes, g_dlg is a new form with no gCtrl and a count of 0.
                // The next Display click fills that new form.
                Assert.False(g.Visible);
                Assert.NotSame(g, Form1.g_dlg);
                Assert.Equal(0, Form1.g_cnt);
                Assert.Empty(Form1.g_dlg.g_disp);

                ClickGraph(f, "R1");
                Assert.Equal(1, Form1.g_cnt);
                Assert.True(Form1.g_dlg.Visible);
            }
        }

        [Fact]
        public void Activation_AddsSecondYAxisOnlyToAChartWithMoreThanThreeSeries()
        {
            WriteLog(SaveDir, "U1", "a.xml", Log("Three", 3));
            WriteLog(SaveDir, "U1", "b.xml", Log("Four", 4));
            using (var f = new Form1())
            {
                // Xvfb has no window manager to activate windows, so the activation is raised here.
                ClickGraph(f, "Three");
                // The tab form's protected OnActivated is invoked by name with empty event
                // arguments.
                Call(Form1.g_dlg, "OnActivated", EventArgs.Empty);
                Chart three = Form1.g_dlg.g_disp[0].chart1;
                Assert.Single(three.ChartAreas);

                ClickGraph(f, "Four");
                // The Four chart is taken before activation, at tab index 1.
                gCtrl four = Form1.g_dlg.g_disp[1];
                Call(Form1.g_dlg, "OnActivated", EventArgs.Empty);
                // Four series is more than three, so this chart gets the extra axis.
                Assert.True(four.add_axis);
                Chart c = four.chart1;
                // The chart goes from one area to three. Area 1 takes series 0 and aligns with
                // area 0. Area 2 holds a copy named after series 0 plus "_Copy", with the same
                // points.
                Assert.Equal(3, c.ChartAreas.Count);
                Assert.Equal(c.ChartAreas[1].Name, c.Series[0].ChartArea);
                Assert.Equal(c.ChartAreas[0].Name, c.ChartAreas[1].AlignWithChartArea);
                Series copy = c.Series[c.Series[0].Name + "_Copy"];
                Assert.Equal(c.ChartAreas[2].Name, copy.ChartArea);
                Assert.Equal(c.Series[0].Points.Select(p => p.YValues[0]), copy.Points.Select(p => p.YValues[0]));
                // After the second activation the three-channel chart still has only one area.
                Assert.Single(three.ChartAreas);
            }
        }
    }
}
