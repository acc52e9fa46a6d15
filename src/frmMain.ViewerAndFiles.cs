/*
 * Runs the main form's file viewer and the package's file list: it shows the selected list item in
 * the image viewer, pages through TIFF files and keeps every viewer button and menu item enabled
 * to match. It also edits the package name and tags, and attaches or deletes files. The list's
 * first item is the scanned entry. Other items carry either a FileMetaData (a stored file) or a
 * NewFilePath (a just-attached file) in their Tag. displayedImageInfo holds the shown file path,
 * its page count and the displayed page; UpdateDisplayedImage fills it in, and the enabling and
 * rotation code read it. Changes to an existing package gather in the shared transaction and are
 * saved by CommitTransaction. For a new package, edits are only compared with the text captured
 * when the box was entered.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using Atalasoft.Imaging;
using Atalasoft.Imaging.WinControls;
using Atalasoft.Imaging.ImageProcessing;
using CustomComponents;
using ScanNTagApplication.Forms;

namespace ScanNTagApplication
{
	public partial class frmMain : System.Windows.Forms.Form
	{
 
        /// <summary>
        /// Keeps the toolbar button and its menu item in step; the other Set...Enability helpers
        /// below follow the same pattern.
        /// </summary>
        private void SetRotateCWEnability(bool Enabled)
        {
            // update buttons
            butRotateCW.Enabled = Enabled;
            // update menu
            rotateClockwiseToolStripMenuItem.Enabled = Enabled;
        }

        private void SetPrevPageEnability(bool Enabled)
        {
            // update buttons
            butPrevPage.Enabled = Enabled;
            // update menu
            previousPageToolStripMenuItem.Enabled = Enabled;
        }

        /// <summary>
        /// Recomputes the enabled state of the viewer commands from the current list selection and
        /// from displayedImageInfo. UpdateDisplayedImage calls it last, so it sees the page that
        /// was just opened.
        /// </summary>
        private void EnableDisableViewerButtonsAndMenu()
        {           

                    switch (scanTabState)
                    {
                        case Constants.ScanTabState.NewPackage:

                            EnableDisableViewerButtonsNewPackageState();
                            UpdateMenuItemsEnability();
                            break;

                        default:
            
                            // True when the only selected item is the first entry and it has no
                            // Tag, meaning no file backs it; copy and cut from the list are
                            // refused for it.
                            bool EmptyListExtraEntrySelected = (lstvFiles.SelectedItems.Count == 1 
                                && lstvFiles.SelectedIndices[0] == 0 
                                && lstvFiles.Items[0].Tag == null);
            
                            // UpdateDisplayedImage sets displayedPage to -1 for a TIFF that has no
                            // pages, so paging stays off for such a file.
                            bool imagePageIsDisplayed = displayedImageInfo.displayedPage >= 0;

			                bool ImageIsDisplayed = this.workspaceViewer1.Images.Current != null;
                            // Both checks require exactly one selected item. The TIFF check also
                            // returns true for the first entry.
                            bool firstItemSelected = OnlyScannedIsSelectedInListView();
                            bool oneTiffFileSelected = OnlyTiffFileIsSelectedInListView();

                            // new, import
                            if (firstItemSelected || oneTiffFileSelected)
                            {
                                this.butScan.Enabled = true;
                                this.butImportFiles.Enabled = true;                   
                            }
                            else
                            {
                                this.butScan.Enabled = false;
                                this.butImportFiles.Enabled = false;
                            }

                            // zoom
                            this.SetZoomInEnability(ImageIsDisplayed);
                            this.SetZoomOutEnability(ImageIsDisplayed);

                            // next page
		                    //====================
                            // next page button
                            this.SetNextPageEnability((imagePageIsDisplayed && displayedImageInfo.displayedPage < displayedImageInfo.pagesCount - 1));
                            this.butLastPage.Enabled = this.butNextPage.Enabled;
                            // next page menu
                            this.mnuNextPage.Enabled = this.butNextPage.Enabled;
                            this.mnuLastPage.Enabled = this.butNextPage.Enabled;
                            //====================

                            // prev page
		                    //====================
                            // prev page button
                            this.SetPrevPageEnability((imagePageIsDisplayed && displayedImageInfo.displayedPage > 0));
                            this.butFirstPage.Enabled = this.butPrevPage.Enabled;
                            // prev page menu
                            this.mnuFirstPage.Enabled = this.butPrevPage.Enabled;
                            this.mnuPrevPage.Enabled = this.butPrevPage.Enabled;
		                    //====================

                            bool enableModifyImageBeyondZoomAndNextPrev = (ImageIsDisplayed && oneTiffFileSelected);

                            // rotations
                            SetRotateCCWEnability(enableModifyImageBeyondZoomAndNextPrev);
                            SetRotateCWEnability(enableModifyImageBeyondZoomAndNextPrev);

                            // delete page
                            SetDeletePageEnability(enableModifyImageBeyondZoomAndNextPrev);

                            // flip
                            this.SetFlipEnability(enableModifyImageBeyondZoomAndNextPrev);

                            // select area
                            this.SetSelectAreaEnability(ImageIsDisplayed);

                            // cut copy paste
                            if (lstvFiles.Focused)
                                this.SetCopyCutPasteEnability(
                                    !(EmptyListExtraEntrySelected), // dont allow copy if empty list extra entry is selected
                                    !(EmptyListExtraEntrySelected),
                                    true);                
                            else
                                this.SetCopyCutPasteEnability(ImageIsDisplayed,
                                    enableModifyImageBeyondZoomAndNextPrev, oneTiffFileSelected);

                            // reorder
                            SetReorderPagesEnability(oneTiffFileSelected && (displayedImageInfo.pagesCount > 0));

                            // print
                            SetPrintEnability(this.butZoomIn.Enabled);

                            // combobox zoom factor
                            SetZoomComboEnability(this.butPrintFile.Enabled);

                            // new package
                            this.butNewPackage.Enabled = true;
                            UpdateMenuItemsEnability();
                            break;
            }

        }

        private void SetDeletePageEnability(bool Enabled)
        {
            // update buttons
            butDeletePage.Enabled = Enabled;
            // update menu
            deletePageToolStripMenuItem.Enabled = Enabled;
        }

        private void SetNextPageEnability(bool Enabled)
        {
            // update buttons
            butNextPage.Enabled = Enabled;
            // update menu
            nextPageToolStripMenuItem.Enabled = Enabled;
        }

        private void SetZoomOutEnability(bool Enabled)
        {
            // update buttons
            butZoomOut.Enabled = Enabled;
        }

        private void SetZoomInEnability(bool Enabled)
        {
            // update buttons
            butZoomIn.Enabled = Enabled;
        }



        /// <summary>
        /// An empty label is ignored and leaves any current message as it is. The label is centered
        /// by hand: with a parent 600 wide and a label 200 wide, Left becomes 200. Stopping and
        /// then starting the timer gives a new message the full display interval, even when an
        /// earlier message is still showing.
        /// </summary>
        private void ShowGMailStyleStatus(string label)
        {
            if (label.Length == 0)
                return;

            // rtl support (center it manually)
            labelSaved.Text = label;
            labelSaved.Left = (labelSaved.Parent.Width - labelSaved.Width)/2;
            labelSaved.Visible = true;
            labelSaved.BringToFront();

            timerShowSaved.Stop();
            timerShowSaved.Start();

        }

        /// <summary>
        /// Works as a one-shot timer: it hides the label and stops itself, so it fires once per
        /// ShowGMailStyleStatus call.
        /// </summary>
        private void timerShowSaved_Tick(object sender, EventArgs e)
        {
            labelSaved.Visible = false;
            timerShowSaved.Stop();
        }

        private void HideGMailStyleStatus()
        {
            // Hides the message at once by running the tick handler directly; that handler does
            // not use its arguments.
            this.timerShowSaved_Tick(null, null);
        }

        private void txtTags_Leave(object sender, EventArgs e)
        {
            // Leaving the tags box both validates and commits, the same as pressing Return in it.
            UpdatedTagsTextBox(sender as TextBox, true, true);
        }


		/// <summary>
		/// If the name is invalid, the illegal characters are stripped. If nothing is left, the
		/// text goes back to the stored package name for an existing package, or to a default name
		/// for a new one. No commit happens on this branch. A valid name for an existing package is
		/// committed at once; a new package is not saved here, and a notice appears only if the
		/// name changed since the box was entered.
		/// </summary>
		private void txtPackageData_Leave(System.Object sender, System.EventArgs e)
		{
            if (!ValidName(txtPackageName.Text, true))
            {
                txtPackageName.Text = MakeValid(txtPackageName.Text);

                if (txtPackageName.Text == string.Empty)
                {
                    string pkg;

                    if (scanTabState == Constants.ScanTabState.ExistingPackage)
                        pkg = OperationsMgrSingleton.Instance.General.currentPackage.name;
                    else
                        pkg = GetPackageDefaultName();

                    txtPackageName.Text = pkg;
                }
                
            }
            else if (scanTabState == Constants.ScanTabState.ExistingPackage)
                CommitTransaction();
            else // saveing a new package after rename
            {
                if (txtPackageName.Text != packageNameOnEnter)
                    ShowGMailStyleStatus(GRN("SavedPackageRenameNOT"));
            }
        }

        /// <summary>
        /// Removes every character in illegalChars, trims, then cuts the result to
        /// Constants.MaxNameLength. For example, " a:b? " becomes " ab " and then "ab". Trimming
        /// comes before the length cut, so only characters that are kept count toward the limit.
        /// </summary>
        private string MakeValid(string p)
        {
            string valid = p;

            foreach (char c in illegalChars)
                valid = valid.Replace(c.ToString(), "");

            valid = valid.Trim();
            if (valid.Length > Constants.MaxNameLength) // windows limitation
                valid = valid.Substring(0, Constants.MaxNameLength);

            return valid;
        }

        private void txtPackageData_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Return acts like leaving the box. It then resets the entry baseline, so a later
            // Leave compares with the name just applied and does not repeat the notice.
            if (e.KeyCode == Keys.Return)
            {
                txtPackageData_Leave(sender, e);
                packageNameOnEnter = (sender as TextBox).Text;
            }
        }

        private void actxtTags_Enter(object sender, EventArgs e)
        {
            // The baseline is stored without leading or trailing spaces and commas.
            // UpdatedTagsTextBox compares it with the validated text to decide whether to show the
            // not-saved notice.
            tagsOnEnter = (sender as TextBox).Text.Trim(new char[] { ' ', ',' });
            frmFirstUseHelp.CheckNeedForFirstUseHelp("FirstUseTags");
        }

        private void txtPackageName_Enter(object sender, EventArgs e)
        {
            packageNameOnEnter = (sender as TextBox).Text.Trim();
            frmFirstUseHelp.CheckNeedForFirstUseHelp("FirstUsePackage");
        }

        /// <summary>
        /// example for completion in c# :
        /// 
        /// search in google for "c# autocomplete textbox"
        /// </summary>
        private void actxtQuery_TextChanged(object sender, EventArgs e)
        {
            // While the user types, the tag section is refreshed without validating or committing.
            // For the search box, the first change also hides the search hint.
            TextBox txtBox = sender as TextBox;

            // modify the tags display
            UpdatedTagsTextBox(txtBox, false, false);

            if (sender == actxtQuery)
                lblSearchHelp.Visible = false;

        }

        private void actxtTags_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox txtBox = sender as TextBox;

            // Return, Escape and Tab finish editing: the text is validated and committed, and the
            // result becomes the new baseline. Only Return or Tab with non-empty text then gets
            // the box ready for another tag.
            if (e.KeyCode == Keys.Return
                || e.KeyCode == Keys.Escape
                || e.KeyCode == Keys.Tab)
            {
                // modify the tags display
                UpdatedTagsTextBox(txtBox, true, true);
                tagsOnEnter = txtBox.Text.Trim();

                if ((e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab) && txtBox.Text.Trim() != String.Empty)
                {
                    PrepareTextBoxForAnotherTag(txtBox);                    
                }

            }
        }

        /// <summary>
        /// When validate is set, the text is split into validated tag names and rebuilt as a
        /// comma-separated string; the third argument marks the search box. The resulting tag
        /// indices are then shown in the tag section, and the search box uses its own flags there.
        /// On commit, an existing package is saved through CommitTransaction; a new package only
        /// gets a not-saved notice if the tags changed since entry.
        /// </summary>
        private void UpdatedTagsTextBox(System.Windows.Forms.TextBox txtBox, bool validate, bool commit)
        {
            List<string> tempList;

            // refresh the tags display
            if (validate)
            {
                tempList = new List<string>();
                ListAndValidateTags(txtBox.Text, tempList, (actxtQuery == txtBox));    // gets list of tag names, validating and dealing with TBD tags

                txtBox.Text = StringListToCommaSeparatedStringValues(tempList); // build the final string from the list
            }

            List<int> tempTagsIndicesList = new List<int>();

            if (txtBox == actxtQuery)   // in case of search we do want to reflect the fact that no tag exists with this name
            {
                AddKeywordsToTaglist(txtBox.Text, tempTagsIndicesList, false, true);    // TBD tags not supported in search
                ReflectTagsToTagSection(tempTagsIndicesList, false);
            }
            else
            {
                AddKeywordsToTaglist(txtBox.Text, tempTagsIndicesList, false, false);
                ReflectTagsToTagSection(tempTagsIndicesList, true);
            }

            if (scanTabState == Constants.ScanTabState.ExistingPackage && commit)
                CommitTransaction();
            else
            {                
                if (commit && tagsOnEnter != txtBox.Text)
                    ShowGMailStyleStatus(GRN("SavedTagChangeNOT"));
            }

            // select all checks
            this.butFilter_Click(null, new EventArgs(), false);
        }



        /// <summary>
        /// Looks up a localized string by key. All user-visible text in this file comes through
        /// here.
        /// </summary>
        public string GRN(string name)
        {
            return ResourceMgrSingleton.Instance.GetString(name);
        }

        /// <summary>
        /// True only when exactly one item is selected and it is index 0, the scanned entry,
        /// whatever its Tag holds.
        /// </summary>
        private bool OnlyScannedIsSelectedInListView()
        {
            return ((lstvFiles.SelectedIndices.Count == 1)
                && lstvFiles.SelectedIndices[0] == 0);
        }

        /// <summary>
        /// The first entry counts as a TIFF selection. Otherwise exactly one item with a
        /// FileMetaData Tag is needed, so a just-attached NewFilePath item returns false. The
        /// decision comes from checking the file on disk at the package path plus the extended file
        /// name.
        /// </summary>
        private bool OnlyTiffFileIsSelectedInListView()
        {
            if (OnlyScannedIsSelectedInListView())
                return true;
            else if (lstvFiles.SelectedIndices.Count != 1)
                return false;
            else if (!(lstvFiles.SelectedItems[0].Tag is FileMetaData))
                return false;
            else
            {
                // file is selected

                FileMetaData f = lstvFiles.SelectedItems[0].Tag as FileMetaData;
                PackageMetaData p = OperationsMgrSingleton.Instance.Packages.PackagesList[f.packageIndex];

                string path = p.GetPath() + @"\" + p.GetExtendedFileName(f);

                // file is identified to be tif
                return Utilities.IsTiffFile(path);
            }
        }

        /// <summary>
        /// empties viewer without any settings update
        /// </summary>
        private void ClearViewer()
        {
            // Also resets displayedImageInfo, so the next UpdateDisplayedImage counts the pages
            // again even for the same path.
            ResetViewer();
            displayedImageInfo.Reset();
        }

        /// <summary>
        /// displays nothing in viewer without changing zoom, or next/prev page count logic
        /// </summary>
        private void ResetViewer()
        {
            // Leaves displayedImageInfo alone, so the current path and page survive an emptied
            // viewer.
            workspaceViewer1.Images.Clear();
            this.txtPage.Text = "";
            pnlCannotDisplayFile.Visible = false;
            pnlCannotDisplayFile.BringToFront();
            pnlScannedIsEmpty.Visible = false;
        }


        /// <summary>
        /// Single-image overload. AutoUpdate is off while the file is opened and zoomed, so the
        /// image is drawn once after Update. The zoom is stored as a percent, so 150 becomes 1.5.
        /// If the open fails, the cannot-display panel is shown. The saved scroll position is
        /// applied only after Update.
        /// </summary>
        private void OpenFileInViewer(string filePath, PageMetaData pageMetaData)
        {
            ResetViewer();

            // try to open
            workspaceViewer1.AutoUpdate = false; // turn off autoupdate
            try
            {                
                workspaceViewer1.Open(filePath);
                this.workspaceViewer1.Zoom = pageMetaData.Zoom / 100.0;
            }
            catch
            {
                pnlCannotDisplayFile.Visible = true;
                pnlCannotDisplayFile.BringToFront();
            }
            workspaceViewer1.AutoUpdate = true;

            // update
            workspaceViewer1.Update();

            // reposition
            workspaceViewer1.ScrollPosition = new Point(
                pageMetaData.ScrollX,
                pageMetaData.ScrollY);
        }

        /// <summary>
        /// Page overload. The counter shows one-based paging: displayedPage 0 with pagesCount 3
        /// reads "1/3". If the open fails, the viewer is just emptied, and no panel is shown here.
        /// </summary>
        private void OpenFileInViewer(string filePath, int page, PageMetaData pageMetaData)
        {
            txtPage.Text = (this.displayedImageInfo.displayedPage + 1).ToString() + @"/" + this.displayedImageInfo.pagesCount;

            // try to open
            workspaceViewer1.AutoUpdate = false; // turn off autoupdate
            try
            {
                workspaceViewer1.Open(filePath, page);
            }
            catch
            {
                workspaceViewer1.Images.Clear();
            }

            // change zoom
            if (Math.Round(this.workspaceViewer1.Zoom * 100) != pageMetaData.Zoom) // if page size different
                this.workspaceViewer1.Zoom = pageMetaData.Zoom / 100.0; // zoom fit best

            workspaceViewer1.AutoUpdate = true;

            // update
            workspaceViewer1.Update();

            // position
            workspaceViewer1.ScrollPosition = new Point(
                pageMetaData.ScrollX,
                pageMetaData.ScrollY);
        }

        /// <summary>
        /// Always false for a new package. Otherwise true as soon as any item carries a
        /// FileMetaData; the bare first entry and just-attached NewFilePath items do not count.
        /// </summary>
        private bool DoesCurrentPackageContainsNoneEmptyFiles()
        {           

            bool result = false;

            if (scanTabState == Constants.ScanTabState.NewPackage)
                return result;

            foreach (ListViewItem LVItem in lstvFiles.Items)
                if (LVItem.Tag is FileMetaData)
                {
                    result = true;
                    break;
                }

            return result;            

        }

        /// <summary>
        /// Same test as above, limited to the selected items.
        /// </summary>
        private bool DoesSelectedFileContainsNoneEmptyFiles()
        {

            bool result = false;

            if (scanTabState == Constants.ScanTabState.NewPackage)
                return result;

            foreach (ListViewItem LVItem in lstvFiles.SelectedItems)
                if (LVItem.Tag is FileMetaData)
                {
                    result = true;
                    break;
                }

            return result;
        }

        /// <summary>
        /// The main path for showing the selection. With no single selection, or in the new-package
        /// state, the viewer is blanked, plus the empty-scanned panel if only the first entry is
        /// selected. A stored file is shown as a paged TIFF, as a one-page image, or through the
        /// cannot-display panel. Whatever the branch, the method then refreshes the commands, turns
        /// off area selection, clears the undo history and rewrites the zoom text.
        /// </summary>
        private void UpdateDisplayedImage()
        {
            if (lstvFiles.SelectedItems.Count != 1 || scanTabState == Constants.ScanTabState.NewPackage)
            {
                ResetViewer();

                if (OnlyScannedIsSelectedInListView())
                {                    
                    pnlScannedIsEmpty.Visible = true;
                    pnlScannedIsEmpty.BringToFront();
                }

            }
            else if (lstvFiles.SelectedItems[0].Tag is FileMetaData)
            {
                // file is selected
                FileMetaData f = (FileMetaData)lstvFiles.SelectedItems[0].Tag;
                PackageMetaData p = OperationsMgrSingleton.Instance.Packages.PackagesList[f.packageIndex];
                
                // calculate file full path
                string path = p.GetPath() + @"\" + p.GetExtendedFileName(f);

                if (Utilities.IsSupportedImageType(path))
                {

                    if (Utilities.IsTiffFile(path))
                    {

                        // open tif file
                        if (displayedImageInfo.filePath != path)
                        {
                            // Pages are counted only when the path changes, so moving between
                            // pages of the same file keeps displayedPage. A file with 0 pages gets
                            // displayedPage -1.
                            displayedImageInfo.pagesCount =
                                Utilities.GetNumberOfTiffPages(path);

                            // reset current page if necessary
                            if (displayedImageInfo.pagesCount > 0)
                                displayedImageInfo.displayedPage = 0;
                            else
                                displayedImageInfo.displayedPage = -1;

                            // save path after open
                            displayedImageInfo.filePath = path;
                        }
                        


                        if (displayedImageInfo.displayedPage < 0) // empty file or problem with file..
                            ResetViewer();
                        else
                        {
                            // Viewing info is kept per page, so each page gets back its own zoom
                            // and scroll position.
                            OpenFileInViewer(path, displayedImageInfo.displayedPage, f.GetViewingInfo(displayedImageInfo.displayedPage));                        

                        }
                        

                    }
                    else // open all except tif files in the viewer as images (jpg, gif, etc...)
                    {
                        // Non-TIFF images always count as one page, shown as page 0.
                        displayedImageInfo.displayedPage = 0;
                        displayedImageInfo.pagesCount = 1;
                        displayedImageInfo.filePath = path;

                        OpenFileInViewer(path, f.GetViewingInfo(displayedImageInfo.displayedPage));
                    }

                }
                else // non image file (file types not supported by image control)
                {
                    // Types the viewer cannot open are shown as the cannot-display panel, not as
                    // an image.
                    workspaceViewer1.Images.Clear();

                    pnlCannotDisplayFile.Visible = true;
                    pnlCannotDisplayFile.BringToFront();
                }

            }
            else
            {
                // An item with no FileMetaData Tag shows the empty-scanned panel only when it is
                // the first entry.
                if (OnlyScannedIsSelectedInListView())
                {                    
                    pnlScannedIsEmpty.Visible = true;
                    pnlScannedIsEmpty.BringToFront();
                }
            }

            // zoom control
            EnableDisableViewerButtonsAndMenu();

            // select area control
            butSelectArea.Checked = false; // select area button
            butSelectArea_CheckStateChanged(null, null); // select area menu

            // clear undo pages                    
            workspaceViewer1.Undos.Clear();

            // format combobox string
            this.cboZoom.Text = this.FormatZoomText(this.workspaceViewer1.Zoom);
        }

        /// <summary>
        /// Rotates the displayed page of the file on disk by count quarter turns to the right, then
        /// reloads it from disk. Only a count of 2 changes the reported angle to 180; any other
        /// count is reported as 90.
        /// </summary>
        private void Rotate90DegCW(int count)
        {            
            Utilities.TiffRotategRight90Deg(displayedImageInfo.filePath, count, displayedImageInfo.displayedPage);
            UpdateDisplayedImage();

            int Degrees;

            if (count == 2)
                Degrees = 180;
            else
                Degrees = 90;

            this.ShowGMailStyleStatus(String.Format(GRN("SavedXDegreesRotation"), Degrees.ToString()));
        }

        #region MetaData Ops

        public byte[] CheckUpdatesRecvBuffer = new byte[MAX_BUF_SIZE];

        private IAsyncResult asyncResultWaitAnotherInstance = null;
        private IAsyncResult asyncResultWaitInstaller = null;
        /// <summary>
        /// Named wait handles can be opened by that name from another process and signalled there.
        /// AutoReset lets one waiter through per Set and then goes back to unsignaled.
        /// </summary>
        private EventWaitHandle waitAnotherInstanceEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "dravaVex.AnotherInstance");
        private EventWaitHandle waitForInstallerEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "Close42Tags");

        private IAsyncResult asyncResultCheckUpdates = null;       

        #endregion



        # region MetaData Temporal Flags

        TagsRenderer.TagsRenderer customRenderer = new TagsRenderer.TagsRenderer();

        /// <summary>
        /// The texts captured on Enter are compared later to decide whether a new package gets the
        /// not-saved notice.
        /// </summary>
        private string packageNameOnEnter = "";
        private string tagsOnEnter = "";
        /// <summary>
        /// One reusable transaction gathers pending file, name and tag changes. CommitTransaction
        /// clears its lists in a finally block, so changes never carry over into the next commit,
        /// even after a failure.
        /// </summary>
        private PackageTransaction transaction = new PackageTransaction();
        private TWAINMgr twainMgr = null;
        private FormSettings frmSettings = new FormSettings();
        private FormTimerScan frmTimerScan = new FormTimerScan();
        private FormKeywords frmKeyeords = new FormKeywords();
        private FormReorderPages frmReorderPages = null;
        private FormActivateVersion frmActivateVersion = new FormActivateVersion();
        private FormAbout frmAbout = new FormAbout();
        private FormLicense frmLicense = new FormLicense();
        private FormWelcome frmWelcome = new FormWelcome();
        private FormFirstUseHelp frmFirstUseHelp = new FormFirstUseHelp();
        private FormPleaseWait frmPleaseWait = new FormPleaseWait();
        private FormGroupTagging frmGroupTagging = new FormGroupTagging();
        private FormInputBox frmInputBox = new FormInputBox();
        private FormNewTag frmNewTag = new FormNewTag();
        private FormOptions frmOptions = new FormOptions();
        private FormFeedback frmFeedback = new FormFeedback();
        private FormBuyNow frmBuyNow = new FormBuyNow();
        private FormBackup frmBackup = new FormBackup();
        private FormLongOperation frmLongOperation = new FormLongOperation();

        /// <summary>
        /// Shared by UpdateDisplayedImage, the enabling logic and Rotate90DegCW. Paging code moves
        /// displayedPage, and UpdateDisplayedImage then shows that page.
        /// </summary>
        private DisplayedImageInfo displayedImageInfo = new DisplayedImageInfo();
        private bool finishedInitalizingSearchPanel = false;
        /// <summary>
        /// The characters MakeValid removes from package names.
        /// </summary>
        private char[] illegalChars = new char[] { '?', '/', '\\', '|', ':', '"', '*', '>', '<', ',' };
        private bool inMiddleOfAtomicGuiOperation = false;
        private bool ignorelstvFiles_SelectedIndexChanged = false;
        /// <summary>
        /// Formats zoom percents with one decimal digit.
        /// </summary>
        private NumberFormatInfo zoomFormatter = new NumberFormatInfo();
        private bool thumbnailViewInFront = false;
        private bool thumbnailViewIsValid = true;

        private int lastDisplayedPackageIndex = -1;

        private List<int> listPages = new List<int>();
        private int lastPageIndex = -1;

        bool justEntered = false;

        List<string> clipboardFiles = new List<string>();

        #endregion

        #region MetaData Design

        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The dialogs get their back-reference to this form before they can be shown.
		/// InitSearchPanel runs here and sets finishedInitalizingSearchPanel. The handler for the
		/// static DisplaySettingsChanged event keeps the button layout in line with screen
		/// resolution changes.
		/// </summary>
		public frmMain()
		{
            this.InitializeComponent();

            this.frmTimerScan.mainFrm = this;
            this.frmGroupTagging.mainFrm = this;
            this.frmKeyeords.mainFrm = this;

            g = CreateGraphics();
            InitTagSections();
            InitSearchPanel();

            this.zoomFormatter.PercentDecimalDigits = 1;
            this.imagePrintDocument1.ScaleMode = Atalasoft.Imaging.WinControls.PrintScaleMode.Shrink; // auto fit best
            this.imagePrintDocument1.GetImage += new Atalasoft.Imaging.WinControls.PrintImageEventHandler(imagePrintDocument1_GetImage);

            ReduceControlsIfNeeded();

            this.actxtTags.Completion += new ACTextBox.CompletionEventHandler(actxtTags_CompletionEventHandler);
            this.actxtQuery.Completion += new ACTextBox.CompletionEventHandler(actxtQuery_CompletionEventHandler);

            // sync configuration to form (updating packages from server)
            this.frmOptions.chkAutoCheckForUpdates.Checked = OperationsMgrSingleton.Instance.Configuration.Updates.autoCheckForUpdates;

            // sync configuration to form (tif compression)
            this.frmOptions.chkUseJpegCompressedTifs.Checked = !OperationsMgrSingleton.Instance.Configuration.ScanSettings.useLzwTifCompression;

            // search help
            if (OperationsMgrSingleton.Instance.Packages.PackagesList.Count < 10)
                this.lblSearchHelp.Visible = true;
            else
                this.lblSearchHelp.Visible = false;          

            // adjust the layout when the screen resolution changes
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged +=
                new EventHandler(SystemEvents_DisplaySettingsChanged);                
		}

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            AdjustButtonsForScreenResolution();
        }

        /// <summary>
        /// Runs when the screen is 800 wide or less, or 600 high or less; a 1024x600 screen
        /// qualifies because of its height. It switches the tool strip to 16x16 icons, narrows the
        /// spacers and fields, and removes the new-package button text.
        /// </summary>
        private void ReduceControlsIfNeeded()
        {
            Screen s = Screen.FromControl(this);

            if (s.Bounds.Width <= 800 || s.Bounds.Height <= 600)
            {
                // strip
                stripMain.ImageScalingSize = new Size(16, 16);
                stripSpacer1.Width = 6;
                stripSpacer2.Width = 6;
                stripSpacer3.Width = 6;
                cboZoom.Width = 75;
                txtPage.Width = 40;
                butNewPackage.Text = "";
                
                // package panel
                tlpPackage.ColumnStyles[0].Width = lblPackageName.Width;

                // commands
                this.butFileAttach.Width = this.butFileAttach.Width;
                this.butFileOpen.Width = this.butFileOpen.Width;
                this.butFileOpen.Left = this.butFileOpen.Left;
                this.butFileRename.Width = this.butFileRename.Width;
                this.butFileRename.Left = this.butFileRename.Left;
                this.butFileDelete.Width = this.butFileDelete.Width;
                this.butFileDelete.Left = this.butFileDelete.Left;
                this.butFileExport.Width = this.butFileExport.Width;
                this.butFileExport.Left = this.butFileExport.Left;
                this.butFileSend.Width = this.butFileSend.Width;
                this.butFileSend.Left = this.butFileSend.Left;

                // search options
                tlpDateFiltering.ColumnStyles[0].Width = rdoSpecifyDates.Width;
                tlpDateFiltering.ColumnStyles[2].Width = lblTo.Width;
                tlpDateFiltering.ColumnStyles[3].Width = dtmTo.Width;
                tlpDateFiltering.ColumnStyles[4].Width = rdoDaysBack.Width + 5;
                tlpDateFiltering.ColumnStyles[5].Width = nudDaysBack.Width;
                tlpDateFiltering.ColumnStyles[6].Width = rdoNoDateFiltering.Width;
                
            }          
        }

        /// <summary>
        /// Copies the saved date filter into the radio buttons, the day counter and the date
        /// pickers. Setting these controls can raise their change events while the flag is still
        /// false. The flag is set in finally, so it becomes true even when reading or assigning a
        /// value throws, for example a NumericUpDown value out of range; that exception still
        /// leaves the method.
        /// </summary>
        private void InitSearchPanel()
        {
            try
            {
                // set filter type
                switch (OperationsMgrSingleton.Instance.Configuration.GUI.SearchFrame.DateFilter.DateFilterType)
                {
                    case DateFilter.DateFilterTypes.None:
                        rdoNoDateFiltering.Checked = true;
                        break;
                    case DateFilter.DateFilterTypes.DatesRange:
                        rdoSpecifyDates.Checked = true;
                        break;
                    case DateFilter.DateFilterTypes.RecentDays:
                        rdoDaysBack.Checked = true;
                        break;
                }

                nudDaysBack.Value = OperationsMgrSingleton.Instance.Configuration.GUI.SearchFrame.DateFilter.RecentDaysCount;
                dtmFrom.Value = OperationsMgrSingleton.Instance.Configuration.GUI.SearchFrame.DateFilter.DatesRange.FromDate;
                dtmTo.Value = OperationsMgrSingleton.Instance.Configuration.GUI.SearchFrame.DateFilter.DatesRange.ToDate;

            }
            finally
            {
                // mark flag that GUI finished initializing search panel
                this.finishedInitalizingSearchPanel = true;
            } 
        }


        /// <summary>
        /// The splitter distance is saved straight into the configuration as the tags frame width.
        /// </summary>
        private void splSections_SplitterMoved(object sender, SplitterEventArgs e)
        {
            int splitterDistance = (sender as SplitContainer).SplitterDistance;
            OperationsMgrSingleton.Instance.Configuration.GUI.TagsFrame.width = splitterDistance;
        }

        /// <summary>
        /// user select file for attach
        /// </summary>
        private void butFileAttach_Click(System.Object sender, System.EventArgs e)
        {

            // verify that we have a license
            if (OperationsMgrSingleton.Instance.GetLicensingType() == InstallationInfo.LicenseTypes.NoLicense)
            {
                // Without a license, the license dialog is shown with its refusal label instead of
                // the file picker.
                this.frmLicense.ShowActionRefusedLabel = true;
                this.frmLicense.ShowDialog();
            }
            else if (this.ofdAttachFiles.ShowDialog() == DialogResult.OK)
                this.AttachFilesArray(this.ofdAttachFiles.FileNames, false);
        }


        /// <summary>
        /// silent means that it will perform the same verification without giving a feedback to the user
        /// in all of the situations in which it will detect no dravaVex folder
        /// </summary>
        /// <returns>false if dravaVex folder does not exist</returns>
        private bool CheckAndErrorIf42TagsDataNotFound(bool silent)
        {
            // Returns false when the data root is missing. With silent set, the same check is made
            // without a message.
            if (!Directory.Exists(ConstantsSignleton.Instance.DataAndConfigurationRoot))
            {
                string msg = string.Format(
                    GRN("InMiddleOfOperation42TagsFolderNotFound"),
                    ConstantsSignleton.Instance.DataAndConfigurationRoot);

                if (!silent)
                    CustomMessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
                
            return true;
        }


        /// <summary>
        /// Returns the paths that were actually attached, in input order. Files are skipped if they
        /// are missing, if their name is the reserved one (compared without case), if their path
        /// contains the data root, or if their name already exists in the open package; some of
        /// these skips show a message. Each accepted file becomes a list item tagged with a
        /// NewFilePath, and for an existing package it is also queued in the transaction. If the
        /// data root is missing, an empty array comes back and nothing is added.
        /// </summary>
        private string[] AttachFilesArray(string[] filesArray, bool deleteOriginals)
        {
            // The array is sized for every input and cut down at the end: three inputs with one
            // missing come back as two paths.
            string[] attachedFiles = new string[filesArray.GetLength(0)];
            int index = 0;

            if (!CheckAndErrorIf42TagsDataNotFound(false))
                return new string[0];
           

            bool fileAdded = false;
            foreach (string file in filesArray)
            {                
                // validate file
                if (!File.Exists(file))
                    continue;

                if (string.Compare(Path.GetFileName(file), "STScanned.tif", true) == 0)
                {
                    string msg = string.Format(GRN("FileNameIsReserved"), "STScanned.tif");
                    CustomMessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    continue;
                }

                // check no attach from our data folder
                if (file.IndexOf(ConstantsSignleton.Instance.DataAndConfigurationRoot) >= 0)
                {
                    string msg = string.Format(GRN("CannotAttachFromOurDataFolder"),
                        GRN("ApplicationName"));
                    CustomMessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    continue;
                }

                #region single file mode
                
                if (!NameExistInOpenPackage(Path.GetFileName(file)))
                {
                    fileAdded = true;

                    FileInfo fi = new FileInfo(file);
                    // The columns are name without extension, type description, last-write short
                    // date and size. The size is the byte length divided by
                    // Constants.BytesInKilobyte as a long, so any remainder is dropped.
                    string[] SubItems = new string[] {Path.GetFileNameWithoutExtension(file),
                        ExtentionDesctiption(Path.GetExtension(file)),
                        fi.LastWriteTime.ToShortDateString(),
                        Utilities.FileSizeFormat(fi.Length / Constants.BytesInKilobyte)};
                    ListViewItem LVItem = new ListViewItem(SubItems);
                    NewFilePath newFilePath = new NewFilePath();
                    newFilePath.filePath = file;
                    newFilePath.deleteOriginal = deleteOriginals;
                    LVItem.Tag = newFilePath;
                    lstvFiles.Items.Add(LVItem);

                    if (scanTabState == Constants.ScanTabState.ExistingPackage)
                        transaction.NewFilePaths.Add(newFilePath);

                    attachedFiles[index++] = file;
                    
                }
                else
                {
                    string msg = string.Format(
                        GRN("DidntAttachBecauseOfDuplicateName"), Path.GetFileName(file));
                    MessageBox.Show(this, msg, GRN("AttachFailedHeader"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1,
                        Utilities.AddMessageBoxRtlOptions(0));
                }



                #endregion

            }

            // Saving happens once after the loop, not once per file.
            if (fileAdded) // commit transaction
            {
                // A new package is saved and then reopened by NextPackageID - 1, the ID just given
                // to it, so later edits work on an existing package.
                if (scanTabState == Constants.ScanTabState.NewPackage)
                {
                    // if package name remained with default value in txt. update while saving                    
                    if (Utilities.SlowRegExpIsMatch(GRN("DefaultPackageName") + @"\d+", txtPackageName.Text))
                        txtPackageName.Text = lstvFiles.Items[1].Text;

                    SaveNewPackage();
                    OpenPackage(OperationsMgrSingleton.Instance.General.NextPackageID - 1);
                    ShowGMailStyleStatus(GRN("SavedNewPackage"));
                }
                else
                {
                    // The list is reloaded after the commit, so the NewFilePath items are replaced
                    // by items built from the package's stored files.
                    this.CommitTransaction();
                    this.LoadFilesToListView(OperationsMgrSingleton.Instance.General.currentPackage.files);
                }

                // select newly inserted item
                SelectTheLastItemOnly(lstvFiles);

                UpdateAttachedFilesZoom(filesArray, ZoomModes.FitBest);

                // show 3rd tip?
                frmFirstUseHelp.CheckNeedForFirstUseHelp("FirstUseAttach");

            }

            // resize the string array to its valid length
            System.Array.Resize(ref attachedFiles, index);

            return attachedFiles;

        }

        /// <summary>
        /// Clears every selection first so that, after a multi-selection, only the last item stays
        /// selected. The list must not be empty.
        /// </summary>
        private void SelectTheLastItemOnly(ListView lstvFiles)
        {
            // unselect everything (needed in case of multiple selecttion being in effect
            foreach (ListViewItem item in lstvFiles.Items)
                item.Selected = false;

            // select the last item
            lstvFiles.Items[lstvFiles.Items.Count - 1].Selected = true;
        }

        /// <summary>
        /// Q : single or group mode?
        /// single : used to delete one file 
        /// group : used to delete all selected files (multi selection)
        /// A : The following code is written with group mode in mind
        /// </summary>
        private void deleteSelectedFiles()
        {
            // the extra entry (scanned without header)
            bool selectedScannedWasForDeletion = false;

            // Items to remove are gathered first, because removing items while looping over
            // SelectedItems would change that collection.
            List<ListViewItem> itemsToRemove = new List<ListViewItem>();

            // prepare transaction for deletion : put all files to be deleted in transaction
            foreach (ListViewItem LVItem in lstvFiles.SelectedItems)
            {
                // The first entry with no Tag has no file behind it, so it is skipped.
                if (LVItem.Tag == null)
                    continue; // Ignore the extra entry (scanned without header)

                transaction.DeletedFiles.Add(LVItem.Tag as FileMetaData); // record deleted files in transaction

                // Other items are removed one by one after the commit. The first entry instead
                // makes the whole list reload, because its heading can change.
                if (LVItem != lstvFiles.Items[0]) //could be 1 or more
                    itemsToRemove.Add(LVItem);
                else
                    selectedScannedWasForDeletion = true; //only one                    
            }


            // commit to activate the deletion
            if (transaction.DeletedFiles.Count > 0)
                this.CommitTransaction(); // do transaction

            foreach (ListViewItem LVItem in itemsToRemove)
            {
                FileMetaData fmd = LVItem.Tag as FileMetaData;

                // Only items whose FileMetaData reports activeRecord false after the commit are
                // taken out of the list; the rest stay shown.
                if (!fmd.activeRecord)
                    lstvFiles.Items.Remove(LVItem);
            }

            // header may have been changed (especially if actually header was deleted)
            if (selectedScannedWasForDeletion)
                LoadFilesToListView(OperationsMgrSingleton.Instance.General.currentPackage.files);


            // Keeps a selection in place so the viewer and the commands have something to refer to
            // after items are removed.
            ensureAtLeastScannedIsSelected();
        }

        private void butFileDelete_Click(System.Object sender, System.EventArgs e)
        {
            // Checks that the data root exists before asking for confirmation, so nothing is
            // queued when it is missing.
            if (!CheckAndErrorIf42TagsDataNotFound(false))
                return;

            string query = GRN("AreYouSureDelFile");

            DialogResult result = CustomMessageBox(query, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            // With YesNo the result is either Yes or No, so anything other than No goes on to
            // delete.
            if (result == DialogResult.No)
                return; // cancel deletion


            deleteSelectedFiles();
        }

        /// <summary>
        /// Fills the transaction from the name and tags boxes. An empty tag list gets the
        /// not-tagged tag, so the package always has at least one tag. One status message is picked
        /// by priority: added files, then deleted files, renamed files, package rename, and finally
        /// a tag change. These comparisons run before UpdatePackage, so they still see the
        /// package's old name and tags.
        /// </summary>
        private void CommitTransaction() // allow this functions to be called from multiple functions , used in every scan
        {
            try
            {
                // assign curent data to transaction
                transaction.PackageName = this.txtPackageName.Text;

                // update title bar
                this.Text = AppTitle(true, txtPackageName.Text);

                this.AddKeywordsToTaglist(this.actxtTags.Text, transaction.TagsIndices, true, true);


                // For example, clearing every tag stores only the not-tagged tag's index.
                if (transaction.TagsIndices.Count == 0)
                    transaction.TagsIndices.Add(OperationsMgrSingleton.Instance.Tags.TagIDToTagIndexDL[Constants.NotTaggedID]);

                if (transaction.NewFilePaths.Count > 0)
                    ShowGMailStyleStatus(GRN("SavedAddedFiles"));
                else if (transaction.DeletedFiles.Count > 0)
                    ShowGMailStyleStatus(GRN("SavedDeletedFiles"));
                else if (transaction.RenamedFiles.Count > 0)
                    ShowGMailStyleStatus(GRN("SavedRenamedFiles"));
                else if (txtPackageName.Text.Trim() != OperationsMgrSingleton.Instance.General.currentPackage.name)
                    ShowGMailStyleStatus(GRN("SavedRenamedPackage"));
                else if (!TagsAreEqual(transaction.TagsIndices, OperationsMgrSingleton.Instance.General.currentPackage.tags))
                    ShowGMailStyleStatus(GRN("SavedChangedTags"));                    

                // do the actual transaction
                OperationsMgrSingleton.Instance.Packages.UpdatePackage(OperationsMgrSingleton.Instance.General.currentPackage, transaction);
            }
            finally
            {
                // clear transaction
                transaction.TagsIndices.Clear();
                transaction.RenamedFiles.Clear();
                transaction.NewFilePaths.Clear();
                transaction.DeletedFiles.Clear();
            }
        }

        /// <summary>
        /// Order is ignored: [3,5] and [5,3] are equal. The count check comes first, so lists of
        /// different length are unequal without a search.
        /// </summary>
        private bool TagsAreEqual(List<int> taglist1, List<int> taglist2)
        {

            if ( taglist1.Count != taglist2.Count)
                return false;

            // lengths are equal

            foreach (int i in taglist1)
                if (!taglist2.Contains(i))
                    return false;

            return true;

        }


        /// <summary>
        /// Reads the registry's classes root. The extension key's default value names a file class,
        /// and that class key's default value is the readable description. Any failure, such as a
        /// missing key, goes to the fallback: the no-extension text when there is no extension, or
        /// else the formatted generic text with the extension.
        /// </summary>
        private static string ExtentionDesctiption(string extention)
        {
            try
            {
                string fileTypeClass;
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(Path.GetExtension(extention)))
                    fileTypeClass = key.GetValue("").ToString();
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(fileTypeClass))
                    return key.GetValue("").ToString();
            }
            catch
            {
                if (Path.GetExtension(extention) == string.Empty)
                    return ResourceMgrSingleton.Instance.GetString("NoExtention");
                else
                    return string.Format(ResourceMgrSingleton.Instance.GetString("XXXFILE"), Path.GetExtension(extention));
            }

        }

        private void lstvFiles_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Keys only act when the matching button is enabled, so the keyboard cannot do more
            // than the toolbar allows.
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    if (butFileDelete.Enabled)
                        butFileDelete_Click(sender, e);
                    break;
                case Keys.F2:
                    if (butFileRename.Enabled)
                    {
                        // Label editing is switched on only when F2 is pressed, and then the
                        // focused item goes into edit mode.
                        this.lstvFiles.LabelEdit = true;
                        this.lstvFiles.FocusedItem.BeginEdit();
                    }
                    break;
            }

        }

        /// <summary>
        /// The first entry cannot be renamed in place, so editing it is cancelled.
        /// </summary>
        private void lstvFiles_BeforeLabelEdit(System.Object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            // we do this becuase the builtin editint provided in whidbey does not have a good validation grid
            if (lstvFiles.FocusedItem == lstvFiles.Items[0])
                e.CancelEdit = true;
        }

        #endregion
    }
}
