namespace ScanNTagApplication
{
    partial class FormBuyNow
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
            this.lblBuy = new System.Windows.Forms.Label();
            this.lblDaysLeft = new System.Windows.Forms.Label();
            this.butBuy = new System.Windows.Forms.Button();
            this.butLater = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblBuy.Location = new System.Drawing.Point(12, 12);
            this.lblBuy.Name = "lblBuy";
            this.lblBuy.Size = new System.Drawing.Size(300, 45);
            this.lblBuy.Text = "You are using the trial version. Buy the full version to keep scanning and adding files after the trial ends.";
            this.lblDaysLeft.AutoSize = true;
            this.lblDaysLeft.Location = new System.Drawing.Point(12, 62);
            this.lblDaysLeft.Name = "lblDaysLeft";
            this.butBuy.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butBuy.Location = new System.Drawing.Point(156, 92);
            this.butBuy.Name = "butBuy";
            this.butBuy.Text = "Buy now";
            this.butBuy.Click += new System.EventHandler(this.butBuy_Click);
            this.butLater.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butLater.Location = new System.Drawing.Point(237, 92);
            this.butLater.Name = "butLater";
            this.butLater.Text = "Later";
            this.AcceptButton = this.butBuy;
            this.CancelButton = this.butLater;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 127);
            this.Controls.Add(this.lblBuy);
            this.Controls.Add(this.lblDaysLeft);
            this.Controls.Add(this.butBuy);
            this.Controls.Add(this.butLater);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBuyNow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Buy now";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblBuy;
        private System.Windows.Forms.Label lblDaysLeft;
        private System.Windows.Forms.Button butBuy;
        private System.Windows.Forms.Button butLater;
    }
}
