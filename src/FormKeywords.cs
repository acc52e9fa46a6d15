/*
 * Shows a checkable list of keyword strings, sorted ascending, and puts checked items in bold. On
 * request it returns the texts of the checked items. An item whose Tag is null counts as a new
 * keyword. Unchecking a new keyword, singly or through uncheck-all, asks for confirmation and
 * removes it, while a cancel keeps it checked. Rename, delete and new-tag commands are handed to
 * the main form, so mainFrm must be set before the context menu is used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ScanNTagApplication
{   
    public partial class FormKeywords : Form
    {
        /// <summary>
        /// Made once from the list font in the constructor and swapped onto items by the checked
        /// handler.
        /// </summary>
        Font bold;
        Font regular;

        public List<string> deletedTags = new List<string>();
        public frmMain mainFrm = null;
        public FormKeywords()
        {
            InitializeComponent();
            bold = new Font(lstvKeywords.Font, FontStyle.Bold);
            regular = new Font(lstvKeywords.Font, FontStyle.Regular);
        }

        public void DisplayKeywords(List<string> keywords)
        {
            // Items added from plain strings have no Tag, so the check handlers treat every
            // keyword shown here as new until a Tag is set elsewhere.
            lstvKeywords.Items.Clear();
            foreach (string keyword in keywords)
                lstvKeywords.Items.Add(keyword);
        }

        public List<string> SelectedKeywords()
        {
            // Collects checked items, not highlighted ones, in the list's ascending order.
            List<string> ret = new List<string>();
            foreach (ListViewItem item in lstvKeywords.Items)
                if (item.Checked)
                    ret.Add(item.Text);

            return ret;
        }

        internal void RemoveKeyword(string keyword)
        {
            // Matching ignores case, so removing "Invoice" also targets "INVOICE".
            foreach (ListViewItem item in lstvKeywords.Items)
                if (item.Text.ToLower() == keyword.ToLower())
                    lstvKeywords.Items.Remove(item);
        }

        private void uncheckAllTagsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lstvKeywords.Items)
            {
                if (item.Tag == null) // new keyword
                {
                    // Cancelling leaves that new keyword checked and moves on to the next item;
                    // existing keywords are unchecked without a prompt.
                    if (mainFrm.CustomMessageBox(string.Format(mainFrm.GRN("RemovingItemOnUncheckAll"), item.Text), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                        item.Remove();
                    else
                        continue;
                }
                else
                    item.Checked = false;
            }
        }

        private void newTagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mainFrm.AddTagToKeywordsForm();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lstvKeywords.SelectedItems)
                mainFrm.RemoveTagFromKeywordsForm(item.Text);
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lstvKeywords.SelectedItems.Count != 1)
            {
                mainFrm.CustomMessageBox(mainFrm.GRN("RenameSingleOnly"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            mainFrm.RenameTagFromKeywordsForm(lstvKeywords.SelectedItems[0].Text, lstvKeywords.SelectedItems[0]);
            // The new text may belong elsewhere in ascending order, so the list is sorted again.
            lstvKeywords.Sort();
        }

        private void lstvKeywords_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the state changes, so setting NewValue back to Checked on
            // cancel undoes the uncheck; an OK removes the new keyword instead.
            if (e.NewValue == CheckState.Unchecked && lstvKeywords.Items[e.Index].Tag == null)
            {
                if (mainFrm.CustomMessageBox(string.Format(mainFrm.GRN("UncheckingANewTag"), lstvKeywords.Items[e.Index].Text), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    lstvKeywords.Items[e.Index].Remove();
                else
                    e.NewValue = CheckState.Checked;
            }
        }

        private void lstvKeywords_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
                e.Item.Font = bold;
            else
                e.Item.Font = regular;
        }
    }
}
