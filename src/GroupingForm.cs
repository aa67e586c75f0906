/*
 * Lets the user edit a working copy of the groups. Picking a group in the combo box sets index and
 * checks each log row whose file path is in that group. Checking or unchecking a row then adds or
 * removes that row's path, base and remote text in the group's three member lists. Add and rename
 * go through InputName's checks. Add grows the lists. Delete, rename, show and OK close the dialog
 * with a result code that tells the caller what to do with index. Delete and rename rely on index
 * matching the combo box selection, which only groupNames_c_SelectedIndexChanged sets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CurrentMonitor
{
    /// <summary>
    /// グループ設定ダイアログ。Form1 fills groupNames_c, g_info_temp, judge_flag (0 unchanged,
    /// 1 new, 2 changed) and listView1 (base, remote, file path), and reads index and the lists
    /// back. OK: apply, No: group index deleted, Yes: group index renamed, Abort: show group index.
    /// </summary>
    public partial class GroupingForm : Form
    {
        /// <summary>
        /// g_info_temp and judge_flag run in parallel: entry i of judge_flag tracks group i, and
        /// both follow the combo box order.
        /// </summary>
        public List<GroupInfo> g_info_temp = new List<GroupInfo>();
        public List<int> judge_flag = new List<int>();
        /// <summary>
        /// Stays -1 until a group is picked, and ItemChecked ignores every check while it is
        /// negative, so rows checked before any selection edit no group.
        /// </summary>
        public int index = -1;

        public GroupingForm()
        {
            InitializeComponent();
        }

        // グループ選択：メンバーのログにチェックを付ける
        private void groupNames_c_SelectedIndexChanged(object sender, EventArgs e)
        {
            index = groupNames_c.SelectedIndex;
            foreach (ListViewItem item in listView1.Items)
            {
                // Setting Checked raises ItemChecked, which returns early because the check now
                // matches membership.
                item.Checked = g_info_temp[index].member_path.Contains(item.SubItems[2].Text);
            }
        }

        /// <summary>
        /// The three member lists follow the check. A check that already matches the group (set
        /// when a group is picked) changes nothing and leaves the flag alone.
        /// </summary>
        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (index < 0) return;
            GroupInfo info = g_info_temp[index];
            // Rows are matched by file path. pos is also used in member_base and member_remote, so
            // all three lists must keep the same length and order.
            int pos = info.member_path.IndexOf(e.Item.SubItems[2].Text);
            if (e.Item.Checked == (pos >= 0)) return;

            if (e.Item.Checked)
            {
                info.member_path.Add(e.Item.SubItems[2].Text);
                info.member_base.Add(e.Item.Text);
                info.member_remote.Add(e.Item.SubItems[1].Text);
            }
            else
            {
                info.member_path.RemoveAt(pos);
                info.member_base.RemoveAt(pos);
                info.member_remote.RemoveAt(pos);
            }
            // A group added in this session keeps flag 1 so it is still treated as new, and any
            // other edited group becomes 2.
            if (judge_flag[index] != 1) judge_flag[index] = 2;
        }

        /// <summary>
        /// 名前入力。Returns null when cancelled, empty or already used.
        /// </summary>
        private string InputName(string title)
        {
            using (InputForm dlg = new InputForm())
            {
                dlg.Text = title;
                if (dlg.ShowDialog(this) != DialogResult.OK) return null;

                string name = dlg.inputText.Text;
                if (name == "")
                {
                    MessageBox.Show(Properties.Resources.group_sel_name_mes);
                    return null;
                }
                // The comparison is exact and case-sensitive, so "A" passes when "a" already
                // exists.
                foreach (GroupInfo info in g_info_temp)
                {
                    if (info.gr_name == name)
                    {
                        MessageBox.Show(Properties.Resources.group_same_mes);
                        return null;
                    }
                }
                return name;
            }
        }

        // グループ追加
        private void addButton_Click(object sender, EventArgs e)
        {
            string name = InputName(Properties.Resources.input_add_title);
            if (name == null) return;

            GroupInfo info = new GroupInfo();
            // gr_no is the group's position at creation; for example, with 3 groups the new one
            // gets 3.
            info.gr_no = g_info_temp.Count;
            info.gr_name = name;
            g_info_temp.Add(info);
            judge_flag.Add(1);
            groupNames_c.Items.Add(name);
            // Selecting the new entry runs groupNames_c_SelectedIndexChanged, which points index
            // at the new group and refreshes the checks.
            groupNames_c.SelectedIndex = groupNames_c.Items.Count - 1;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (groupNames_c.SelectedIndex < 0)
            {
                MessageBox.Show(Properties.Resources.group_sel_mes);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        // グループ削除
        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (groupNames_c.SelectedIndex < 0)
            {
                MessageBox.Show(Properties.Resources.group_sel_mes);
                return;
            }
            if (MessageBox.Show(Properties.Resources.group_delete_mes, Properties.Resources.group_confirm_title,
                MessageBoxButtons.OKCancel) != DialogResult.OK) return;

            // Both lists lose the same entry, so judge_flag stays aligned with g_info_temp.
            g_info_temp.RemoveAt(index);
            judge_flag.RemoveAt(index);
            DialogResult = DialogResult.No;
        }

        // グループ名変更
        private void renameButton_Click(object sender, EventArgs e)
        {
            if (groupNames_c.SelectedIndex < 0)
            {
                MessageBox.Show(Properties.Resources.group_sel_mes);
                return;
            }
            string name = InputName(Properties.Resources.input_change_title);
            if (name == null) return;

            // Only the working copy's name changes here, and judge_flag is left as it was.
            g_info_temp[index].gr_name = name;
            DialogResult = DialogResult.Yes;
        }

        // グループ表示
        private void showButton_Click(object sender, EventArgs e)
        {
            if (groupNames_c.SelectedIndex < 0)
            {
                MessageBox.Show(Properties.Resources.group_sel_mes);
                return;
            }
            DialogResult = DialogResult.Abort;
        }
    }
}
