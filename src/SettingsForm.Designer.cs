namespace CurrentMonitor
{
    partial class SettingsForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.dt_form_combo = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dt_time = new System.Windows.Forms.RadioButton();
            this.past_time = new System.Windows.Forms.RadioButton();
            this.summer_time = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.disp_term_combo = new System.Windows.Forms.ComboBox();
            this.collect = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.save_folder = new System.Windows.Forms.TextBox();
            this.folderButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.folderList = new System.Windows.Forms.ListBox();
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Date format";
            // 
            // dt_form_combo
            // 
            this.dt_form_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dt_form_combo.Items.AddRange(new object[] {
            Define.dt_form_0,
            Define.dt_form_1,
            Define.dt_form_2,
            Define.dt_form_3,
            Define.dt_form_4,
            Define.dt_form_5});
            this.dt_form_combo.Location = new System.Drawing.Point(120, 12);
            this.dt_form_combo.Name = "dt_form_combo";
            this.dt_form_combo.Size = new System.Drawing.Size(200, 20);
            this.dt_form_combo.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dt_time);
            this.groupBox1.Controls.Add(this.past_time);
            this.groupBox1.Location = new System.Drawing.Point(12, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(416, 50);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Last time";
            // 
            // dt_time
            // 
            this.dt_time.AutoSize = true;
            this.dt_time.Location = new System.Drawing.Point(10, 20);
            this.dt_time.Name = "dt_time";
            this.dt_time.TabIndex = 0;
            this.dt_time.Text = "Date and time";
            // 
            // past_time
            // 
            this.past_time.AutoSize = true;
            this.past_time.Location = new System.Drawing.Point(200, 20);
            this.past_time.Name = "past_time";
            this.past_time.TabIndex = 1;
            this.past_time.Text = "Elapsed time";
            // 
            // summer_time
            // 
            this.summer_time.AutoSize = true;
            this.summer_time.Location = new System.Drawing.Point(12, 102);
            this.summer_time.Name = "summer_time";
            this.summer_time.TabIndex = 2;
            this.summer_time.Text = "Summer time";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 133);
            this.label2.Name = "label2";
            this.label2.Text = "Display term";
            // 
            // disp_term_combo
            // 
            this.disp_term_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.disp_term_combo.Items.AddRange(new object[] {
            "12 hours",
            "1 day",
            "7 days"});
            this.disp_term_combo.Location = new System.Drawing.Point(120, 130);
            this.disp_term_combo.Name = "disp_term_combo";
            this.disp_term_combo.Size = new System.Drawing.Size(120, 20);
            this.disp_term_combo.TabIndex = 3;
            // 
            // collect
            // 
            this.collect.AutoSize = true;
            this.collect.Location = new System.Drawing.Point(12, 162);
            this.collect.Name = "collect";
            this.collect.TabIndex = 4;
            this.collect.Text = "Collect logs on update";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 193);
            this.label3.Name = "label3";
            this.label3.Text = "Save folder";
            // 
            // save_folder
            // 
            this.save_folder.Location = new System.Drawing.Point(12, 210);
            this.save_folder.Name = "save_folder";
            this.save_folder.ReadOnly = true;
            this.save_folder.Size = new System.Drawing.Size(330, 19);
            this.save_folder.TabIndex = 5;
            // 
            // folderButton
            // 
            this.folderButton.Location = new System.Drawing.Point(350, 208);
            this.folderButton.Name = "folderButton";
            this.folderButton.Size = new System.Drawing.Size(78, 23);
            this.folderButton.TabIndex = 6;
            this.folderButton.Text = "...";
            this.folderButton.Click += new System.EventHandler(this.folderButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 243);
            this.label4.Name = "label4";
            this.label4.Text = "Share folders";
            // 
            // folderList
            // 
            this.folderList.HorizontalScrollbar = true;
            this.folderList.Location = new System.Drawing.Point(12, 260);
            this.folderList.Name = "folderList";
            this.folderList.Size = new System.Drawing.Size(330, 88);
            this.folderList.TabIndex = 7;
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(350, 260);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(78, 23);
            this.addButton.TabIndex = 8;
            this.addButton.Text = "Add";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(350, 289);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(78, 23);
            this.removeButton.TabIndex = 9;
            this.removeButton.Text = "Remove";
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(272, 365);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(353, 365);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "Cancel";
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(440, 400);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dt_form_combo);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.summer_time);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.disp_term_combo);
            this.Controls.Add(this.collect);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.save_folder);
            this.Controls.Add(this.folderButton);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.folderList);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox dt_form_combo;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton dt_time;
        public System.Windows.Forms.RadioButton past_time;
        public System.Windows.Forms.CheckBox summer_time;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox disp_term_combo;
        public System.Windows.Forms.CheckBox collect;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox save_folder;
        private System.Windows.Forms.Button folderButton;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.ListBox folderList;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button removeButton;
        public System.Windows.Forms.Button okButton;
        public System.Windows.Forms.Button cancelButton;
    }
}
