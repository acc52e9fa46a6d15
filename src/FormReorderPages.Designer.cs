namespace ScanNTagApplication
{
    partial class FormReorderPages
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReorderPages));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.butClose = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.thumbnailView1 = new Atalasoft.Imaging.WinControls.ThumbnailView();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            this.panel1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.butClose);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // butClose
            // 
            this.butClose.AccessibleDescription = null;
            this.butClose.AccessibleName = null;
            resources.ApplyResources(this.butClose, "butClose");
            this.butClose.BackgroundImage = null;
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.butClose.Font = null;
            this.butClose.Name = "butClose";
            this.butClose.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = null;
            this.panel2.Controls.Add(this.thumbnailView1);
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
            // 
            // thumbnailView1
            // 
            this.thumbnailView1.AccessibleDescription = null;
            this.thumbnailView1.AccessibleName = null;
            this.thumbnailView1.AllowDrop = true;
            resources.ApplyResources(this.thumbnailView1, "thumbnailView1");
            this.thumbnailView1.Asynchronous = false;
            this.thumbnailView1.AutoDragDrop = true;
            this.thumbnailView1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.thumbnailView1.BackgroundImage = null;
            this.thumbnailView1.CaptionLines = 1;
            this.thumbnailView1.DragSelectionColor = System.Drawing.Color.Red;
            this.thumbnailView1.Font = null;
            this.thumbnailView1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.thumbnailView1.HighlightBackgroundColor = System.Drawing.SystemColors.Highlight;
            this.thumbnailView1.HighlightTextColor = System.Drawing.SystemColors.HighlightText;
            this.thumbnailView1.LoadErrorMessage = "";
            this.thumbnailView1.LoadMethod = Atalasoft.Imaging.WinControls.ThumbLoadMethod.WhenVisible;
            this.thumbnailView1.Margins = new Atalasoft.Imaging.WinControls.Margin(4, 4, 4, 4);
            this.thumbnailView1.MaxWorkerThreads = 1;
            this.thumbnailView1.Name = "thumbnailView1";
            this.thumbnailView1.SelectionRectangleBackColor = System.Drawing.Color.Transparent;
            this.thumbnailView1.SelectionRectangleDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.thumbnailView1.SelectionRectangleLineColor = System.Drawing.Color.Black;
            this.thumbnailView1.ThumbnailBackground = null;
            this.thumbnailView1.ThumbnailOffset = new System.Drawing.Point(0, 0);
            this.thumbnailView1.ThumbnailSize = new System.Drawing.Size(100, 100);
            this.thumbnailView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormReorderPages_KeyDown);
            // 
            // FormReorderPages
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = null;
            this.Icon = null;
            this.Name = "FormReorderPages";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.FormReorderPages_Load);
            this.Shown += new System.EventHandler(this.FormReorderPages_Shown);
            this.Activated += new System.EventHandler(this.FormReorderPages_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormReorderPages_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button butClose;
        private System.Windows.Forms.Panel panel2;
        private Atalasoft.Imaging.WinControls.ThumbnailView thumbnailView1;
        private System.Windows.Forms.Label label1;
    }
}
