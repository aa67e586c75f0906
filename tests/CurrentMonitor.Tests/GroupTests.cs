/*
 * Tests of user groups of units. A test registers a handler with WhenShown before the menu click
 * opens the grouping dialog, and that handler answers it. The test then checks the group combo box
 * sel_Group, the rows left visible in the grid dgv, the per-group trees in tView and the settings
 * written on closing. The second half edits those settings and clears Form1's static lists, so a
 * new Form1 reads the groups back as it would at a restart.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CurrentMonitor.Tests
{
    public class GroupTests : TestBase
    {
        /// <summary>
        /// Unix seconds, used as the time of each log's single sample.
        /// </summary>
        const long T0 = 1700000000;

        /// <summary>Opens Settings → Groups and lets act answer the dialog.</summary>
        static void Groups(Form1 f, Action<GroupingForm> act)
        {
            // The handler is registered before the click because the dialog only returns once it
            // has been answered.
            WhenShown(act);
            Call(f, "MakeGroupMenu_Click", null, EventArgs.Empty);
        }

        /// <summary>Clicks button, answering the name dialog it opens with name.</summary>
        static void WithName(Button button, string name)
        {
            // The name dialog opens from the button click, so its answer is set up first.
            WhenShown<InputForm>(i => { i.inputText.Text = name; i.okButton.PerformClick(); });
            button.PerformClick();
        }

        static string[] Shown(Form1 f)
        {
            // Names of the grid rows still visible, sorted so the test does not depend on row
            // order.
            return Get<DataGridView>(f, "dgv").Rows.Cast<DataGridViewRow>().Where(r => r.Visible)
                .Select(r => (string)r.Cells["RemoteUnit"].Value).OrderBy(x => x).ToArray();
        }

        static string[] Leaves(TreeView t)
        {
            // A top node with image 1 is a unit without a base and counts itself. A base node,
            // with image 0, counts its child units.
            return t.Nodes.Cast<TreeNode>().SelectMany(n => n.ImageIndex == 1 ? new[] { n } : n.Nodes.Cast<TreeNode>())
                .Select(n => n.Text).OrderBy(x => x).ToArray();
        }

        /// <summary>R3 is a unit without a base.</summary>
        [Fact]
        public void Groups_AddRenameSaveRestoreAndDelete()
        {
            // Units R1 and R2 share base B1, and R3 has none, so a group tree must hold both
            // kinds.
            WriteLog(SaveDir, "U1", "a.xml", LogXml("B1", "R1", "TR-71", "5", Ch("°C", "", "", T0 + "=1")));
            string b = WriteLog(SaveDir, "U2", "b.xml", LogXml("B1", "R2", "TR-71", "5", Ch("°C", "", "", T0 + "=2")));
            string c = WriteLog(SaveDir, "U3", "c.xml", LogXml(null, "R3", "TR-71", "5", Ch("°C", "", "", T0 + "=3")));
            var s = Properties.Settings.Default;

            using (var f = new Form1())
            {
                f.Show();
                var sel = Get<ComboBox>(f, "sel_Group");
                // A group added and then cancelled is not kept.
                Groups(f, g => { WithName(g.addButton, "X"); g.cancelButton.PerformClick(); });
                Assert.Empty(Form1.g_info);
                Groups(f, g =>
                {
                    WithName(g.addButton, "G1");
                    // Every unit but R2 is checked, so G1 holds R1 and R3.
                    foreach (ListViewItem item in g.listView1.Items) item.Checked = item.SubItems[1].Text != "R2";
                    g.okButton.PerformClick();
                });
                // Item 0 of the combo box is not a group. Choosing it (index 0 below) shows every
                // row.
                Assert.Equal(new[] { "G1" }, sel.Items.Cast<string>().Skip(1));
                Assert.Equal(1, sel.SelectedIndex);
                Assert.Equal(new[] { "R1", "R3" }, Shown(f));
                // Exactly one group tree exists, and it replaces treeView1 while the group is
                // selected.
                TreeView tree = Get<TreeView[]>(f, "tView").Single();
                Assert.True(tree.Visible);
                Assert.False(Get<TreeView>(f, "treeView1").Visible);
                Assert.Equal(new[] { "R1", "R3" }, Leaves(tree));

                sel.SelectedIndex = 0;
                Assert.Equal(new[] { "R1", "R2", "R3" }, Shown(f));
                sel.SelectedIndex = 1;
                Assert.Equal(new[] { "R1", "R3" }, Shown(f));

                // Renaming only changes the name; the members and the selection stay.
                Groups(f, g => WithName(g.renameButton, "G2"));
                Assert.Equal("G2", sel.Items[1]);

                // New members R2 and R3 in place of R1 and R3.
                Groups(f, g =>
                {
                    // Every unit but R1 is checked, so the members become R2 and R3.
                    foreach (ListViewItem item in g.listView1.Items) item.Checked = item.SubItems[1].Text != "R1";
                    g.okButton.PerformClick();
                });
                Assert.Equal(new[] { "R2", "R3" }, Shown(f));
                Assert.Equal(new[] { "R2", "R3" }, Leaves(tree));

                // Closing writes the groups into the settings.
                Call(f, "Form1_FormClosing", f, new FormClosingEventArgs(CloseReason.UserClosing, false));
                Assert.Equal(new[] { "G2" }, s.group_names.Cast<string>());
                Assert.Equal(new[] { "0" }, s.group_no.Cast<string>());
                // The members are stored as one comma-separated string of log paths, here those of
                // R2 and R3.
                Assert.Equal(new[] { b, c }, s.group_member_path.Cast<string>().Single().Split(',').OrderBy(x => x));
                Assert.Equal("1", s.sel_group_no);
            }

            // A restart begins with empty lists and reads the saved group back. A group saved
            // before it whose logs are gone is skipped, and G2, selected at close, is still chosen.
            s.group_names.Insert(0, "Gone");
            // Gone is added in front as group 0, so G2 becomes group 1, and the selection "2"
            // points at G2 under the same numbering.
            s.group_no = new System.Collections.Specialized.StringCollection { "0", "1" };
            s.group_member_path.Insert(0, System.IO.Path.Combine(SaveDir, "gone.xml"));
            s.sel_group_no = "2";
            // These lists are static, so they would carry over into the next Form1 unless cleared.
            Form1._dataInfoList.Clear();
            Form1.g_info.Clear();
            using (var f = new Form1())
            {
                f.Show();
                var sel = Get<ComboBox>(f, "sel_Group");
                Assert.Equal(new[] { "G2" }, sel.Items.Cast<string>().Skip(1));
                // Gone is skipped, so G2 moves up to combo index 1.
                Assert.Equal(1, sel.SelectedIndex);
                Assert.Equal(new[] { "R2", "R3" }, Shown(f));
                TreeView tree = Get<TreeView[]>(f, "tView").Single();
                Assert.Equal(new[] { "R2", "R3" }, Leaves(tree));

                Groups(f, g =>
                {
                    // Only the form titled as the group confirmation is answered with OK; the
                    // handler ignores any other form.
                    WhenShown<Form>(m => m.DialogResult = DialogResult.OK, m => m.Text == Properties.Resources.group_confirm_title);
                    g.deleteButton.PerformClick();
                });
                // Deleting the only group leaves just item 0, removes its tree, brings back
                // treeView1 and shows every row.
                Assert.Single(sel.Items);
                Assert.Empty(Get<TreeView[]>(f, "tView"));
                Assert.Empty(Form1.g_info);
                Assert.True(Get<TreeView>(f, "treeView1").Visible);
                Assert.False(tree.Visible);
                Assert.Equal(new[] { "R1", "R2", "R3" }, Shown(f));
            }
        }
    }
}
