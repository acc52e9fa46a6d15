using System.Windows.Forms;

namespace ScanNTagApplication
{
	public class FormWelcome : Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button butGo;
		private System.Windows.Forms.Button butSkip;
		private System.Windows.Forms.Label lblActionRefused1;
		private System.Windows.Forms.Label lblActionRefused2;
		private Label label2;
		public bool ShowActionRefusedLabel = false;
		private System.ComponentModel.IContainer components = null;

		public FormWelcome()
		{
			InitializeComponent();
		}

		private void butSkip_Click(object sender, System.EventArgs e)
		{
			// The designer sets this button's DialogResult to OK. Setting Cancel in the click
			// handler replaces it, so Skip closes the form with Cancel.
			this.DialogResult = DialogResult.Cancel;
		}

		private void butGo_Click(object sender, System.EventArgs e)
		{
			// The link is opened before DialogResult is set, because setting it closes the modal
			// form.
			Utilities.SafelyOpenURL(this, "http://www.dravavex.com/video.php?g=welcomesho");

			this.DialogResult = DialogResult.OK;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWelcome));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.butGo = new System.Windows.Forms.Button();
			this.butSkip = new System.Windows.Forms.Button();
			this.lblActionRefused1 = new System.Windows.Forms.Label();
			this.lblActionRefused2 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.AccessibleDescription = null;
			this.pictureBox1.AccessibleName = null;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.BackgroundImage = null;
			this.pictureBox1.Font = null;
			this.pictureBox1.ImageLocation = null;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Name = "label1";
			// 
			// butGo
			// 
			this.butGo.AccessibleDescription = null;
			this.butGo.AccessibleName = null;
			resources.ApplyResources(this.butGo, "butGo");
			this.butGo.BackgroundImage = null;
			this.butGo.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butGo.Font = null;
			this.butGo.Name = "butGo";
			this.butGo.UseVisualStyleBackColor = true;
			this.butGo.Click += new System.EventHandler(this.butGo_Click);
			// 
			// butSkip
			// 
			this.butSkip.AccessibleDescription = null;
			this.butSkip.AccessibleName = null;
			resources.ApplyResources(this.butSkip, "butSkip");
			this.butSkip.BackgroundImage = null;
			this.butSkip.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butSkip.Font = null;
			this.butSkip.Name = "butSkip";
			this.butSkip.UseVisualStyleBackColor = true;
			this.butSkip.Click += new System.EventHandler(this.butSkip_Click);
			// 
			// lblActionRefused1
			// 
			this.lblActionRefused1.AccessibleDescription = null;
			this.lblActionRefused1.AccessibleName = null;
			resources.ApplyResources(this.lblActionRefused1, "lblActionRefused1");
			this.lblActionRefused1.Name = "lblActionRefused1";
			// 
			// lblActionRefused2
			// 
			this.lblActionRefused2.AccessibleDescription = null;
			this.lblActionRefused2.AccessibleName = null;
			resources.ApplyResources(this.lblActionRefused2, "lblActionRefused2");
			this.lblActionRefused2.Name = "lblActionRefused2";
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// FormWelcome
			// 
			this.AcceptButton = this.butGo;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(245)))));
			this.BackgroundImage = null;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblActionRefused2);
			this.Controls.Add(this.lblActionRefused1);
			this.Controls.Add(this.butSkip);
			this.Controls.Add(this.butGo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormWelcome";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "px";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
