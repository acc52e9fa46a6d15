namespace ScanNTagApplication
{
    partial class FormSettings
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
            this.lblSource = new System.Windows.Forms.Label();
            this.cboSource = new System.Windows.Forms.ComboBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.cboColor = new System.Windows.Forms.ComboBox();
            this.lblDPI = new System.Windows.Forms.Label();
            this.nudDPI = new System.Windows.Forms.NumericUpDown();
            this.lblJpegQuality = new System.Windows.Forms.Label();
            this.nudJpegQuality = new System.Windows.Forms.NumericUpDown();
            this.lblThreshold = new System.Windows.Forms.Label();
            this.nudThreshold = new System.Windows.Forms.NumericUpDown();
            this.chkShowTwainGUI = new System.Windows.Forms.CheckBox();
            this.chkADF = new System.Windows.Forms.CheckBox();
            this.chkShowOnNextScan = new System.Windows.Forms.CheckBox();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudDPI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJpegQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).BeginInit();
            this.SuspendLayout();
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(12, 18);
            this.lblSource.Name = "lblSource";
            this.lblSource.Text = "Source:";
            this.cboSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSource.Location = new System.Drawing.Point(160, 15);
            this.cboSource.Name = "cboSource";
            this.cboSource.Size = new System.Drawing.Size(200, 21);
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(12, 46);
            this.lblColor.Name = "lblColor";
            this.lblColor.Text = "Color:";
            this.cboColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboColor.Location = new System.Drawing.Point(160, 43);
            this.cboColor.Items.AddRange(new object[] { "Black and white", "Grayscale", "Color" });
            this.cboColor.Name = "cboColor";
            this.cboColor.Size = new System.Drawing.Size(200, 21);
            this.lblDPI.AutoSize = true;
            this.lblDPI.Location = new System.Drawing.Point(12, 74);
            this.lblDPI.Name = "lblDPI";
            this.lblDPI.Text = "Resolution (DPI):";
            this.nudDPI.Location = new System.Drawing.Point(160, 71);
            this.nudDPI.Maximum = new decimal(new int[] { 1200, 0, 0, 0 });
            this.nudDPI.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.nudDPI.Name = "nudDPI";
            this.nudDPI.Size = new System.Drawing.Size(70, 21);
            this.lblJpegQuality.AutoSize = true;
            this.lblJpegQuality.Location = new System.Drawing.Point(12, 102);
            this.lblJpegQuality.Name = "lblJpegQuality";
            this.lblJpegQuality.Text = "JPEG quality:";
            this.nudJpegQuality.Location = new System.Drawing.Point(160, 99);
            this.nudJpegQuality.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudJpegQuality.Name = "nudJpegQuality";
            this.nudJpegQuality.Size = new System.Drawing.Size(70, 21);
            this.lblThreshold.AutoSize = true;
            this.lblThreshold.Location = new System.Drawing.Point(12, 130);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Text = "Black and white threshold:";
            this.nudThreshold.Location = new System.Drawing.Point(160, 127);
            this.nudThreshold.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudThreshold.Name = "nudThreshold";
            this.nudThreshold.Size = new System.Drawing.Size(70, 21);
            this.chkShowTwainGUI.AutoSize = true;
            this.chkShowTwainGUI.Location = new System.Drawing.Point(15, 155);
            this.chkShowTwainGUI.Name = "chkShowTwainGUI";
            this.chkShowTwainGUI.Text = "Show the scanner's own settings window";
            this.chkADF.AutoSize = true;
            this.chkADF.Location = new System.Drawing.Point(15, 179);
            this.chkADF.Name = "chkADF";
            this.chkADF.Text = "Use the document feeder";
            this.chkShowOnNextScan.AutoSize = true;
            this.chkShowOnNextScan.Location = new System.Drawing.Point(15, 203);
            this.chkShowOnNextScan.Name = "chkShowOnNextScan";
            this.chkShowOnNextScan.Text = "Show these settings before the next scan";
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(204, 235);
            this.butOK.Name = "butOK";
            this.butOK.Text = "OK";
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(285, 235);
            this.butCancel.Name = "butCancel";
            this.butCancel.Text = "Cancel";
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 270);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.cboSource);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.cboColor);
            this.Controls.Add(this.lblDPI);
            this.Controls.Add(this.nudDPI);
            this.Controls.Add(this.lblJpegQuality);
            this.Controls.Add(this.nudJpegQuality);
            this.Controls.Add(this.lblThreshold);
            this.Controls.Add(this.nudThreshold);
            this.Controls.Add(this.chkShowTwainGUI);
            this.Controls.Add(this.chkADF);
            this.Controls.Add(this.chkShowOnNextScan);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scan settings";
            ((System.ComponentModel.ISupportInitialize)(this.nudDPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJpegQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudThreshold)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.ComboBox cboSource;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.ComboBox cboColor;
        private System.Windows.Forms.Label lblDPI;
        private System.Windows.Forms.NumericUpDown nudDPI;
        private System.Windows.Forms.Label lblJpegQuality;
        private System.Windows.Forms.NumericUpDown nudJpegQuality;
        private System.Windows.Forms.Label lblThreshold;
        private System.Windows.Forms.NumericUpDown nudThreshold;
        private System.Windows.Forms.CheckBox chkShowTwainGUI;
        private System.Windows.Forms.CheckBox chkADF;
        private System.Windows.Forms.CheckBox chkShowOnNextScan;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
    }
}
