namespace CurrentMonitor
{
    partial class GraphForm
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
            this.gCtrl1 = new CurrentMonitor.gCtrl();
            this.SuspendLayout();
            // 
            // gCtrl1
            // 
            this.gCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gCtrl1.Location = new System.Drawing.Point(0, 0);
            this.gCtrl1.Name = "gCtrl1";
            this.gCtrl1.Size = new System.Drawing.Size(784, 461);
            this.gCtrl1.TabIndex = 0;
            // 
            // GraphForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.gCtrl1);
            this.Name = "GraphForm";
            // ViewSeparate appends the tab's text to this caption.
            this.Text = Properties.Resources.app_name + " - ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GraphForm_FormClosing);
            this.ResumeLayout(false);
        }

        public CurrentMonitor.gCtrl gCtrl1;
    }
}
