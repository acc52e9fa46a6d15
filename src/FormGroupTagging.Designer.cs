namespace ScanNTagApplication
{
    partial class FormGroupTagging
    {
        private void InitializeComponent()
        {
            this.lblSelectedPackages = new System.Windows.Forms.Label();
            this.lblAddTags = new System.Windows.Forms.Label();
            this.actxtAddTags = new CustomComponents.ACTextBox();
            this.lblRemoveTags = new System.Windows.Forms.Label();
            this.actxtRemoveTags = new CustomComponents.ACTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSelectedPackages
            // 
            this.lblSelectedPackages.AutoSize = true;
            this.lblSelectedPackages.Location = new System.Drawing.Point(12, 12);
            this.lblSelectedPackages.Name = "lblSelectedPackages";
            // 
            // lblAddTags
            // 
            this.lblAddTags.AutoSize = true;
            this.lblAddTags.Location = new System.Drawing.Point(12, 43);
            this.lblAddTags.Name = "lblAddTags";
            this.lblAddTags.Text = "Add tags:";
            // 
            // actxtAddTags
            // 
            this.actxtAddTags.ListBoxBelow = CustomComponents.ACTextBox.ListBoxPosition.Below;
            this.actxtAddTags.Location = new System.Drawing.Point(110, 40);
            this.actxtAddTags.Name = "actxtAddTags";
            this.actxtAddTags.Size = new System.Drawing.Size(270, 20);
            this.actxtAddTags.TabIndex = 0;
            this.actxtAddTags.Completion += new CustomComponents.ACTextBox.CompletionEventHandler(this.actxtAddTags_Completion);
            // 
            // lblRemoveTags
            // 
            this.lblRemoveTags.AutoSize = true;
            this.lblRemoveTags.Location = new System.Drawing.Point(12, 73);
            this.lblRemoveTags.Name = "lblRemoveTags";
            this.lblRemoveTags.Text = "Remove tags:";
            // 
            // actxtRemoveTags
            // 
            this.actxtRemoveTags.ListBoxBelow = CustomComponents.ACTextBox.ListBoxPosition.Below;
            this.actxtRemoveTags.Location = new System.Drawing.Point(110, 70);
            this.actxtRemoveTags.Name = "actxtRemoveTags";
            this.actxtRemoveTags.Size = new System.Drawing.Size(270, 20);
            this.actxtRemoveTags.TabIndex = 1;
            this.actxtRemoveTags.Completion += new CustomComponents.ACTextBox.CompletionEventHandler(this.actxtRemoveTags_Completion);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(224, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(305, 200);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // FormGroupTagging
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 235);
            this.Controls.Add(this.lblSelectedPackages);
            this.Controls.Add(this.lblAddTags);
            this.Controls.Add(this.actxtAddTags);
            this.Controls.Add(this.lblRemoveTags);
            this.Controls.Add(this.actxtRemoveTags);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGroupTagging";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tag selected packages";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label lblSelectedPackages;
        private System.Windows.Forms.Label lblAddTags;
        public CustomComponents.ACTextBox actxtAddTags;
        private System.Windows.Forms.Label lblRemoveTags;
        public CustomComponents.ACTextBox actxtRemoveTags;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
