namespace CurrentMonitor
{
    partial class GraphTabForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphTabForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ResetZoomMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.DispSeparateMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.CloseSelTabMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.HotTrack = true;
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.UseWaitCursor = true;
            this.tabControl1.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tabControl1_ControlAdded);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseWaitCursor = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ResetZoomMenu,
            this.toolStripSeparator1,
            this.DispSeparateMenu,
            this.toolStripSeparator2,
            this.CloseSelTabMenu});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // ResetZoomMenu
            // 
            this.ResetZoomMenu.Name = "ResetZoomMenu";
            resources.ApplyResources(this.ResetZoomMenu, "ResetZoomMenu");
            this.ResetZoomMenu.Click += new System.EventHandler(this.ResetZoomMenu_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // DispSeparateMenu
            // 
            this.DispSeparateMenu.Name = "DispSeparateMenu";
            resources.ApplyResources(this.DispSeparateMenu, "DispSeparateMenu");
            this.DispSeparateMenu.Click += new System.EventHandler(this.DispSeparateMenu_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // CloseSelTabMenu
            // 
            this.CloseSelTabMenu.Name = "CloseSelTabMenu";
            resources.ApplyResources(this.CloseSelTabMenu, "CloseSelTabMenu");
            this.CloseSelTabMenu.Click += new System.EventHandler(this.CloseSelTabMenu_Click);
            // 
            // GraphTabForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.tabControl1);
            this.Name = "GraphTabForm";
            this.UseWaitCursor = true;
            this.Activated += new System.EventHandler(this.GraphTabForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GraphTabForm_FormClosing);
            this.Load += new System.EventHandler(this.GraphTabForm_Load);
            this.ResizeEnd += new System.EventHandler(this.GraphTabForm_ResizeEnd);
            this.SizeChanged += new System.EventHandler(this.GraphTabForm_ResizeEnd);
            this.tabControl1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem CloseSelTabMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem DispSeparateMenu;
        public System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ToolStripMenuItem ResetZoomMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.TabPage tabPage1;
    }
}
