namespace ScanNTagApplication
{
    partial class FormFirstUseHelp
    {
        private void InitializeComponent()
        {
            this.lblHelp = new System.Windows.Forms.Label();
            this.chkDisableAll = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblHelp
            // 
            this.lblHelp.Location = new System.Drawing.Point(12, 12);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(360, 17);
            // 
            // chkDisableAll
            // 
            this.chkDisableAll.AutoSize = true;
            this.chkDisableAll.Location = new System.Drawing.Point(12, 40);
            this.chkDisableAll.Name = "chkDisableAll";
            this.chkDisableAll.TabIndex = 1;
            this.chkDisableAll.Text = "Don't show any more help";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(297, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            // 
            // FormFirstUseHelp
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(384, 107);
            this.Controls.Add(this.lblHelp);
            this.Controls.Add(this.chkDisableAll);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFirstUseHelp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblHelp;
        private System.Windows.Forms.CheckBox chkDisableAll;
        private System.Windows.Forms.Button btnOK;
    }
}
