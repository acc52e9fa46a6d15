namespace ScanNTagApplication
{
    partial class FormOptions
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
            this.chkAutoCheckForUpdates = new System.Windows.Forms.CheckBox();
            this.chkUseJpegCompressedTifs = new System.Windows.Forms.CheckBox();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.chkAutoCheckForUpdates.AutoSize = true;
            this.chkAutoCheckForUpdates.Location = new System.Drawing.Point(15, 15);
            this.chkAutoCheckForUpdates.Name = "chkAutoCheckForUpdates";
            this.chkAutoCheckForUpdates.Text = "Check for updates automatically";
            this.chkUseJpegCompressedTifs.AutoSize = true;
            this.chkUseJpegCompressedTifs.Location = new System.Drawing.Point(15, 40);
            this.chkUseJpegCompressedTifs.Name = "chkUseJpegCompressedTifs";
            this.chkUseJpegCompressedTifs.Text = "Save scanned pages as JPEG-compressed TIFF (smaller files)";
            this.chkUseJpegCompressedTifs.CheckedChanged += new System.EventHandler(this.chkUseJpegCompressedTifs_CheckedChanged);
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(196, 75);
            this.butOK.Name = "butOK";
            this.butOK.Text = "OK";
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(277, 75);
            this.butCancel.Name = "butCancel";
            this.butCancel.Text = "Cancel";
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 110);
            this.Controls.Add(this.chkAutoCheckForUpdates);
            this.Controls.Add(this.chkUseJpegCompressedTifs);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.CheckBox chkAutoCheckForUpdates;
        public System.Windows.Forms.CheckBox chkUseJpegCompressedTifs;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
    }
}
