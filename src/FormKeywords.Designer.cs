namespace ScanNTagApplication
{
    partial class FormKeywords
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormKeywords));
            this.lstvKeywords = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.cmnuKeywords = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckAllTagsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOK = new System.Windows.Forms.Button();
            this.cmnuKeywords.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstvKeywords
            // 
            this.lstvKeywords.AccessibleDescription = null;
            this.lstvKeywords.AccessibleName = null;
            resources.ApplyResources(this.lstvKeywords, "lstvKeywords");
            this.lstvKeywords.BackgroundImage = null;
            this.lstvKeywords.CheckBoxes = true;
            this.lstvKeywords.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstvKeywords.ContextMenuStrip = this.cmnuKeywords;
            this.lstvKeywords.Font = null;
            this.lstvKeywords.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstvKeywords.HideSelection = false;
            this.lstvKeywords.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstvKeywords.Items")))});
            this.lstvKeywords.Name = "lstvKeywords";
            this.lstvKeywords.ShowGroups = false;
            this.lstvKeywords.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstvKeywords.UseCompatibleStateImageBehavior = false;
            this.lstvKeywords.View = System.Windows.Forms.View.List;
            this.lstvKeywords.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstvKeywords_ItemChecked);
            this.lstvKeywords.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstvKeywords_ItemCheck);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // cmnuKeywords
            // 
            this.cmnuKeywords.AccessibleDescription = null;
            this.cmnuKeywords.AccessibleName = null;
            resources.ApplyResources(this.cmnuKeywords, "cmnuKeywords");
            this.cmnuKeywords.BackgroundImage = null;
            this.cmnuKeywords.Font = null;
            this.cmnuKeywords.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.newTagToolStripMenuItem,
            this.uncheckAllTagsToolStripMenuItem});
            this.cmnuKeywords.Name = "contextMenuStrip1";
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.AccessibleDescription = null;
            this.renameToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.renameToolStripMenuItem, "renameToolStripMenuItem");
            this.renameToolStripMenuItem.BackgroundImage = null;
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.AccessibleDescription = null;
            this.deleteToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.BackgroundImage = null;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // newTagToolStripMenuItem
            // 
            this.newTagToolStripMenuItem.AccessibleDescription = null;
            this.newTagToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.newTagToolStripMenuItem, "newTagToolStripMenuItem");
            this.newTagToolStripMenuItem.BackgroundImage = null;
            this.newTagToolStripMenuItem.Name = "newTagToolStripMenuItem";
            this.newTagToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.newTagToolStripMenuItem.Click += new System.EventHandler(this.newTagToolStripMenuItem_Click);
            // 
            // uncheckAllTagsToolStripMenuItem
            // 
            this.uncheckAllTagsToolStripMenuItem.AccessibleDescription = null;
            this.uncheckAllTagsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.uncheckAllTagsToolStripMenuItem, "uncheckAllTagsToolStripMenuItem");
            this.uncheckAllTagsToolStripMenuItem.BackgroundImage = null;
            this.uncheckAllTagsToolStripMenuItem.Name = "uncheckAllTagsToolStripMenuItem";
            this.uncheckAllTagsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.uncheckAllTagsToolStripMenuItem.Click += new System.EventHandler(this.uncheckAllTagsToolStripMenuItem_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // FormKeywords
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.lstvKeywords);
            this.Controls.Add(this.btnOK);
            this.Font = null;
            this.Icon = null;
            this.MinimizeBox = false;
            this.Name = "FormKeywords";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.cmnuKeywords.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ContextMenuStrip cmnuKeywords;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        public System.Windows.Forms.ListView lstvKeywords;
        private System.Windows.Forms.ToolStripMenuItem newTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckAllTagsToolStripMenuItem;
    }
}
