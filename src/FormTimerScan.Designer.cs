namespace ScanNTagApplication
{
    partial class FormTimerScan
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
            this.lblDelay = new System.Windows.Forms.Label();
            this.nudDelay = new System.Windows.Forms.NumericUpDown();
            this.lblMaxPages = new System.Windows.Forms.Label();
            this.nudMaxPages = new System.Windows.Forms.NumericUpDown();
            this.chkEachPageNewPackage = new System.Windows.Forms.CheckBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lnkSettings = new System.Windows.Forms.LinkLabel();
            this.butStart = new System.Windows.Forms.Button();
            this.butStop = new System.Windows.Forms.Button();
            this.butClose = new System.Windows.Forms.Button();
            this.timerScan = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nudDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxPages)).BeginInit();
            this.SuspendLayout();
            this.lblDelay.AutoSize = true;
            this.lblDelay.Location = new System.Drawing.Point(12, 18);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Text = "Seconds between scans:";
            this.nudDelay.Location = new System.Drawing.Point(180, 15);
            this.nudDelay.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.nudDelay.Name = "nudDelay";
            this.nudDelay.Size = new System.Drawing.Size(70, 20);
            this.lblMaxPages.AutoSize = true;
            this.lblMaxPages.Location = new System.Drawing.Point(12, 46);
            this.lblMaxPages.Name = "lblMaxPages";
            this.lblMaxPages.Text = "Pages to scan at most:";
            this.nudMaxPages.Location = new System.Drawing.Point(180, 43);
            this.nudMaxPages.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudMaxPages.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMaxPages.Name = "nudMaxPages";
            this.nudMaxPages.Size = new System.Drawing.Size(70, 20);
            this.nudMaxPages.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.chkEachPageNewPackage.AutoSize = true;
            this.chkEachPageNewPackage.Location = new System.Drawing.Point(15, 72);
            this.chkEachPageNewPackage.Name = "chkEachPageNewPackage";
            this.chkEachPageNewPackage.Text = "Put each page in a new package";
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 100);
            this.lblStatus.Name = "lblStatus";
            this.lnkSettings.AutoSize = true;
            this.lnkSettings.Location = new System.Drawing.Point(180, 100);
            this.lnkSettings.Name = "lnkSettings";
            this.lnkSettings.TabStop = true;
            this.lnkSettings.Text = "Settings...";
            this.lnkSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSettings_LinkClicked);
            this.butStart.Location = new System.Drawing.Point(15, 125);
            this.butStart.Name = "butStart";
            this.butStart.Text = "Start";
            this.butStart.Click += new System.EventHandler(this.butStart_Click);
            this.butStop.Location = new System.Drawing.Point(96, 125);
            this.butStop.Name = "butStop";
            this.butStop.Text = "Stop";
            this.butStop.Click += new System.EventHandler(this.butStop_Click);
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butClose.Location = new System.Drawing.Point(177, 125);
            this.butClose.Name = "butClose";
            this.butClose.Text = "Close";
            this.timerScan.Tick += new System.EventHandler(this.timerScan_Tick);
            this.AcceptButton = this.butStart;
            this.CancelButton = this.butClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 160);
            this.Controls.Add(this.lblDelay);
            this.Controls.Add(this.nudDelay);
            this.Controls.Add(this.lblMaxPages);
            this.Controls.Add(this.nudMaxPages);
            this.Controls.Add(this.chkEachPageNewPackage);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lnkSettings);
            this.Controls.Add(this.butStart);
            this.Controls.Add(this.butStop);
            this.Controls.Add(this.butClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTimerScan";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Timed scan";
            ((System.ComponentModel.ISupportInitialize)(this.nudDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxPages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDelay;
        private System.Windows.Forms.NumericUpDown nudDelay;
        private System.Windows.Forms.Label lblMaxPages;
        private System.Windows.Forms.NumericUpDown nudMaxPages;
        private System.Windows.Forms.CheckBox chkEachPageNewPackage;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.LinkLabel lnkSettings;
        private System.Windows.Forms.Button butStart;
        private System.Windows.Forms.Button butStop;
        private System.Windows.Forms.Button butClose;
        private System.Windows.Forms.Timer timerScan;
    }
}
