/*
 * Runs the main window, which lists logger data files as grid rows and tree nodes, keeps them
 * current from file-system events, and opens charts for them. Files in each subfolder's Data
 * folder are read from the save folder (def.CurPath) and from every existing share folder;
 * ex_dinfo parses each one into a DownloadDataInfo entry in _dataInfoList. Most links between a
 * grid row, a tree node, a chart and an entry go through the file path. Groups in g_info are
 * written to the settings on closing and rebuilt at start; group i owns combo item i + 1 and tree
 * tView[i], and combo item 0 shows every unit. Charts are tabs in the single GraphTabForm g_dlg,
 * counted by g_cnt, or separate GraphForm windows in graph_form after ViewSeparate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms.DataVisualization.Charting;
using System.Reflection;

namespace CurrentMonitor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Number of tabs in g_dlg. It is also the slot AddGraphTab fills next in g_dlg.g_disp and
        /// the tab page it uses; the tab removers keep it equal to the length of g_disp.
        /// </summary>
        public static int g_cnt = 0;
        /// <summary>
        /// Separate graph windows made by ViewSeparate, which grows the array by one with
        /// Array.Resize. The code finds a file's window by comparing gCtrl1.filename.
        /// </summary>
        public static GraphForm[] graph_form = new GraphForm[0];
        /// <summary>
        /// Every loaded data file, one entry each. Grid rows are tied to entries through the
        /// FilePath cell, and tree nodes carry the same path as their Name.
        /// </summary>
        public static List<DownloadDataInfo> _dataInfoList = new List<DownloadDataInfo>();
        /// <summary>
        /// Groups in combo order: g_info[i] is combo item i + 1 and tree tView[i]. Each GroupInfo
        /// keeps member_path, member_base and member_remote as parallel lists, so index k in each
        /// describes the same unit.
        /// </summary>
        public static List<GroupInfo> g_info = new List<GroupInfo>();
        /// <summary>
        /// A named system mutex, not initially owned, so another process that opens the same name
        /// shares it. A thread that already owns a Mutex can wait on it again without blocking, and
        /// must then release it as many times.
        /// </summary>
        public static Mutex mutex = new Mutex(false, "G_Paint");

        // モデル名
        const string model_TR73U = "TR-73U";
        /// <summary>
        /// remote_type values the chart code compares against: model_TR73U puts channel 2 on the
        /// secondary Y axis, and model_TR74Ui and model_RTR574 put channel 1 there.
        /// </summary>
        const string model_TR74Ui = "TR-74Ui";
        const string model_RTR574 = "RTR-574";
        /// <summary>
        /// With model_RTR505P, only channel 0 gets a series and counts toward a chart's start time;
        /// its other channels appear in the legend only, with an empty line cell.
        /// </summary>
        const string model_RTR505P = "RTR-505-P";
        /// <summary>
        /// With model_RTR576 the primary Y axis is titled with unit[0], and channels 1 and 2 share
        /// the secondary axis, titled with unit[1] and unit[2].
        /// </summary>
        const string model_RTR576 = "RTR-576";
        /// <summary>
        /// Reads data files into DownloadDataInfo and supplies the display term, time offset, last
        /// time, elapsed-time text and value formats used throughout the form.
        /// </summary>
        private ExtractDataInfo ex_dinfo = new ExtractDataInfo();

		/// <summary>
		/// One TreeView per group, with the same index as g_info, shown in place of treeView1 when
		/// that group is selected. SetTreeViewInfo grows the array when asked for an index past its
		/// end.
		/// </summary>
		private TreeView[] tView = new TreeView[0];

		/// <summary>
		/// Looks up a top-level window by its title. The handlers below pass the handle of the
		/// window titled Properties.Resources.app_name to the TDCRADDINMGR_API calls.
		/// </summary>
		[DllImport("user32.dll")]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
		
		/// <summary>
		/// Holds the save folder CurPath, the log file path LogPath, and the date format and
		/// culture (date_form, ci) used for every time the form shows.
		/// </summary>
		private Define def;
        /// <summary>
        /// Seconds of data a chart shows: its start time is the last sample time minus this value.
        /// It is read at start and again when the settings dialog changes the display term.
        /// </summary>
        private int dispPeriod;
        /// <summary>
        /// LastWriteTime of the file last handled by Watcher1_Created. Watcher1_Created ignores the
        /// same file within 60 seconds of it. While IsDataXmlCreateIn is set, Watcher1_Changed
        /// measures the current clock against it.
        /// </summary>
        private DateTime lastUpdateTimeCreate;
        /// <summary>
        /// Path of that file; an event for a different path skips the 60-second check.
        /// </summary>
        private string lastUpdateFileCreate;
        /// <summary>
        /// LastWriteTime of the file last handled by Watcher1_Changed. A later event for the same
        /// file whose write time is less than 10 seconds after it is dropped.
        /// </summary>
        private DateTime lastUpdateTimeChg;
        private string lastUpdateFileChg;
        /// <summary>
        /// Set by Watcher1_Created. While it is set, Watcher1_Changed drops every event that
        /// arrives less than 5 seconds after the created file's write time; the first event after
        /// that clears it.
        /// </summary>
        private bool IsDataXmlCreateIn;
        /// <summary>
        /// Position in _dataInfoList chosen by SaveTextFormMenu_Click. When no entry matches, the
        /// previous value stays.
        /// </summary>
        private int selectedNodeIndex;
        /// <summary>
        /// Node under the last right click in treeView1, read by SaveTextFormMenu_Click.
        /// </summary>
        private TreeNode selectedNode = new TreeNode();
		
		/// <summary>
		/// The single tabbed graph window. It is made on the first graph request, and CloseTab
		/// replaces it with a fresh instance.
		/// </summary>
		public static GraphTabForm g_dlg;

        /// <summary>
        /// Data folder paths that GetDataFiles records when it scans more than one folder in mode 0
        /// or 2. Entries are only ever added.
        /// </summary>
        public List<string> shareFol = new List<string>();

        /// <summary>
        /// Share folder that GetDataFiles scans in mode 2. It is set right before each such call.
        /// </summary>
        public string AddFolder;
		
        /// <summary>
        /// One watcher per share folder, its Path equal to the folder's entry in the share_folders
        /// setting, so removal can find it by string comparison.
        /// </summary>
        public List<System.IO.FileSystemWatcher> shareWatchers = new List<System.IO.FileSystemWatcher>();
		
        public Form1()
        {
            // def is made first because the scan below reads def.CurPath.
            def = new Define();
            InitializeComponent();
            // The headers of LastT and LastT2 open the menu that switches between absolute and
            // elapsed time.
            dgv.Columns["LastT"].HeaderCell.ContextMenuStrip = contextMenuStrip1;
            dgv.Columns["LastT2"].HeaderCell.ContextMenuStrip = contextMenuStrip1;

            // The two menu items work as a pair with one checked. dgv_date_disp true means LastT
            // shows the absolute time; false means LastT2 shows the elapsed time.
            ViewTime.Checked = global::CurrentMonitor.Properties.Settings.Default.dgv_date_disp;
            PastTime.Checked = !global::CurrentMonitor.Properties.Settings.Default.dgv_date_disp;

            if (global::CurrentMonitor.Properties.Settings.Default.dgv_date_disp == false)
            {
                // Only the elapsed-time case changes column visibility here; otherwise both
                // columns keep the visibility set by the form resources.
                dgv.Columns["LastT"].Visible = false; dgv.Columns["LastT2"].Visible = true;
            }

            // Mode 0 reads the save folder and every share folder with no retry, so a file that
            // cannot be read at once is skipped. Rows and treeView1 nodes are filled through
            // AddUnitInfo. flag is false when the save folder is missing or has no subfolders, and
            // then no group is rebuilt.
            bool flag = GetDataFiles(0, false);
            // Index 0 is the all-units item. Setting it raises sel_Group_SelectedIndexChanged,
            // which, with no group trees yet, shows treeView1 and every row.
            sel_Group.SelectedIndex = 0;
            dispPeriod = ex_dinfo.GetDispTerm();

            // Watcher errors go to OnError. Watcher1 and each share watcher get the same handler.
            fileSystemWatcher1.Error += new System.IO.ErrorEventHandler(this.OnError);

            if (global::CurrentMonitor.Properties.Settings.Default.share_folders != null)
            {
                foreach (string path in global::CurrentMonitor.Properties.Settings.Default.share_folders)
                {
                    // A share folder that no longer exists gets no watcher but stays in the
                    // setting.
                    if (System.IO.Directory.Exists(path))
                    {
                        shareWatchers.Add(NewShareWatcher(path));
                    }
                }
            }

            if (flag && _dataInfoList.Count() != 0)
            {
                // データ中の子機情報を作成
                if (global::CurrentMonitor.Properties.Settings.Default.group_no != null)
                {
                    // group_no, group_names and group_member_path are parallel collections written
                    // by Form1_FormClosing; entry i of each describes one group.
                    for (int i = 0; i < global::CurrentMonitor.Properties.Settings.Default.group_no.Count; i++)
                    {
                        GroupInfo info = new GroupInfo();
                        bool judge = false;
                        if (global::CurrentMonitor.Properties.Settings.Default.group_member_path[i] != null)
                        {
                            string str = global::CurrentMonitor.Properties.Settings.Default.group_member_path[i];
                            if (str != null)
                            {
                                // Member paths are comma-separated. A path is kept only when a
                                // loaded file has it, so the group's lists hold loaded units only,
                                // in saved order. Example: saved
                                // C:\S\U1\Data\a.xml,C:\S\U2\Data\b.xml with only a.xml loaded
                                // keeps one member.
                                string[] values = str.Split(',');
                                for (int j = 0; j < values.Count(); j++)
                                {
                                    for (int k = 0; k < _dataInfoList.Count(); k++)
                                    {
                                        if (values[j] == _dataInfoList[k].file_path)
                                        {
                                            info.member_path.Add(values[j]);
                                            // A unit without a base is kept as "", as the groups dialog gives it.
                                            info.member_base.Add(_dataInfoList[k].base_name ?? "");
                                            info.member_remote.Add(_dataInfoList[k].remote_name);
                                            judge = true;
                                            break;
                                        }
                                    }
                                }
                                // A group with no loaded member is dropped: it gets no combo item,
                                // no GroupInfo and no tree. The next save then renumbers the
                                // groups that remain.
                                if (judge)
                                {
                                    // The combo item is added before the GroupInfo, which keeps
                                    // combo item i + 1 paired with g_info[i].
                                    sel_Group.Items.Add(global::CurrentMonitor.Properties.Settings.Default.group_names[i]);
                                    info.gr_name = global::CurrentMonitor.Properties.Settings.Default.group_names[i];
                                    info.gr_no = Convert.ToInt32(global::CurrentMonitor.Properties.Settings.Default.group_no[i]);
                                    g_info.Add(info);
                                    // gr_no keeps the saved number; a group skipped before this
                                    // one makes its place in g_info smaller.
                                    SetTreeViewInfo(g_info.Count - 1);
                                }
                            }                       
                        }
                    }
                }

                if (global::CurrentMonitor.Properties.Settings.Default.sel_group_no != null)
                {
                    // Example: groups saved as 0, 1 and 2, with group 1 dropped, leave gr_no 0 and
                    // 2 in g_info. A saved selection of 3 finds gr_no 2 at index 1 and selects
                    // item 2. A saved selection of 2 finds nothing, FindIndex gives -1, and item 0
                    // is selected.
                    int no = Convert.ToInt32(global::CurrentMonitor.Properties.Settings.Default.sel_group_no);
                    // The saved group is found by its saved number; one that was skipped gives 0.
                    if (no > 0) no = g_info.FindIndex(g => g.gr_no == no - 1) + 1;
                    // Guards against a saved number larger than the combo holds.
                    if (sel_Group.Items.Count > no)
                    {
                       sel_Group.SelectedIndex = no;                
                    }
                    else
                    {
                        sel_Group.SelectedIndex = 0;
                    }
                    // In the all-units view every row is shown. In a group view, the selection
                    // handler has already set row visibility.
                    if (sel_Group.SelectedIndex == 0)
                    {
                        for (int i = 0; i < dgv.Rows.Count; i++)
                        {
                            dgv.Rows[i].Visible = true;
                        }
                    }            
                }
            }
            // The watcher follows the save folder; GraphSettingMenu_Click repoints it when the
            // folder changes.
            Watcher1.Path = def.CurPath;
            Watcher1.SynchronizingObject = this;
            // A 16 KB event buffer, twice the 8 KB default, makes a burst of file events less
            // likely to end in InternalBufferOverflowException, which OnError logs.
            Watcher1.InternalBufferSize = 4 * 4096;
            Watcher1.Error += new System.IO.ErrorEventHandler(this.OnError);
        }

        /// <summary>
        /// A watcher of its own for one share folder, set up like fileSystemWatcher1.
        /// </summary>
        private System.IO.FileSystemWatcher NewShareWatcher(string path)
        {
            // Events go to the same handlers as Watcher1 and run on the form's thread through
            // SynchronizingObject.
            System.IO.FileSystemWatcher watcher = new System.IO.FileSystemWatcher(path, fileSystemWatcher1.Filter);
            watcher.IncludeSubdirectories = fileSystemWatcher1.IncludeSubdirectories;
            watcher.NotifyFilter = fileSystemWatcher1.NotifyFilter;
            watcher.SynchronizingObject = this;
            watcher.InternalBufferSize = 4 * 4096;
            watcher.Changed += new System.IO.FileSystemEventHandler(this.Watcher1_Changed);
            watcher.Created += new System.IO.FileSystemEventHandler(this.Watcher1_Created);
            watcher.Deleted += new System.IO.FileSystemEventHandler(this.Watcher1_Deleted);
            watcher.Error += new System.IO.ErrorEventHandler(this.OnError);
            // Raising is switched on last, after every handler is attached.
            watcher.EnableRaisingEvents = true;
            return watcher;
        }

        /// <summary>
        /// 特定セルクリック時
        /// </summary>
        private void dgv_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {
            // Opens or brings forward the chart for the clicked row's file when the clicked
            // column's header is dgv_clm_6. Clicking in the btLevel_cnt column shows
            // contextMenuStrip1 instead.
            var dgv = (DataGridView)sender;
            if (e == null)
            {
                return;
            }
            // セレクトエラー対策
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            // グラフ画面に追加する
            if (dgv.Columns[e.ColumnIndex].HeaderText == Properties.Resources.dgv_clm_6)
            {
                // The row's entry is found by its FilePath cell, not by row number, so a sorted
                // grid still finds the right file.
                foreach (DownloadDataInfo dinfo in _dataInfoList)
                {
                    if (dinfo.file_path == dgv.Rows[e.RowIndex].Cells["FilePath"].Value.ToString())
                    {
                        // 子機データが無い場合はグラフ画面へ飛ばない
                        if (ex_dinfo.IsDataExist(dinfo.data_str) == false) return;

                        // Held while g_dlg and graph_form are read and changed; every return below
                        // releases it first.
                        mutex.WaitOne();
                        //グラフ画面作成
                        if (g_dlg == null) g_dlg = new GraphTabForm();

                        // Checks that the clicked row still exists.
                        if (dgv.Rows.Count - 1 >= e.RowIndex)
                        {
                            // A file that is already charted is not charted twice. Its tab is
                            // selected, or its separate window is shown and focused, and the
                            // method returns.
                            if (g_cnt > 0 || graph_form.Count() > 0)
                            {
                                for (int i = 0; i < g_dlg.g_disp.Count(); i++)
                                {
                                    if (g_dlg.g_disp[i].filename == dinfo.file_path)
                                    {
                                        if (g_dlg.Visible == false) g_dlg.Visible = true;
                                        if (g_dlg.tabControl1.SelectedIndex != i) g_dlg.tabControl1.SelectedIndex = i;
                                        g_dlg.Focus();
                                        mutex.ReleaseMutex();
                                        return;
                                    }
                                }

                                foreach (GraphForm form in graph_form)
                                {
                                    if (form != null)
                                    {
                                        if (form.gCtrl1.filename == dinfo.file_path)
                                        {
                                            if (form.Visible == false) form.Visible = true;
                                            form.Focus();
                                            mutex.ReleaseMutex();
                                            return;
                                        }
                                    }
                                }
                            }

                            // Otherwise a new tab is made in g_dlg for this file.
                            AddGraphTab(dinfo);
                        }
                        mutex.ReleaseMutex();
                    }
                }
            }
            // ヘッダカラム選択
            else if (e.ColumnIndex == dgv.Columns["btLevel_cnt"].Index)
            {
                // A click in the btLevel_cnt column opens the time display menu.
                contextMenuStrip1.Show();
            }                                
        }

        /// <summary>
        /// グラフ表示（TabControl）
        /// </summary>
        private void AddGraphTab(DownloadDataInfo dinfo)
        {
            // Adds one tab to g_dlg with a chart of dinfo: one series per plotted channel, a
            // legend row for every channel, and the window's events hooked on the first tab. The
            // first chart reuses tab page 0, which the code expects a new GraphTabForm to hold;
            // each later chart adds a page named after the remote unit.
            if (g_cnt == 0)
            {
                g_dlg.tabControl1.TabPages[0].Text = dinfo.remote_name ;
            }
            else
            {
                g_dlg.tabControl1.TabPages.Add(dinfo.remote_name);           
            }

            // g_disp grows by one by copying into a new array. The copy loop runs over the old
            // length, which equals g_cnt, and the new control goes into slot g_cnt.
            gCtrl[] tmp_gCtrl= new gCtrl[g_cnt + 1];
            for (int i = 0; i < g_dlg.g_disp.Count(); i++)
            {
                tmp_gCtrl[i] = g_dlg.g_disp[i];
            }
            g_dlg.g_disp = tmp_gCtrl;
            g_dlg.g_disp[g_cnt] = new gCtrl();
            g_dlg.g_disp[g_cnt].Size = g_dlg.tabControl1.SelectedTab.Size;
            string name = dinfo.remote_name;
            g_dlg.g_disp[g_cnt].Name = name;
            g_dlg.tabControl1.TabPages[g_cnt].Controls.Add(g_dlg.g_disp[g_cnt]);
            // filename ties the chart to its data file; the duplicate check in
            // dgv_CellContentClick_1 and Watcher1_Changed find charts by it.
            g_dlg.g_disp[g_cnt].filename = dinfo.file_path;

            // With more than four units, the Y axis title joins unit[2] and unit[3]; for
            // model_RTR576 it is replaced by unit[0].
            if (dinfo.unit.Count > 4)
                g_dlg.g_disp[g_cnt].chart1.ChartAreas[0].AxisY.Title = dinfo.unit[2] + ", " + dinfo.unit[3];
            if (dinfo.remote_type == model_RTR576 && dinfo.unit.Count > 2)
                g_dlg.g_disp[g_cnt].chart1.ChartAreas[0].AxisY.Title = dinfo.unit[0];

            List<System.DateTime> dlist = new List<System.DateTime>();
            // ログ最終データ時間から表示期間分遡った時間を取得
            for (int i = 0; i < dinfo.unit.Count(); i++)
            {
                // Example: channel 0 ends at 12:00 and channel 1 at 11:50, with dispPeriod 3600;
                // that gives 11:00 and 10:50, and start_time is 10:50, so every channel's window
                // is covered. At most four channels count, or only channel 0 for model_RTR505P; a
                // channel with no times adds nothing.
                if (i == 4 || (dinfo.remote_type == model_RTR505P && i == 1)) break;

                if (dinfo.dt_time[i].Count() != 0)
                {
                    dlist.Add(dinfo.dt_time[i].Last().AddSeconds(-dispPeriod));
                }
            }
            // The earliest of these times is the start shared by all channels.
            DateTime start_time = dlist.Min();

            for (int i = 0; i < dinfo.unit.Count(); i++)
            {
               // Each channel starts at its first sample not earlier than start_time, found by
               // GetStartIndex.
               int start_index = GetStartIndex(dinfo.dt_time[i], start_time);

                // Legend custom item 0 is not a channel; channel i uses item i + 1, which is
                // enabled and filled here.
                LegendItem item = g_dlg.g_disp[g_cnt].chart1.Legends[0].CustomItems[i+1];
                item.Enabled = true;
                item.Cells["C_name"].Text = name;
                item.Cells["C_ch"].Text = (i + 1).ToString();

                // Values, limits and statistics are filled only when the channel has times.
                if (dinfo.dt_time[i].Count() != 0) AddGraphLegInfo(dinfo, i, item, start_index);

                if (dinfo.remote_type == model_RTR505P && i >= 1)
                {
                    item.Cells["C_line"].CellType = LegendCellType.Text;
                    item.Cells["C_line"].Text = "";
                }

                // Only channels 0 to 3 get a series, and for model_RTR505P only channel 0;
                // Series[i] is then read back by channel number.
                if (i < 4)
                {
                    if (dinfo.remote_type == model_RTR505P && i >= 1) continue;

                    g_dlg.g_disp[g_cnt].chart1.Series.Add(dinfo.remote_name + (i + 1).ToString());
                    var ser = g_dlg.g_disp[g_cnt].chart1.Series[i];
                    ser.ChartType = SeriesChartType.Line;
                    ser.MarkerSize = 7;
                    ser.XValueType = ChartValueType.DateTime;
                    ser.MarkerStyle = MarkerStyle.Circle;
                    // Marker and line colours come from def's colour sets, indexed by channel
                    // number.
                    ser.MarkerBorderColor = def.MyBorderColorSet[i];
                    ser.IsVisibleInLegend = false;
                    // Empty points, added as NaN for values that do not parse, draw no marker and
                    // no line.
                    ser.EmptyPointStyle.MarkerStyle = MarkerStyle.None;
                    ser.EmptyPointStyle.BorderWidth = 0;
                    ser.MarkerColor = def.MyColorSet[i];
                    ser.Color = def.MyColorSet[i];
                    // With add_flag false, points are added from start_index and the secondary Y
                    // axis is set up where the model needs it.
                    AddGraphInfo(dinfo, i, ser, start_index, false, g_dlg.g_disp[g_cnt].chart1);
                }
            }
            g_dlg.g_disp[g_cnt].chart1.ChartAreas[0].AxisX.LabelStyle.Format = String.Format(def.date_form, def.ci);

            g_dlg.tabControl1.SelectedTab = g_dlg.tabControl1.TabPages[g_cnt];
            // Axis ranges are recomputed for the new data.
            g_dlg.g_disp[g_cnt].chart1.ResetAutoValues();
            g_dlg.Refresh();

            if (g_cnt == 0)
            {
                // The three events are hooked only when the first tab is made on this g_dlg.
                // CloseTab replaces g_dlg and sets g_cnt back to 0, so the next first tab hooks
                // them on the new window.
                g_dlg.close_event += new GraphTabForm.MyEventHandler(CloseTab);
                g_dlg.separate_event += new GraphTabForm.MyEventHandler(ViewSeparate);
                g_dlg.close_tab_event += new GraphTabForm.MyEventHandler(CloseSelectTab);
            }
            // Counted only after slot g_cnt has been filled, since every line above uses the old
            // value as the index.
            g_cnt++;

            this.Cursor = Cursors.WaitCursor;
            g_dlg.UseWaitCursor = true;

            // The wait cursor covers showing the window. The activation calls end with g_dlg in
            // front.
            g_dlg.Show();
            g_dlg.Activate();
            g_dlg.Update();
            this.Activate();
            g_dlg.Activate();

            g_dlg.UseWaitCursor = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Fills channel i's legend row: the last value as received, a yellow background with a
        /// tooltip when that value lies outside a limit, the unit, and the maximum, minimum and
        /// average of every value in the channel that parses.
        /// </summary>
        private void AddGraphLegInfo(DownloadDataInfo dinfo, int i, LegendItem Leg, int start_index)
        {
            List<double> vlist = new List<double>();

            // 現在値の形式を作る
            string form = ex_dinfo.GetDataForm(dinfo.unit[i]);
            // Example for KW: a last value of 12.345 leaves 345 after the point, three digits, so
            // 3 - 2 = 1 zero is appended to form. A value with no point makes IndexOf give -1,
            // Remove(0, 0) keeps the whole text, and 120 also appends one zero.
            if (dinfo.unit[i] == "KW")
            {
                // 最後に受信した値の小数点以下の桁数を取る
                string temp = dinfo.data_str[i].Last();
                int temp_int = temp.IndexOf(".", 0);
                temp = temp.Remove(0, temp_int + 1);
                temp_int = temp.Count();
                temp_int = temp_int - 2;
                for (; temp_int >= 1; temp_int--)
                {
                    form = form + "0";
                }
            }
            // For %, form gains one decimal place when the last value has a point after its first
            // character.
            if (dinfo.unit[i] == "%")
            {
                string temp = dinfo.data_str[i].Last();
                if (temp.IndexOf(".", 0) > 0)
                {
                    form += ".0";
                }
            }
            double val;
            // Every sample is scanned, not only those from start_index; values that do not parse
            // are left out of the statistics.
            for (int k = 0; k < dinfo.data_str[i].Count(); k++)
            {
                DateTime dt = dinfo.dt_time[i][k];
                if (double.TryParse(dinfo.data_str[i][k], out val))
                {
                    vlist.Add(val);              
                }
            }

            // The current-value cell shows the last text as received, even when it is not a
            // number.
            Leg.Cells["C_cur"].Text = dinfo.data_str[i].Last();

            double val2;
            if (double.TryParse(dinfo.data_str[i].Last(), out val2))
            {
                // An empty limit string means no limit. Above the upper limit the cell turns
                // yellow with a tooltip; otherwise a yellow cell goes back to white.
                if (dinfo.upper[i] != "")
                {
                    if (Convert.ToDouble(dinfo.upper[i]) < val2)
                    {
                        Leg.Cells["C_cur"].BackColor = System.Drawing.Color.Yellow;
                        Leg.Cells["C_cur"].ToolTip = Properties.Resources.graph_upper + "(" + dinfo.upper[i] + ")" + Properties.Resources.graph_upper_str;
                    }
                    else
                    {
                        if (Leg.Cells["C_cur"].BackColor == System.Drawing.Color.Yellow)
                        {
                            Leg.Cells["C_cur"].BackColor = System.Drawing.Color.White;
                            Leg.Cells["C_cur"].ToolTip = "";
                        }
                    }
                }
                // Below the lower limit the cell turns yellow with the lower-limit tooltip, which
                // replaces an upper-limit one.
                if (dinfo.lower[i] != "")
                {
                    if (Convert.ToDouble(dinfo.lower[i]) > val2)
                    {
                        Leg.Cells["C_cur"].BackColor = System.Drawing.Color.Yellow;
                        Leg.Cells["C_cur"].ToolTip = Properties.Resources.graph_lower + "(" + dinfo.lower[i] + ")" + Properties.Resources.graph_lower_str;
                    }
                    else
                    {
                        // Not when the upper limit above has just painted it.
                        if (Leg.Cells["C_cur"].BackColor == System.Drawing.Color.Yellow && !(dinfo.upper[i] != "" && Convert.ToDouble(dinfo.upper[i]) < val2))
                        {
                            Leg.Cells["C_cur"].BackColor = System.Drawing.Color.White;
                            Leg.Cells["C_cur"].ToolTip = "";
                        }
                    }
                }
            }
            else
            {
                // A last value that does not parse clears any highlight.
                Leg.Cells["C_cur"].BackColor = System.Drawing.Color.White;
                Leg.Cells["C_cur"].ToolTip = "";
            }

            Leg.Cells["C_unit"].Text = dinfo.unit[i];

            // All three show --- when no value parses.
            if (vlist.Count == 0)
            {
                Leg.Cells["C_max"].Text = "---";
                Leg.Cells["C_min"].Text = "---";
                Leg.Cells["C_ave"].Text = "---";
            }
            else
            {
                Leg.Cells["C_max"].Text = vlist.Max().ToString(form);
                Leg.Cells["C_min"].Text = vlist.Min().ToString(form);

                // For % the average is always shown with one decimal place.
                if (dinfo.unit[i] == "%") form = "0.0";
                Leg.Cells["C_ave"].Text = vlist.Average().ToString(form);
            }
        }

        //BinarySearchを使用して合致するdatetimeを検索
        private int GetStartIndex(List<DateTime> date_time, DateTime start_date)
        {
            // BinarySearch needs date_time in ascending order; an exact match returns its index.
            int start_index = date_time.BinarySearch(start_date);

            //リストに存在しない場合負数となる
            if (start_index < 0)
            {
                // Otherwise the first time strictly later than start_date is taken. Example:
                // 10:00, 10:10, 10:20 with a start of 10:05 gives 1. With a start of 10:30 nothing
                // is later, 0 is returned, and the whole list is used.
                start_index = 0;
                for (int i = 0; i < date_time.Count; i++)
                {
                    if (date_time[i] > start_date)
                    {
                        start_index = i;
                        break;
                    }
                }
            }

            return start_index;
        }

        /// <summary>
        /// グラフ画面（TabControl）クローズ時の処理
        /// </summary>
        private void CloseTab()
        {
            // Handler for g_dlg's close_event. A fresh window with an empty g_disp and g_cnt 0
            // lets the next AddGraphTab start again at tab 0.
            g_dlg = new GraphTabForm();
            g_dlg.g_disp = new gCtrl[0];
            g_cnt = 0;
        }

        /// <summary>
        /// 別ウィンドウ表示
        /// </summary>
        private void ViewSeparate()
        {
            // 別ウィンドウにタブ情報を移動
            int graph_form_count = graph_form.Count();
            // GraphTabForm.selected names the tab to move.
            int graph_num = GraphTabForm.selected;
            Array.Resize(ref graph_form, graph_form_count + 1);
            graph_form[graph_form_count] = new GraphForm();
            // The tab's gCtrl goes among gCtrl1's controls. gCtrl1.chart1 receives the chart
            // itself: the tab's chart is serialized into a memory stream and loaded back from it.
            graph_form[graph_form_count].gCtrl1.Controls.Add(g_dlg.g_disp[graph_num]);
            graph_form[graph_form_count].gCtrl1.chart1.Serializer.Content = SerializationContents.Default;
            MemoryStream stream = new MemoryStream();

            g_dlg.g_disp[graph_num].chart1.Serializer.Save(stream);
            g_dlg.Invalidate();

            // Rewound so Load reads from the start of what Save wrote.
            stream.Seek(0, SeekOrigin.Begin);
            graph_form[graph_form_count].gCtrl1.chart1.Serializer.Load(stream);

            stream.Close();
            // The window title gets the tab's caption appended.
            graph_form[graph_form_count].Text = graph_form[graph_form_count].Text + g_dlg.tabControl1.TabPages[graph_num].Text;
            // filename moves with the chart so the duplicate check and file updates find this
            // window.
            graph_form[graph_form_count].gCtrl1.filename = g_dlg.g_disp[graph_num].filename;

            // 元のウィンドウから値を削除
            g_dlg.tabControl1.TabPages.RemoveAt(graph_num);
            // Example: with tabs 0, 1 and 2 and tab 1 moved, g_cnt drops to 2. The loop over the
            // old count copies 0 and 2 into the new array in order, matching the remaining tab
            // pages.
            g_cnt--;

            gCtrl[] tmp_gCtrl = new gCtrl[g_cnt];
            int cnt = 0;
            for (int i = 0; i < g_cnt + 1; i++)
            {
                if (i != graph_num)
                {
                    tmp_gCtrl[cnt] = g_dlg.g_disp[i];
                    cnt++;
                }
            }
            g_dlg.g_disp = tmp_gCtrl;
            g_dlg.Refresh();
            // Sized like the tab window it came from.
            graph_form[graph_form_count].Size = g_dlg.Size;
            graph_form[graph_form_count].Update();
            graph_form[graph_form_count].Show();
        }

        /// <summary>
        /// 表示グラフ画面を非表示にする
        /// </summary>
        private void CloseSelectTab()
        {
            // タブ消去のみの場合非表示にする
            if (g_cnt == 1)
            {
                g_cnt--;
                g_dlg.g_disp = new gCtrl[0];
                g_dlg.Close();
                return;
            }

            // 選択されているタブ消去
            int graph_num = GraphTabForm.selected;
            g_dlg.tabControl1.TabPages.RemoveAt(graph_num);
            g_cnt--;

            g_dlg.Refresh();
            gCtrl[] tmp_gCtrl = new gCtrl[g_cnt];
            int cnt = 0;
            for (int i = 0; i < g_cnt + 1; i++)
            {
                if (i != graph_num)
                {
                    tmp_gCtrl[cnt] = g_dlg.g_disp[i];
                    cnt++;
                }
            }
            g_dlg.g_disp = tmp_gCtrl;
            g_dlg.Refresh();
        }

        /// <summary>
        /// グラフ画面一括設定
        /// </summary>
        
        private void GraphSettingMenu_Click(object sender, EventArgs e)
        {
            // Shows the settings dialog seeded with the date format, time mode, save folder and
            // share folder list. On OK it applies, in order: share folder changes, a new save
            // folder, the time mode, the date format, summer time and the display term.
            GraphWork gw = new GraphWork();
            SettingsForm dlg = new SettingsForm(def.CurPath);
            dlg.dt_form_combo.SelectedIndex = def.date_form_no;
            if (ViewTime.Checked) { dlg.dt_time.Checked = true; dlg.past_time.Checked = false; }
            else { dlg.dt_time.Checked = false; dlg.past_time.Checked = true; }
            dlg.save_folder.Text = def.CurPath;

            if (global::CurrentMonitor.Properties.Settings.Default.share_folders != null)
            {
                foreach (string str in global::CurrentMonitor.Properties.Settings.Default.share_folders)
                {
                    dlg.folderList.Items.Add(str);
                }
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Held until the end of the apply step; the dialog itself runs without it.
                mutex.WaitOne();
                this.Cursor = Cursors.WaitCursor;

                if (dlg.chg_share_fol == true)
                {
                    // Created before the add loop: the removal loop below reads its Count also
                    // when nothing was added.
                    if (global::CurrentMonitor.Properties.Settings.Default.share_folders == null) global::CurrentMonitor.Properties.Settings.Default.share_folders = new StringCollection();
                    // Each non-empty folder not yet in the setting is added, gets a watcher, and
                    // is scanned in mode 2 with retry, which adds its files to the grid and to
                    // treeView1.
                    foreach (string str in dlg.folderList.Items)
                    {
                        if (str != "")
                        {
                            if (!global::CurrentMonitor.Properties.Settings.Default.share_folders.Contains(str))
                            {
                                global::CurrentMonitor.Properties.Settings.Default.share_folders.Add(str);
                                shareWatchers.Add(NewShareWatcher(str));

                                // GetDataFiles reads AddFolder in mode 2, so it is set just before
                                // the call.
                                AddFolder = str;
                                GetDataFiles(2, true);
                            }
                        }
                    }

                    // Walked backwards because entries are removed during the walk. A folder
                    // missing from the dialog list loses its setting entry, its watcher, its tree
                    // nodes in every tree, its grid rows, its data entries and its group members.
                    for (int i = global::CurrentMonitor.Properties.Settings.Default.share_folders.Count - 1; i > -1; i--)
                    {
                        string path = global::CurrentMonitor.Properties.Settings.Default.share_folders[i];
                        if (!dlg.folderList.Items.Contains(path))
                        {
                            global::CurrentMonitor.Properties.Settings.Default.share_folders.Remove(path);

                            // The watcher is found by comparing its Path with the setting entry.
                            for (int j = 0; j < shareWatchers.Count; j++)
                            {
                                if (shareWatchers[j].Path == path)
                                {
                                    shareWatchers[j].Dispose();
                                    shareWatchers.RemoveAt(j);
                                    break;
                                }
                            }
                            // Tree index 0 is treeView1; j from 1 on reaches tView[j - 1].
                            TreeView tree = treeView1;
                            // 共有フォルダをTreeViewから削除
                            for (int j = 0; j < tView.Count() + 1; j++)
                            {
                                if (j != 0) tree = tView[j - 1];

                                for (int k = 0; k < tree.Nodes.Count; k++)
                                {
                                    TreeNode root = tree.Nodes[k];
                                    // A unit without a base is a root node keyed by its file path; it
                                    // is removed below only when it comes from the folder.
                                    if (root.ImageIndex == 1 && RetGetFolderName(root.Name, 3) != path) continue;
                                    // RetGetFolderName(name, 3) turns a file path inside a unit's
                                    // Data folder into the folder that holds the unit. This loop
                                    // first removes leading children from the folder until the
                                    // first child comes from elsewhere. A root left with no nodes,
                                    // such as a standalone unit, is removed, and exist stays 1.
                                    int exist = 1;
                                    while (exist != 0)
                                    {
                                        if (root.GetNodeCount(true) == 0)
                                        {
                                            root.Remove();
                                            break;
                                        }

                                        if (RetGetFolderName(root.FirstNode.Name, 3) == path)
                                        {
                                            root.FirstNode.Remove();
                                            exist = 1;
                                        }
                                        else
                                            exist = 0;
                                    }

                                    // Then the remaining siblings are walked, removing each next
                                    // sibling that comes from the folder; child moves on only when
                                    // its next sibling is kept. Example: for children A (other), B
                                    // (folder), C (other), the first loop keeps A with exist 0 and
                                    // num is 3 - 1 + 0 = 2; step one removes B, step two moves
                                    // child to C. A removed root gives num 0 - 1 + 1 = 0, skipping
                                    // the walk.
                                    TreeNode child = root.FirstNode;
                                    int num = root.GetNodeCount(false);
                                    num = num - 1 + exist;
                                    for (int l = 0; l < num; l++)
                                    {
                                        if (RetGetFolderName(child.NextNode.Name, 3) == path)
                                        {
                                            child.NextNode.Remove();
                                            exist = 1;
                                        }
                                        else
                                            child = child.NextNode;
                                    }

                                    // An emptied root is removed, and k steps back so the node
                                    // that moved into position k is looked at.
                                    if (root.GetNodeCount(true) == 0)
                                    {
                                        root.Remove();
                                        k--;
                                    }
                                }
                                tree.Refresh();
                            }

                            // 共有フォルダをDataGridから削除
                            for (int j = dgv.Rows.Count - 1; j > -1; j--)
                            {
                                if (RetGetFolderName(dgv["FilePath", j].Value.ToString(), 3) == path) dgv.Rows.RemoveAt(j);
                            }
                            dgv.Refresh();

                            // 共有フォルダをデータ情報から削除
                            for (int j = _dataInfoList.Count - 1; j > -1; j--)
                            {
                                if (RetGetFolderName(_dataInfoList[j].file_path, 3) == path)
                                    _dataInfoList.RemoveAt(j);
                            }

                            // 共有フォルダのログがグループにあった場合削除
                            for (int j = 0; j < g_info.Count; j++)
                            {
                                // The three member lists are parallel, so the same k is removed
                                // from each, walked backwards like the lists above.
                                for (int k = g_info[j].member_path.Count - 1; k > -1; k--)
                                {
                                    if (RetGetFolderName(g_info[j].member_path[k], 3) == path)
                                    {
                                        g_info[j].member_base.RemoveAt(k);
                                        g_info[j].member_remote.RemoveAt(k);
                                        g_info[j].member_path.RemoveAt(k);
                                    }
                                }
                            }
                        }
                    }
                }

                // A new save folder: the old folder's nodes, rows, entries and charts go, group
                // members move to paths in the new folder, and the new folder is scanned.
                if (def.CurPath != dlg.cur_path)
                {
                    string prev_path = def.CurPath;
                    def.CurPath = dlg.cur_path;
                    if (!Directory.Exists(def.CurPath))
                    {
                        // A missing new folder is created before the watcher is pointed at it.
                        System.IO.Directory.CreateDirectory(def.CurPath);
                    }

                    // OnError writes its log in the new folder from now on.
                    def.LogPath = def.CurPath + "\\Log.txt";
                    Watcher1.Path = def.CurPath;

                    // The same pruning as for a removed share folder, this time matching
                    // prev_path.
                    TreeView tree = treeView1;
                    // ディレクトリのファイルをTreeViewから削除
                    for (int j = 0; j < tView.Count() + 1; j++)
                    {
                        if (j != 0) tree = tView[j - 1];

                        for (int k = 0; k < tree.Nodes.Count; k++)
                        {
                            TreeNode root = tree.Nodes[k];
                            // A unit without a base is removed only when it comes from the old folder.
                            if (root.ImageIndex == 1 && RetGetFolderName(root.Name, 3) != prev_path) continue;
                            int exist = 1;
                            while (exist != 0)
                            {
                                if (root.GetNodeCount(true) == 0)
                                {
                                    root.Remove();
                                    break;
                                }

                                if (RetGetFolderName(root.FirstNode.Name, 3) == prev_path)
                                {
                                    root.FirstNode.Remove();
                                    exist = 1;
                                }
                                else exist = 0;
                            }

                            TreeNode child = root.FirstNode;
                            int num = root.GetNodeCount(false);
                            num = num - 1 + exist;
                            for (int l = 0; l < num; l++)
                            {
                                if (RetGetFolderName(child.NextNode.Name, 3) == prev_path)
                                {
                                    child.NextNode.Remove();
                                    exist = 1;
                                }
                                else
                                    child = child.NextNode;
                            }

                            if (root.GetNodeCount(true) == 0)
                            {
                                root.Remove();
                                k--;
                            }
                        }
                        tree.Refresh();
                    }

                    // ディレクトリのファイルをDataGridから削除
                    for (int j = dgv.Rows.Count - 1; j > -1; j--)
                    {
                        if (RetGetFolderName(dgv["FilePath", j].Value.ToString(), 3) == prev_path) dgv.Rows.RemoveAt(j);
                    }
                    dgv.Refresh();

                    // ディレクトリのファイルをデータ情報から削除
                    for (int j = _dataInfoList.Count - 1; j > -1; j--)
                    {
                        if (RetGetFolderName(_dataInfoList[j].file_path, 3) == prev_path)
                            _dataInfoList.RemoveAt(j);
                    }

                    // ディレクトリのログがグループにあった場合変更
                    bool flg = false;
                    // A group member in the old folder has its path rewritten with Replace, which
                    // changes every occurrence of prev_path in the string. Example: with prev_path
                    // C:\Old and new folder C:\New, C:\Old\U1\Data\a.xml becomes
                    // C:\New\U1\Data\a.xml; base and remote names stay.
                    for (int j = 0; j < g_info.Count; j++)
                    {
                        for (int k = 0; k < g_info[j].member_path.Count; k++)
                        {
                            if (RetGetFolderName(g_info[j].member_path[k], 3) == prev_path)
                            {
                                g_info[j].member_path[k] = g_info[j].member_path[k].Replace(prev_path, def.CurPath);
                                flg = true;
                            }
                        }

                        // 更新があった場合
                        if (flg == true)
                        {
                            // A changed group's tree is rebuilt, then the view returns to all
                            // units: every row shown and item 0 selected.
                            SetTreeViewInfo(j);

                            SetTreeView(true, 0);
                            for (int k = 0; k < dgv.Rows.Count; k++)
                            {
                                dgv.Rows[k].Visible = true;
                            }
                            sel_Group.SelectedIndex = 0;
                            flg = false;
                        }
                    }

                    // グラフ表示されている場合閉じる
                    if (g_cnt > 0)
                    {
                        // Each tab charting a file from the old folder is closed through
                        // CloseSelectTab.
                        for (int k = 0; k < g_dlg.g_disp.Count(); k++)
                        {
                            if (RetGetFolderName(g_dlg.g_disp[k].filename, 3) == prev_path)
                            {
                                GraphTabForm.selected = k;
                                CloseSelectTab();
                                // The later tabs move down one, so k is looked at again.
                                k--;
                            }
                        }
                        g_dlg.Refresh();
                        // g_cnt is set again from the length of g_disp after the closes.
                        g_cnt = g_dlg.g_disp.Count();
                    }

                    if (graph_form.Count() > 0)
                    {
                        for (int k = 0; k < graph_form.Count(); k++)
                        {
                            // Separate windows showing a file from the old folder are closed.
                            if (RetGetFolderName(graph_form[k].gCtrl1.filename, 3) == prev_path)
                            {
                                graph_form[k].Close();
                            }
                        }
                    }

                    //　ログフォルダの再作成
                    GetDataFiles(1, true);
                }

                // A second pass over the dialog list after the save-folder rescan; folders added
                // by the first pass are found by Contains and skipped.
                if (dlg.chg_share_fol == true)
                {
                    foreach (string str in dlg.folderList.Items)
                    {
                        if (str != "")
                        {
                            if (global::CurrentMonitor.Properties.Settings.Default.share_folders == null) global::CurrentMonitor.Properties.Settings.Default.share_folders = new StringCollection();
                            if (!global::CurrentMonitor.Properties.Settings.Default.share_folders.Contains(str))
                            {
                                global::CurrentMonitor.Properties.Settings.Default.share_folders.Add(str);
                                shareWatchers.Add(NewShareWatcher(str));

                                AddFolder = str;
                                GetDataFiles(2, true);
                            }
                        }
                    }
                }

                // The time mode changes only when the dialog differs from the menu, and column
                // visibility follows it.
                if (dlg.dt_time.Checked && ViewTime.Checked == false)
                {
                    ViewTime.Checked = true;
                    PastTime.Checked = false;
                    dgv.Columns["LastT"].Visible = true;
                    dgv.Columns["LastT2"].Visible = false;
                }
                else if (dlg.dt_time.Checked == false && ViewTime.Checked == true)
                {
                    ViewTime.Checked = false;
                    PastTime.Checked = true;
                    dgv.Columns["LastT"].Visible = false;
                    dgv.Columns["LastT2"].Visible = true;

                }

                if (dlg.chg_dt_form)
                {
                    // def.SetDateForm reloads def.date_form. LastT is reformatted when absolute
                    // time is shown, and every open chart of a loaded file gets the new format
                    // through GraphWork.ChangeDateFormat.
                    def.SetDateForm();
                    if (dlg.dt_time.Checked) ChangeTimeDisp(true);
                    if ((g_cnt > 0 || graph_form.Count() > 0))
                    {
                        foreach (DownloadDataInfo dinfo in _dataInfoList)
                        {
                            // Tabs are walked by page count, with g_disp[i] taken as the chart on
                            // page i.
                            for (int i = 0; i < g_dlg.tabControl1.TabPages.Count; i++)
                            {
                                if (g_dlg.g_disp[i].filename == dinfo.file_path)
                                {
                                    gw.ChangeDateFormat(g_dlg.g_disp[i].chart1, dinfo, def.date_form, def.ci);
                                    g_dlg.g_disp[i].Refresh();
                                    break;
                                }
                            }
                            foreach (GraphForm gf in graph_form)
                            {
                                if (gf.gCtrl1.filename == dinfo.file_path)
                                {
                                    gw.ChangeDateFormat(gf.gCtrl1.chart1, dinfo, def.date_form, def.ci);
                                    gf.gCtrl1.Refresh();
                                    break;
                                }
                            }
                        }
                    }
                }

                if (dlg.chg_summer_time)
                {
                    // CalcLastTime appends to dt_time, so each entry's list is replaced with an
                    // empty one first; without that the times would be doubled. Rows and entries
                    // are taken by the same index.
                    for (int i = 0; i < dgv.Rows.Count; i++)
                    {
                        _dataInfoList[i].dt_time = new List<List<DateTime>>();
                        CalcLastTime(i);
                    }
                    if (dgv.Rows.Count != 0)
                    {
                        ChangeTimeDisp(ViewTime.Checked);
                    }

                    if ((g_cnt > 0 || graph_form.Count() > 0))
                    {
                        foreach (DownloadDataInfo dinfo in _dataInfoList)
                        {
                            // Tabs are redrawn only for files whose dst_bias is above 0; separate
                            // windows are redrawn for every loaded file.
                            if (dinfo.dst_bias > 0)
                            {
                                for (int i = 0; i < g_dlg.tabControl1.TabPages.Count; i++)
                                {
                                    if (g_dlg.g_disp[i].filename == dinfo.file_path)
                                    {
                                        gw.ChangeSummertime(g_dlg.g_disp[i].chart1, dinfo, def.date_form, def.ci);
                                        g_dlg.g_disp[i].Refresh();
                                        break;
                                    }
                                }
                            }
                            foreach (GraphForm gf in graph_form)
                            {
                                if (gf.gCtrl1.filename == dinfo.file_path)
                                {
                                    gw.ChangeSummertime(gf.gCtrl1.chart1, dinfo, def.date_form, def.ci);
                                    gf.gCtrl1.Refresh();
                                    break;
                                }
                            }
                        }
                    }
                }

                if (dlg.chg_disp_term)
                {
                    // dispPeriod is read again, and ChangeDispTerm refills each open chart for the
                    // new window.
                    dispPeriod = ex_dinfo.GetDispTerm();
                    if ((g_cnt > 0 || graph_form.Count() > 0))
                    {
                        foreach (DownloadDataInfo dinfo in _dataInfoList)
                        {
                            for (int i = 0; i < g_dlg.tabControl1.TabPages.Count; i++)
                            {
                                if (g_dlg.g_disp[i].filename == dinfo.file_path)
                                {
                                    ChangeDispTerm(dinfo, g_dlg.g_disp[i].chart1);
                                    break;
                                }
                            }
                            foreach (GraphForm gf in graph_form)
                            {
                                if (gf.gCtrl1.filename == dinfo.file_path)
                                {
                                    ChangeDispTerm(dinfo, gf.gCtrl1.chart1);
                                    break;
                                }
                            }
                        }
                    }
                }
                this.Cursor = System.Windows.Forms.Cursors.Default;
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Drops the last num separator-separated segments. Example: with num 3,
        /// C:\Logs\Unit1\Data\a.xml becomes C:\Logs. The path needs at least num separators;
        /// otherwise LastIndexOf gives -1 and Remove throws ArgumentOutOfRangeException.
        /// </summary>
        public static string RetGetFolderName(string path, int num)
        {
            for (;num != 0;num--)
            {
                // With num 0 the path comes back unchanged.
                path = path.Remove(path.LastIndexOf(Path.DirectorySeparatorChar));
            }
            return path;
        }

        /// <summary>
        /// Refills one open chart for the current dispPeriod. It recomputes the shared start time
        /// as AddGraphTab does, refreshes the legend rows, clears and refills the plotted series,
        /// and resets the zoom on both axes.
        /// </summary>
        private void ChangeDispTerm(DownloadDataInfo dinfo, Chart chart1)
        {
            List<System.DateTime> dlist = new List<System.DateTime>();
            // ログ最終データ時間から表示期間分遡った時間を取得
            for (int i = 0; i < dinfo.unit.Count(); i++)
            {
                if (i == 4 || (dinfo.remote_type == model_RTR505P && i == 1)) break;
                dlist.Add(dinfo.dt_time[i].Last().AddSeconds(-dispPeriod));
            }
            System.DateTime start_time = dlist.Min();

            for (int i = 0; i < dinfo.unit.Count(); i++)
            {
                int start_index = GetStartIndex(dinfo.dt_time[i], start_time);
                AddGraphLegInfo(dinfo, i, chart1.Legends[0].CustomItems[i + 1], start_index);
                // The legend of the channel where the loop stops is still refreshed before the
                // break.
                if (i == 4 || (dinfo.remote_type == model_RTR505P && i == 1)) break;
                var ser = chart1.Series[i];
                // Points are cleared first, because AddGraphInfo with add_flag false only appends.
                ser.Points.Clear();
                AddGraphInfo(dinfo, i, ser, start_index, false, chart1);
            }
            chart1.ResetAutoValues();
            // ZoomReset(0) undoes every zoom level, so the new range is shown whole.
            chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
            chart1.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);

            // With more than three series, the second chart area's X minimum follows the first
            // area's.
            if (chart1.Series.Count > 3)
            {
                chart1.ChartAreas[1].AxisX.Minimum = chart1.ChartAreas[0].AxisX.Minimum;
            }
            chart1.Update();
        }

        /// <summary>
        /// 受信した装置情報をdgv、dic、treeViewに登録
        /// </summary>
        /// <param name="infos"></param>
        private void AddUnitInfo(List<DownloadDataInfo> infos)
        {
            // For each entry: a grid row is added, the entry is appended, a checked tree node is
            // made, the row is filled, and its visibility is set by the combo selection. The code
            // reads the entry back as _dataInfoList[index], the row number the grid returned.
            int index;
            TreeNode node;

            foreach (DownloadDataInfo dinfo in infos)
            {
                node = new TreeNode();

                index = dgv.Rows.Add();
                _dataInfoList.Add(dinfo);

                // 登録
                if (_dataInfoList[index].base_name == null)
                {
                    // A null base_name marks a standalone unit, added at the root, keyed by its
                    // file path like every other node.
                    node = treeView1.Nodes.Add(_dataInfoList[index].file_path, _dataInfoList[index].remote_name, 1, 1);
                }
                else
                {
                    // 親機情報が登録されているファイル名取得
                    string path = _dataInfoList[index].file_path;
                    bool judge = false;

                    // 親機名の登録先を探し、あった場合そこに追加
                    foreach (TreeNode nd in treeView1.Nodes)
                    {
                        // The base node is found by its text, so units sharing a base name share
                        // one base node.
                        if (nd.Text == _dataInfoList[index].base_name)
                        {
                            // The new node is checked below: checking a base that is already
                            // checked raises no AfterCheck for it.
                            node = nd.Nodes.Add(path, _dataInfoList[index].remote_name, 1, 1);
                            nd.Checked = true;
                            judge = true;
                            break;
                        }
                    }

                    // なかった場合追加
                    if (!judge)
                    {
                        // node is the fresh TreeNode from the top of the loop and has empty text,
                        // so a new base root is made unless base_name is empty. That root is keyed
                        // by this unit's file path and gets the unit as its child.
                        if (node.Text != _dataInfoList[index].base_name)
                        {
                            node = treeView1.Nodes.Add(path, _dataInfoList[index].base_name, 0, 0);
                        }
                        node.Nodes.Add(path, _dataInfoList[index].remote_name, 1, 1);
                    }
                }
                // Checking raises AfterCheck with an action other than ByMouse; children follow
                // the check, but no row is shown or hidden there.
                node.Checked = true;

                // データグリッドビューに追加
                SetDataGridView(index, _dataInfoList[index]);

                // In a group view a new row stays hidden until that group's tree shows it.
                if (sel_Group.SelectedIndex == 0)
                {
                    dgv.Rows[index].Visible = true;
                }
                else
                {
                    dgv.Rows[index].Visible = false;
                }
            }
            // Time cells of every row are rewritten once, after the whole batch.
            ChangeTimeDisp(ViewTime.Checked);
            treeView1.ExpandAll();
        }

        /// <summary>
        /// Turns entry l's raw sample seconds into DateTimes: seconds after the Unix epoch in UTC,
        /// plus the minute offset from ex_dinfo.CalcAddTime. One list per unit is appended to
        /// dt_time, so a caller starts from an empty dt_time. Example: 3600 seconds with an offset
        /// of 60 gives the epoch plus two hours.
        /// </summary>
        private void CalcLastTime(int l)
        {
            DateTime startDT = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            double add = ex_dinfo.CalcAddTime(_dataInfoList[l]);

            // 最終秒から最終日時を計算
            for (int i = 0; i < _dataInfoList[l].unit.Count(); i++)
            {
                List<DateTime> dt_list = new List<DateTime>();
                for (int j = 0; j < _dataInfoList[l].get_time[i].Count(); j++)
                {
                    dt_list.Add(startDT.AddSeconds(_dataInfoList[l].get_time[i][j]).AddMinutes(add));
                }
                _dataInfoList[l].dt_time.Add(dt_list);
            }
        }

        /// <summary>
        /// The same conversion for an entry not yet in _dataInfoList; it appends to dinfo.dt_time
        /// and returns the same object.
        /// </summary>
        private DownloadDataInfo CalcLastTime_r(DownloadDataInfo dinfo)
        {
            DateTime startDT = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            double add = ex_dinfo.CalcAddTime(dinfo);

            // 最終秒から最終日時を計算
            for (int i = 0; i < dinfo.unit.Count(); i++)
            {
                List<DateTime> dt_list = new List<DateTime>();
                for (int j = 0; j < dinfo.get_time[i].Count(); j++)
                {
                    dt_list.Add(startDT.AddSeconds(dinfo.get_time[i][j]).AddMinutes(add));
                }
                dinfo.dt_time.Add(dt_list);
            }
            return dinfo;
        }

        private void GetDataSettingMenu_Click(object sender, EventArgs e)
        {
            // Passes the save folder and def.LocaleNo to TDCRADDINMGR_API.TdCrSetup, together with
            // the handle of the window titled app_name.
            IntPtr WinHandle = FindWindow(null, Properties.Resources.app_name);

            TDCRADDINMGR_API.TdCrSetup(WinHandle, def.CurPath, def.LocaleNo);
        }

        /// <summary>
        /// mode 0 scans the save folder plus every share folder, mode 1 the save folder only, and
        /// mode 2 AddFolder only. Each subfolder's Data folder is read. retry allows 5 seconds in
        /// total for unreadable files. Returns false when the save folder (mode 0 or 1) or
        /// AddFolder is missing, or when the save folder has no subfolders.
        /// </summary>
        private bool GetDataFiles(int mode, bool retry)
        {
            int count = 0;
            // dirs starts with one null slot. Modes 0 and 1 replace the array; mode 2 resizes it
            // to the share folder's subfolder count.
            string[] dirs = new string[1];

            if (mode != 2)
            {
                if (!System.IO.Directory.Exists(def.CurPath))
                {
                    return false;
                }
                dirs = System.IO.Directory.GetDirectories(def.CurPath);
                count = dirs.Count();

                if (count == 0)
                {
                    return false;
                }
                // CurDataPath is taken from the first subfolder of the save folder.
                def.CurDataPath = dirs[0] + Define.MyDataPath;
            }

            if (mode != 1)
            {
                if(mode == 2)
                {
                    if (AddFolder != null)
                    {
                        // In mode 2 count is 0, so the share folder's subfolders fill dirs from
                        // index 0. A share folder with no subfolders leaves dirs empty, and the
                        // method returns false at the end.
                        int num2 = count;
                        if (!System.IO.Directory.Exists(AddFolder))
                        {
                            return false;
                        }
                        string[] path = System.IO.Directory.GetDirectories(AddFolder);
                        num2 += path.Count();
                        Array.Resize(ref dirs, num2);
                        for (int i = 0; i < path.Count(); i++)
                        {
                            dirs[count + i] = path[i];
                        }
                    }
                }
                else
                {
                    if (global::CurrentMonitor.Properties.Settings.Default.share_folders != null)
                    {
                        // Each existing share folder's subfolders are appended after the save
                        // folder's; a share folder with none adds nothing.
                        int num2 = count;
                        foreach (string str in global::CurrentMonitor.Properties.Settings.Default.share_folders)
                        {
                            if (System.IO.Directory.Exists(str))
                            {
                                string[] path = System.IO.Directory.GetDirectories(str);
                                if (path.Count() != 0)
                                {
                                    int num = dirs.Count();
                                    num2 += path.Count();
                                    Array.Resize(ref dirs, num2);
                                    for (int i = 0; i < path.Count(); i++)
                                    {
                                        dirs[num + i] = path[i];
                                    }
                                }
                            }
                        }
                    }
                }
            }

            string[] dataDirs = new string[dirs.Count()];
            // Each subfolder's Data folder is read. Example: C:\Save holding U1 and U2 gives
            // C:\Save\U1\Data and C:\Save\U2\Data. Outside mode 1, with more than one folder, null
            // slots are skipped and each Data path is also recorded in shareFol.
            if (mode == 1 || dirs.Count() == 1)
            {
                for (int i = 0; i < dirs.Count(); i++)
                {
                    dataDirs[i] = Path.Combine(dirs[i], "Data");
                }
            }
            else
            {
                for (int i = 0; i < dirs.Count(); i++)
                {
                    if (mode != 1)
                    {
                        if (dirs[i] != null)
                        {
                            dataDirs[i] = Path.Combine(dirs[i], "Data");
                            shareFol.Add(dataDirs[i]);
                        }
                    }
                }
            }

            if (dirs.Count() != 0)
            {
                // With retry, all unreadable files together get 5000 ms; without it, each file
                // gets one try.
                var dlist = DoGetDownloadDataInfos(dataDirs, retry ? 5000 : 0);
                AddUnitInfo(dlist);
                return true;
            }
            return false;
        }

        /// <summary>
        /// One stopwatch covers the whole scan, so the timeout is shared by every file rather than
        /// given to each. With timeout_msec 0 the do-while still makes one attempt. Only files with
        /// extension Define.fileExt are read.
        /// </summary>
        private List<DownloadDataInfo> DoGetDownloadDataInfos(string[] dataDir, int timeout_msec)
        {
            List<DownloadDataInfo> dlist = new List<DownloadDataInfo>();

            var sw = new Stopwatch();
            sw.Start();

            // 指定したフォルダのログからデータ情報を取得
            for (int i = 0; i < dataDir.Count(); i++)
            {
                if (System.IO.Directory.Exists(dataDir[i]))
                {
                    string[] fileName = System.IO.Directory.GetFiles(dataDir[i]);

                    if (fileName.Count() != 0)
                    {
                        foreach (string filepath in fileName)
                        {
                            if (Path.GetExtension(filepath) != Define.fileExt) continue;

                            // 進行中のファイルは読めない
                            DownloadDataInfo dinfo = null;
                            do
                            {
                                // The second argument is the number of files read so far in this
                                // scan, starting at 0.
                                if (ex_dinfo.ReadXMLFile(filepath, dlist.Count(), ref dinfo))
                                {
                                    dlist.Add(dinfo);
                                    break;
                                }
                            } while (sw.ElapsedMilliseconds < timeout_msec);
                        }
                    }
                }
            }
            return dlist;
        }

        // AfterCheck使用
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Shared by treeView1 and every group tree, but rows are looked up in dgv. Children
            // take the parent's check state, and each child change raises AfterCheck again with an
            // action other than ByMouse, so only the node the user clicked changes rows.
            foreach (TreeNode node in e.Node.Nodes)
            {
                node.Checked = e.Node.Checked;
            }

            if (e.Action == TreeViewAction.ByMouse)
            {
                if (e.Node.Checked)
                {
                    TreeViewChecked(e.Node.ImageIndex, e.Node.Name, e.Node.Text);
                    return;
                }
                else
                {
                    // Unchecking a remote node hides the first row with its remote name and file
                    // path. Unchecking a base node hides every row with that base name;
                    // Convert.ToString turns a null BaseUnit into an empty string.
                    for (int i = 0; i < dgv.Rows.Count; i++)
                    {
                        string path = dgv["FilePath", i].Value.ToString();
                        if (e.Node.ImageIndex == 1)
                        {
                            if (dgv["RemoteUnit", i].Value.ToString() == e.Node.Text && path == e.Node.Name)
                            {
                                dgv.Rows[i].Visible = false;
                                return;
                            }
                        }
                        else if (e.Node.ImageIndex == 0 && Convert.ToString(dgv["BaseUnit", i].Value) == e.Node.Text)
                        {
                            dgv.Rows[i].Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the rows for a checked node by its image index. 1 shows the one row with this file
        /// path and remote name. 0 shows the rows of that base unit, limited to the
        /// selected group's members in a group view.
        /// </summary>
        private void TreeViewChecked(int image_index, string name, string text)
        {
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                string path = dgv["FilePath", i].Value.ToString();
                if (image_index == 1)
                {
                    if (path == name && dgv["RemoteUnit", i].Value.ToString() == text)
                    {
                        dgv.Rows[i].Visible = true;
                        break;
                    }
                }
                else if (image_index == 0)
                {
                    int sel_index = 0;
                    // A combo with nothing selected counts as the all-units view.
                    if (sel_Group.SelectedIndex != -1) sel_index = sel_Group.SelectedIndex;

                    if (sel_index == 0)
                    {
                        if (Convert.ToString(dgv["BaseUnit", i].Value) == text)
                        {
                            dgv.Rows[i].Visible = true;
                        }
                    }
                    else
                    {
                        if (Convert.ToString(dgv["BaseUnit", i].Value) == text)
                        {
                            // In a group view, a row of that base is shown only when its remote
                            // name and file path match a member.
                            for (int j = 0; j < g_info[sel_index - 1].member_path.Count; j++)
                            {
                                if (dgv["RemoteUnit", i].Value.ToString() == g_info[sel_index - 1].member_remote[j] && dgv["FilePath", i].Value.ToString() == g_info[sel_index - 1].member_path[j])
                                {
                                    dgv.Rows[i].Visible = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Menu: トレイに格納 Click
        /// </summary>
        private void StoreTrayMenu_Click(object sender, EventArgs e)
        {
            // Hides the main window and every graph window, leaving only the tray icon; the tray
            // menu's items bring them back.
            notifyIcon1.Visible = true;
            this.Visible = false;
            if (g_dlg != null && g_dlg.Visible)
            {
                g_dlg.Visible = false;
            }
            if (graph_form.Count() > 0)
            {
                foreach (GraphForm gf in graph_form)
                {
                    gf.Visible = false;
                }
            }
        }

        /// <summary>
        /// Menu: アプリケーションの終了 Click
        /// </summary>
        private void CloseMenuItem_Click(object sender, EventArgs e)
        {
            // Also used by the File menu's close item. The icon is hidden before Application.Exit
            // so it leaves the tray along with the program.
            notifyIcon1.Visible = false;
            System.Windows.Forms.Application.Exit();
        }
        
        /// <summary>
        /// タスクトレイから装置リスト画面を開く
        /// </summary>
        private void DispMainMenu_Click(object sender, EventArgs e)
        {
            // The reverse of StoreTrayMenu_Click, for the main window only.
            notifyIcon1.Visible = false;
            this.Visible = true;
        }

        /// <summary>
        /// タスクトレイからグラフ画面を開く
        /// </summary>
        private void DispGraphMenu_Click(object sender, EventArgs e)
        {
            // g_cnt above 0 means g_dlg exists and holds tabs; every separate graph window is
            // shown as well.
            if (g_cnt != 0)
            {
                if(!g_dlg.Visible) g_dlg.Visible = true;
            }
            if (graph_form.Count() > 0)
            {
                foreach (GraphForm gf in graph_form)
                {
                    gf.Visible = true;
                }
            }
        }

        /// <summary>
        /// 入力年月日順表示
        /// </summary>
        private void ViewTime_Click(object sender, EventArgs e)
        {
            // CheckOnClick would clear the item when it is clicked while already checked, so both
            // items are set explicitly. The choice is saved at once, and the constructor reads it
            // at the next start.
            ViewTime.Checked = true;
            PastTime.Checked = false;
            ChangeTimeDisp(true);
            global::CurrentMonitor.Properties.Settings.Default.dgv_date_disp = true;
            global::CurrentMonitor.Properties.Settings.Default.Save();
            dgv.Columns["LastT"].Visible = true; dgv.Columns["LastT2"].Visible = false;
        }

        /// <summary>
        /// 経過時間順表示
        /// </summary>
        private void PastTime_Click(object sender, EventArgs e)
        {
            // Mirror of ViewTime_Click, for elapsed time.
            ViewTime.Checked = false;
            PastTime.Checked = true;
            ChangeTimeDisp(false);
            global::CurrentMonitor.Properties.Settings.Default.dgv_date_disp = false;
            global::CurrentMonitor.Properties.Settings.Default.Save();
            dgv.Columns["LastT"].Visible = false; dgv.Columns["LastT2"].Visible = true;
        }

        private void ChangeTimeDisp(bool date_disp)
        {
            // Rewrites the time cells of every row. LastT gets the last time in def.date_form,
            // LastT2 the elapsed text, and Date_num channel 0's last raw seconds, the sort key for
            // both time columns. Rows are matched to entries by FilePath; when
            // ex_dinfo.IsTimeDataExist finds no time data, all three show ---.
            foreach (DataGridViewRow dgvrow in dgv.Rows)
            {
                for (int i = 0; i < _dataInfoList.Count; i++)
                {
                    if (_dataInfoList[i].file_path == dgvrow.Cells["FilePath"].Value.ToString())
                    {
                        // すべてのログが異常動作の場合
                        if (ex_dinfo.IsTimeDataExist(_dataInfoList[i].dt_time) == false)
                        {
                            dgvrow.Cells["LastT"].Value = "---";
                            dgvrow.Cells["LastT2"].Value = "---";
                            dgvrow.Cells["Date_num"].Value = "---";                         
                        }
                        else
                        {
                            dgvrow.Cells["LastT"].Value = ex_dinfo.GetLastTime(_dataInfoList[i]).ToString(def.date_form, def.ci);
                            dgvrow.Cells["LastT2"].Value = ex_dinfo.CalcPastTime(_dataInfoList[i]);
                            dgvrow.Cells["Date_num"].Value = _dataInfoList[i].get_time[0].LastOrDefault().ToString();
                        }
                    }
                }
            }
        }

        //ダウンロードタイマー
        private void timer1_Tick(object sender, EventArgs e)
        {
            // timer1 fires every 60000 ms. A worker still busy is not started again; 100 tells
            // DoWork the run came from the timer.
            if (!bgWorker1.IsBusy)
            {
                bgWorker1.RunWorkerAsync(100);
            }
        }

        /// <summary>
        /// デバイスログ収集プログラム起動 → 完了まで待つ
        /// この処理を入れないと、ログ回収が完了していない状態でファイル取得が走るので
        /// 最終日時が最新データを更新できない。
        /// </summary>
        private void bgWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread. The collection runs only when the argument is 100 and the
            // op_collect setting is on; otherwise the worker ends at once.
            if ((int)e.Argument == 100 && global::CurrentMonitor.Properties.Settings.Default.op_collect)
            {
                IntPtr WinHandle = FindWindow(null, Properties.Resources.app_name);

                TDCRADDINMGR_API.TdCrRun(WinHandle, def.CurPath);
            }
            // 終了処理
            e.Result = "すべて完了";
        }

        private void bgWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Raised on the UI thread, since the worker was started there. Only the elapsed-time
            // column is refreshed; new data arrive through the watchers.
            mutex.WaitOne();
            SetPastTime();
            mutex.ReleaseMutex();
        }

        //毎分経過時間を更新
        private void SetPastTime()
        {
            // Elapsed time grows with the clock even when no file changes, so this per-minute pass
            // touches LastT2 alone.
            foreach (DataGridViewRow dgvrow in dgv.Rows)
            {
                for (int i = 0; i < _dataInfoList.Count; i++)
                {
                    if (_dataInfoList[i].file_path == dgvrow.Cells["FilePath"].Value.ToString())
                    {
                        dgvrow.Cells["LastT2"].Value = ex_dinfo.CalcPastTime(_dataInfoList[i]);
                        break;
                    }
                }
            }
        }

        private void test1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same call as GetDataSettingMenu_Click.
            IntPtr WinHandle = FindWindow(null, Properties.Resources.app_name);

            TDCRADDINMGR_API.TdCrSetup(WinHandle, def.CurPath, def.LocaleNo);
        }
        private void test2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs the collection directly on the UI thread, as bgWorker1_DoWork does off it.
            IntPtr WinHandle = FindWindow(null, Properties.Resources.app_name);

            TDCRADDINMGR_API.TdCrRun(WinHandle, def.CurPath);
        }

        /// <summary>
        /// Dataファイル変更時にグラフ表示画面と装置リスト画面を更新
        /// </summary>
        private void Watcher1_Changed(object sender, FileSystemEventArgs e)
        {
            // After a create, every change event within 5 seconds of the created file's write time
            // is dropped, whatever its file; the first later event clears the flag.
            if (IsDataXmlCreateIn)
            {
                if (DateTime.Now.Subtract(lastUpdateTimeCreate).TotalSeconds < 5)
                    return;
                IsDataXmlCreateIn = false;
            }

            System.IO.FileInfo fi = new System.IO.FileInfo(e.FullPath);

            // ファイルが変更された回数が多い場合
            if (lastUpdateFileChg != null && e.FullPath == lastUpdateFileChg)
            {
                if (lastUpdateTimeChg != DateTime.MinValue)
                {
                    if (fi.LastWriteTime.Subtract(lastUpdateTimeChg).TotalSeconds < 10) return;
                }
            }

            // Pauses 200 ms on the form's thread before the file is read.
            System.Threading.Thread.Sleep(200);
            // The fold state is recorded before the mutex is taken.
            lastUpdateTimeChg = fi.LastWriteTime;
            lastUpdateFileChg = e.FullPath;
            // Held until the end of the method; the early return below releases it too.
            mutex.WaitOne();

            // DataGridViewの行番号、データ情報インデックスを取得
            int com_index = 0, row_index = -1;
            // com_index is the entry's position in _dataInfoList, and row_index is the grid row
            // with the same FilePath; the two can differ once the grid is sorted.
            for (int i = 0; i < _dataInfoList.Count; i++)
            {
                if (_dataInfoList[i].file_path == e.FullPath)
                {
                    com_index = i;
                    for (int j = 0; j < dgv.Rows.Count; j++)
                    {
                        if (_dataInfoList[i].file_path == dgv.Rows[j].Cells["FilePath"].Value.ToString())
                        {
                            row_index = j;
                            break;
                        }
                    }
                    break;
                }
            }

            // A file that is not loaded, or has no row, is left alone.
            if (row_index < 0)
            {
                mutex.ReleaseMutex();
                return;
            }

            // 更新ファイル情報の取得
            // The two-argument ReadXMLFile returns a fresh info, which keeps the existing entry's
            // position.
            DownloadDataInfo tmp_DownloadDataInfo = ex_dinfo.ReadXMLFile(e.FullPath, _dataInfoList.Count());
            // The fresh entry takes over the old entry's position.
            tmp_DownloadDataInfo.index = com_index;

            // 電池電圧の取得
            string tempbuf = null;
            // The battery image changes only when the new level is not empty and differs from the
            // old one.
            if (tmp_DownloadDataInfo.bat_level != "" && _dataInfoList[com_index].bat_level != tmp_DownloadDataInfo.bat_level)
            {
                SetBatteryImage(dgv.Rows[row_index], tmp_DownloadDataInfo.bat_level);
            }

            // データの取得
            Chart chart = null;
            bool flag = false;
            // Cleared here, then set again by any channel whose last value is not a number.
            dgv.Rows[row_index].Cells["Current"].ToolTipText = null;

            for (int i = 0; i < tmp_DownloadDataInfo.data_str.Count; i++)
            {
                // 親機からログを取得していた場合は日付も更新
                if (tmp_DownloadDataInfo.get_time[i].Count() > 0)
                {
                    // dt_time of the fresh entry is built from its get_time here, because the
                    // chart and time-cell code below reads dt_time.
                    tmp_DownloadDataInfo = CalcLastTime_r(tmp_DownloadDataInfo);
                }

                // Channels are separated by \r in the Current cell, and an empty channel shows
                // ---.
                if (i > 0) tempbuf = tempbuf + "\r";

                if (tmp_DownloadDataInfo.data_str[i].Count() == 0)
                {
                    tempbuf = tempbuf + "---";
                }
                else
                {
                    double num;
                    if (double.TryParse(tmp_DownloadDataInfo.data_str[i].Last(), out num))
                    {
                        // With more channels than units, the last unit is used. Example: three
                        // channels and two units give channel 2 unit[1].
                        int j = i;
                        if (j >= tmp_DownloadDataInfo.unit.Count) {
                            j = tmp_DownloadDataInfo.unit.Count - 1;
                            if (j < 0) j = 0;
                        }
                        tempbuf = tempbuf + tmp_DownloadDataInfo.data_str[i].Last() + " " + tmp_DownloadDataInfo.unit[j];
                    }
                    else
                    {
                        tempbuf = tempbuf + tmp_DownloadDataInfo.data_str[i].Last();
                        dgv.Rows[row_index].Cells["Current"].ToolTipText = tmp_DownloadDataInfo.data_str[i].Last();
                    }
                }

                // グラフにデータ表示
                if (ex_dinfo.IsTimeDataExist(tmp_DownloadDataInfo.dt_time))
                {
                    // Only new samples are charted: k is the first one after the old entry's last
                    // raw time, and the old entry is replaced only after this. Example: new times
                    // 100, 110, 120 and old last 110 give index 1, so k is 2. Old last 105 gives
                    // -2, plus 1 is -1, and the scan finds 110 at 1. Old last 95 gives -1, plus 1
                    // is 0, so every sample is new.
                    if (_dataInfoList[com_index].get_time[i].Count() != 0)
                    {
                        int k = tmp_DownloadDataInfo.get_time[i].BinarySearch(_dataInfoList[com_index].get_time[i].Last()) + 1;

                        if (k < 0)
                        {
                            k = 0;
                            for (int j = 0; j < tmp_DownloadDataInfo.get_time[i].Count(); j++)
                            {
                                if (tmp_DownloadDataInfo.get_time[i][j] > _dataInfoList[com_index].get_time[i].Last())
                                {
                                    k = j;
                                    break;
                                }
                            }
                        }

                        // Charts are touched only when some graph window exists.
                        if (g_cnt > 0 || graph_form.Count() > 0)
                        {
                            // The window start, from which start_date_index is found and passed to
                            // AddGraphLegInfo.
                            DateTime start_time = tmp_DownloadDataInfo.dt_time[i].Last().AddSeconds(-dispPeriod);

                            int start_date_index = tmp_DownloadDataInfo.dt_time[i].BinarySearch(start_time);
                            if (start_date_index < 0)
                            {
                                for (int j = 0; j < tmp_DownloadDataInfo.get_time[i].Count(); j++)
                                {
                                    if (tmp_DownloadDataInfo.dt_time[i][j] > start_time)
                                    {
                                        start_date_index = j;
                                        break;
                                    }
                                }
                            }

                            // In the tab of this file, the channel's legend is refreshed. Channels
                            // 0 to 3 (only 0 for model_RTR505P) get the new points from k, after
                            // AddGraphInfo trims the old ones.
                            for (int j = 0; j < g_dlg.g_disp.Count(); j++)
                            {
                                //指定ファイルに該当する箇所を更新
                                if (g_dlg.g_disp[j].filename == tmp_DownloadDataInfo.file_path)
                                {
                                    //対象のタブのチャートを更新
                                    chart = g_dlg.g_disp[j].chart1;

                                    var Leg = chart.Legends[0].CustomItems[i + 1];
                                    AddGraphLegInfo(tmp_DownloadDataInfo, i, Leg, start_date_index);
                                    if (i != 4 && i != 5)
                                    {
                                        if (tmp_DownloadDataInfo.remote_type != model_RTR505P || i < 1)
                                        {
                                            var ser = chart.Series[i];
                                            AddGraphInfo(tmp_DownloadDataInfo, i, ser, k, true, chart);
                                        }
                                    }
                                    chart.Update();
                                    // flag is set only when this tab is selected and g_dlg is
                                    // visible.
                                    if (j != g_dlg.tabControl1.SelectedIndex || g_dlg.Visible == false) break;
                                    flag = true;
                                    break;
                                }
                            }
                            
                            for (int j = 0; j < graph_form.Count(); j++)
                            {
                                // The same update for a separate window of this file; flag is set
                                // when that window is visible.
                                if (graph_form[j].gCtrl1.filename == tmp_DownloadDataInfo.file_path)
                                {
                                    chart = graph_form[j].gCtrl1.chart1;
                                    var Leg = chart.Legends[0].CustomItems[i + 1];
                                    AddGraphLegInfo(tmp_DownloadDataInfo, i, Leg, start_date_index);
                                    if (i != 4 && i != 5)
                                    {
                                        if (tmp_DownloadDataInfo.remote_type != model_RTR505P || i < 1)
                                        {
                                            var ser = chart.Series[i];
                                            AddGraphInfo(tmp_DownloadDataInfo, i, ser, k, true, chart);
                                        }
                                    }
                                    graph_form[j].gCtrl1.Update();
                                    if (graph_form[j].Visible == false) break;
                                    flag = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // グラフの時間を調整
            if (chart != null) {
                // chart is the last chart updated; when both exist, it is the separate window
                // rather than the tab.
                chart.ResetAutoValues();
                chart.Update();

                if (chart.Series.Count > 3)
                {
                    // The second chart area's X maximum follows the first area's.
                    chart.ChartAreas[1].AxisX.Maximum = chart.ChartAreas[0].AxisX.Maximum;
                    chart.Update();
                }

                if (chart.ChartAreas.Count != 0 && chart.ChartAreas[0].AxisX.ScaleView.Zoomable)
                {
                    // A shown chart scrolls its view to the last sample time; a hidden one is also
                    // moved one page back.
                    if (flag)
                    {
                        chart.ChartAreas[0].AxisX.ScaleView.Scroll(tmp_DownloadDataInfo.dt_time[0].Last());
                        chart.Update();
                    }
                    else
                    {
                        chart.ChartAreas[0].AxisX.ScaleView.Scroll(tmp_DownloadDataInfo.dt_time[0].Last());
                        chart.ChartAreas[0].AxisX.ScaleView.Scroll(ScrollType.LargeDecrement);
                        chart.Update();
                    }
                }
            }
            
            // データ情報を更新
            _dataInfoList[com_index] = tmp_DownloadDataInfo;
            // DataGridViewの更新
            if (ex_dinfo.IsTimeDataExist(tmp_DownloadDataInfo.dt_time))
            {
                // Time cells are written from the new entry, the same way as in SetDataGridView.
                dgv.Rows[row_index].Cells["LastT2"].Value = ex_dinfo.CalcPastTime(_dataInfoList[com_index]);
                dgv.Rows[row_index].Cells["LastT"].Value = ex_dinfo.GetLastTime(tmp_DownloadDataInfo).ToString(def.date_form, def.ci);
                dgv.Rows[row_index].Cells["Date_num"].Value = tmp_DownloadDataInfo.get_time[0].LastOrDefault().ToString();
            }
            else
            {
                dgv.Rows[row_index].Cells["LastT"].Value = "---";
                dgv.Rows[row_index].Cells["LastT2"].Value = "---";
                dgv.Rows[row_index].Cells["Date_num"].Value = "---";
            }
            dgv.Rows[row_index].Cells["Current"].Value = tempbuf;
            mutex.ReleaseMutex();
        }

        /// <summary>
        /// Appends a line with the current time to def.LogPath; a buffer overflow adds its own text
        /// and the exception message. A missing log file is first created empty.
        /// </summary>
        private void OnError(object source, ErrorEventArgs e)
        {
            string logs;
            if (e.GetException().GetType() == typeof(System.IO.InternalBufferOverflowException))
            {
                logs = DateTime.Now.ToString() + " " + Properties.Resources.watcher_err + "\n";
                logs = logs + Properties.Resources.watcher_err_over;
                logs = logs + e.GetException().Message + "\n";
            }
            else
            {
                logs = DateTime.Now.ToString() + " " + Properties.Resources.watcher_err + "\n";
            }

            if (File.Exists(def.LogPath) == false)
            {
                File.CreateText(def.LogPath).Close();
            }

            StreamWriter sw;
            try
            {
                // An IOException on opening the log drops the entry.
                sw = new StreamWriter(def.LogPath, true, Encoding.GetEncoding(Define.ENCODEDATA));
            }
            catch (System.IO.IOException)
            {
                return;
            }
            sw.WriteLine(logs);
            sw.Close();
        }

        private void sel_Group_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0, no selection (-1), or no group trees yet: treeView1 and every row are
            // shown.
            int i = sel_Group.SelectedIndex;
            if (i <= 0|| tView.Count() == 0)
            {
                SetTreeView(true, 0);
                for (int j = 0; j < dgv.Rows.Count; j++)
                {
                    dgv.Rows[j].Visible = true;
                }
                return;
            }

            // Otherwise group i - 1's tree is shown, and each member's row is shown or hidden by
            // its node's check state.
            SetTreeView(false, i - 1);
            // bools is filled in tree order, counting remote nodes at the root and under base
            // nodes, and is read below by member index k.
            bool[] bools = new bool[g_info[i - 1].member_remote.Count];
            int cnt = 0;

            for (int j = 0; j < tView[i - 1].Nodes.Count; j++)
            {
                if (tView[i - 1].Nodes[j].ImageIndex == 1)
                {
                    if (tView[i - 1].Nodes[j].Checked) bools[cnt] = true;
                    else bools[cnt] = false;

                    cnt++;
                }
                else
                {
                    for (int k = 0; k < tView[i - 1].Nodes[j].Nodes.Count; k++)
                    {
                        if (tView[i - 1].Nodes[j].Nodes[k].ImageIndex == 1)
                        {
                            if (tView[i - 1].Nodes[j].Nodes[k].Checked) bools[cnt] = true;
                            else bools[cnt] = false;

                            cnt++;
                        }
                    }
                }
            }

            List<string> member_base = g_info[i - 1].member_base;
            List<string> member_remote = g_info[i - 1].member_remote;
            List<string> member_path = g_info[i - 1].member_path;
            // データグリッドビューの更新
            for (int j = 0; j < dgv.RowCount; j++)
            {
                dgv.Rows[j].Visible = false;

                // A row matches a member only on base name, remote name and file path together.
                // Convert.ToString turns a null base name into an empty string, the value held for
                // a member without a base.
                for (int k = 0; k < member_base.Count; k++)
                {
                    // グループ設定でTreeViewがないとき順番は日付から検索
                    if (Convert.ToString(dgv["BaseUnit", j].Value) == member_base[k] && dgv["RemoteUnit", j].Value.ToString() == member_remote[k] && dgv["FilePath", j].Value.ToString() == member_path[k])
                    {
                        // When the tree has no TopNode, every member row is shown whatever its
                        // check state.
                        if (tView[i - 1].TopNode == null)
                        {
                            dgv.Rows[j].Visible = true;
                            break;
                        }

                        dgv.Rows[j].Visible = bools[k];
                        break;
                    }
                }
            }
        }

        private void SetTreeView(bool flag, int i)
        {
            // true shows treeView1 and hides every group tree. false shows only tView[i] and hides
            // the tree menu's items, which treeView1_MouseDown shows again only for treeView1;
            // with no group trees, treeView1 stays shown.
            if (flag == true)
            {
                treeView1.Visible = true;
                foreach (TreeView tree in tView)
                {
                    tree.Visible = false;
                }
            }
            else
            {
                DelMenu.Visible = false;
                SaveTextFormMenu.Visible = false;
                if (tView.Count() == 0)
                {
                   treeView1.Visible = true;
                   return;
                }

                treeView1.Visible = false;

                for (int j = 0; j < tView.Count(); j++)
                {
                    if (j == i)
                    {
                        tView[j].Visible = true;
                    }
                    else
                    {
                        tView[j].Visible = false;
                    }
                }
                this.Update();
            }
        }

        /// <summary>
        /// 読み込んだデータからツリービューを作りなおす
        /// </summary>
        /// <param name="index"></param>
        private void SetTreeViewInfo(int index)
        {
            // Rebuilds group index's tree from its member lists; an index past the end of g_info
            // does nothing.
            if (g_info.Count > index)
            {
                List<string> base_name = g_info[index].member_base;
                List<string> remote_name = g_info[index].member_remote;
                List<string> remote_path = g_info[index].member_path;
                bool flg = false;

                TreeNode node = new TreeNode();
                //既存treeViewを消す
                try
                {
                    // Reading tView[index] past the end throws IndexOutOfRangeException. The catch
                    // grows tView to index + 1 and makes a tree that copies treeView1's look,
                    // shares its AfterCheck and MouseClick handlers and the tree menu, and fills
                    // Panel1.
                    if (tView[index].Nodes.Count != 0)
                    {
                        tView[index].Nodes.Clear();
                    }
                }
                catch (IndexOutOfRangeException)
                {
                    Array.Resize(ref tView, index + 1);
                    tView[index] = new TreeView();
                    tView[index].AfterCheck += new TreeViewEventHandler(this.treeView1_AfterCheck);
                    splitContainer1.Panel1.Controls.Add(tView[index]);
                    tView[index].Size = treeView1.Size;
                    tView[index].Location = treeView1.Location;
                    tView[index].ImageList = this.treeIcon;
                    tView[index].CheckBoxes = treeView1.CheckBoxes;
                    tView[index].BorderStyle = treeView1.BorderStyle;
                    tView[index].ShowPlusMinus = treeView1.ShowPlusMinus;
                    tView[index].ShowRootLines = treeView1.ShowRootLines;
                    tView[index].ContextMenuStrip = TreeViewMenu;
                    tView[index].Dock = DockStyle.Fill;
                    tView[index].MouseClick += new MouseEventHandler(this.treeView1_MouseClick);
                }

                //ツリービューから見えなくした後
                for (int j = 0; j < dgv.Rows.Count; j++)
                {
                    // Every row is hidden first; TreeViewChecked below shows each member's row.
                    dgv.Rows[j].Visible = false;
                }
                //作り直し
                for (int j = 0; j < base_name.Count; j++)
                {
                    string remote_f = remote_path[j];

                    // 親機名がない場合
                    if (base_name[j] == "")
                    {
                        // A member with an empty base name becomes a root remote node keyed by its
                        // path.
                        node = tView[index].Nodes.Add(remote_f, remote_name[j], 1, 1);
                    }
                    else
                    {
                        // グループの親機名の登録先を探し、あった場合そこに追加
                        if (node.Text == "")
                        {
                            // node's text is empty only while no root has been added in this
                            // rebuild, so the first member with a base makes its base node
                            // directly.
                            node = tView[index].Nodes.Add(remote_f, base_name[j], 0, 0);
                            node.Nodes.Add(remote_f, remote_name[j], 1, 1);
                        }
                        else
                        {
                            // Later members join a base node with the same text, or get a new one.
                            foreach (TreeNode nd in tView[index].Nodes)
                            {
                                if (nd.Text == base_name[j])
                                {
                                    nd.Nodes.Add(remote_f, remote_name[j], 1, 1).Checked = true;
                                    flg = true;
                                    nd.Checked = true;
                                    break;
                                }
                            }

                            // なかった場合
                            if (!flg)
                            {
                                node = tView[index].Nodes.Add(remote_f, base_name[j], 0, 0);
                                node.Nodes.Add(remote_f, remote_name[j], 1, 1);
                                node.Checked = true;
                            }
                        }
                    }

                    // グループ設定の場合常に表示
                    TreeViewChecked(1, remote_f, remote_name[j]);
                    // Checking node raises AfterCheck with a non-mouse action, which checks its
                    // children.
                    node.Checked = true;
                    // flg is reset for the next member.
                    flg = false;                  
                }
                tView[index].ExpandAll();
            }           
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Writes the groups back as three parallel collections, rebuilt from scratch: names,
            // numbers, and member paths joined by commas. Example: members a.xml and b.xml are
            // stored as a.xml,b.xml; a group with no members stores null.
            global::CurrentMonitor.Properties.Settings.Default.group_names = new StringCollection();
            global::CurrentMonitor.Properties.Settings.Default.group_no = new StringCollection();
            global::CurrentMonitor.Properties.Settings.Default.group_member_path = new StringCollection();
            for (int i = 0; i < g_info.Count; i++)
            {
                string member_pathl = null;
                bool com = false;

                foreach (var str in g_info[i].member_path)
                {
                    if (com)
                    {
                        member_pathl = member_pathl + ',';
                    }
                    member_pathl += str;
                    com = true;
                }
                 global::CurrentMonitor.Properties.Settings.Default.group_member_path.Add(member_pathl);
                 global::CurrentMonitor.Properties.Settings.Default.group_names.Add(g_info[i].gr_name);
                 // The stored number is the group's current position, so at the next start gr_no
                 // runs 0, 1, 2 and so on.
                 global::CurrentMonitor.Properties.Settings.Default.group_no.Add(i.ToString());
            }

            // The combo index is saved as text and matched against gr_no + 1 at the next start.
            global::CurrentMonitor.Properties.Settings.Default.sel_group_no = sel_Group.SelectedIndex.ToString();

            global::CurrentMonitor.Properties.Settings.Default.Save();
        }

        private void VersionMenu_Click(object sender, EventArgs e)
        {
            // TdCrGetVersions writes version lines to this file. They are read with the
            // Define.ENCODEDATA encoding and shown in the about box, and the file is deleted
            // before the box opens.
            string file = def.CurPath + "\\VersionInfo.txt";
            TDCRADDINMGR_API.TdCrGetVersions(file);

            string temp;
            ArrayList versions = new ArrayList();
            using (StreamReader sr = new StreamReader(file, Encoding.GetEncoding(Define.ENCODEDATA)))
            {
                while ((temp = sr.ReadLine()) != null)
                {
                    versions.Add(temp);
                }
            }

            AboutBox1 dlg = new AboutBox1();
            for (int i = 0; i < versions.Count; i++)
            {
                dlg.VersionInfotext.Text = dlg.VersionInfotext.Text + versions[i] + "\r\n";
            }

            if (File.Exists(file)) File.Delete(file);
            dlg.ShowDialog();
        }

        private void OpenHelpMenu_Click(object sender, EventArgs e)
        {
            // A new Control serves as the parent for Help.ShowHelp.
            Help.ShowHelp(new Control(), Define.help_file_name);
        }

        /// <summary>
        /// Fills row l from _dataInfoList[l]: names, type, index, file path, the Current text, the
        /// time cells and the battery image. CalcLastTime(l) builds dt_time before the time cells
        /// read it.
        /// </summary>
        private void SetDataGridView(int l, DownloadDataInfo dinfo)
        {
            dgv.Rows[l].Cells["BaseUnit"].Value = _dataInfoList[l].base_name;
            dgv.Rows[l].Cells["RemoteUnit"].Value = _dataInfoList[l].remote_name;
            dgv.Rows[l].Cells["Type"].Value = _dataInfoList[l].remote_type;
            CalcLastTime(l);
            dgv.Rows[l].Cells["Index"].Value = _dataInfoList[l].index;
            dgv.Rows[l].Cells["Display"].ToolTipText = Properties.Resources.dgv_tooltip_6;
            dgv.Rows[l].Cells["FilePath"].Value = _dataInfoList[l].file_path;

            string tempbuf = null;
            for (int i = 0; i < _dataInfoList[l].unit.Count(); i++)
            {
                // Channels are joined with \r. A channel with no data adds nothing after its
                // separator, and a value that is not a number becomes the cell's tooltip.
                if (i > 0) tempbuf = tempbuf + "\r";
                if (_dataInfoList[l].data_str[i].Count() != 0)
                {
                    double num;
                    if (double.TryParse(_dataInfoList[l].data_str[i].Last(), out num))
                    {
                        tempbuf = tempbuf + _dataInfoList[l].data_str[i].Last() + " " + _dataInfoList[l].unit[i];
                    }
                    else
                    {
                        tempbuf = tempbuf + _dataInfoList[l].data_str[i].Last();
                        dgv.Rows[l].Cells["Current"].ToolTipText = _dataInfoList[l].data_str[i].Last();
                    }
                }
            }
            if (ex_dinfo.IsTimeDataExist(_dataInfoList[l].dt_time))
            {              
                dgv.Rows[l].Cells["LastT2"].Value = ex_dinfo.CalcPastTime(_dataInfoList[l]);
                dgv.Rows[l].Cells["LastT"].Value = ex_dinfo.GetLastTime(_dataInfoList[l]).ToString(def.date_form, def.ci);
                dgv.Rows[l].Cells["Date_num"].Value = _dataInfoList[l].get_time[0].LastOrDefault().ToString();
            }
            else
            {
                dgv.Rows[l].Cells["LastT"].Value = "---";
                dgv.Rows[l].Cells["LastT2"].Value = "---";
                dgv.Rows[l].Cells["Date_num"].Value = "---";
            }

            dgv.Rows[l].Cells["Current"].Value = tempbuf;
            SetBatteryImage(dgv.Rows[l], _dataInfoList[l].bat_level);
        }

        /// <summary>
        /// Maps the level text to an image and a sort key in btLevel_cnt: 0 or 1 give key 1, 2 or 3
        /// key 2, 4 key 3, 5 key 4. Anything else, including an empty string, gives the last image
        /// and key 0.
        /// </summary>
        private void SetBatteryImage(DataGridViewRow row, string level)
        {
            //電池電圧ソートの優先順取得
            if (level == "0" || level == "1")
            {
                row.Cells["btLevel"].Value = batteryImage.Images[0];
                row.Cells["btLevel_cnt"].Value = 1;
            }
            else if (level == "2" || level == "3")
            {
                row.Cells["btLevel"].Value = batteryImage.Images[1];
                row.Cells["btLevel_cnt"].Value = 2;
            }
            else if (level == "4")
            {
                row.Cells["btLevel"].Value = batteryImage.Images[2];
                row.Cells["btLevel_cnt"].Value = 3;
            }
            else if (level == "5")
            {
                row.Cells["btLevel"].Value = batteryImage.Images[3];
                row.Cells["btLevel_cnt"].Value = 4;
            }
            else
            {
                row.Cells["btLevel"].Value = batteryImage.Images[4];
                row.Cells["btLevel_cnt"].Value = 0;
            }
        }

        private void dgv_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // btLevel, LastT and LastT2 use Programmatic sort mode, so the grid does not sort them
            // itself; here each one sorts by a key column instead. dgv.SortOrder holds the
            // direction of the last sort, whichever column it was on.
            var dgv = (DataGridView)sender;

            if (e == null)
            {
                return;
            }

            // A click on the row-header column gives -1.
            if (e.ColumnIndex == -1) return;

            //数字ソート対応
            if (dgv.Columns[e.ColumnIndex].HeaderText == Properties.Resources.dgv_clm_3)
            {
                // The battery header sorts by btLevel_cnt. The first click sorts descending and
                // the next one flips it.
                if (dgv.SortOrder == System.Windows.Forms.SortOrder.None || dgv.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                {
                    dgv.Sort(dgv.Columns["btLevel_cnt"], System.ComponentModel.ListSortDirection.Descending);
                }
                else
                {
                    dgv.Sort(dgv.Columns["btLevel_cnt"], System.ComponentModel.ListSortDirection.Ascending);
                }
            }

            //過去ログ時間順番ソート対応
            if (e.ColumnIndex == dgv.Columns["LastT"].Index)
            {
                // LastT and LastT2 both sort by Date_num, which holds the raw seconds of the last
                // sample.
                if (dgv.SortOrder == System.Windows.Forms.SortOrder.None || dgv.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                {
                    dgv.Sort(dgv.Columns["Date_num"], System.ComponentModel.ListSortDirection.Descending);
                }
                else
                {
                    dgv.Sort(dgv.Columns["Date_num"], System.ComponentModel.ListSortDirection.Ascending);
                }
            }

            //過去ログ時間順番ソート対応
            if (e.ColumnIndex == dgv.Columns["LastT2"].Index)
            {
                if (dgv.SortOrder == System.Windows.Forms.SortOrder.None || dgv.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                {
                    dgv.Sort(dgv.Columns["Date_num"], System.ComponentModel.ListSortDirection.Descending);
                }
                else
                {
                    dgv.Sort(dgv.Columns["Date_num"], System.ComponentModel.ListSortDirection.Ascending);
                }
            }
        }

        private void Watcher1_Created(object sender, FileSystemEventArgs e)
        {
            // A file created again with a write time less than 60 seconds after the last handled
            // create is ignored. Otherwise IsDataXmlCreateIn is set, so Watcher1_Changed drops the
            // change events that follow within 5 seconds.
            System.IO.FileInfo fi = new System.IO.FileInfo(e.FullPath);
            // ファイルが変更された回数が多い場合
            if (lastUpdateFileCreate != null && e.FullPath == lastUpdateFileCreate)
            {
                if (lastUpdateTimeCreate != DateTime.MinValue)
                {
                    if (fi.LastWriteTime.Subtract(lastUpdateTimeCreate).TotalSeconds < 60) return;
                }
            }

            IsDataXmlCreateIn = true;

            lastUpdateTimeCreate = fi.LastWriteTime;
            lastUpdateFileCreate = e.FullPath;

            // 装置情報を登録
            DownloadDataInfo dinfo = ex_dinfo.ReadXMLFile(e.FullPath, _dataInfoList.Count());
            // 最終ログ読み出し
            dinfo = CalcLastTime_r(dinfo);

            // Appended last, so its position is index - 1 below.
            _dataInfoList.Add(dinfo);
            int index = _dataInfoList.Count;
            // A grid row is added for it and filled by SetDataGridView at index - 1.
            dgv.Rows.Add();

            SetDataGridView(index - 1, dinfo);

            // treeViewの更新
            if (sel_Group.SelectedIndex == 0) {
                // The new row is visible only in the all-units view.
                dgv.Rows[index - 1].Visible = true;
            }
            else
            {
                dgv.Rows[index - 1].Visible = false;
            }

            // Tree placement follows AddUnitInfo. A null base name makes a root node keyed by the
            // file path; otherwise the unit joins the base node with the same text, or a new base
            // node keyed by this file path.
            TreeNode node = new TreeNode();
            if (dinfo.base_name == null)
            {
                node = treeView1.Nodes.Add(dinfo.file_path, dinfo.remote_name, 1, 1);
            }
            else
            {
                bool flg = false;
                // 親機情報が登録されているファイル名取得
                string path = dinfo.file_path;

                // 親機名の登録先を探し、あった場合そこに追加
                foreach (TreeNode nd in treeView1.Nodes)
                {
                    if (nd.Text == dinfo.base_name)
                    {
                        node = nd.Nodes.Add(path, dinfo.remote_name, 1, 1);
                        flg = true;
                        nd.Checked = true;
                        break;
                    }
                }

                // なかった場合
                if (!flg)
                {
                    node = treeView1.Nodes.Add(path, dinfo.base_name, 0, 0);
                    node.Nodes.Add(path, dinfo.remote_name, 1, 1);
                    node.Checked = true;
                }
            }
            // Every new node starts checked; checking a base that is already checked raises no
            // AfterCheck for its new child.
            node.Checked = true;

            treeView1.ExpandAll();
        }

        /// <summary>
        /// Removes a deleted file's entry, its treeView1 node and its grid rows; a path with no
        /// entry is ignored. Group lists and group trees are left as they are.
        /// </summary>
        private void Watcher1_Deleted(object sender, FileSystemEventArgs e)
        {
            // データ情報中から削除したファイルの情報を探す
            DownloadDataInfo dinfo = null;
            int k;
            for (k = 0; k < _dataInfoList.Count; k++)
            {
                if (_dataInfoList[k].file_path == e.FullPath)
                {
                    dinfo = _dataInfoList[k];
                    break;
                }
            }
            if (dinfo == null) return;

            // ツリービューから削除するノードを探す
            TreeNode bufnode = null;
            TreeNodeCollection nodeitems = treeView1.Nodes;
            for (int i = 0; i < nodeitems.Count; i++)
            {
                // A unit with a base is matched by base and remote names under the root nodes; a
                // unit without a base is a root node keyed by its file path.
                if (dinfo.base_name == null && nodeitems[i].Name == dinfo.file_path)
                {
                    bufnode = nodeitems[i];
                    break;
                }
                if (nodeitems[i].Text == dinfo.base_name)
                {
                    TreeNodeCollection nodeitems2 = nodeitems[i].Nodes;
                    for (int j = 0; j < nodeitems2.Count; j++)
                    {
                        if (nodeitems2[j].Text == dinfo.remote_name)
                        {
                            bufnode = nodeitems2[j];
                            break;
                        }
                    }
                    if (bufnode != null) break;
                }
            }

            // ツリービューから削除
            if (bufnode != null)
            {
                // A base node left with no children is removed too.
                var parent = bufnode.Parent;
                bufnode.Remove();
                if (parent != null && parent.GetNodeCount(false) == 0)
                {
                    parent.Remove();
                }
            }

            // データグリッドビュー削除
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                //名称が合致している行があれば消去(単名の場合親も比較)
                DataGridViewRow row = dgv.Rows[i];
                // Rows are matched by base and remote names; for a unit without a base, both sides
                // of the first comparison are null.
                if ((string)row.Cells["BaseUnit"].Value == dinfo.base_name && (string)row.Cells["RemoteUnit"].Value == dinfo.remote_name)
                {
                    dgv.Rows.RemoveAt(i);
                }
            }

            // データ情報消去
            _dataInfoList.Remove(dinfo);
        }

        /// <summary>
        /// Adds channel i's samples from index on to ser. With add_flag false it first sets up the
        /// secondary Y axis for channels that use it. With add_flag true it first trims points
        /// older than the display window.
        /// </summary>
        private void AddGraphInfo(DownloadDataInfo dinfo, int i, System.Windows.Forms.DataVisualization.Charting.Series ser, int index, Boolean add_flag, Chart chart_1)
        {
            //2軸目初期設定
            if (add_flag == false) {
                if (ser.YAxisType != AxisType.Secondary)
                {
                    // Channel 2 of model_TR73U, or channel 1 of model_TR74Ui and model_RTR574,
                    // moves to the secondary axis, which takes its unit as title and the series
                    // colour.
                    if ((i == 2 && dinfo.remote_type == model_TR73U) || (i == 1 && (dinfo.remote_type == model_TR74Ui || dinfo.remote_type == model_RTR574)))
                    {
                        ser.YAxisType = AxisType.Secondary;
                        chart_1.ChartAreas[0].AxisY2.Title = dinfo.unit[i];
                        chart_1.ChartAreas[0].AxisY2.LineColor = ser.Color;
                        chart_1.ResetAutoValues();
                    }
                }

                //rtr-576の2軸目初期設定
                if (i == 1 || i == 2)
                {
                    // For model_RTR576, channels 1 and 2 both use the secondary axis. Its title
                    // joins unit[1] and unit[2] when there are at least three units, else it is a
                    // fixed text; channel 1 sets the axis colour.
                    if (dinfo.remote_type == model_RTR576)
                    {
                        ser.YAxisType = AxisType.Secondary;
                        string unit = "C, %";
                        if (dinfo.unit.Count >= 3) unit = dinfo.unit[1] + ", " + dinfo.unit[2];
                        chart_1.ChartAreas[0].AxisY2.Title = unit;
                        if (i == 1) chart_1.ChartAreas[0].AxisY2.LineColor = ser.Color;
                        chart_1.ResetAutoValues();
                    }
                }
            }

            if (add_flag)
            {
                // 一部のデータ個数を減らす
                DateTime start_time = dinfo.dt_time[i].Last().AddSeconds(-dispPeriod);

                // Each point's time is read back from the first line of its tooltip, and points
                // with an empty tooltip are passed over. The first point inside the window ends
                // the trim, since points are kept in time order.
                for (int j = 0; j < ser.Points.Count(); j++)
                {
                    if (ser.Points[j].ToolTip != "")
                    {
                        string setTime = ser.Points[j].ToolTip;
                        setTime = setTime.Remove(setTime.IndexOf("\r"));
                        DateTime result;
                        if (DateTime.TryParse(setTime, out result) == true)
                        {
                            if (start_time > result)
                            {
                                // Point j and the empty points before it go, and the new first
                                // point is looked at next.
                                for (; j >= 0; j--)
                                {
                                    ser.Points.RemoveAt(0);
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }

            // Values that do not parse become NaN points, drawn as gaps.
            for (int j = index; j < dinfo.data_str[i].Count(); j++)
            {
                DateTime dt = dinfo.dt_time[i][j];
                double val;

                if (double.TryParse(dinfo.data_str[i][j], out val) == false)
                {
                    // グラフ作画(データ空表現)
                    ser.Points.AddXY(dt, double.NaN);
                }
                else
                {
                    // グラフ作画
                    int num = ser.Points.AddXY(dt, val);

                    string buf = null;

                    // 該当する色に変更
                    if (dinfo.upper[i] != "" && Convert.ToDouble(dinfo.upper[i]) < val)
                    {
                        // Above the upper limit the marker becomes a triangle, below the lower a
                        // cross; when both apply, the lower-limit note replaces the upper one.
                        ser.Points[num].MarkerStyle = MarkerStyle.Triangle;
                        buf = "\r" + Properties.Resources.graph_upper + "(" + dinfo.upper[i] + ")" + Properties.Resources.graph_upper_str;
                    }
                    if (dinfo.lower[i] != "" && Convert.ToDouble(dinfo.lower[i]) > val)
                    {
                        ser.Points[num].MarkerStyle = MarkerStyle.Cross;
                        buf = "\r" + Properties.Resources.graph_lower + "(" + dinfo.lower[i] + ")" + Properties.Resources.graph_lower_str;
                    }

                    // Tooltip: time in def.date_form, then the value with its unit and any limit
                    // note after \r; the trim step above parses the first line.
                    ser.Points[num].ToolTip = dt.ToString(def.date_form, def.ci) + "\r" + dinfo.data_str[i][j] + dinfo.unit[i] + buf;
                }
            }
        }

        private void notifyIcon1_MouseUp(object sender, MouseEventArgs e)
        {
            //左右クリックされた場合
            if (e.Button == System.Windows.Forms.MouseButtons.Left || e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                //NotifyIconのShowContextMenuメソッドを呼び出してもContextMenuStripが
                //表示されないため、ContextMenuStripのShowメソッドを代わりに呼び出す
                this.notifyIcon1.ContextMenuStrip = this.notifyIconMenu; //常に表示されるように 

                //NotifyIconのメソッドを取得
                MethodInfo mi = typeof(NotifyIcon).GetMethod("ShowContextMenu",
                    BindingFlags.Instance | BindingFlags.NonPublic);

                //イベントハンドラを持つコントロールのShowメソッドを呼び出す
                if (mi != null)
                {
                    mi.Invoke(notifyIcon1, null);
                }
                else
                {
                    // Mono's NotifyIcon has no ShowContextMenu: show the menu at the cursor.
                    this.notifyIconMenu.Show(Cursor.Position);
                }

                // Cleared after showing and assigned again at the next click.
                this.notifyIcon1.ContextMenuStrip = null;
            }
        }

        private void DelMenu_Click(object sender, EventArgs e)
        {
            // Uses whichever tree is visible, and ignores base nodes. After confirmation, the file
            // of the first entry with the node's remote name and base name is deleted; updating
            // the lists is left to Watcher1_Deleted.
            TreeView tree = treeView1;
            if (tree.Visible == false)
            {
                foreach (TreeView trv in tView)
                {
                    if (trv.Visible == true)
                    {
                        tree = trv;
                        break;
                    }
                }
            }

            if (tree.SelectedNode.ImageIndex == 0) return;
                
            string remote_name = tree.SelectedNode.Text;
            // A unit without a base is a root node; its base_name is null.
            string base_name = tree.SelectedNode.Parent?.Text;

            string message = string.Format(Properties.Resources.delete_file_mes, remote_name);
                
            DialogResult dialogResult = MessageBox.Show(message, Properties.Resources.group_confirm_title, MessageBoxButtons.OKCancel);
            if (dialogResult == DialogResult.OK)
            {
                // データ情報中から削除するファイルの情報を探す
                int k;
                for (k = 0; k < _dataInfoList.Count; k++)
                {
                    // Entries are matched by names here, not by path.
                    if (_dataInfoList[k].remote_name == remote_name && _dataInfoList[k].base_name == base_name)
                    {
                        if (File.Exists(_dataInfoList[k].file_path) == false) break;
                        File.Delete(_dataInfoList[k].file_path);
                        break;
                    }
                }
            }
        }

        private void treeView1_MouseClick(object sender, MouseEventArgs e)
        {

        }

        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click selects the node under the cursor before the menu opens, so the menu
            // acts on that node. Nothing under the cursor, or a base node, hides both items.
            if (e.Button == MouseButtons.Right)
            {
                treeView1.SelectedNode = treeView1.GetNodeAt(e.X, e.Y);
                if (treeView1.SelectedNode == null)
                {
                    DelMenu.Visible = false;
                    SaveTextFormMenu.Visible = false;
                    return;
                }
                selectedNode = treeView1.SelectedNode;

                var tree = (TreeView)sender;
                
                if (selectedNode.ImageIndex == 0)
                {
                    DelMenu.Visible = false;
                    SaveTextFormMenu.Visible = false;
                    return;
                }

                if (global::CurrentMonitor.Properties.Settings.Default.share_folders != null)
                {
                    foreach (string str in global::CurrentMonitor.Properties.Settings.Default.share_folders)
                    {
                        // Files under a share folder can be exported but not deleted.
                        if (RetGetFolderName(tree.SelectedNode.Name, 3) == str)
                        {
                            DelMenu.Visible = false;
                            SaveTextFormMenu.Visible = true;
                            return;
                        }
                    }
                }
                DelMenu.Visible = true;
                SaveTextFormMenu.Visible = true;
            }
        }

        private void SaveTextFormMenu_Click(object sender, EventArgs e)
        {
            // Only remote nodes are exported. The entry is the first whose remote name equals the
            // node text; with no match, selectedNodeIndex keeps its earlier value. A unit with no
            // data exports nothing.
            if (selectedNode.ImageIndex != 1) return;

            //選択した機器の情報取得
            for (int j = 0; j < _dataInfoList.Count; j++)
            {
                if (selectedNode.Text == _dataInfoList[j].remote_name)
                {
                    selectedNodeIndex = j;
                    break;
                }
            }
            DownloadDataInfo dinfo = _dataInfoList[selectedNodeIndex];

            //ログが無しの場合
            if (ex_dinfo.IsDataExist(dinfo.data_str) == false)
            {
                return;
            }

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string path = saveFileDialog1.FileName;
                if (path != "")
                {
                    // CreateCSVFile writes the entry's data with the current date format; the
                    // message appears only when CreateText reports success.
                    CreateCSVFile csv = new CreateCSVFile(path, dinfo);
                    if (csv.CreateText(path, def.date_form, def.ci))
                    {
                        MessageBox.Show(Properties.Resources.save_csv_mes, Properties.Resources.app_name);
                    }
                }
            }
        }

        private void MakeGroupMenu_Click(object sender, EventArgs e)
        {
            // Seeds the grouping dialog with each group, a change flag of 0 per group, and every
            // loaded unit as a list row of base name, remote name and path. The result is then
            // applied according to the dialog's return value.
            GroupingForm settingForm = new GroupingForm();

            //本体のデータ情報をコピー
            foreach (GroupInfo item in g_info)
            {
                settingForm.groupNames_c.Items.Add(item.gr_name);
                settingForm.g_info_temp.Add(item);
                settingForm.judge_flag.Add(0);
            }

            //登録されているすべて機器をリストビューに追加
            foreach (DownloadDataInfo item in _dataInfoList)
            {
                ListViewItem chkItem = new ListViewItem();
                chkItem.Text = item.base_name;
                chkItem.SubItems.Add(item.remote_name);
                chkItem.SubItems.Add(item.file_path);
                settingForm.listView1.Items.Add(chkItem);
            }

            // Preselects the group being shown, or the first group in the all-units view.
            if (settingForm.groupNames_c.Items.Count != 0)
            {
                if (sel_Group.SelectedIndex == 0)
                {
                    settingForm.groupNames_c.SelectedIndex = 0;
                }
                else
                {
                    settingForm.groupNames_c.SelectedIndex = sel_Group.SelectedIndex - 1;
                }
            }

            //対象のデータ情報に子機情報を記録
            DialogResult dialogResult = settingForm.ShowDialog();
            // g_info takes the dialog's list unless it was cancelled. OK applies new groups
            // (flag 1) and changed groups (flag 2), No deletes the group at gr_index, Abort only
            // selects it, and Yes renames it. The combo index is the group index + 1.
            int gr_index = settingForm.index;
            if (dialogResult != DialogResult.Cancel) g_info = settingForm.g_info_temp;
            if (dialogResult == DialogResult.OK)
            {
                // 変更があるものは各Groupを修正
                for (int i = 0; i < g_info.Count; i++)
                {
                    // Flag 1 marks a new group: its combo item is appended, and a null name ends
                    // the method there.
                    if (settingForm.judge_flag[i] == 1)
                    {
                        if (g_info[i].gr_name == null) return;
                        sel_Group.Items.Add(g_info[i].gr_name);
                    }
                    else if (settingForm.judge_flag[i] == 2)
                    {
                        // Flag 2 marks a changed group: its item at i + 1 is renamed when the name
                        // differs.
                        if (sel_Group.Items[i + 1].ToString() != g_info[i].gr_name)
                        {
                            sel_Group.Items[i + 1] = g_info[i].gr_name;
                        }
                        sel_Group.SelectedIndexChanged += new System.EventHandler(this.sel_Group_SelectedIndexChanged);
                    }

                    if (settingForm.judge_flag[i] != 0)
                    {
                        // Every flagged group gets its tree rebuilt or, for a new group, made.
                        SetTreeViewInfo(i);
                    }
                }
                // Selecting the dialog's group raises the selection handler, which shows that
                // group's rows.
                sel_Group.SelectedIndex = gr_index + 1;
            }
            else if (dialogResult == DialogResult.No)
            {
                // No: the group's combo item and tree are removed, the view returns to all units,
                // and flagged groups are applied as for OK.
                sel_Group.Items.RemoveAt(gr_index + 1);

                // tView is rebuilt without entry gr_index, keeping the order of the others.
                TreeView[] treeView = new TreeView[tView.Count() - 1];

                int cnt = 0;
                for (int i = 0; i < tView.Count(); i++)
                {
                    if (i != gr_index)
                    {
                        treeView[cnt] = tView[i];
                        cnt++;
                    }
                }
                tView = treeView;

                sel_Group.SelectedIndex = 0;
                SetTreeView(true, 0);

                for (int i = 0; i < g_info.Count; i++)
                {
                    if (settingForm.judge_flag[i] == 1)
                    {
                        if (g_info[i].gr_name == null) return;
                        sel_Group.Items.Add(g_info[i].gr_name);
                        // 再レコード生成
                        SetTreeViewInfo(i);
                    }
                    else if (settingForm.judge_flag[i] == 2)
                    {
                        if (sel_Group.Items[i + 1].ToString() != g_info[i].gr_name)
                        {
                            sel_Group.Items[i + 1] = g_info[i].gr_name;
                        }
                        // 再レコード生成
                        SetTreeViewInfo(i);
                    }
                }
            }
            else if (dialogResult == DialogResult.Abort)
            {
                sel_Group.SelectedIndex = gr_index + 1;
            }
            else if (dialogResult == DialogResult.Yes)
            {
                // Yes: the combo item takes the group's new name.
                sel_Group.Items[gr_index + 1] = g_info[gr_index].gr_name;
            }
        }

        private void UpdateInfoMenu_Click(object sender, EventArgs e)
        {
            def.StartUpdateTool(0);
        }

        /// <summary>
        /// Hooked at load, after the constructor has set Location from the setting.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // 設定値が変更される直前に変更
            Properties.Settings.Default.SettingChanging += Form1_SettingChanging;
        }

        /// <summary>
        /// 最小化・最大化時の（-32000, -32000）の値をセットしないようにする
        /// </summary>
        void Form1_SettingChanging(object sender, SettingChangingEventArgs e)
        {
            // Location is bound to UserLocation with OnPropertyChanged, so every move writes the
            // setting. While the window is minimized or maximized, that write is cancelled,
            // keeping the last normal position.
            if (WindowState != FormWindowState.Normal)
            {
                // Also writes the setting name and new value to the console.
                Console.WriteLine(string.Format("SettingChanging {0}, {1}",
                    e.SettingName, e.NewValue));
                if (e.SettingName == "UserLocation")
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
