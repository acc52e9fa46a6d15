namespace ScanNTagApplication
{
    partial class FormLicense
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
            this.lblActionRefused1 = new System.Windows.Forms.Label();
            this.lblActionRefused2 = new System.Windows.Forms.Label();
            this.lblLicense = new System.Windows.Forms.Label();
            this.butActivate = new System.Windows.Forms.Button();
            this.butBuy = new System.Windows.Forms.Button();
            this.butClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblActionRefused1.AutoSize = true;
            this.lblActionRefused1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblActionRefused1.ForeColor = System.Drawing.Color.DarkRed;
            this.lblActionRefused1.Location = new System.Drawing.Point(12, 12);
            this.lblActionRefused1.Name = "lblActionRefused1";
            this.lblActionRefused1.Text = "This action is not allowed without a license.";
            this.lblActionRefused2.AutoSize = true;
            this.lblActionRefused2.Location = new System.Drawing.Point(12, 30);
            this.lblActionRefused2.Name = "lblActionRefused2";
            this.lblActionRefused2.Text = "Activate your serial number or buy the full version to go on.";
            this.lblLicense.Location = new System.Drawing.Point(12, 56);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size(330, 45);
            this.butActivate.Location = new System.Drawing.Point(105, 110);
            this.butActivate.Name = "butActivate";
            this.butActivate.Text = "Activate...";
            this.butActivate.Click += new System.EventHandler(this.butActivate_Click);
            this.butBuy.Location = new System.Drawing.Point(186, 110);
            this.butBuy.Name = "butBuy";
            this.butBuy.Text = "Buy now";
            this.butBuy.Click += new System.EventHandler(this.butBuy_Click);
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butClose.Location = new System.Drawing.Point(267, 110);
            this.butClose.Name = "butClose";
            this.butClose.Text = "Close";
            this.AcceptButton = this.butClose;
            this.CancelButton = this.butClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 145);
            this.Controls.Add(this.lblActionRefused1);
            this.Controls.Add(this.lblActionRefused2);
            this.Controls.Add(this.lblLicense);
            this.Controls.Add(this.butActivate);
            this.Controls.Add(this.butBuy);
            this.Controls.Add(this.butClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLicense";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "License";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblActionRefused1;
        private System.Windows.Forms.Label lblActionRefused2;
        private System.Windows.Forms.Label lblLicense;
        private System.Windows.Forms.Button butActivate;
        private System.Windows.Forms.Button butBuy;
        private System.Windows.Forms.Button butClose;
    }
}
