namespace ScanNTagApplication
{
    partial class FormBackup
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
            this.lblBackup = new System.Windows.Forms.Label();
            this.butBackup = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.fbdBackup = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            this.lblBackup.Location = new System.Drawing.Point(12, 12);
            this.lblBackup.Name = "lblBackup";
            this.lblBackup.Size = new System.Drawing.Size(300, 45);
            this.lblBackup.Text = "Copy all your packages, tags and settings to a folder of your choice, for example on another disk.";
            this.butBackup.Location = new System.Drawing.Point(156, 66);
            this.butBackup.Name = "butBackup";
            this.butBackup.Text = "Back up...";
            this.butBackup.Click += new System.EventHandler(this.butBackup_Click);
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(237, 66);
            this.butCancel.Name = "butCancel";
            this.butCancel.Text = "Cancel";
            this.AcceptButton = this.butBackup;
            this.CancelButton = this.butCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 101);
            this.Controls.Add(this.lblBackup);
            this.Controls.Add(this.butBackup);
            this.Controls.Add(this.butCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBackup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Backup";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblBackup;
        private System.Windows.Forms.Button butBackup;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.FolderBrowserDialog fbdBackup;
    }
}
