/*
 * Copy, cut and paste for the scan tab's image viewer, the reorder-pages form and the files list,
 * plus the keyboard shortcuts and menu handlers that start them. PerformCopyToClipboard chooses a
 * path by focus: the viewer or a visible reorder form goes to
 * PerformCopyToClipboard_ViewerInFocus, and the files list goes to
 * PerformCopyToClipboard_FilesInFocus. Viewer copies put a partial TIFF's path, a cropped
 * selection or the whole page on the clipboard. File copies first duplicate package files into the
 * application temp folder, record them in clipboardFiles, and then put those paths on the
 * clipboard. A cut always does the copy first and only then removes pages, blanks the selection or
 * deletes the files.
 */
using System;
using System.IO;
using System.Drawing;
using System.Security.Principal;
using System.Management;
using ScanNTagApplication.Forms;
using System.Collections.Generic;
using System.Windows.Forms;

using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging.Codec.Pdf;
using Atalasoft.Imaging.ImageProcessing;
using Atalasoft.Imaging.WinControls;

using System.IO.Compression;

using System.Web;
using CustomComponents;


namespace ScanNTagApplication
{
    /// <summary>
    /// The main form of the application
    /// </summary>
    public partial class frmMain : Form
    {
        #region Clipboard Functions

        private void PerformCopyToClipboard_ViewerInFocus(bool isCut)
        {
            // When the reorder form is open it takes precedence over the viewer. Its selected
            // pages go out as a file path to a fixed temp name, so each copy from that form
            // rewrites ClipboardTemp.tif.
            if (IsReorderPagesFormVisible())
            {
                string filePath = Constants.GetApplicationTempFolder(false) + @"\ClipboardTemp.tif";
                List<int> pageIndices = frmReorderPages.GetSelectedPagesIndices();
                // With no pages selected, nothing is copied and nothing is cut.
                if (pageIndices.Count == 0) return;

                Utilities.CreatePartialTiff(frmReorderPages.GetDisplayedFileName(), pageIndices, filePath);

                string[] str = { filePath };
                var dataObject = new DataObject(DataFormats.FileDrop, str);

                Clipboard.SetDataObject(dataObject);

                // The pages are deleted only after the partial TIFF was built from them. The
                // package index that DeletePages returns drives the display refresh.
                if (isCut)
                {                  
                    FileMetaData fileMD = frmReorderPages.GetDisplayedFileMD();                    
                    int packageIndex = DeletePages(fileMD, pageIndices);

                    frmReorderPages.UpdateVariousPagesRemoval(pageIndices);
                    UpdateDisplayAfterPagesRemoval(packageIndex);
                }

                return;
            }

            if (workspaceViewer1.Image == null)
            {
                return;
            }
            // A visible selection means only that rectangle is copied, not the whole page.
            if (workspaceViewer1.Selection.Visible)
            {
                Rectangle selectionBounds = workspaceViewer1.Selection.Bounds;
                // The new 24bpp image is the size of the selection, and Draw maps selectionBounds
                // onto a rectangle at the origin. For example, a 200x80 selection at (100,50)
                // becomes a 200x80 image whose top-left is source pixel (100,50).
                AtalaImage newImage = new AtalaImage(selectionBounds.Width, selectionBounds.Height, PixelFormat.Pixel24bppBgr);
                Graphics imgGr = newImage.GetGraphics();
                Rectangle destRectangle = new Rectangle(0, 0, selectionBounds.Width, selectionBounds.Height);
                workspaceViewer1.Image.Draw(imgGr, destRectangle, selectionBounds);
                imgGr.Dispose();

                CopyImageToClipboard(newImage);
                newImage.Dispose();

                // Cutting a selection never removes a page. It fills the area with white and
                // writes the page back to its TIFF, but only when only a TIFF file is selected in
                // the list; otherwise the cut acts as a plain copy.
                if (isCut && OnlyTiffFileIsSelectedInListView())
                {
                    workspaceViewer1.Image.FillRectangle(selectionBounds, Color.White);
                    Utilities.ReplacePageInTiffToImage(workspaceViewer1.Image,
                        displayedImageInfo.filePath, displayedImageInfo.displayedPage);
                    workspaceViewer1.Refresh();
                }
            }
            else
            {
                // With no selection the whole page is copied, and a cut then removes the current
                // page.
                CopyImageToClipboard(workspaceViewer1.Image);
                if (isCut) DeleteCurrentPage(false);
            }
        }

        /// <summary>
        /// Removes each temp copy recorded in clipboardFiles by earlier file copies.
        /// </summary>
        private void deleteClipboardFiles()
        {
            foreach (string name in clipboardFiles)
            {
                Utilities.DeleteIfExists(name, true);
            }
        }

        /// <summary>
        /// Besides the FileDrop list, adds a 4-byte "Preferred DropEffect" value so a shell paste
        /// can tell a move from a copy. Move is 2, while Copy|Link is 1|4 = 5; only the low byte is
        /// set and the other three stay zero.
        /// </summary>
        private void ActualCopyFilePathsToClipboard(string[] files, bool isCut)
        {
            if (files.Length == 0) return;

            var dataObject = new DataObject(DataFormats.FileDrop, files);
            MemoryStream dropEffectStream = new MemoryStream(sizeof(UInt32));
            byte[] dropEffectBytes = { (byte)(isCut ? DragDropEffects.Move : (DragDropEffects.Copy | DragDropEffects.Link)), 0, 0, 0 };
            dropEffectStream.Write(dropEffectBytes, 0, dropEffectBytes.Length);
            dropEffectStream.Position = 0;
            dataObject.SetData("Preferred DropEffect", dropEffectStream);

            Clipboard.SetDataObject(dataObject);
        }

        private void PerformCopyToClipboard_FilesInFocus(bool isCut)
        {
            if (lstvFiles.SelectedItems.Count == 0) return;

            // A cut needs the user's confirmation first, and Cancel returns before any file is
            // touched.
            if (isCut)
            {
                var confirmMessage = new ScanNTagApplication.Forms.frmDSAMessageBoxDir.DSAMessageBox();

                if (confirmMessage.ShowDialog(ScanNTagApplication.Forms.frmDSAMessageBoxDir.DSATypes.QUESTION, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }

            // Temp copies from the previous copy are deleted before new ones are made.
            deleteClipboardFiles();

            string[] files = new string[lstvFiles.SelectedItems.Count];
            int i = 0;
            string tempDirPath = Constants.GetApplicationTempFolder(false);
            
            foreach (ListViewItem item in lstvFiles.SelectedItems)
            {
                // Untagged items are skipped, so fewer than SelectedItems.Count slots may be
                // filled; the resize further down trims the array to i.
                if (item.Tag == null) continue;

                FileMetaData fmd = item.Tag as FileMetaData;

                PackageMetaData pmd = OperationsMgrSingleton.Instance.Packages.PackagesList[fmd.packageIndex];

                string srcFilePath = pmd.GetPath() + @"\" + pmd.GetExtendedFileName(fmd);

                string tmpFile = tempDirPath + @"\" + fmd.name;
                // The scanned file is exported under the name Clipboard.tif instead of
                // STScanned.tif.
                if (fmd.name == "STScanned.tif") tmpFile = tempDirPath + @"\Clipboard.tif";

                // A name already taken by an earlier file of this copy, as Clipboard.tif can be,
                // gets the file's position in front, so each file keeps its own copy.
                if (Array.IndexOf(files, tmpFile) >= 0) tmpFile = tempDirPath + @"\" + i + "_" + Path.GetFileName(tmpFile);
                // The last argument lets File.Copy overwrite a leftover temp file with the same
                // name.
                File.Copy(srcFilePath, tmpFile, true);
                files[i++] = tmpFile;
                clipboardFiles.Add(tmpFile);
            }

            // If every selected item was untagged, nothing reaches the clipboard and nothing is
            // deleted.
            if (i == 0) return;

            Array.Resize(ref files, i);

            // The drop effect is always copy, even for a cut; the originals are removed from the
            // package afterwards by deleteSelectedFiles.
            ActualCopyFilePathsToClipboard(files, false);

            if (isCut)
            {
                deleteSelectedFiles();
            }
        }
        /// <summary>
        /// A viewer with focus or an open reorder form uses the viewer path, and a focused files
        /// list uses the files path. Anything else falls back to the viewer path.
        /// </summary>
        private void PerformCopyToClipboard(bool isCut)
        {
            if (workspaceViewer1.Focused || IsReorderPagesFormVisible()) PerformCopyToClipboard_ViewerInFocus(isCut);
            else if (lstvFiles.Focused) PerformCopyToClipboard_FilesInFocus(isCut);
            else PerformCopyToClipboard_ViewerInFocus(isCut);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e) { PerformCopyToClipboard(false); }

        private void mnuCutToolStripMenuItem_Click(object sender, EventArgs e) { PerformCopyToClipboard(true); }

        #endregion

        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // On the results tab, Enter or F5 with no modifiers runs the filter, except while the
            // query suggestion list is open, and Enter in the results list, which opens a package
            // or ends a label edit.
            if (tabMain.SelectedIndex == Constants.SearchTabIdx && (e.KeyCode == Keys.Enter || e.KeyCode == Keys.F5) && e.Modifiers == Keys.None
                && !actxtQuery.internalListBox.Visible && !(e.KeyCode == Keys.Enter && ResultsListHasFocus()))
            {
                butFilter_Click(sender, e, true);
            }
            else if (tabMain.SelectedIndex == Constants.ScanTabIdx)
            {
                // Shortcuts work only on the scan tab. The Control test is a bit test, so
                // Ctrl+Shift+C also counts as a copy.
                if (e.KeyCode == Keys.C && (e.Modifiers & Keys.Control) != 0) { PerformCopyToClipboard(false); }
                else if (e.KeyCode == Keys.X && (e.Modifiers & Keys.Control) != 0) { PerformCopyToClipboard(true); }
                else if (e.KeyCode == Keys.V && (e.Modifiers & Keys.Control) != 0) { PerformPasteFromClipboard(); }
            }
        }

        // Under Mono the results list's label editor, the innermost active control, does not count
        // in the list's ContainsFocus.
        private bool ResultsListHasFocus()
        {
            // Follows ActiveControl down through nested ContainerControls to reach the innermost
            // focused control.
            Control focused = ActiveControl;
            while (focused is ContainerControl)
                focused = ((ContainerControl)focused).ActiveControl;
            return lstvResults.ContainsFocus || lstvResults.Contains(focused);
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On the results tab, every item is selected and focus moves to the list.
            if (tabMain.SelectedIndex == Constants.SearchTabIdx)  // Results tab
            {
                foreach (ListViewItem item in lstvResults.Items) item.Selected = true;
                lstvResults.Focus();
            }
            else if (tabMain.SelectedIndex == Constants.ScanTabIdx) // viewer
            {
                // On the viewer, select-all only works while the select-area tool is checked. It
                // sets the selection to the full image bounds.
                if (workspaceViewer1.Image != null && butSelectArea.Checked)
                {
                    workspaceViewer1.Selection.Bounds = new Rectangle(new Point(0, 0), workspaceViewer1.Image.Size);
                }
            }
        }

        private void copyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Focus is moved to the viewer first so that PerformCopyToClipboard takes the viewer
            // path.
            workspaceViewer1.Focus();
            PerformCopyToClipboard(false);
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            workspaceViewer1.Focus();
            PerformCopyToClipboard(true);
        }

        private void pasteToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            workspaceViewer1.Focus();
            PerformPasteFromClipboard();
        }

        private void workspaceViewer1_Leave(object sender, EventArgs e)
        {
        }

        private void workspaceViewer1_Enter(object sender, EventArgs e)
        {
            EnableDisableViewerButtonsAndMenu();
        }

        private void lstvFiles_Enter(object sender, EventArgs e)
        {
            EnableDisableViewerButtonsAndMenu();
        }

        private void cmnuFile_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void cmnuFileCopy_Click(object sender, EventArgs e)
        {
            PerformCopyToClipboard(false);
        }

        private void cmnuFileCut_Click(object sender, EventArgs e)
        {
            PerformCopyToClipboard(true);
        }

        private void cmnuFilePaste_Click(object sender, EventArgs e)
        {
            PerformPasteFromClipboard();
        }

        private void butNewPackage_MouseEnter(object sender, EventArgs e)
        {
            // The Tag is cleared while the mouse is over the button and set to "Highlighted" when
            // it leaves. The strip is invalidated so it repaints with the new state.
            butNewPackage.Tag = null;
            stripMain.Invalidate();
        }

        private void butNewPackage_MouseLeave(object sender, EventArgs e)
        {
            butNewPackage.Tag = "Highlighted";
            stripMain.Invalidate();
        }

        private void butNewPackage_EnabledChanged(object sender, EventArgs e)
        {
            // A change in Enabled reuses the leave handler to set the "Highlighted" tag again.
            butNewPackage_MouseLeave(sender, e);
        }

        private void thumbnailsViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Switches to the results tab before changing its view mode.
            tabMain.SelectedIndex = Constants.SearchTabIdx;
            butThumbnailsView_Click(sender, e);
        }

        private void filesViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabMain.SelectedIndex = Constants.SearchTabIdx;
            butDetailsView_Click(sender, e);
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit dispose, then lets
            // the base form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

    }
}
