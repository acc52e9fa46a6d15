namespace ScanNTagApplication {
	partial class frmException {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmException));
			this.lblTrialDays = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblPrompt = new System.Windows.Forms.Label();
			this.richStackTrace = new System.Windows.Forms.RichTextBox();
			this.chkSendMeEmail = new System.Windows.Forms.CheckBox();
			this.butComposeMail = new System.Windows.Forms.Button();
			this.butNoThanks = new System.Windows.Forms.Button();
			this.richDescription = new System.Windows.Forms.RichTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTrialDays
			// 
			this.lblTrialDays.AccessibleDescription = null;
			this.lblTrialDays.AccessibleName = null;
			resources.ApplyResources(this.lblTrialDays, "lblTrialDays");
			this.lblTrialDays.Name = "lblTrialDays";
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// lblPrompt
			// 
			this.lblPrompt.AccessibleDescription = null;
			this.lblPrompt.AccessibleName = null;
			resources.ApplyResources(this.lblPrompt, "lblPrompt");
			this.lblPrompt.Font = null;
			this.lblPrompt.Name = "lblPrompt";
			// 
			// richStackTrace
			// 
			this.richStackTrace.AccessibleDescription = null;
			this.richStackTrace.AccessibleName = null;
			resources.ApplyResources(this.richStackTrace, "richStackTrace");
			this.richStackTrace.BackColor = System.Drawing.SystemColors.Control;
			this.richStackTrace.BackgroundImage = null;
			this.richStackTrace.Font = null;
			this.richStackTrace.Name = "richStackTrace";
			this.richStackTrace.ReadOnly = true;
			// 
			// chkSendMeEmail
			// 
			this.chkSendMeEmail.AccessibleDescription = null;
			this.chkSendMeEmail.AccessibleName = null;
			resources.ApplyResources(this.chkSendMeEmail, "chkSendMeEmail");
			this.chkSendMeEmail.BackgroundImage = null;
			this.chkSendMeEmail.Font = null;
			this.chkSendMeEmail.Name = "chkSendMeEmail";
			this.chkSendMeEmail.UseVisualStyleBackColor = true;
			// 
			// butComposeMail
			// 
			this.butComposeMail.AccessibleDescription = null;
			this.butComposeMail.AccessibleName = null;
			resources.ApplyResources(this.butComposeMail, "butComposeMail");
			this.butComposeMail.BackgroundImage = null;
			this.butComposeMail.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butComposeMail.Font = null;
			this.butComposeMail.Name = "butComposeMail";
			this.butComposeMail.UseVisualStyleBackColor = true;
			this.butComposeMail.Click += new System.EventHandler(this.butComposeMail_Click);
			// 
			// butNoThanks
			// 
			this.butNoThanks.AccessibleDescription = null;
			this.butNoThanks.AccessibleName = null;
			resources.ApplyResources(this.butNoThanks, "butNoThanks");
			this.butNoThanks.BackgroundImage = null;
			this.butNoThanks.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butNoThanks.Font = null;
			this.butNoThanks.Name = "butNoThanks";
			this.butNoThanks.UseVisualStyleBackColor = true;
			// 
			// richDescription
			// 
			this.richDescription.AccessibleDescription = null;
			this.richDescription.AccessibleName = null;
			resources.ApplyResources(this.richDescription, "richDescription");
			this.richDescription.BackgroundImage = null;
			this.richDescription.Font = null;
			this.richDescription.Name = "richDescription";
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			// 
			// frmException
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(245)))));
			this.BackgroundImage = null;
			this.Controls.Add(this.richDescription);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.butNoThanks);
			this.Controls.Add(this.butComposeMail);
			this.Controls.Add(this.chkSendMeEmail);
			this.Controls.Add(this.richStackTrace);
			this.Controls.Add(this.lblPrompt);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblTrialDays);
			this.Font = null;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmException";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.TopMost = true;
			this.Shown += new System.EventHandler(this.frmException_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblTrialDays;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblPrompt;
		private System.Windows.Forms.RichTextBox richStackTrace;
		private System.Windows.Forms.CheckBox chkSendMeEmail;
		private System.Windows.Forms.Button butComposeMail;
		private System.Windows.Forms.Button butNoThanks;
		private System.Windows.Forms.RichTextBox richDescription;
		private System.Windows.Forms.Label label2;
	}
}
