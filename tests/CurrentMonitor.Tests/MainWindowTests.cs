/*
 * Tests of the main window and the log helpers behind it. Form1 is built over logs written to the
 * save folder, and its grid, unit tree and header menus are checked. ExtractDataInfo.ReadXMLFile
 * and CreateCSVFile.CreateText are called directly on files and on hand-built DownloadDataInfo
 * values. Private event handlers are invoked by name through Call, with arguments like those of a
 * user click.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CurrentMonitor.Tests
{
    public class MainWindowTests : TestBase
    {
        // 2023-11-14 22:13:20 UTC
        const long T0 = 1700000000;

        [Fact]
        public void Start_ListsTheUnitOfTheSaveFolder()
        {
            WriteLog(SaveDir, "Unit1", "log.xml", LogXml("Base1", "Remote1", "TR-71", "5",
                Ch("°C", "30", "0", T0 + "=21.5", (T0 + 600) + "=22.5")));

            using (var f = new Form1())
            {
                // The title bar shows the application name from the resources.
                Assert.Equal(Properties.Resources.app_name, f.Text);
                var dgv = Get<DataGridView>(f, "dgv");
                Assert.Equal(1, dgv.Rows.Count);
                var row = dgv.Rows[0];
                Assert.Equal("Base1", row.Cells["BaseUnit"].Value);
                Assert.Equal("Remote1", row.Cells["RemoteUnit"].Value);
                Assert.Equal("TR-71", row.Cells["Type"].Value);
                // The current value is the last sample, 22.5, followed by the channel unit.
                Assert.Equal("22.5 °C", row.Cells["Current"].Value);
                // The last sample time, T0 + 600, is 22:23:20 UTC. The grid shows it to the
                // minute, without the seconds.
                Assert.Equal("2023-11-14 22:23", row.Cells["LastT"].Value);
            }
        }

        [Fact]
        public void LoadLogs_BuildsRowsAndTreeAndSkipsWhatIsNotALog()
        {
            // R1 and R2 share Base1, Solo has no base, and a .txt file, a broken XML file and a
            // folder without logs must all be skipped.
            WriteLog(SaveDir, "U1", "a.xml", LogXml("Base1", "R1", "TR-71", "5", Ch("°C", "", "", T0 + "=1")));
            WriteLog(SaveDir, "U1", "b.xml", LogXml("Base1", "R2", "TR-71", "2", Ch("°C", "", "", T0 + "=2")));
            WriteLog(SaveDir, "U2", "c.xml", LogXml(null, "Solo", "TR-71", "4", Ch("°C", "", "", T0 + "=3")));
            WriteLog(SaveDir, "U2", "note.txt", LogXml(null, "Text", "TR-71", "4", Ch("°C", "", "", T0 + "=3")));
            WriteLog(SaveDir, "U2", "broken.xml", "<file><remote><serial>");
            Directory.CreateDirectory(Path.Combine(SaveDir, "NoData"));

            using (var f = new Form1())
            {
                var dgv = Get<DataGridView>(f, "dgv");
                Assert.Equal(new[] { "R1", "R2", "Solo" }, dgv.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["RemoteUnit"].Value).OrderBy(x => x));
                var tree = Get<TreeView>(f, "treeView1");
                // There are two top nodes: the base with its units, and the unit without a base on
                // its own.
                Assert.Equal(2, tree.Nodes.Count);
                TreeNode b = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Base1");
                // Image 0 marks a base node, and image 1 a unit without a base.
                Assert.Equal(0, b.ImageIndex);
                Assert.Equal(new[] { "R1", "R2" }, b.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(x => x));
                // A unit node's Name holds the full path of its log, which lies in the unit
                // folder's Data subfolder.
                Assert.Equal(Path.Combine(SaveDir, "U1", "Data", "a.xml"), b.Nodes.Cast<TreeNode>().Single(n => n.Text == "R1").Name);
                TreeNode solo = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Solo");
                Assert.Equal(1, solo.ImageIndex);
                // Every node starts checked, the second unit under a base too.
                Assert.True(b.Nodes.Cast<TreeNode>().All(n => n.Checked) && solo.Checked);
            }
        }

        [Fact]
        public void ReadXMLFile_KeepsEmptyChannelsAndInvalidMarkedValues()
        {
            // Channel 1 has limits and a second sample whose value is text. Channel 2 has no
            // samples at all.
            string path = WriteLog(SaveDir, "U1", "a.xml", LogXml("B", "R", "TR-72", "5",
                Ch("°C", "30", "0", T0 + "=20.0", (T0 + 60) + "=Sensor Error=false"),
                Ch("%", "", "", new string[0])));
            DownloadDataInfo info = null;

            // The ref overload reports success and fills the DownloadDataInfo it was given.
            Assert.True(new ExtractDataInfo().ReadXMLFile(path, 0, ref info));
            Assert.Equal(new[] { "°C", "%" }, info.unit);
            // A value that is not a number is kept as its text, without the part after the second
            // "=".
            Assert.Equal(new[] { "20.0", "Sensor Error" }, info.data_str[0]);
            // Times are kept as Unix seconds in doubles, per channel.
            Assert.Equal(new[] { (double)T0, T0 + 60 }, info.get_time[0]);
            // A channel with no samples still keeps its unit, with an empty value list.
            Assert.Empty(info.data_str[1]);
            Assert.Equal("30", info.upper[0]);

            // A count above the values present: both reads stop at end of file with the values
            // there.
            string shortLog = WriteLog(SaveDir, "U1", "b.xml", LogXml("B", "R", "TR-72", "5",
                Ch("°C", "", "", T0 + "=1.0", (T0 + 60) + "=2.0").Replace("count=\"2\"", "count=\"3\"")));
            DownloadDataInfo one = null, two = null;
            // The reads run on a background thread with a 10-second join. A hang then fails the
            // assertion below instead of stopping the test run, and cannot keep the process alive.
            var read = new System.Threading.Thread(() =>
            {
                new ExtractDataInfo().ReadXMLFile(shortLog, 0, ref one);
                // The overload returning DownloadDataInfo is run on the same file as the ref one.
                two = new ExtractDataInfo().ReadXMLFile(shortLog, 0);
            }) { IsBackground = true };
            read.Start();
            Assert.True(read.Join(10000));
            Assert.Equal(new[] { "1.0", "2.0" }, one.data_str[0]);
            Assert.Equal(new[] { "1.0", "2.0" }, two.data_str[0]);

            DownloadDataInfo none = null;
            // For a missing file the ref overload returns false and leaves its argument null.
            Assert.False(new ExtractDataInfo().ReadXMLFile(Path.Combine(SaveDir, "missing.xml"), 0, ref none));
            Assert.Null(none);
        }

        [Fact]
        public void TreeCheck_HidesAndShowsTheUnitsRow()
        {
            WriteLog(SaveDir, "U1", "a.xml", LogXml("Base1", "R1", "TR-71", "5", Ch("°C", "", "", T0 + "=1")));
            WriteLog(SaveDir, "U1", "b.xml", LogXml("Base1", "R2", "TR-71", "5", Ch("°C", "", "", T0 + "=1")));
            WriteLog(SaveDir, "U2", "c.xml", LogXml(null, "Solo", "TR-71", "5", Ch("°C", "", "", T0 + "=1")));
            using (var f = new Form1())
            {
                var tree = Get<TreeView>(f, "treeView1");
                TreeNode parent = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Base1");
                TreeNode node = parent.Nodes.Cast<TreeNode>().Single(n => n.Text == "R1");

                // Setting Checked alone is not relied on; the handler is invoked with a ByMouse
                // action after each change.
                node.Checked = false;
                Call(f, "treeView1_AfterCheck", tree, new TreeViewEventArgs(node, TreeViewAction.ByMouse));
                Assert.False(Row(f, "R1").Visible);
                Assert.True(Row(f, "R2").Visible);

                node.Checked = true;
                Call(f, "treeView1_AfterCheck", tree, new TreeViewEventArgs(node, TreeViewAction.ByMouse));
                Assert.True(Row(f, "R1").Visible);

                // A base node takes all its units along and leaves a unit without a base alone.
                parent.Checked = false;
                Call(f, "treeView1_AfterCheck", tree, new TreeViewEventArgs(parent, TreeViewAction.ByMouse));
                Assert.Equal(new[] { false, false, true }, new[] { "R1", "R2", "Solo" }.Select(r => Row(f, r).Visible));
                parent.Checked = true;
                Call(f, "treeView1_AfterCheck", tree, new TreeViewEventArgs(parent, TreeViewAction.ByMouse));
                Assert.Equal(new[] { true, true, true }, new[] { "R1", "R2", "Solo" }.Select(r => Row(f, r).Visible));
            }
        }

        [Fact]
        public void BatteryHeader_SortsByLevel()
        {
            // The battery levels are 1, 5 and 3, written in that order, so neither direction of
            // sort matches the input order.
            WriteLog(SaveDir, "U1", "a.xml", LogXml("B", "Low", "TR-71", "1", Ch("°C", "", "", T0 + "=1")));
            WriteLog(SaveDir, "U2", "b.xml", LogXml("B", "Full", "TR-71", "5", Ch("°C", "", "", T0 + "=1")));
            WriteLog(SaveDir, "U3", "c.xml", LogXml("B", "Half", "TR-71", "3", Ch("°C", "", "", T0 + "=1")));
            using (var f = new Form1())
            {
                var dgv = Get<DataGridView>(f, "dgv");
                // Row index -1 makes this a header click on the battery column.
                var click = new DataGridViewCellMouseEventArgs(dgv.Columns["btLevel"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

                // The first click sorts from full to low (5, 3, 1), and the second reverses it.
                Call(f, "dgv_ColumnHeaderMouseClick", dgv, click);
                Assert.Equal(new[] { "Full", "Half", "Low" }, dgv.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["RemoteUnit"].Value));
                Call(f, "dgv_ColumnHeaderMouseClick", dgv, click);
                Assert.Equal(new[] { "Low", "Half", "Full" }, dgv.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["RemoteUnit"].Value));
            }
        }

        [Fact]
        public void HeaderMenu_SwitchesBetweenDateAndElapsedTime()
        {
            // The last sample lies 3 hours and 1 minute before now. The elapsed column is expected
            // to show 3 whole hours.
            long last = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds - 3 * 3600 - 60;
            WriteLog(SaveDir, "U1", "a.xml", LogXml("B", "R", "TR-71", "5", Ch("°C", "", "", last + "=1")));
            using (var f = new Form1())
            {
                var dgv = Get<DataGridView>(f, "dgv");
                // The elapsed-time menu swaps LastT for LastT2 and stores the choice in the
                // settings.
                Call(f, "PastTime_Click", null, EventArgs.Empty);
                Assert.False(Properties.Settings.Default.dgv_date_disp);
                Assert.False(dgv.Columns["LastT"].Visible);
                Assert.True(dgv.Columns["LastT2"].Visible);
                Assert.Equal("3" + Properties.Resources.past_hours_mes, dgv.Rows[0].Cells["LastT2"].Value);

                Call(f, "ViewTime_Click", null, EventArgs.Empty);
                Assert.True(Properties.Settings.Default.dgv_date_disp);
                Assert.True(dgv.Columns["LastT"].Visible);
                Assert.False(dgv.Columns["LastT2"].Visible);
                // The date column shows the last sample as its UTC minute.
                Assert.Equal(new DateTime(1970, 1, 1).AddSeconds(last).ToString("yyyy-MM-dd HH:mm"), dgv.Rows[0].Cells["LastT"].Value);
            }
        }

        [Fact]
        public void CreateText_WritesOneRowPerTimeInTheChosenFormat()
        {
            var info = new DownloadDataInfo();
            // An offset of 540 minutes gives 9 hours, so time 0 prints as 09:00.
            info.time_diff = 540;
            info.unit.AddRange(new[] { "°C", "%" });
            // The channels cover times 0 and 60, and 60 and 120. The file gets one row for each
            // time, 0, 60 and 120, with a blank where a channel has no value.
            info.get_time.Add(new System.Collections.Generic.List<double> { 0, 60 });
            info.data_str.Add(new System.Collections.Generic.List<string> { "20.1", "20.2" });
            info.get_time.Add(new System.Collections.Generic.List<double> { 60, 120 });
            info.data_str.Add(new System.Collections.Generic.List<string> { "45", "46" });
            string csv = Path.Combine(SaveDir, "out.csv");

            // Define.dt_form_4 yields the "dd-MM-yyyy HH:mm" dates in the expected rows.
            Assert.True(new CreateCSVFile(csv, info).CreateText(csv, Define.dt_form_4, new CultureInfo("en")));

            // The third column is the OLE Automation date of the shifted time. For time 0 that is
            // 25569 + 9/24 = 25569.375.
            Assert.Equal(new[]
            {
                string.Format("{0},{1},{2},Ch.1(°C),Ch.2(%)", Properties.Resources.csv_header_1, Properties.Resources.csv_header_2, Properties.Resources.csv_header_3),
                "0,01-01-1970 09:00,25569.375,20.1,",
                "60,01-01-1970 09:01," + new DateTime(1970, 1, 1, 9, 1, 0).ToOADate() + ",20.2,45",
                "120,01-01-1970 09:02," + new DateTime(1970, 1, 1, 9, 2, 0).ToOADate() + ",,46",
            }, File.ReadAllLines(csv));
        }
    }
}
