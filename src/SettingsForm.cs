/*
 * Edits the program's user settings in a dialog: the constructor copies the stored values and the
 * given folder path into the controls, the folder buttons change cur_path and the shared-folder
 * list while the dialog is open, and okButton_Click writes the controls back and saves them. The
 * caller reads the public cur_path and chg_ fields after the dialog closes. chg_dt_form,
 * chg_summer_time and chg_disp_term are set only on OK, so they stay false when the dialog is
 * cancelled. chg_share_fol is set as soon as the list is edited, whether or not OK follows.
 */
using System;
using System.Windows.Forms;

namespace CurrentMonitor
{
    public partial class SettingsForm : Form
    {
        // 選択された保存フォルダ
        public string cur_path;

        // OKで変更があった項目
        public bool chg_dt_form = false;
        public bool chg_summer_time = false;
        public bool chg_disp_term = false;
        public bool chg_share_fol = false;

        public SettingsForm(string cur_path)
        {
            InitializeComponent();
            this.cur_path = cur_path;
            save_folder.Text = cur_path;
            // Setting SelectedIndex throws when the stored index is at or beyond the combo box's
            // item count, so the stored op_date_form and op_disp_term must fit the designer's item
            // lists.
            dt_form_combo.SelectedIndex = global::CurrentMonitor.Properties.Settings.Default.op_date_form;
            dt_time.Checked = global::CurrentMonitor.Properties.Settings.Default.dgv_date_disp;
            // The two radio buttons show one stored flag, and only dt_time.Checked is written back
            // on OK, so the flag is true exactly when dt_time is chosen.
            past_time.Checked = !global::CurrentMonitor.Properties.Settings.Default.dgv_date_disp;
            summer_time.Checked = global::CurrentMonitor.Properties.Settings.Default.op_summer_time;
            disp_term_combo.SelectedIndex = global::CurrentMonitor.Properties.Settings.Default.op_disp_term;
            collect.Checked = global::CurrentMonitor.Properties.Settings.Default.op_collect;
        }

        /// <summary>
        /// OK: the chg_ flags compare with the stored settings, which are then overwritten and saved.
        /// okButton's DialogResult closes the form.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            chg_dt_form = global::CurrentMonitor.Properties.Settings.Default.op_date_form != dt_form_combo.SelectedIndex;
            chg_summer_time = global::CurrentMonitor.Properties.Settings.Default.op_summer_time != summer_time.Checked;
            chg_disp_term = global::CurrentMonitor.Properties.Settings.Default.op_disp_term != disp_term_combo.SelectedIndex;

            // op_collect, dgv_date_disp and the folder path get no chg_ flag, so a caller that
            // must react to them has to compare on its own. cur_path is written even when it is
            // unchanged.
            global::CurrentMonitor.Properties.Settings.Default.op_date_form = dt_form_combo.SelectedIndex;
            global::CurrentMonitor.Properties.Settings.Default.op_summer_time = summer_time.Checked;
            global::CurrentMonitor.Properties.Settings.Default.op_disp_term = disp_term_combo.SelectedIndex;
            global::CurrentMonitor.Properties.Settings.Default.op_collect = collect.Checked;
            global::CurrentMonitor.Properties.Settings.Default.dgv_date_disp = dt_time.Checked;
            global::CurrentMonitor.Properties.Settings.Default.data_folder_path = cur_path;
            global::CurrentMonitor.Properties.Settings.Default.Save();
        }

        // 保存フォルダ選択
        private void folderButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = Properties.Resources.sel_folder_mes;
                // The browser opens at the current path. On cancel, cur_path and the label keep
                // their values. A chosen path reaches the stored settings only through
                // okButton_Click.
                fbd.SelectedPath = cur_path;
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    cur_path = fbd.SelectedPath;
                    save_folder.Text = cur_path;
                }
            }
        }

        // 共有フォルダ追加（保存フォルダ、登録済みのフォルダは不可）
        private void addButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = Properties.Resources.sel_viewfolder_mes;
                if (fbd.ShowDialog(this) != DialogResult.OK) return;

                // Both checks use ordinal string equality, so a folder spelled with different
                // letter case or a trailing separator does not match.
                if (fbd.SelectedPath == cur_path)
                {
                    MessageBox.Show(Properties.Resources.sel_folder_err_mes);
                }
                else if (folderList.Items.Contains(fbd.SelectedPath))
                {
                    MessageBox.Show(Properties.Resources.sel_folder_err_mes2);
                }
                else
                {
                    folderList.Items.Add(fbd.SelectedPath);
                    chg_share_fol = true;
                }
            }
        }

        // 選択した共有フォルダを削除
        private void removeButton_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and RemoveAt would reject that with an
            // exception.
            if (folderList.SelectedIndex < 0) return;
            folderList.Items.RemoveAt(folderList.SelectedIndex);
            chg_share_fol = true;
        }
    }
}
