using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CurrentMonitor.Tests
{
    public class OptionsTests : TestBase
    {
        // T0 + 600 is 2023-11-14 22:23:20 UTC
        const long T0 = 1700000000;
        readonly string other = Path.Combine(Path.GetTempPath(), "cm_" + Guid.NewGuid().ToString("N"));
        readonly string share = Path.Combine(Path.GetTempPath(), "cm_" + Guid.NewGuid().ToString("N"));

        public override void Dispose()
        {
            base.Dispose();
            foreach (string d in new[] { other, share })
                try { Directory.Delete(d, true); } catch (IOException) { }
        }

        /// <summary>Opens Settings → Options, lets set change the dialog, then takes OK.</summary>
        static void Options(Form1 f, Action<SettingsForm> set)
        {
            WhenShown<SettingsForm>(d => { set(d); d.okButton.PerformClick(); });
            Call(f, "GraphSettingMenu_Click", null, EventArgs.Empty);
        }

        static string[] Remotes(DataGridView dgv)
        {
            return dgv.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["RemoteUnit"].Value).OrderBy(x => x).ToArray();
        }

        [Fact]
        public void Options_DateFormatSummerTimeAndTermRewriteGridAndChart()
        {
            WriteLog(SaveDir, "U1", "a.xml", LogXml("B", "R1", "TR-71", "5", Ch("°C", "", "", (T0 + 600 - 2 * 86400) + "=0", (T0 + 600) + "=1")));
            using (var f = new Form1())
            {
                var dgv = Get<DataGridView>(f, "dgv");
                ClickGraph(f, "R1");
                var chart = Form1.g_dlg.g_disp[0].chart1;
                var points = chart.Series[0].Points;
                var last = new DateTime(2023, 11, 14, 22, 23, 20);
                Assert.Equal(new[] { last.ToOADate() }, points.Select(p => p.XValue));

                // A new date format reformats the time and the chart's labels, and moves no point.
                Options(f, d => d.dt_form_combo.SelectedIndex = 4);
                Assert.Equal("14-11-2023 22:23", Row(f, "R1").Cells["LastT"].Value);
                Assert.Equal(Define.dt_form_4, chart.ChartAreas[0].AxisX.LabelStyle.Format);
                Assert.Equal(new[] { last.ToOADate() }, points.Select(p => p.XValue));
                Assert.Equal(4, Properties.Settings.Default.op_date_form);

                // dst_bias 60 moves the last time and the points one hour on; elapsed time is chosen too.
                Options(f, d => { d.summer_time.Checked = true; d.past_time.Checked = true; });
                Assert.Equal("14-11-2023 23:23", Row(f, "R1").Cells["LastT"].Value);
                Assert.Equal(new[] { last.AddHours(1).ToOADate() }, points.Select(p => p.XValue));
                Assert.True(Properties.Settings.Default.op_summer_time);
                Assert.False(Properties.Settings.Default.dgv_date_disp);
                Assert.True(dgv.Columns["LastT2"].Visible);
                Assert.False(dgv.Columns["LastT"].Visible);

                // A display term of 7 days rebuilds the chart with both samples; Cancel changes nothing.
                Options(f, d => d.disp_term_combo.SelectedIndex = 2);
                Assert.Equal(2, points.Count);
                WhenShown<SettingsForm>(d => { d.summer_time.Checked = false; d.cancelButton.PerformClick(); });
                Call(f, "GraphSettingMenu_Click", null, EventArgs.Empty);
                Assert.True(Properties.Settings.Default.op_summer_time);
                Assert.Equal("14-11-2023 23:23", Row(f, "R1").Cells["LastT"].Value);
            }
        }

        [Fact]
        public void Options_ShareFolderAddedAndRemovedInOneVisitOnAFreshProfileChangesNothing()
        {
            WriteLog(SaveDir, "U1", "a.xml", LogXml("B", "R1", "TR-71", "5", Ch("°C", "", "", T0 + "=1")));
            // As on a fresh profile, where no share folder was ever saved.
            Properties.Settings.Default.share_folders = null;
            using (var f = new Form1())
            {
                Options(f, d =>
                {
                    d.folderList.Items.Add(share);
                    d.chg_share_fol = true;
                    d.folderList.SelectedIndex = 0;
                    Call(d, "removeButton_Click", null, EventArgs.Empty);
                });
                Assert.Equal(new[] { "R1" }, Remotes(Get<DataGridView>(f, "dgv")));
                Assert.Empty(Properties.Settings.Default.share_folders);
            }
        }

        [Fact]
        public void Options_ShareAndSaveFoldersAddAndDropUnits()
        {
            string a = WriteLog(SaveDir, "U1", "a.xml", LogXml("B", "R1", "TR-71", "5", Ch("°C", "", "", T0 + "=1")));
            string c = WriteLog(share, "U3", "c.xml", LogXml("B", "R3", "TR-71", "5", Ch("°C", "", "", T0 + "=3")));
            string c4 = WriteLog(share, "U4", "d.xml", LogXml("B", "R4", "TR-71", "5", Ch("°C", "", "", T0 + "=4")));
            // Units without a base: root nodes with no children, keyed by their file paths.
            string solo = WriteLog(SaveDir, "U5", "e.xml", LogXml(null, "Solo", "TR-71", "5", Ch("°C", "", "", T0 + "=5")));
            string solo2 = WriteLog(share, "U6", "f.xml", LogXml(null, "Solo2", "TR-71", "5", Ch("°C", "", "", T0 + "=6")));
            WriteLog(other, "U2", "b.xml", LogXml("B2", "R2", "TR-71", "5", Ch("°C", "", "", T0 + "=2")));
            var s = Properties.Settings.Default;
            s.share_folders = new StringCollection { share };
            s.group_names = new StringCollection { "G" };
            s.group_no = new StringCollection { "0" };
            s.group_member_path = new StringCollection { a + "," + c + "," + c4 + "," + solo + "," + solo2 };
            s.Save();

            using (var f = new Form1())
            {
                var dgv = Get<DataGridView>(f, "dgv");
                var tree = Get<TreeView>(f, "treeView1");
                var groupTree = Get<TreeView[]>(f, "tView").Single();
                Assert.Equal(new[] { "R1", "R3", "R4", "Solo", "Solo2" }, Remotes(dgv));

                // Removing the share folder drops its rows, its nodes in every tree and the group
                // members; the save folder's unit without a base keeps its node.
                Options(f, d => { d.folderList.Items.Remove(share); d.chg_share_fol = true; });
                Assert.Equal(new[] { "R1", "Solo" }, Remotes(dgv));
                foreach (TreeView t in new[] { tree, groupTree })
                {
                    Assert.Equal(new[] { "B", "Solo" }, t.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(x => x));
                    Assert.Equal(new[] { "R1" }, t.Nodes.Cast<TreeNode>().Single(n => n.Text == "B").Nodes.Cast<TreeNode>().Select(n => n.Text));
                }
                Assert.Equal(new[] { a, solo }, Form1.g_info[0].member_path);
                Assert.Equal(new[] { "R1", "Solo" }, Form1.g_info[0].member_remote);
                Assert.Empty(s.share_folders);

                // A new save folder and the share folder again: the old folder's rows and nodes go,
                // the others come, and the share folder's unit without a base keeps its node. The
                // old folder's graphs, in adjacent tabs, are all closed.
                ClickGraph(f, "R1");
                ClickGraph(f, "Solo");
                Options(f, d => { d.cur_path = d.save_folder.Text = other; d.folderList.Items.Add(share); d.chg_share_fol = true; });
                Assert.Equal(0, Form1.g_cnt);
                Assert.Empty(Form1.g_dlg.g_disp);
                Assert.Equal(new[] { "R2", "R3", "R4", "Solo2" }, Remotes(dgv));
                Assert.Equal(new[] { "B", "B2", "Solo2" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(x => x));
                Assert.Equal(other, s.data_folder_path);
                Assert.Equal(new[] { share }, s.share_folders.Cast<string>());
            }
        }
    }
}
