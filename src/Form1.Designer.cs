namespace CurrentMonitor
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.TreeViewMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DelMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveTextFormMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.treeIcon = new System.Windows.Forms.ImageList(this.components);
            this.dgv = new System.Windows.Forms.DataGridView();
            this.BaseUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RemoteUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btLevel = new System.Windows.Forms.DataGridViewImageColumn();
            this.btLevel_cnt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ViewTime = new System.Windows.Forms.ToolStripMenuItem();
            this.PastTime = new System.Windows.Forms.ToolStripMenuItem();
            this.LastT2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Date_num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Current = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Display = new System.Windows.Forms.DataGridViewImageColumn();
            this.Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.sel_Group = new System.Windows.Forms.ComboBox();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyIconMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DispMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.DispGraphMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.CloseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseAppMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.GetDataSettingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.MakeGroupMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.OptisonMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.StoreTrayMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenHelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.UpdateInfoMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.VersionMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.test1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.test2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.Watcher1 = new System.IO.FileSystemWatcher();
            this.bgWorker1 = new System.ComponentModel.BackgroundWorker();
            this.bgWorker2 = new System.ComponentModel.BackgroundWorker();
            this.batteryImage = new System.Windows.Forms.ImageList(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.fileSystemWatcher2 = new System.IO.FileSystemWatcher();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.TreeViewMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.notifyIconMenu.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Watcher1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher2)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.dgv);
            // 
            // treeView1
            // 
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.CheckBoxes = true;
            this.treeView1.ContextMenuStrip = this.TreeViewMenu;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.ImageList = this.treeIcon;
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.ShowRootLines = false;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseClick);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            // 
            // TreeViewMenu
            // 
            this.TreeViewMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DelMenu,
            this.SaveTextFormMenu});
            this.TreeViewMenu.Name = "contextMenuStrip1";
            resources.ApplyResources(this.TreeViewMenu, "TreeViewMenu");
            // 
            // DelMenu
            // 
            this.DelMenu.Name = "DelMenu";
            resources.ApplyResources(this.DelMenu, "DelMenu");
            this.DelMenu.Click += new System.EventHandler(this.DelMenu_Click);
            // 
            // SaveTextFormMenu
            // 
            this.SaveTextFormMenu.Name = "SaveTextFormMenu";
            resources.ApplyResources(this.SaveTextFormMenu, "SaveTextFormMenu");
            this.SaveTextFormMenu.Click += new System.EventHandler(this.SaveTextFormMenu_Click);
            // 
            // treeIcon
            // 
            this.treeIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeIcon.ImageStream")));
            this.treeIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.treeIcon.Images.SetKeyName(0, "Folder.ico");
            this.treeIcon.Images.SetKeyName(1, "db.ico");
            this.treeIcon.Images.SetKeyName(2, "db_bak.ico");
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.dgv.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dgv, "dgv");
            this.dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgv.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv.CausesValidation = false;
            this.dgv.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BaseUnit,
            this.RemoteUnit,
            this.Type,
            this.btLevel,
            this.btLevel_cnt,
            this.LastT,
            this.LastT2,
            this.Date_num,
            this.Current,
            this.Display,
            this.Index,
            this.FilePath});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgv.GridColor = System.Drawing.Color.LightBlue;
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.dgv.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgv.RowTemplate.Height = 21;
            this.dgv.ShowCellErrors = false;
            this.dgv.ShowEditingIcon = false;
            this.dgv.ShowRowErrors = false;
            this.dgv.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellContentClick_1);
            this.dgv.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_ColumnHeaderMouseClick);
            // 
            // BaseUnit
            // 
            this.BaseUnit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.BaseUnit.DataPropertyName = "BaseUnit";
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.BaseUnit.DefaultCellStyle = dataGridViewCellStyle6;
            this.BaseUnit.Frozen = true;
            resources.ApplyResources(this.BaseUnit, "BaseUnit");
            this.BaseUnit.Name = "BaseUnit";
            this.BaseUnit.ReadOnly = true;
            // 
            // RemoteUnit
            // 
            this.RemoteUnit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.RemoteUnit.DataPropertyName = "RemoteName";
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.RemoteUnit.DefaultCellStyle = dataGridViewCellStyle7;
            this.RemoteUnit.Frozen = true;
            resources.ApplyResources(this.RemoteUnit, "RemoteUnit");
            this.RemoteUnit.Name = "RemoteUnit";
            this.RemoteUnit.ReadOnly = true;
            this.RemoteUnit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Type
            // 
            this.Type.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Type.DataPropertyName = "RemoteType";
            dataGridViewCellStyle8.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.Type.DefaultCellStyle = dataGridViewCellStyle8;
            this.Type.Frozen = true;
            resources.ApplyResources(this.Type, "Type");
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            // 
            // btLevel
            // 
            this.btLevel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.btLevel.Frozen = true;
            resources.ApplyResources(this.btLevel, "btLevel");
            this.btLevel.Image = ((System.Drawing.Image)(resources.GetObject("btLevel.Image")));
            this.btLevel.Name = "btLevel";
            this.btLevel.ReadOnly = true;
            this.btLevel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.btLevel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // btLevel_cnt
            // 
            resources.ApplyResources(this.btLevel_cnt, "btLevel_cnt");
            this.btLevel_cnt.Name = "btLevel_cnt";
            this.btLevel_cnt.ReadOnly = true;
            // 
            // LastT
            // 
            this.LastT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.LastT.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            dataGridViewCellStyle9.Format = "G";
            dataGridViewCellStyle9.NullValue = null;
            this.LastT.DefaultCellStyle = dataGridViewCellStyle9;
            this.LastT.Frozen = true;
            resources.ApplyResources(this.LastT, "LastT");
            this.LastT.Name = "LastT";
            this.LastT.ReadOnly = true;
            this.LastT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewTime,
            this.PastTime});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // ViewTime
            // 
            this.ViewTime.CheckOnClick = true;
            this.ViewTime.Name = "ViewTime";
            resources.ApplyResources(this.ViewTime, "ViewTime");
            this.ViewTime.Click += new System.EventHandler(this.ViewTime_Click);
            // 
            // PastTime
            // 
            this.PastTime.CheckOnClick = true;
            this.PastTime.Name = "PastTime";
            resources.ApplyResources(this.PastTime, "PastTime");
            this.PastTime.Click += new System.EventHandler(this.PastTime_Click);
            // 
            // LastT2
            // 
            this.LastT2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.LastT2.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LastT2.DefaultCellStyle = dataGridViewCellStyle10;
            this.LastT2.Frozen = true;
            resources.ApplyResources(this.LastT2, "LastT2");
            this.LastT2.Name = "LastT2";
            this.LastT2.ReadOnly = true;
            this.LastT2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Date_num
            // 
            this.Date_num.Frozen = true;
            resources.ApplyResources(this.Date_num, "Date_num");
            this.Date_num.Name = "Date_num";
            this.Date_num.ReadOnly = true;
            // 
            // Current
            // 
            this.Current.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Current.DataPropertyName = "DownloadData";
            dataGridViewCellStyle11.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.Current.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.Current, "Current");
            this.Current.Name = "Current";
            this.Current.ReadOnly = true;
            // 
            // Display
            // 
            this.Display.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Display.Description = "---";
            this.Display.FillWeight = 50F;
            resources.ApplyResources(this.Display, "Display");
            this.Display.Image = ((System.Drawing.Image)(resources.GetObject("Display.Image")));
            this.Display.Name = "Display";
            this.Display.ReadOnly = true;
            this.Display.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Display.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Index
            // 
            this.Index.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Index, "Index");
            this.Index.Name = "Index";
            this.Index.ReadOnly = true;
            this.Index.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // FilePath
            // 
            resources.ApplyResources(this.FilePath, "FilePath");
            this.FilePath.Name = "FilePath";
            this.FilePath.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // sel_Group
            // 
            this.sel_Group.BackColor = System.Drawing.Color.White;
            this.sel_Group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sel_Group.FormattingEnabled = true;
            this.sel_Group.Items.AddRange(new object[] {
            resources.GetString("sel_Group.Items")});
            resources.ApplyResources(this.sel_Group, "sel_Group");
            this.sel_Group.Name = "sel_Group";
            this.sel_Group.SelectedIndexChanged += new System.EventHandler(this.sel_Group_SelectedIndexChanged);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.notifyIconMenu;
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            this.notifyIcon1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseUp);
            // 
            // notifyIconMenu
            // 
            this.notifyIconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DispMainMenu,
            this.toolStripSeparator6,
            this.DispGraphMenu,
            this.toolStripSeparator5,
            this.CloseMenuItem});
            this.notifyIconMenu.Name = "contextMenuStrip3";
            this.notifyIconMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            resources.ApplyResources(this.notifyIconMenu, "notifyIconMenu");
            // 
            // DispMainMenu
            // 
            this.DispMainMenu.Name = "DispMainMenu";
            resources.ApplyResources(this.DispMainMenu, "DispMainMenu");
            this.DispMainMenu.Click += new System.EventHandler(this.DispMainMenu_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // DispGraphMenu
            // 
            this.DispGraphMenu.Name = "DispGraphMenu";
            resources.ApplyResources(this.DispGraphMenu, "DispGraphMenu");
            this.DispGraphMenu.Click += new System.EventHandler(this.DispGraphMenu_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // CloseMenuItem
            // 
            this.CloseMenuItem.Name = "CloseMenuItem";
            resources.ApplyResources(this.CloseMenuItem, "CloseMenuItem");
            this.CloseMenuItem.Click += new System.EventHandler(this.CloseMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.SettingMenu,
            this.ToolMenu,
            this.HelpMenu,
            this.testToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // FileMenu
            // 
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CloseAppMenuItem});
            this.FileMenu.Name = "FileMenu";
            resources.ApplyResources(this.FileMenu, "FileMenu");
            // 
            // CloseAppMenuItem
            // 
            this.CloseAppMenuItem.Name = "CloseAppMenuItem";
            resources.ApplyResources(this.CloseAppMenuItem, "CloseAppMenuItem");
            this.CloseAppMenuItem.Click += new System.EventHandler(this.CloseMenuItem_Click);
            // 
            // SettingMenu
            // 
            this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.GetDataSettingMenu,
            this.toolStripSeparator4,
            this.MakeGroupMenu,
            this.toolStripSeparator8,
            this.OptisonMenu});
            this.SettingMenu.Name = "SettingMenu";
            resources.ApplyResources(this.SettingMenu, "SettingMenu");
            // 
            // GetDataSettingMenu
            // 
            this.GetDataSettingMenu.Name = "GetDataSettingMenu";
            resources.ApplyResources(this.GetDataSettingMenu, "GetDataSettingMenu");
            this.GetDataSettingMenu.Click += new System.EventHandler(this.GetDataSettingMenu_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // MakeGroupMenu
            // 
            this.MakeGroupMenu.Name = "MakeGroupMenu";
            resources.ApplyResources(this.MakeGroupMenu, "MakeGroupMenu");
            this.MakeGroupMenu.Click += new System.EventHandler(this.MakeGroupMenu_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // OptisonMenu
            // 
            this.OptisonMenu.Name = "OptisonMenu";
            resources.ApplyResources(this.OptisonMenu, "OptisonMenu");
            this.OptisonMenu.Click += new System.EventHandler(this.GraphSettingMenu_Click);
            // 
            // ToolMenu
            // 
            this.ToolMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StoreTrayMenu});
            this.ToolMenu.Name = "ToolMenu";
            resources.ApplyResources(this.ToolMenu, "ToolMenu");
            // 
            // StoreTrayMenu
            // 
            this.StoreTrayMenu.Name = "StoreTrayMenu";
            resources.ApplyResources(this.StoreTrayMenu, "StoreTrayMenu");
            this.StoreTrayMenu.Click += new System.EventHandler(this.StoreTrayMenu_Click);
            // 
            // HelpMenu
            // 
            this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenHelpMenu,
            this.UpdateInfoMenu,
            this.VersionMenu});
            this.HelpMenu.Name = "HelpMenu";
            resources.ApplyResources(this.HelpMenu, "HelpMenu");
            // 
            // OpenHelpMenu
            // 
            this.OpenHelpMenu.Name = "OpenHelpMenu";
            resources.ApplyResources(this.OpenHelpMenu, "OpenHelpMenu");
            this.OpenHelpMenu.Click += new System.EventHandler(this.OpenHelpMenu_Click);
            // 
            // UpdateInfoMenu
            // 
            this.UpdateInfoMenu.Name = "UpdateInfoMenu";
            resources.ApplyResources(this.UpdateInfoMenu, "UpdateInfoMenu");
            this.UpdateInfoMenu.Click += new System.EventHandler(this.UpdateInfoMenu_Click);
            // 
            // VersionMenu
            // 
            this.VersionMenu.Name = "VersionMenu";
            resources.ApplyResources(this.VersionMenu, "VersionMenu");
            this.VersionMenu.Click += new System.EventHandler(this.VersionMenu_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.test1ToolStripMenuItem,
            this.test2ToolStripMenuItem});
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            resources.ApplyResources(this.testToolStripMenuItem, "testToolStripMenuItem");
            // 
            // test1ToolStripMenuItem
            // 
            this.test1ToolStripMenuItem.Name = "test1ToolStripMenuItem";
            resources.ApplyResources(this.test1ToolStripMenuItem, "test1ToolStripMenuItem");
            this.test1ToolStripMenuItem.Click += new System.EventHandler(this.test1ToolStripMenuItem_Click);
            // 
            // test2ToolStripMenuItem
            // 
            this.test2ToolStripMenuItem.Name = "test2ToolStripMenuItem";
            resources.ApplyResources(this.test2ToolStripMenuItem, "test2ToolStripMenuItem");
            this.test2ToolStripMenuItem.Click += new System.EventHandler(this.test2ToolStripMenuItem_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Tag";
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Tag";
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Tag";
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            resources.ApplyResources(this.toolStripSplitButton1, "toolStripSplitButton1");
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 60000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Watcher1
            // 
            this.Watcher1.EnableRaisingEvents = true;
            this.Watcher1.Filter = "*.xml";
            this.Watcher1.IncludeSubdirectories = true;
            this.Watcher1.NotifyFilter = ((System.IO.NotifyFilters)((((System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.DirectoryName) 
            | System.IO.NotifyFilters.Size) 
            | System.IO.NotifyFilters.LastWrite)));
            this.Watcher1.SynchronizingObject = this;
            this.Watcher1.Changed += new System.IO.FileSystemEventHandler(this.Watcher1_Changed);
            this.Watcher1.Created += new System.IO.FileSystemEventHandler(this.Watcher1_Created);
            this.Watcher1.Deleted += new System.IO.FileSystemEventHandler(this.Watcher1_Deleted);
            // 
            // bgWorker1
            // 
            this.bgWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker1_DoWork);
            this.bgWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker1_RunWorkerCompleted);
            // 
            // batteryImage
            // 
            this.batteryImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("batteryImage.ImageStream")));
            this.batteryImage.TransparentColor = System.Drawing.Color.Transparent;
            this.batteryImage.Images.SetKeyName(0, "battery_00.gif");
            this.batteryImage.Images.SetKeyName(1, "battery_01.gif");
            this.batteryImage.Images.SetKeyName(2, "battery_02.gif");
            this.batteryImage.Images.SetKeyName(3, "battery_05.gif");
            this.batteryImage.Images.SetKeyName(4, "battery_None.gif");
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "csv";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.Filter = "*.xml";
            this.fileSystemWatcher1.IncludeSubdirectories = true;
            this.fileSystemWatcher1.NotifyFilter = ((System.IO.NotifyFilters)((((System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.DirectoryName) 
            | System.IO.NotifyFilters.Size) 
            | System.IO.NotifyFilters.LastWrite)));
            this.fileSystemWatcher1.SynchronizingObject = this;
            this.fileSystemWatcher1.Changed += new System.IO.FileSystemEventHandler(this.Watcher1_Changed);
            this.fileSystemWatcher1.Created += new System.IO.FileSystemEventHandler(this.Watcher1_Created);
            this.fileSystemWatcher1.Deleted += new System.IO.FileSystemEventHandler(this.Watcher1_Deleted);
            // 
            // fileSystemWatcher2
            // 
            this.fileSystemWatcher2.EnableRaisingEvents = true;
            this.fileSystemWatcher2.SynchronizingObject = this;
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.sel_Group);
            this.Controls.Add(this.splitContainer1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::CurrentMonitor.Properties.Settings.Default, "UserLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Location = global::CurrentMonitor.Properties.Settings.Default.UserLocation;
            this.Name = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.TreeViewMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.notifyIconMenu.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Watcher1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem SettingMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ImageList treeIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.ToolStripMenuItem GetDataSettingMenu;
        private System.Windows.Forms.ToolStripMenuItem VersionMenu;
        private System.Windows.Forms.ToolStripMenuItem CloseAppMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DelMenu;
        private System.Windows.Forms.ContextMenuStrip notifyIconMenu;
        private System.Windows.Forms.ToolStripMenuItem DispGraphMenu;
        private System.Windows.Forms.ToolStripMenuItem DispMainMenu;
        private System.Windows.Forms.ToolStripMenuItem CloseMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem OptisonMenu;
        private System.Windows.Forms.ToolStripMenuItem ToolMenu;
        private System.Windows.Forms.ToolStripMenuItem StoreTrayMenu;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem MakeGroupMenu;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem OpenHelpMenu;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem test1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem test2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem ViewTime;
        private System.Windows.Forms.ToolStripMenuItem PastTime;
        private System.ComponentModel.BackgroundWorker bgWorker1;
        private System.ComponentModel.BackgroundWorker bgWorker2;
        private System.Windows.Forms.ImageList batteryImage;
        private System.IO.FileSystemWatcher Watcher1;
        private System.Windows.Forms.ToolStripMenuItem SaveTextFormMenu;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ContextMenuStrip TreeViewMenu;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private System.IO.FileSystemWatcher fileSystemWatcher2;
        private System.Windows.Forms.ToolStripMenuItem UpdateInfoMenu;
        public System.Windows.Forms.ComboBox sel_Group;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn BaseUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn RemoteUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.DataGridViewImageColumn btLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn btLevel_cnt;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastT;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastT2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date_num;
        private System.Windows.Forms.DataGridViewTextBoxColumn Current;
        private System.Windows.Forms.DataGridViewImageColumn Display;
        private System.Windows.Forms.DataGridViewTextBoxColumn Index;
        private System.Windows.Forms.DataGridViewTextBoxColumn FilePath;
    }
}
