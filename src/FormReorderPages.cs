/*
 * Shows every page of a multi-page TIFF as a thumbnail so the pages can be reordered, copied, cut
 * or pasted. SetTiffParams sets the file and the page count. The next Activated builds the
 * thumbnails once and tags each with its page index in the file. Inserts and removals from the
 * owner go through UpdateAddedPages, which shifts tags and captions to match. On close the tags
 * are saved in display order and the thumbnails are cleared, so PagesOrder and HasOrderChanged
 * reflect the user's order only after the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Atalasoft.Imaging.ImageProcessing;
using Atalasoft.Imaging.WinControls;
using System.Drawing.Printing;
namespace ScanNTagApplication
{
    public partial class FormReorderPages : Form
    {
        FileMetaData displayedFileMD;
        string tiffFileName = String.Empty;
        int pagesCount = 0;
        /// <summary>
        /// Guards Activated so thumbnails are built once per SetTiffParams call rather than on
        /// every activation.
        /// </summary>
        bool thumbnailsLoaded = false;

        List<int> pagesOrder = new List<int>();

        public List<int> PagesOrder
        {
            get { return pagesOrder; }
        }

        public bool HasOrderChanged()
        {
            // True when any position holds a page other than its own; e.g. [2,0,1] gives true at
            // position 0, while an empty list gives false.
            bool ret = false;
            for (int i = 0; i < pagesOrder.Count; i++)
            {
                if (i != pagesOrder[i])
                {
                    ret = true;
                }
            }
            return ret;
        }

        public delegate void NotifyEvent();
        public delegate void CopyToClipboardEvent(bool isCut);

        /// <summary>
        /// Both delegates are invoked by the key handler without a null check, so the owner assigns
        /// them before the form is shown.
        /// </summary>
        public NotifyEvent ReorderPagesPasteEvent;
        public CopyToClipboardEvent ReorderPagesCopyEvent;
        
        public FormReorderPages()
        {
            InitializeComponent();
        }

        public FileMetaData GetDisplayedFileMD()
        {
            return displayedFileMD;
        }

        public string GetDisplayedFileName()
        {
            return tiffFileName;
        }

        public int GetSelectedThumbnailIndex()
        {
            // With nothing selected this falls back to the last page, or -1 when there are no
            // pages.
            int ret = pagesCount - 1;
            if (thumbnailView1.SelectedIndices.Length > 0)
                ret = thumbnailView1.SelectedIndices[0];
            return ret;
        }

        public List<int> GetSelectedPagesIndices()
        {
            List<int> ret = new List<int>();
            foreach (int index in thumbnailView1.SelectedIndices)
            {
                // Returns the Tags, that is page indices within the file, not the thumbnails'
                // display positions.
                ret.Add((int)thumbnailView1.Items[index].Tag);
            }
            
            return ret;
        }

        public void SetTiffParams(FileMetaData fileMD, int pagesCount)
        {
            PackageMetaData packageMD = OperationsMgrSingleton.Instance.Packages.PackagesList[fileMD.packageIndex];
            tiffFileName = packageMD.GetPath() + @"\" + packageMD.GetExtendedFileName(fileMD);
            displayedFileMD = fileMD;
            thumbnailsLoaded = false;
            this.pagesCount = pagesCount;
        }

        private void FormReorderPages_Activated(object sender, EventArgs e)
        {
            if (thumbnailsLoaded)
                return;

            thumbnailView1.Asynchronous = false;

            for (int i = 0; i < pagesCount; i++)
            {
                thumbnailView1.Items.Add(tiffFileName, i, "Page " + (i+1));
                thumbnailView1.Items[i].Tag = i;
            }

            thumbnailsLoaded = true;
        }

        public void UpdateVariousPagesRemoval(List<int> pageIndices)
        {
            // Removing from the highest page down keeps each removal from shifting tags still to
            // be removed: removing pages 1 and 3 of 5 takes tag 3 first, then tag 1. Sort also
            // reorders the caller's list.
            pageIndices.Sort();
            for (int i = pageIndices.Count - 1; i >= 0; i--)
            {
                int pageIndex = pageIndices[i];
                UpdateAddedPages(pageIndex, -1);
            }
        }

        /// <summary>
        /// A positive addedPagesCount inserts that many pages at addedIndex. A negative value
        /// removes the thumbnail whose Tag equals addedIndex. Tags at or above addedIndex shift by
        /// addedPagesCount. Example: inserting 2 pages at 3 into 5 pages turns tags 3 and 4 into 5
        /// and 6, and new thumbnails tagged 3 and 4 go in at positions 3 and 4.
        /// </summary>
        public void UpdateAddedPages(int addedIndex, int addedPagesCount)
        {
            // clear selection
            thumbnailView1.SelectedItems.Clear();

            int toSelect = -1;
            if (addedPagesCount > 0)
                toSelect = addedIndex;

            // mark new items for update
            for (int i = 0; i < thumbnailView1.Items.Count; i++)
            {
                if (addedPagesCount < 0 && (int)thumbnailView1.Items[i].Tag == addedIndex)
                    toSelect = i;

                if ((int)thumbnailView1.Items[i].Tag >= addedIndex)
                    thumbnailView1.Items[i].Tag = (int)thumbnailView1.Items[i].Tag + addedPagesCount;
            }

            // Inserts run addedPagesCount times; a removal runs once and deletes at the position
            // found above, whose own Tag was shifted but goes away with it.
            for (int i = toSelect; i < toSelect + Math.Abs(addedPagesCount); i++)
            {
                if (addedPagesCount > 0)
                {
                    thumbnailView1.Items.Insert(i, tiffFileName, i, "Page " + (i + 1));
                    thumbnailView1.Items[i].Tag = i;
                    thumbnailView1.Items[i].Selected = true;
                }
                else
                    thumbnailView1.Items.RemoveAt(toSelect);
            }

            //update items
            for (int i = 0; i < thumbnailView1.Items.Count; i++)
            {
                // Captions are rebuilt from tags so they show each thumbnail's page number in the
                // file, e.g. a tag shifted from 3 to 5 reads Page 6.
                int tag = (int)thumbnailView1.Items[i].Tag;
                thumbnailView1.Items[i].Text = "Page " + (tag + 1);
            }

            // With no pages left, setting DialogResult closes the modal form, which then records
            // an empty pagesOrder.
            if (thumbnailView1.Items.Count == 0)
                DialogResult = DialogResult.OK;
            else
            {
                if (addedPagesCount > 0)
                {
                    thumbnailView1.ScrollTo(thumbnailView1.Items[addedIndex]);
                }
            }

            this.pagesCount = thumbnailView1.Items.Count;
        }

        private void FormReorderPages_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Captures the order before Items.Clear, since the tags are lost with the thumbnails.
            pagesOrder.Clear();
            for (int i = 0; i < thumbnailView1.Items.Count; i++)
            {
                pagesOrder.Add((int)thumbnailView1.Items[i].Tag);
            }
            thumbnailView1.Items.Clear();

            // Restoring Normal lets Load decide afresh on the next showing whether the page count
            // calls for a maximized window.
            if (this.WindowState != FormWindowState.Normal)
                this.WindowState = FormWindowState.Normal;
        }

        private void FormReorderPages_Load(object sender, EventArgs e)
        {
            if (pagesCount >= Constants.ReorderPagesStartMaximized)
                WindowState = FormWindowState.Maximized;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string msg = "";
            string tagNames = "";
            // Joins tag names with " - " and starts a new line of the message whenever the pending
            // text grows past 100 characters.
            foreach (SNTKeyValuePair<string, int> key in OperationsMgrSingleton.Instance.Tags.TagNameToTagIndexDL)
            {
                tagNames += key.Key + " - ";
                if (tagNames.Length > 100)
                {
                    msg += tagNames + "\n";
                    tagNames = "";
                }
            }

            msg += tagNames + "\n";

            Utilities.ShowRtlMessageBox(msg);
        }

        private void FormReorderPages_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.V && (e.Modifiers & Keys.Control) != 0)
            {
                ReorderPagesPasteEvent();
                return;
            }
            else if (e.KeyCode == Keys.C && (e.Modifiers & Keys.Control) != 0)
            {
                ReorderPagesCopyEvent(false);
                return;
            }
            else if (e.KeyCode == Keys.X && (e.Modifiers & Keys.Control) != 0)
            {
                // Cutting asks for confirmation first; only OK passes isCut true to the owner.
                ScanNTagApplication.Forms.frmDSAMessageBoxDir.DSAMessageBox dsaMessageBox = new ScanNTagApplication.Forms.frmDSAMessageBoxDir.DSAMessageBox();
                DialogResult res = dsaMessageBox.ShowDialog(dsaMessageBox.CutPages, MessageBoxButtons.OKCancel);

                if (res == DialogResult.OK)
                    ReorderPagesCopyEvent(true);
                return;
            }
            else if (e.KeyCode == Keys.A && (e.Modifiers & Keys.Control) != 0)
            {
                for (int i = 0; i < thumbnailView1.Items.Count; i++)
                {
                    thumbnailView1.Items[i].Selected = true;
                }
            }
        }

        private void FormReorderPages_Shown(object sender, EventArgs e)
        {
            // The key handler is attached to the thumbnail view, so it needs focus for shortcuts
            // to work as soon as the form appears.
            thumbnailView1.Focus();
        }
    }
}
