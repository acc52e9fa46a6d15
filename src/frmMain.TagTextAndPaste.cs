/*
 * Handles the main form's menu, keyboard, tagging, drag-out and paste events, and turns them into
 * calls on the shared OperationsMgrSingleton data (packages, files, tags, configuration) followed
 * by updates to the visible controls. Tag editing keeps three views in step: the comma-separated
 * tags textbox, the checked state of the tag buttons, and each package's list of tag indices,
 * using the string and list helpers in the middle of the file. Paste starts at
 * PerformPasteFromClipboard, which blocks re-entry with inMiddleOfAtomicGuiOperation and then
 * routes by focus to either inserting pages into the viewed TIFF or attaching files to the file
 * list. Dragging files out hands the shell virtual files, and per-file hooks turn TIFFs into
 * temporary PDFs and delete those PDFs afterwards under a shared lock.
 */
namespace ScanNTagApplication
{
    using Atalasoft.Imaging;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Web;
    using System.Windows.Forms;
    using Atalasoft.Imaging.WinControls;
    using CustomComponents;
    using ScanNTagApplication.Forms;

    public partial class frmMain : System.Windows.Forms.Form
    {
        #region "Showing The Program To Public"
        private void enableDragDropToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only shows an informational message; it changes no setting, and the last argument
            // adds right-to-left options through Utilities.AddMessageBoxRtlOptions.
            MessageBox.Show(this, GRN("DragDropEnabled"), "Drag & Drop", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
        }
        private void mnuAttachFiles_Click(object sender, EventArgs e)
        {
            // Switches to the scan tab before running the attach handler, so the attach runs
            // against the scan tab's controls.
            tabMain.SelectedIndex = Constants.ScanTabIdx;
            butFileAttach_Click(sender, e);
        }
        private void mnuHelpIndex_Click(object sender, EventArgs e)
        {
            // Opens the compiled help file's table of contents, with this form as the owner.
            Help.ShowHelp(this, "dravaVex.chm", HelpNavigator.TableOfContents);
        }
        private void rdoSpecifyDates_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            // Marking Tab as an input key stops WinForms from using it for its own focus change,
            // so rdoSpecifyDates_KeyDown receives it and chooses the next control itself.
            if (e.KeyCode == Keys.Tab)
            {
                // Which Tab presses are claimed depends on direction: forward Tab only from
                // rdoSpecifyDates and txtPage, both directions from the days-back and date
                // pickers, and only Shift+Tab from rdoNoDateFiltering.
                if ((sender == rdoSpecifyDates || sender == txtPage) && !(e.Shift))
                    e.IsInputKey = true;
                else if (sender == rdoDaysBack ||
                         sender == nudDaysBack ||
                         sender == dtmFrom ||
                         sender == dtmTo)
                    e.IsInputKey = true;
                else if (sender == rdoNoDateFiltering && e.Shift)
                    e.IsInputKey = true;
            }
        }
        private void rdoSpecifyDates_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                // Sets a fixed tab order through the date filter controls; for example, forward
                // Tab from dtmFrom goes to dtmTo, while Shift+Tab goes back to rdoSpecifyDates.
                if (sender == rdoSpecifyDates)
                    dtmFrom.Select();
                else if (sender == txtPage)
                    butNextPage.Select();
                else if (sender == dtmFrom)
                {
                    if (!e.Shift)
                        dtmTo.Select();
                    else
                        rdoSpecifyDates.Select();
                }
                else if (sender == dtmTo)
                {
                    if (!e.Shift)
                        rdoDaysBack.Select();
                    else
                        dtmFrom.Select();
                }
                else if (sender == rdoDaysBack)
                {
                    if (!e.Shift)
                        rdoNoDateFiltering.Select();
                    else
                        dtmTo.Select();
                }
                else if (sender == nudDaysBack)
                {
                    if (!e.Shift)
                        rdoNoDateFiltering.Select();
                    else
                        rdoDaysBack.Select();
                }

                else if (sender == rdoNoDateFiltering)
                    rdoDaysBack.Select();
            }
        }
        private void timerPrintHack_Tick(object sender, System.EventArgs e)
        {
            // The timer is turned off before printing so that one click leads to a single print
            // and not a repeat on every tick.
            timerHackPrint.Enabled = false;
            PrintFile(sender, e);
        }
        private void butPrintFile_Click(object sender, EventArgs e)
        {
            // The click only arms the timer; the print itself runs from timerPrintHack_Tick after
            // this handler has returned.
            timerHackPrint.Enabled = true;
        }
        #region "Crop Page"
        private void mnuCropPage_Click(object sender, System.EventArgs e)
        {
            // Reuses the select-area button's click, so crop and area selection share one code
            // path.
            butSelectArea.PerformClick();
        }
        #endregion
        #region "Tag A Result In Search Results"
        private void rectangleSelection1_Changed(object sender, RubberbandEventArgs e)
        {
            // Forwards rubber-band changes to the viewer's selection handler so that both events
            // update the UI the same way.
            this.workspaceViewer1_SelectionVisibleChanged(sender, e);
        }
        private void tagToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // One transaction object is reused for every selected item; its TagsIndices list is
            // cleared for each item before it is filled again.
            PackageTransaction pt = new PackageTransaction();
            if (lstvResults.SelectedItems.Count == 0) return;
            // Resets the group tagging dialog and fills removableTags with the distinct names of
            // every tag on the selected packages, leaving out the untagged index, so the dialog
            // only offers tags that can actually be removed.
            frmGroupTagging.lblSelectedPackages.Text = String.Format(GRN("XSelectedPackages"), lstvResults.SelectedItems.Count);
            frmGroupTagging.actxtRemoveTags.ResetText();
            frmGroupTagging.actxtAddTags.ResetText();
            frmGroupTagging.removableTags.Clear();
            foreach (ListViewItem s in lstvResults.SelectedItems)
            {
                foreach (int val in (s.Tag as PackageMetaData).tags)
                    if (val != OperationsMgr.untaggedTagIdx && !frmGroupTagging.removableTags.Contains(OperationsMgrSingleton.Instance.Tags.TagsList[val].name))
                        frmGroupTagging.removableTags.Add(OperationsMgrSingleton.Instance.Tags.TagsList[val].name);
            }
            // For each selected package the new tag list starts from its current tags, gains the
            // added keywords, drops the untagged index once a real tag is present, then loses the
            // removed keywords; for example [untagged] plus "Tax" becomes [untagged, Tax], then
            // [Tax], and removing "Tax" again leaves an empty list that becomes [untagged].
            if (frmGroupTagging.ShowDialog() == DialogResult.OK)
            {
                foreach (ListViewItem s in lstvResults.SelectedItems)
                {
                    pt.PackageName = (s.Tag as PackageMetaData).name;
                    pt.TagsIndices.Clear();
                    foreach (int val in (s.Tag as PackageMetaData).tags)
                        pt.TagsIndices.Add(val);
                    AddKeywordsToTaglist(frmGroupTagging.actxtAddTags.Text, pt.TagsIndices, true, false);
                    if (pt.TagsIndices.Count >= 2)
                        pt.TagsIndices.Remove(OperationsMgr.untaggedTagIdx);
                    RemoveKeywordsFromTaglist(frmGroupTagging.actxtRemoveTags.Text, pt.TagsIndices);
                    // We don't want zero tags, make it untagged
                    if (pt.TagsIndices.Count == 0)
                        pt.TagsIndices.Add(OperationsMgr.untaggedTagIdx);
                    // Column 3 of the results row shows the tag names including the untagged one,
                    // and is updated before the package itself is saved.
                    s.SubItems[3].Text = tagsStr(pt.TagsIndices, true);
                    OperationsMgrSingleton.Instance.Packages.UpdatePackage(s.Tag as PackageMetaData, pt);
                    // The open package's tags box and buttons take its new tags, so that its next commit keeps them.
                    if (scanTabState == Constants.ScanTabState.ExistingPackage && s.Tag == OperationsMgrSingleton.Instance.General.currentPackage)
                        ReflectTagIDsToTextboxAndButtons((s.Tag as PackageMetaData).tags);
                }
            }
        }
        private void lstvResults_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // F2 starts an in-place rename of the focused row; Return opens it by passing the
            // focused item as the sender, and that item may be null.
            if (e.KeyCode == Keys.F2) { if (lstvResults.FocusedItem != null) lstvResults.FocusedItem.BeginEdit(); }
            else if (e.KeyCode == Keys.Return) this.cmnuPackageOpen_Click(lstvResults.FocusedItem, e);
        }
        private void lstvResults_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // A null label means the edit ended with no new text; either that or a name that
            // ValidName rejects cancels the edit, so the row keeps its old text.
            if (e.Label == null || !ValidName(e.Label, true))
            {
                e.CancelEdit = true;
                return;
            }
            // The rename is saved as a transaction that carries the new name and a copy of the
            // package's current tags, so the tags are unchanged.
            PackageTransaction pt = new PackageTransaction();
            pt.PackageName = e.Label;
            foreach (int i in (lstvResults.FocusedItem.Tag as PackageMetaData).tags)
                pt.TagsIndices.Add(i);
            OperationsMgrSingleton.Instance.Packages.UpdatePackage(lstvResults.FocusedItem.Tag as PackageMetaData, pt);
            // The open package's name box takes the new name, so that its next commit keeps it.
            if (scanTabState == Constants.ScanTabState.ExistingPackage && lstvResults.FocusedItem.Tag == OperationsMgrSingleton.Instance.General.currentPackage)
                txtPackageName.Text = e.Label;
        }
        internal void RenameTagFromKeywordsForm(string tagName, ListViewItem renamedItem)
        {
            // A row with a Tag object is an existing tag and is renamed through RenameExistingTag
            // using the index looked up from its ID; an empty result leaves the row text
            // unchanged.
            if (renamedItem.Tag != null)
            {
                string str = RenameExistingTag(OperationsMgrSingleton.Instance.Tags.TagIDToTagIndexDL[(renamedItem.Tag as Tag).ID]);
                if (str != String.Empty)
                    renamedItem.Text = str;
            }
            else
            {
                // A row without a Tag object only gets new text, taken from the input box, when
                // the dialog is not cancelled, the name passes ValidName and no tag of that name
                // exists yet.
                frmInputBox.SetHeaders(GRN("NewTagNameCatpion"), GRN("NewTagNamePrompt"));

                frmInputBox.txtInput.ResetText();
                if (frmInputBox.ShowDialog() != DialogResult.Cancel &&
                    ValidName(frmInputBox.GetText(), true) && !TagNameExists(frmInputBox.GetText()))
                    renamedItem.Text = frmInputBox.GetText();
            }
        }
        private void cmnuPackageRename_Click(object sender, System.EventArgs e)
        {
            // Starts the same in-place edit as F2, so the rename ends in
            // lstvResults_AfterLabelEdit.
            if (lstvResults.FocusedItem != null) lstvResults.FocusedItem.BeginEdit();
        }
        #endregion
        #region "Crop Area"
        private void selectAreaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Same as the crop menu item: the select-area button does the work.
            butSelectArea.PerformClick();
        }
        #endregion
        #region "Backup And Auto Backup"
        private void mnuToolsBackup_Click(object sender, System.EventArgs e)
        {
            // The backup dialog is modal and its result is not used here.
            frmBackup.ShowDialog();
        }
        #endregion

        #endregion

        #region "Helper Functions - New"
        /// <summary>
        /// Sets each tag button to checked exactly when its tag index is in the list. When
        /// autoCheckUntagged is true the untagged button is skipped here and is then set from the
        /// tags textbox instead.
        /// </summary>
        private void ReflectTagsToTagSection(List<int> newTagIDsList, bool autoCheckUntagged)
        {
            foreach (TagSectionMetaData tsmd in OperationsMgrSingleton.Instance.Configuration.GUI.TagsFrame.TagSections)
                foreach (TagButtonMetaData tbmd in tsmd.TagButtons)
                    if (tbmd.GuiButton != untaggedButton || !autoCheckUntagged)
                        (tbmd.GuiButton as ToolStripButton).Checked = newTagIDsList.Contains(tbmd.tagIndex);

            if (autoCheckUntagged)
                CheckUntaggedByTagsTextbox();
        }
        /// <summary>
        /// Merges the button states into the typed text without losing typed names: checked buttons
        /// are appended when they are missing, ignoring case, and unchecked buttons are removed.
        /// For example "Tax, home" with Home checked and Work unchecked stays "Tax, home", while
        /// "Tax" with Home checked becomes "Tax, Home".
        /// </summary>
        private string ReflectTagButtonsToComaSeparated(string inTextBox, bool considerUntagged)
        {
            List<string> newTagNames = stringListFromCommaSeparated(inTextBox);
            foreach (TagSectionMetaData tsmd in OperationsMgrSingleton.Instance.Configuration.GUI.TagsFrame.TagSections)
                foreach (TagButtonMetaData tbmd in tsmd.TagButtons)
                {
                    // The untagged button is left out unless considerUntagged is set, so it does
                    // not end up in the text by default.
                    if (tbmd.GuiButton == untaggedButton && !considerUntagged) continue;
                    
                    ToolStripButton button = tbmd.GuiButton as ToolStripButton;

                    if (button.Checked)
                    {
                        bool alreadyExists = false;
                        foreach (string s in newTagNames)
                            if (s.ToLower() == button.Text.ToLower())
                                alreadyExists = true;
                        if (!alreadyExists)
                            newTagNames.Add(button.Text); // So it doesn't overrides input  
                    }
                    if (!button.Checked)
                        RemoveCaseInsensitive(newTagNames, button.Text);
                }
            return StringListToCommaSeparatedStringValues(newTagNames);
        }
        /// <summary>
        /// Matches are gathered first and removed in a second loop because removing from a list
        /// while enumerating it throws; every case-insensitive duplicate is removed, and the return
        /// value tells whether anything matched.
        /// </summary>
        private static bool RemoveCaseInsensitive(List<string> list, string forRemoval)
        {
            bool removed = false;
            List<string> toRemove = new List<string>();
            foreach (string s in list)
                if (s.ToLower() == forRemoval.ToLower())
                {
                    toRemove.Add(s);
                    removed = true;
                }
            foreach (string s in toRemove)
                list.Remove(s);
            return removed;
        }
        private void ReflectTagIDsToTextboxAndButtons(List<int> tags)
        {
            // The textbox is written first because ReflectTagsToTagSection then calls
            // CheckUntaggedByTagsTextbox, which reads this text to set the untagged button.
            actxtTags.Text = tagsStr(tags, false);
            ReflectTagsToTagSection(tags, true);
        }
        private static string StringListToCommaSeparatedStringValues(List<string> vals)
        {
            // Joins with a comma and a space and nothing after the last value; ["a", "b"] gives
            // "a, b", and an empty list gives an empty string.
            string ret = string.Empty;
            bool first = true;
            foreach (string s in vals)
            {
                if (first) first = false; else ret += ", ";
                ret += s;
            }
            return ret;
        }
        //===========================================================
        // Check the untagged button pressed if it's the only value.
        // if it's not, unpress it.
        //===========================================================
        private void CheckUntaggedByTagsTextbox()
        {
            bool untagged = true;
            // Entries that are only blanks do not count, so " , ," still leaves the untagged
            // button checked.
            string[] split = actxtTags.Text.Split(',');
            foreach (string str in split)
            {
                if (str.Trim() != string.Empty) untagged = false;
            }
            untaggedButton.Checked = untagged;
        }
        //====================================
        // returns a user readble string
        // representation of tags collection
        //====================================
        private static string tagsStr(List<int> tags, bool returnUntagged)
        {
            // Entries whose tag ID is Constants.NotTaggedID are skipped unless returnUntagged is
            // true, and the separator is added only between names that are written; every index
            // must be valid for TagsList.
            string ret = "";
            bool first = true;
            foreach (int tagIndex in tags)
            {                
                if (OperationsMgrSingleton.Instance.Tags.TagsList[tagIndex].ID == Constants.NotTaggedID && !returnUntagged) continue;
                if (first) first = false; else ret += ", ";
                ret += OperationsMgrSingleton.Instance.Tags.TagsList[tagIndex].name;
            }
            return ret;
        }
        //=========================================================
        // Returns tags indices based on tag names.
        // If tag not found, won't add index to tags_indices list
        //=========================================================
        private void tagIndices(List<string> tagNames, out List<int> tagIDsList)
        {
            // Always produces a new list; names for which TagNameExists is false are skipped
            // without an error, so the result can be shorter than the input.
            tagIDsList = new List<int>();
            foreach (string str in tagNames)
                if (TagNameExists(str))
                    tagIDsList.Add(OperationsMgrSingleton.Instance.Tags.TagNameToTagIndexDL[str]);
        }
        private List<string> stringListFromCommaSeparated(string source)
        {
            List<string> ret = new List<string>();
            // Trims each piece and drops the empty ones, so " a, ,b " gives ["a", "b"] and an
            // empty string gives an empty list.
            string[] split = source.Split(',');
            foreach (string str in split)
            {
                if (str.Trim() != string.Empty) ret.Add(str.Trim());
            }
            return ret;
        }
        private static void PrepareTextBoxForAnotherTag(TextBox txtBox)
        {
            string txt;
            txt = txtBox.Text.Trim();
            // Adds ", " only when the trimmed text is not empty and does not already end with a
            // comma; "a, b" becomes "a, b, ", while "a," and "" stay as they are. The caret is
            // then moved to the end for typing the next tag.
            if (txt.Length > 0 && txt[txt.Length - 1] != ',')
                txt += ", ";
            txtBox.Text = txt;
            txtBox.SelectionStart = txtBox.Text.Length;
        }
        #endregion

        #region "lblSearchHelp for Advanced Query Techniques"
        private void lblSearchHelp_Click(object sender, System.EventArgs e)
        {
            // Clicking the help hint moves focus to the query box and hides the hint.
            actxtQuery.Focus();
            lblSearchHelp.Visible = false;
        }
        #endregion


        private void optionsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (frmOptions.ShowDialog() == DialogResult.OK)
            {
                // Settings are copied only when the dialog returns OK; the LZW setting is stored
                // as the inverse of the JPEG-compression checkbox.
                OperationsMgrSingleton.Instance.Configuration.Updates.autoCheckForUpdates = frmOptions.chkAutoCheckForUpdates.Checked;
                OperationsMgrSingleton.Instance.Configuration.ScanSettings.useLzwTifCompression = !frmOptions.chkUseJpegCompressedTifs.Checked;
            }
        }

        #region "Query ACTextbox Events"
        private void actxtQuery_Enter(object sender, EventArgs e)
        {
            // Focus gained without a mouse press selects all text at once. Focus gained by a mouse
            // press only sets justEntered, because the mouse click that follows would place the
            // caret and lose a selection made here.
            if (!(sender as ACTextBox).MouseDownFocusing)
                (sender as ACTextBox).SelectAll();
            else
                justEntered = true;


        }
        //========================
        // Due to a bug in .NET
        //========================
        private void actxtQuery_MouseDown(object sender, MouseEventArgs e)
        {
            // Selects all on the first mouse press after entering and then clears the flag, so
            // later clicks in the box place the caret normally.
            if (justEntered)
                (sender as ACTextBox).SelectAll();
            justEntered = false;
        }
        private void actxtQuery_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            (sender as ACTextBox).SelectAll();
        }
        #endregion

        private void actxtTags_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

        #region "Watch This Video Panel"
        private void picXWatchVideo_Click(object sender, EventArgs e)
        {
            // Closing the panel also clears ShowWatchDemo in the configuration, which keeps the
            // setting off beyond this session.
            OperationsMgrSingleton.Instance.Configuration.ShowWatchDemo = false;
            pnlWatchVideo.Visible = false;
        }
        private void linklblWatchVideo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The URL is opened through Utilities.SafelyOpenURL with this form as the owner.
            Utilities.SafelyOpenURL(this, "http://www.tagvendor.example/video.php?g=panelshow");
        }
        private void mnuHelpVideoDemonstration_Click(object sender, System.EventArgs e)
        {
            Utilities.SafelyOpenURL(this, "http://www.tagvendor.example/video.php?g=helpshow");
        }
        private void mnuHelpMainWebSite_Click(object sender, System.EventArgs e)
        {
            Utilities.SafelyOpenURL(this, "http://www.tagvendor.example");
        }
        #endregion

        private void mnuHelpOrderFullVersion_Click(object sender, EventArgs e)
        {
            Utilities.SafelyOpenURL(this, "https://www.tagvendor.example/order.htm");
        }

        //===========================
        // SpittSectionsResizeEvent
        //===========================
        private void splSections_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SnapSplitterLocation();
        }
        private void SnapSplitterLocation()
        {
            // Rounds the splitter down to a whole number of tag button columns plus 5 pixels; with
            // a 24-pixel button and a 6-pixel horizontal margin (30 per column), a distance of 100
            // gives 3 columns and a new distance of 95.
            int cols = this.splSections.SplitterDistance / (this.untaggedButton.Width + this.untaggedButton.Margin.Horizontal);
            splSections.SplitterDistance = (this.untaggedButton.Width + this.untaggedButton.Margin.Horizontal) * cols + 5;
        }

        void timerWatchVideo_Tick(object sender, System.EventArgs e)
        {
            // Swaps the panel's back colour between two fixed colours on each tick, so the panel
            // blinks while it is visible; once it is hidden the timer turns itself off.
            if (pnlWatchVideo.Visible)
            {
                Color col = Color.FromArgb(175, 202, 247);
                if (pnlWatchVideo.BackColor == col)
                    pnlWatchVideo.BackColor = Color.FromArgb(218, 235, 245);
                else
                    pnlWatchVideo.BackColor = col;
            }
            else
                timerWatchVideo.Enabled = false;
        }
        private void pnlWatchVideo_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the blink timer running only while the panel is shown, whichever code changes
            // its visibility.
            timerWatchVideo.Enabled = pnlWatchVideo.Visible;
        }

        private void languageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string lang;
            // Unknown senders fall back to "en".
            if(sender == this.deutschGermanToolStripMenuItem)
                lang = "de";
            else if (sender == this.francaisFrenchToolStripMenuItem)
                lang = "fr";
            else if (sender == this.espanolEspanolToolStripMenuItem)
                lang = "es";
            else if (sender == this.hebrewToolStripMenuItem)
                lang = "he";
            else
                lang = "en";
            LocalizationCode();
            // Nothing further happens when the chosen code equals the current UI culture's name.
            if (lang == System.Threading.Thread.CurrentThread.CurrentUICulture.Name) return;
            MessageBoxOptions mbo;
            if (lang == "he") mbo = MessageBoxOptions.RtlReading; else mbo = 0;
            // The message key is built from the code, for example "Restartde", and Hebrew gets
            // right-to-left reading.
            if (MessageBox.Show(GRN("Restart" + lang), GRN("RestartCaption"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information,MessageBoxDefaultButton.Button1,mbo) == DialogResult.OK)
            {
                // The culture is stored before the new process starts with "-waitonload", and only
                // then does this instance exit through ApplicationExitSpecial.
                OperationsMgrSingleton.Instance.Configuration.StartupCulture = lang;
                System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath, "-waitonload");
                this.ApplicationExitSpecial();
            }
        }

        private void butSearch_Click(object sender, EventArgs e)
        {
            // The trailing true is passed on to butFilter_Click, which does the search.
            butFilter_Click(sender, e, true);
        }

        #region "Split To Packages Menu Items"
        private void cmnuSplitIntoPackages_Click(object sender, EventArgs e)
        {
            //---------------------------------------------
            // Check if we have a single viewer, else exit
            //---------------------------------------------
            if (!OnlyTiffFileIsSelectedInListView())
                return;
            
            //--------------------------
            // Check aren't single page
            //--------------------------
            if (!(displayedImageInfo.pagesCount > 1))
            {
                string msg = GRN("SplitToPackagesSinglePageError");
                this.CustomMessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Needs the page count twice because the format string takes two placeholders; the
            // user must answer Yes to go on.
            String wrn = String.Format(GRN("SplitToPackagesWarning"), displayedImageInfo.pagesCount, displayedImageInfo.pagesCount);
            //--------------------------------------------------
            DialogResult res = this.CustomMessageBox(wrn, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (res != DialogResult.Yes)
                return;

            //------------------------------
            // Ask for prefix for new pages
            //------------------------------
            frmInputBox.SetHeaders(GRN("SplitToPackagesEnterPrefixHeader"), GRN("SplitToPackagesEnterPrefix"));
            
            this.frmInputBox.txtInput.ResetText();
            if (frmInputBox.ShowDialog() != DialogResult.OK) return;

            // The prefix is trimmed and must pass ValidName; a cancelled dialog or an invalid
            // prefix stops here and nothing is split.
            string prefix = frmInputBox.GetText().Trim();

            // Check if prefix is valid
            if (!ValidName(prefix, true)) return;
            
            #region "Split Tiff Image To More Packages"
            
            //--------------------
            // Saving packages | Saving packages | Saving packages 
            //--------------------
            FileMetaData fmd = (FileMetaData)lstvFiles.SelectedItems[0].Tag;
            // The package that owns the selected file supplies the folder and stored file name of
            // the multi-page source TIFF.
            PackageMetaData pmd = OperationsMgrSingleton.Instance.Packages.PackagesList[fmd.packageIndex];
                        
            // DoEvents lets the wait form paint before the long loop blocks the UI thread.
            frmPleaseWait.Show();Application.DoEvents();
            try
            {
                String originalImageFullPath = pmd.GetPath() + "\\" + pmd.GetExtendedFileName(fmd);
                int currImgCounter;
                // Each pass loads one page from the source file into the same temporary path,
                // which is deleted first, and commits it as a new package marked deleteOriginal;
                // for the prefix "Invoice", a 3-page file gives "Invoice 1", "Invoice 2" and
                // "Invoice 3".
                for (currImgCounter = 0; currImgCounter < displayedImageInfo.pagesCount; currImgCounter++)
                {
                    #region "Inner Loop on Pages"
                    // create the destination name (saving result)
                    String sourceImageTempScannedTifPath = Constants.GetApplicationTempFolder(true) + "\\STScanned.tif";

                    Utilities.DeleteIfExists(sourceImageTempScannedTifPath, false);

                    // open source img file - will get a tif with all the pages
                    AtalaImage imageContainingSinglePageToSplit = new AtalaImage(originalImageFullPath, currImgCounter, null);

                    // Save the image as file
                    Utilities.SaveImageToFile(imageContainingSinglePageToSplit, sourceImageTempScannedTifPath, false);

                    // Pretty important to close image!
                    imageContainingSinglePageToSplit.Dispose();

                    //--------------------------
                    // package the result image
                    //--------------------------
                    NewPackageMetaData npmd = new NewPackageMetaData();
                    npmd.name = prefix.Trim() + " " + (currImgCounter + 1).ToString();
                    NewFilePath npath = new NewFilePath();
                    npath.deleteOriginal = true;
                    npath.filePath = sourceImageTempScannedTifPath;
                    npmd.filePaths.Add(npath);

                    // Every new package starts with tag index 0.
                    npmd.tags.Add(0);
                    int packNum = OperationsMgrSingleton.Instance.Packages.CommitPackage(npmd);
                    // Set position of the created package
                    if (currImgCounter < fmd.Pages.Count)
                    {
                        PackageMetaData myPmd = OperationsMgrSingleton.Instance.Packages.PackagesList[packNum];
                        int fileIdx = myPmd.files[0];
                        FileMetaData myFmd = OperationsMgrSingleton.Instance.Packages.FilesList[fileIdx];
                        myFmd.SetViewingInfo(0, fmd.Pages[currImgCounter].Zoom, fmd.Pages[currImgCounter].ScrollX, fmd.Pages[currImgCounter].ScrollY);
                    }

                    #endregion
                }
                // Hidden here so the success prompt is not behind the wait form; the finally block
                // hides it again when an exception ends the loop early.
                frmPleaseWait.Hide();

                //-----------------------
                // Show some notification
                //-----------------------

                String splitDone = String.Format(GRN("SplitToPackagesSuccessEnd"), displayedImageInfo.pagesCount);

                DialogResult showUntagged = this.CustomMessageBox(splitDone, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                //------------------------------
                if (showUntagged == DialogResult.Yes)
                {
                    tabMain.SelectedIndex = Constants.SearchTabIdx;
                    // Answering Yes switches to the search tab. If the query is already "Not
                    // Tagged" the filter is run directly; otherwise the query is set to that text
                    // and a separator is added for another tag.
                    if (this.actxtQuery.Text != "Not Tagged")
                    {
                        this.actxtQuery.Text = "Not Tagged";
                        PrepareTextBoxForAnotherTag(actxtQuery);
                    }
                    else this.butFilter_Click(null, new EventArgs(), true);
                }
                //------------
            }
            finally
            {
                frmPleaseWait.Hide();
            }
            #endregion
        }
        #endregion
        private void PostProcessSelectedItemOnFileCopy(ref DataObjectEx.SelectedItem si)
        {
            // Shares its lock with PreProcessSelectedItemOnFileCopy, so a temporary PDF is not
            // deleted while another item is converting or reading it.
            lock (ConstantsSignleton.Instance.explorerCopyFilesLock)
            {
                // Only a source path that starts with the application temp folder is deleted,
                // meaning PDFs made for the drop, while the package's own files stay in place.
                if (si.SourceFileName.IndexOf(Constants.GetApplicationTempFolder(true)) == 0)
                {
                    Utilities.DeleteIfExists(si.SourceFileName, false);
                }
            }
        }
        private void PreProcessSelectedItemOnFileCopy(ref DataObjectEx.SelectedItem si)
        {
            lock (ConstantsSignleton.Instance.explorerCopyFilesLock)
            {
                // Non-TIFF files pass through unchanged; a TIFF is replaced by a PDF in the temp
                // folder named after the item's display name.
                if (!Utilities.IsTiffFile(si.SourceFileName))
                    return;
                String tiffPath = si.SourceFileName;
                String pdf_file_path = Constants.GetApplicationTempFolder(true) + "\\" + Path.GetFileNameWithoutExtension(si.FileName) + ".pdf";
                // An existing PDF of that name is reused without converting again.
                if (!File.Exists(pdf_file_path))
                    Utilities.ConvertTiffToPdf(tiffPath, pdf_file_path);
                si.SourceFileName = pdf_file_path;
                // update information that changed after processing (after we saved it)
                si.FileName = Path.GetFileName(si.SourceFileName);
                si.WriteTime = File.GetLastWriteTime(si.SourceFileName);
                si.FileSize = new FileInfo(si.SourceFileName).Length;
            }
        }
        private void butFileLocate_Click(object sender, EventArgs e)
        {
            // Stops early when CheckAndErrorIf42TagsDataNotFound returns false; otherwise the
            // first-use help may show before Explorer opens.
            if (!CheckAndErrorIf42TagsDataNotFound(false)) return;
            frmFirstUseHelp.CheckNeedForFirstUseHelp("FirstUseLocate");
            FileMetaData fileMD = (FileMetaData)lstvFiles.SelectedItems[0].Tag;
            PackageMetaData packageMD = OperationsMgrSingleton.Instance.Packages.PackagesList[fileMD.packageIndex];
            String param = packageMD.GetPath() + "\\" + packageMD.GetExtendedFileName(fileMD);
            String winex = ConstantsSignleton.Instance.WindowsPath + "\\explorer.exe";
            // Explorer's "/select," switch opens the containing folder with the file highlighted;
            // the quotes keep paths with spaces intact.
            ProcessStartInfo procInfo = new ProcessStartInfo(winex, "/select,\"" + param + "\"");
            Process.Start(procInfo);
        }
        #region "Zoom Events"
        private void mnuFitHeight_Click(object sender, System.EventArgs e)
        {
            // Each zoom menu item only sets the combo text; cboZoom_TextChanged then applies the
            // zoom.
            cboZoom.Text = GRN("FitHeight");
        }
        private void mnuFitWidth_Click(object sender, System.EventArgs e)
        {
            cboZoom.Text = GRN("FitWidth");
        }
        private void fitBestToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            cboZoom.Text = GRN("FitBest");
        }
        private void mnuZoom100_Click(object sender, System.EventArgs e)
        {
            cboZoom.Text = GRN("FitOriginal");
        }
        private void cboZoom_TextChanged(object sender, System.EventArgs e)
        {
            // Any text change applies the zoom and marks the configuration as changed, so the zoom
            // choice can be saved.
            SetNewZoom();
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
        }
        #endregion
        private void pnlSearchResults_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            
        }
        private void frmMain_Activated(object sender, System.EventArgs e)
        {
            // Move the wait box forward, if it's visible
            if (frmPleaseWait.Visible)
            {
                // Setting TopMost on and then off brings the wait form in front of the main form
                // without leaving it above other windows.
                frmPleaseWait.TopMost = true;
                frmPleaseWait.TopMost = false;
            }
        }
        private void cmnuViewer_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void lstvFiles_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The files go to the shell as virtual files; TIFFs become PDFs when the target asks.
            List<DataObjectEx.SelectedItem> items = new List<DataObjectEx.SelectedItem>();
            // Rows without FileMetaData are skipped; each file gets its full stored path, its
            // display name, time and size, plus the TIFF-to-PDF and cleanup hooks.
            foreach (ListViewItem item in lstvFiles.SelectedItems)
            {
                FileMetaData fileMD = item.Tag as FileMetaData;
                if (fileMD == null) continue;
                PackageMetaData pkg = OperationsMgrSingleton.Instance.Packages.PackagesList[fileMD.packageIndex];
                DataObjectEx.SelectedItem si = new DataObjectEx.SelectedItem();
                si.SourceFileName = pkg.GetPath() + "\\" + pkg.GetExtendedFileName(fileMD);
                si.FileName = fileMD.name;
                si.WriteTime = File.GetLastWriteTime(si.SourceFileName);
                si.FileSize = new FileInfo(si.SourceFileName).Length;
                si.PreProcessSelectedItem = PreProcessSelectedItemOnFileCopy;
                si.PostProcessSelectedItem = PostProcessSelectedItemOnFileCopy;
                items.Add(si);
            }
            // With no usable rows no drag starts.
            if (items.Count == 0) return;
            DataObjectEx data = new DataObjectEx(items.ToArray());
            // Registers the shell's virtual-file formats without data of their own, so the drop
            // target pulls the file contents through DataObjectEx.
            data.SetData("FileGroupDescriptorW", null);
            data.SetData("FileContents", null);
            // DoDragDrop returns only when the drag ends, so PostProcess runs after the target has
            // finished taking the files.
            lstvFiles.DoDragDrop(data, DragDropEffects.Copy);
            data.PostProcess();
        }


        #region Paste
        private bool IsReorderPagesFormVisible()
        {
            // The reorder form counts only when it exists and is visible; its selected thumbnail
            // then chooses where pasted pages go.
            return frmReorderPages != null && frmReorderPages.Visible;
        }
        private void PasteImageFilesToCurrentViewedFile(string[] imageFiles)
        {
            ///////
            // Check if there's exactly one page selected, else return
            //
            if (!OnlyTiffFileIsSelectedInListView())
                return;

            int pagesCreated;
            if (IsReorderPagesFormVisible())
            {
                // Pages go in one past the selected thumbnail, and the reorder form is told how
                // many pages were inserted there.
                pagesCreated = ImportFiles(imageFiles, true, frmReorderPages.GetSelectedThumbnailIndex() + 1);
                frmReorderPages.UpdateAddedPages(frmReorderPages.GetSelectedThumbnailIndex() + 1, pagesCreated);
            }
            else
            {
                // Without the reorder form, pages go in one past the displayed page, and the
                // viewer refreshes only when at least one page was created.
                pagesCreated = ImportFiles(imageFiles, true, displayedImageInfo.displayedPage + 1);
                if (pagesCreated > 0) UpdateDisplayedImage();
            }
        }
        private void PasteImageFromClipboard(AtalaImage img)
        {
            ///////
            // Check if there's exactly one page selected, else return
            //
            if (!OnlyTiffFileIsSelectedInListView())
                return;

            if (img == null) return;
            AtalaImage convertedImage;
            string txtAdded = string.Empty;
            // The pasted image is changed to match the scan colour setting: grayscale goes to
            // 8-bit gray, and black-and-white goes through 8-bit gray to 1-bit indexed. Each
            // replaced image is disposed, so in the end only convertedImage is held.
            if (OperationsMgrSingleton.Instance.Configuration.ScanSettings.scanColor == ScanSettings.ScanColor.Grayscale)
            {
                txtAdded = GRN("ClipboardImageConvertedToGray");
                convertedImage = img.GetChangedPixelFormat(PixelFormat.Pixel8bppGrayscale);
                img.Dispose();
            }
            else if (OperationsMgrSingleton.Instance.Configuration.ScanSettings.scanColor == ScanSettings.ScanColor.BlackAndWhite)
            {
                txtAdded = GRN("ClipboardImageConvertedToBW");
                convertedImage = img.GetChangedPixelFormat(PixelFormat.Pixel8bppGrayscale);
                img.Dispose();
                img = convertedImage.GetChangedPixelFormat(PixelFormat.Pixel1bppIndexed); convertedImage.Dispose(); convertedImage = img;
            }
            else convertedImage = img;

            if (IsReorderPagesFormVisible())
            {
                // The displayed page is moved to the inserted position so the viewer follows the
                // new page.
                this.AddSingleImageToPackage(convertedImage, frmReorderPages.GetSelectedThumbnailIndex() + 1);
                displayedImageInfo.displayedPage = frmReorderPages.GetSelectedThumbnailIndex() + 1;
                frmReorderPages.UpdateAddedPages(frmReorderPages.GetSelectedThumbnailIndex() + 1, 1);
            }
            else
            {
                AddSingleImageToPackage(convertedImage, displayedImageInfo.displayedPage + 1);
                UpdateDisplayedImage();
            }
            // This method owns the image passed in and releases the converted image after it is
            // added; txtAdded stays empty when no conversion was done.
            convertedImage.Dispose();
            ShowGMailStyleStatus(txtAdded);
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
        }
        private void CopyImageToClipboard(AtalaImage img)
        {
            System.Drawing.Bitmap bmp = img.ToBitmap();
            Clipboard.SetImage(bmp);
        }
        private void PerformPasteFromClipboard_ViewerInFocus()
        {
            IDataObject iData = Clipboard.GetDataObject();
            // A file list on the clipboard takes precedence over a bitmap; when neither format is
            // present nothing happens.
            if (iData.GetDataPresent(DataFormats.FileDrop)) // Files scenario:
            {
                string[] dropped = (string[])iData.GetData(DataFormats.FileDrop);
                PasteImageFilesToCurrentViewedFile(dropped);
            }
            else if (iData.GetDataPresent(DataFormats.Bitmap)) // Image scenario:
            {
                AtalaImage image;
                // The clipboard image is copied into a new Bitmap, converted to an AtalaImage, and
                // the copy disposed; PasteImageFromClipboard then owns the converted image.
                System.Drawing.Bitmap bmap = new System.Drawing.Bitmap((System.Drawing.Image)iData.GetData(DataFormats.Bitmap));
                image = AtalaImage.FromBitmap(bmap);
                bmap.Dispose();
                PasteImageFromClipboard(image);
            }
        }
        private void PerformPasteFromClipboard_FilesInFocus()
        {
            IDataObject iData = Clipboard.GetDataObject();
            if (!iData.GetDataPresent(DataFormats.FileDrop))
                return;

            string[] dropped = (string[])iData.GetData(DataFormats.FileDrop);
            if (dropped.Length == 0) return;

            // The shell's "Preferred DropEffect" value tells a cut from a copy; a missing value,
            // or any first byte other than 2 or 5, ends the paste without attaching anything.
            MemoryStream ms = (MemoryStream)iData.GetData("Preferred DropEffect", true);
            if (ms == null)
                return;
            int val = ms.ReadByte();
            if (val != 2 && val != 5) return;
            // Only the value 2 counts as a move: the originals are then deleted after attaching.
            bool move = (val == 2);

            string[] result = null;
            try
            {
                // While the flag is set, selection changes made below do not run the list's usual
                // handler one by one; the handler is called once at the end instead.
                ignorelstvFiles_SelectedIndexChanged = true;

                // AttachFilesArray returns the paths it attached, and these are matched against
                // each package's DLfilePath.
                result = AttachFilesArray(dropped, move);
                lstvFiles.SelectedItems.Clear();
                lstvFiles.MultiSelect = true;

                foreach (ListViewItem lvi in lstvFiles.Items)
                {
                    if (lvi.Tag == null) continue;
                    FileMetaData fileMD = lvi.Tag as FileMetaData;
                    PackageMetaData myPmd = OperationsMgrSingleton.Instance.Packages.PackagesList[fileMD.packageIndex];
                    // A file is selected only when the path its package's file came from is among
                    // the attached results and that package holds exactly one file, so files that
                    // share a multi-file package stay unselected.
                    if (Array.Find(result, n =>
                        {
                            return n == myPmd.DLfilePath && myPmd.files.Count == 1;
                        }) != null)
                    {
                        timerLstv.Stop();
                        lvi.Selected = true;
                        lvi.EnsureVisible();
                    }
                }
                // After the loop makes its selection, the fallback selection is applied by
                // ensureAtLeastScannedIsSelected.
                ensureAtLeastScannedIsSelected();
            }
            finally
            {
                ignorelstvFiles_SelectedIndexChanged = false;
            }
            // The selection handler runs once, after the flag is cleared, even when the attach
            // throws.
            this.lstvFiles_SelectedIndexChanged(this.lstvFiles, null);
        }
        private void PerformPasteFromClipboard()
        {
            // The flag stops a second paste from starting while one is still running, and the
            // finally block clears it even when the paste fails.
            if (inMiddleOfAtomicGuiOperation) return;
            // Without a license the license dialog opens with its refused-action label, and
            // nothing is pasted.
            if (OperationsMgrSingleton.Instance.GetLicensingType() == InstallationInfo.LicenseTypes.NoLicense)
            {
                frmLicense.ShowActionRefusedLabel = true;
                frmLicense.ShowDialog();
                return;
            }
            this.inMiddleOfAtomicGuiOperation = true;
            try
            {
                // A focused viewer or a visible reorder form inserts pages, a focused file list
                // attaches files, and any other focus also goes down the page-insert path.
                if (workspaceViewer1.Focused || IsReorderPagesFormVisible())
                {
                    this.PerformPasteFromClipboard_ViewerInFocus();
                }
                else if (lstvFiles.Focused)
                {
                    this.PerformPasteFromClipboard_FilesInFocus();
                }
                else
                {
                    this.PerformPasteFromClipboard_ViewerInFocus();
                }
            }
            finally
            {
                this.inMiddleOfAtomicGuiOperation = false;
            }
        }
        private void pasteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            PerformPasteFromClipboard();
        }
        private void pastePressedOnReorderPagesForm()
        {
            // The reorder form's paste goes through the same guards and routing as the menu item;
            // with that form visible, pages go in after its selected thumbnail.
            this.PerformPasteFromClipboard();
        }
        private void copyPressedOnReorderPagesForm(bool isCut)
        {
            // isCut is passed on, so the reorder form's cut and copy share PerformCopyToClipboard.
            PerformCopyToClipboard(isCut);
        }
        #endregion
    }
}
