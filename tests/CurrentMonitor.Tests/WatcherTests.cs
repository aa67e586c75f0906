using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CurrentMonitor.Tests
{
    public class WatcherTests : TestBase
    {
        const long T0 = 1700000000;
        readonly string shares = Path.Combine(Path.GetTempPath(), "cm_" + Guid.NewGuid().ToString("N"));

        public override void Dispose()
        {
            base.Dispose();
            try { Directory.Delete(shares, true); } catch (IOException) { }
        }

        static string Log(string remote, params string[] samples)
        {
            return LogXml("Base1", remote, "TR-71", "5", Ch("°C", "", "", samples));
        }

        static bool HasRow(Form1 f, string remote)
        {
            return Get<DataGridView>(f, "dgv").Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells["RemoteUnit"].Value == remote);
        }

        static bool HasNode(Form1 f, string remote)
        {
            return Node(f, remote) != null;
        }

        static TreeNode Node(Form1 f, string remote)
        {
            return Get<TreeView>(f, "treeView1").Nodes.Cast<TreeNode>().SelectMany(b => new[] { b }.Concat(b.Nodes.Cast<TreeNode>())).FirstOrDefault(n => n.Text == remote);
        }

        [Fact]
        public void LiveFiles_ChangedNewAndDeletedLogsFollowInRowsTreeAndGraph()
        {
            WriteLog(SaveDir, "U1", "a.xml", Log("R1", T0 + "=1.0"));
            string b = WriteLog(SaveDir, "U2", "b.xml", Log("R2", T0 + "=2.0"));
            // Not a log under a Data folder, so not loaded.
            string stray = Path.Combine(SaveDir, "U1", "stray.xml");
            File.WriteAllText(stray, Log("Stray", T0 + "=9.0"));
            // Two share folders, each watched.
            string share1 = Directory.CreateDirectory(Path.Combine(shares, "s1", "U7", "Data")).FullName;
            Directory.CreateDirectory(Path.Combine(shares, "s2"));
            Properties.Settings.Default.share_folders = new StringCollection { Path.Combine(shares, "s1"), Path.Combine(shares, "s2") };
            using (var f = Shown())
            {
                ClickGraph(f, "R2");
                var series = Form1.g_dlg.g_disp[0].chart1.Series[0];
                WaitFor(() => false, 300);   // lets the watcher settle

                // A change to a file that is not loaded changes no entry or row.
                File.WriteAllText(stray, Log("Stray", T0 + "=9.5"));
                WaitFor(() => false, 500);

                // Changed: R2's row, legend and graph take the new samples; R1's row stays.
                File.WriteAllText(b, Log("R2", T0 + "=2.0", (T0 + 600) + "=2.5", (T0 + 1200) + "=3.5"));
                Assert.True(WaitFor(() => (string)Row(f, "R2").Cells["Current"].Value == "3.5 °C"));
                Assert.Equal("2023-11-14 22:33", Row(f, "R2").Cells["LastT"].Value);
                Assert.Equal("1.0 °C", Row(f, "R1").Cells["Current"].Value);
                Assert.DoesNotContain(Form1._dataInfoList, i => i.file_path == stray);
                Assert.Equal(new[] { 2.0, 2.5, 3.5 }, series.Points.Select(p => p.YValues[0]));
                Assert.Equal("3.5", Form1.g_dlg.g_disp[0].chart1.Legends[0].CustomItems[1].Cells["C_cur"].Text);

                // Rewritten again: skipped while its write time is under 10 s after the last
                // handled one, taken once it is later.
                File.WriteAllText(b, Log("R2", T0 + "=2.0", (T0 + 600) + "=2.5", (T0 + 1200) + "=3.5", (T0 + 1800) + "=4.5"));
                WaitFor(() => false, 1000);
                Assert.Equal("3.5 °C", Row(f, "R2").Cells["Current"].Value);
                File.SetLastWriteTime(b, DateTime.Now.AddSeconds(15));
                Assert.True(WaitFor(() => (string)Row(f, "R2").Cells["Current"].Value == "4.5 °C"));

                // Created: a new unit's log, moved in whole, adds a row and a checked node, also
                // under a base already in the tree. (Mono's watcher misses files written into a
                // folder made the instant before, and may raise a written file's Changed before
                // its Created.)
                string c = Path.GetTempFileName(), d = Path.GetTempFileName();
                File.WriteAllText(c, LogXml(null, "Solo", "TR-71", "5", Ch("%", "", "", T0 + "=40")));
                File.Move(c, Path.Combine(SaveDir, "U1", "Data", "c.xml"));
                Assert.True(WaitFor(() => HasRow(f, "Solo") && HasNode(f, "Solo")));
                Assert.Equal("40 %", Row(f, "Solo").Cells["Current"].Value);
                File.WriteAllText(d, Log("R3", T0 + "=3.0"));
                File.Move(d, Path.Combine(SaveDir, "U1", "Data", "d.xml"));
                Assert.True(WaitFor(() => HasRow(f, "R3") && HasNode(f, "R3")));
                Assert.True(Node(f, "Solo").Checked && Node(f, "R3").Checked);
                // The first of the two share folders is watched too.
                string e = Path.GetTempFileName();
                File.WriteAllText(e, Log("S1", T0 + "=5.0"));
                File.Move(e, Path.Combine(share1, "e.xml"));
                Assert.True(WaitFor(() => HasRow(f, "S1")));

                // Deleted: its row and node go, the others stay.
                File.Delete(b);
                Assert.True(WaitFor(() => !HasRow(f, "R2") && !HasNode(f, "R2")));
                Assert.True(HasRow(f, "R1") && HasNode(f, "R1") && HasRow(f, "Solo"));
            }
        }

        [Fact]
        public void WatcherError_IsAppendedToLogTxt()
        {
            using (var f = new Form1())
            {
                var overflow = new InternalBufferOverflowException();
                Call(f, "OnError", null, new ErrorEventArgs(overflow));
                Call(f, "OnError", null, new ErrorEventArgs(new IOException("x")));

                string log = File.ReadAllText(Path.Combine(SaveDir, "Log.txt"));
                Assert.Contains(Properties.Resources.watcher_err_over + overflow.Message, log);
                Assert.Equal(2, log.Split(new[] { Properties.Resources.watcher_err }, StringSplitOptions.None).Length - 1);
            }
        }

        [Fact]
        public void DelMenu_DeletesTheSelectedLogOnceConfirmed()
        {
            WriteLog(SaveDir, "U1", "a.xml", Log("R1", T0 + "=1.0"));
            string b = WriteLog(SaveDir, "U1", "b.xml", Log("R2", T0 + "=2.0"));
            using (var f = Shown())
            {
                var tree = Get<TreeView>(f, "treeView1");
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "R2");

                Answer(DialogResult.Cancel);
                Call(f, "DelMenu_Click", null, EventArgs.Empty);
                Assert.True(File.Exists(b));

                Answer(DialogResult.OK);
                Call(f, "DelMenu_Click", null, EventArgs.Empty);
                Assert.False(File.Exists(b));
                Assert.True(WaitFor(() => !HasRow(f, "R2") && !HasNode(f, "R2")));
                Assert.True(HasRow(f, "R1") && HasNode(f, "R1"));
            }
        }

        [Fact]
        public void UnitWithoutBase_CheckRightClickAndDeleteWorkAsForAUnitUnderABase()
        {
            WriteLog(SaveDir, "U1", "a.xml", Log("R1", T0 + "=1.0"));
            string c = WriteLog(SaveDir, "U2", "c.xml", LogXml(null, "Solo", "TR-71", "5", Ch("°C", "", "", T0 + "=3")));
            string share = Directory.CreateDirectory(Path.Combine(SaveDir, "share")).FullName;
            Properties.Settings.Default.share_folders = new StringCollection { share };
            using (var f = Shown())
            {
                var tree = Get<TreeView>(f, "treeView1");
                TreeNode solo = Node(f, "Solo");

                solo.Checked = false;
                Call(f, "treeView1_AfterCheck", tree, new TreeViewEventArgs(solo, TreeViewAction.ByMouse));
                Assert.False(Row(f, "Solo").Visible);
                solo.Checked = true;
                Call(f, "treeView1_AfterCheck", tree, new TreeViewEventArgs(solo, TreeViewAction.ByMouse));
                Assert.True(Row(f, "Solo").Visible);

                // A right-click, with a share folder set, selects it and offers Delete log.
                Call(f, "treeView1_MouseDown", tree, new MouseEventArgs(MouseButtons.Right, 1, solo.Bounds.X + 2, solo.Bounds.Y + 2, 0));
                Assert.Same(solo, tree.SelectedNode);
                Assert.True(Get<ContextMenuStrip>(f, "TreeViewMenu").Items[0].Available);

                // Delete log deletes the file, and the watcher takes its row and node away.
                Answer(DialogResult.OK);
                Call(f, "DelMenu_Click", null, EventArgs.Empty);
                Assert.False(File.Exists(c));
                Assert.True(WaitFor(() => !HasRow(f, "Solo") && !HasNode(f, "Solo")));
                Assert.True(HasRow(f, "R1") && HasNode(f, "R1"));
            }
        }

        /// <summary>The watchers raise their events through the form, which needs its window.</summary>
        static Form1 Shown()
        {
            var f = new Form1();
            f.Show();
            return f;
        }

        static void Answer(DialogResult answer)
        {
            WhenShown<Form>(m => m.DialogResult = answer, m => m.Text == Properties.Resources.group_confirm_title);
        }
    }
}
