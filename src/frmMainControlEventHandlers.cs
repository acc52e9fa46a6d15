/*
 * Manages the tag-button frame of the main form: it deletes and renames tags, and builds a chain
 * of nested SplitContainers that each hold one ToolStrip of tag buttons. It adds and removes
 * sections and sizes splitters to fit each section's button count. It also supplies page images to
 * the print document, completion lists for the tags and query text boxes, and enabled states for
 * menus and toolbar buttons. The section strips are kept in tagSectionStrips in top-to-bottom
 * order, alongside the configuration's TagSections list, and each strip's Tag holds its
 * TagSectionMetaData. Handlers that change tags or sections set ConfigurationChanged. The tag
 * context-menu handlers read clickedButton, which must already hold the button being acted on.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using Atalasoft.Imaging;
using Atalasoft.Imaging.WinControls;
using CustomComponents;
using Atalasoft.Imaging.Codec;

namespace ScanNTagApplication
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region Common functions for on- and off- line Tagging
        /// <summary>
        /// Asks whether to also strip the tag from packages. Yes removes it from every package and
        /// from the tags box, No leaves package assignments alone, and Cancel returns before
        /// anything changes. On Yes or No the button and its metadata leave the section and the
        /// tag's reference count drops.
        /// </summary>
        private void cmnuTagsDeleteTag_Click(object sender, EventArgs e)
        {
            ToolStrip strip = clickedButton.GetCurrentParent();
            TagButtonMetaData tagMetaData = clickedButton.Tag as TagButtonMetaData;
            TagSectionMetaData sectionMetaData = (strip.Tag as TagSectionMetaData);
            string msg = string.Format(GRN("DeletingATag"), clickedButton.Text);

            switch (CustomMessageBox(msg, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation))
            {
                case DialogResult.Cancel:
                    return;
                case DialogResult.Yes:
                    OperationsMgrSingleton.Instance.Packages.RemoveTagFromAllPackages(tagMetaData.tagIndex);
                    RemoveTagFromTextBox(actxtTags, clickedButton.Text);
                    break;
                case DialogResult.No:
                    // Don't Remove Tag from Any Packages
                    break;
                default:
                    // A YesNoCancel box is expected to give only the three results handled above,
                    // so any other result throws.
                    throw new Exception("Invalid result from the message box");
            }
            // Removal does not fire the strips' ItemAdded handler, which rebuilds section lists
            // only on additions, so the section's TagButtons list is edited by hand two lines
            // below.
            clickedButton.GetCurrentParent().Items.Remove(clickedButton);
            OperationsMgrSingleton.Instance.Tags.DecreaseRefCount(tagMetaData.tagIndex);
            sectionMetaData.TagButtons.Remove(tagMetaData);
            // The name leaves the query box whatever the answer was, while the tags box loses it
            // only on Yes.
            RemoveTagFromTextBox(actxtQuery, clickedButton.Text);
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
        }

        /// <summary>
        /// Splits the comma-separated text into names, drops the name matching tagName regardless
        /// of case, and writes the rest back. For example, text holding "Invoice" and "receipt"
        /// with tagName "Receipt" is written back holding only "Invoice".
        /// </summary>
        private void RemoveTagFromTextBox(TextBox txtBox, string tagName)
        {
            List<string> comps = stringListFromCommaSeparated(txtBox.Text);
            RemoveCaseInsensitive(comps, tagName);
            txtBox.Text = StringListToCommaSeparatedStringValues(comps);
        }

        private void cmnuTagsRenameTag_Click(object sender, EventArgs e)
        {
            // The new name returned by RenameExistingTag is not needed here, because that method
            // already updates the button text.
            RenameExistingTag((clickedButton.Tag as TagButtonMetaData).tagIndex);
        }

        /// <summary>
        /// Searches every section's button list in order and returns the first button whose
        /// metadata has this tag index. It returns null when no section holds the tag.
        /// </summary>
        private ToolStripButton GuiButtonFromIdx(int tagIdx)
        {
            foreach (TagSectionMetaData sec in OperationsMgrSingleton.Instance.Configuration.GUI.TagsFrame.TagSections)
                foreach (TagButtonMetaData but in sec.TagButtons)
                    if (but.tagIndex == tagIdx)
                        return but.GuiButton as ToolStripButton;
            return null;
        }

        /// <summary>
        /// Returns the new name on success. It returns an empty string when the dialog is
        /// cancelled, the name fails ValidName, or the name belongs to a different tag. Renaming a
        /// tag to the name it already holds passes, because the index lookup returns tagIdx itself.
        /// </summary>
        private string RenameExistingTag(int tagIdx)
        {
            frmInputBox.SetHeaders(GRN("NewTagNameCatpion"), GRN("NewTagNamePrompt"));
            frmInputBox.txtInput.ResetText();
            if (frmInputBox.ShowDialog() != DialogResult.Cancel && ValidName(frmInputBox.GetText(), true))
            {
                if (TagNameExists(frmInputBox.GetText()))
                {
                    // This lookup runs only after TagNameExists succeeded, so the name is expected
                    // to be a key of the list.
                    int conflictingTagIdx = OperationsMgrSingleton.Instance.Tags.TagNameToTagIndexDL[frmInputBox.GetText()];
                    if (conflictingTagIdx != tagIdx)
                    {
                        string msg = string.Format(GRN("CantRenameToExistingTag"), frmInputBox.GetText());
                        CustomMessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return "";
                    }
                }
                // rename the global collection's key
                string tagName = OperationsMgrSingleton.Instance.Tags.TagsList[tagIdx].name;
                OperationsMgrSingleton.Instance.Tags.RenameTag(tagIdx, frmInputBox.GetText());

                // The global name list changes first, then both text boxes, then the button, so
                // every view ends up showing the new name.
                RenameTagInTextBox(actxtTags, tagName, frmInputBox.GetText());
                RenameTagInTextBox(actxtQuery, tagName, frmInputBox.GetText());

                OperationsMgrSingleton.Instance.ConfigurationChanged = true;
                ToolStripButton gui = GuiButtonFromIdx(tagIdx);
                // A tag with no button in any section has nothing to relabel.
                if (gui != null)
                    gui.Text = frmInputBox.GetText();
                return frmInputBox.GetText();
            }
            return "";
        }

        /// <summary>
        /// Adds the new name only if the old one was found, so a box that never held the tag stays
        /// unchanged. The new name is appended at the end: "A, Old, B" becomes A, B and the new
        /// name, in that order.
        /// </summary>
        private void RenameTagInTextBox(TextBox txtBox, string oldTagName, string newName)
        {
            List<string> comps = stringListFromCommaSeparated(txtBox.Text);
            if (RemoveCaseInsensitive(comps, oldTagName))
                comps.Add(newName);
            txtBox.Text = StringListToCommaSeparatedStringValues(comps);
        }
        #endregion
        #region On-line Tagging Event Handlers

        /// <summary>
        /// Builds one section separator. Panel1 is fixed, so when the container grows only Panel2,
        /// which holds the sections below, changes height.
        /// </summary>
        SplitContainer SectionSplitterCreate()
        {
            SplitContainer newSplit = new SplitContainer();

            newSplit.Orientation = Orientation.Horizontal;
            newSplit.BorderStyle = BorderStyle.Fixed3D;
            newSplit.Dock = DockStyle.Fill;
            newSplit.FixedPanel = FixedPanel.Panel1;
            newSplit.Margin = new Padding(0);
            newSplit.BackColor = Color.FromArgb(200, 228, 249);
            // Double-clicking the separator refits the upper panel to the height its buttons need.
            newSplit.DoubleClick += new EventHandler(newSplit_DoubleClick);
            return newSplit;
        }

        void newSplit_DoubleClick(object sender, EventArgs e)
        {
            // Expects Panel1's first control to be the section's ToolStrip, which is where
            // CreateSectionOnPanel and newSectionToolStripMenuItem_Click place it.
            FitSplitterToToolStrip((sender as SplitContainer).Panel1.Controls[0] as ToolStrip);
        }

        /// <summary>
        /// The strip uses flow layout with overflow off, so buttons wrap onto new lines instead of
        /// hiding. Its Tag links it to the section metadata that every handler reads back through
        /// ts.Tag.
        /// </summary>
        ToolStrip StripCreate(TagSectionMetaData sectionMetaData)
        {
            ToolStrip newStrip = new ToolStrip();

            newStrip.AllowItemReorder = true; newStrip.AutoSize = true; newStrip.BackColor = Color.FromArgb(218, 235, 245);
            newStrip.CanOverflow = false; newStrip.ContextMenuStrip = cmnuTags; newStrip.Dock = DockStyle.Fill;
            newStrip.GripStyle = ToolStripGripStyle.Hidden; newStrip.LayoutStyle = ToolStripLayoutStyle.Flow; newStrip.Renderer = customRenderer;
            newStrip.Stretch = false; newStrip.Tag = sectionMetaData; newStrip.TabStop = true;
            return newStrip;
        }

        /// <summary>
        /// Builds the nested chain: for n sections it creates n-1 splitters, each holding section i
        /// in Panel1 and the rest of the chain in Panel2. The last section fills the innermost
        /// Panel2. With three sections, splSections.Panel1 holds splitter A, A.Panel2 holds
        /// splitter B, and B.Panel2 holds the third strip. The list needs at least one section.
        /// </summary>
        private void InitTagSections()
        {
            tagSectionStrips = new List<ToolStrip>();

            // The saved frame width becomes the outer splitter's position before any section is
            // built.
            splSections.SplitterDistance = OperationsMgrSingleton.Instance.Configuration.GUI.TagsFrame.width;
            Panel pan = splSections.Panel1;
            List<TagSectionMetaData> sectionsList = OperationsMgrSingleton.Instance.Configuration.GUI.TagsFrame.TagSections;

            for (int i = 0; i < sectionsList.Count - 1; i++)
            {
                SplitContainer newSplit = SectionSplitterCreate();
                pan.Controls.Add(newSplit);
                CreateSectionOnPanel(newSplit.Panel1, sectionsList[i]);
                pan = newSplit.Panel2;
            }
            CreateSectionOnPanel(pan, sectionsList[sectionsList.Count - 1]);

            // untaggedButton is assigned while buttons are added, by AddTagsToStrip when it meets
            // tag index 0.
            untaggedButton.Enabled = false;

            // Button-derived sizes replace the saved layout only on the first run.
            if (OperationsMgrSingleton.Instance.Configuration.FirstRun)
                AdjustButtonsForScreenResolution();
        }



        /// <summary>
        /// Sets the frame width to two buttons plus 5 pixels; a button width of 110 with a
        /// horizontal margin of 2 gives 229. It then refits every section but the last, which has
        /// no splitter of its own, and saves each height into the configuration. A height of -1 is
        /// saved when a fit fails.
        /// </summary>
        private void AdjustButtonsForScreenResolution()
        {
            splSections.SplitterDistance = (untaggedButton.Width + untaggedButton.Margin.Horizontal) * 2 + 5;
            for (int i = 0; i < tagSectionStrips.Count - 1; i++)
            {
                ToolStrip curSection = tagSectionStrips[i];
                int newSplitterLocation;
                newSplitterLocation = FitSplitterToToolStrip(curSection);
                OperationsMgrSingleton.Instance.Configuration.GUI.TagsFrame.TagSections[i].Height = newSplitterLocation;
            }
        }

        /// <summary>
        /// Computes the height a strip's buttons need and applies it to the splitter that holds the
        /// strip. It returns that height, or -1 when setting it throws. Callers pass strips that
        /// sit in a splitter's Panel1.
        /// </summary>
        private int FitSplitterToToolStrip(ToolStrip ts)
        {

            int numButtons = (ts.Tag as TagSectionMetaData).TagButtons.Count;
            int newSplitterLocation;

            if (numButtons == 0)
            {
                // An empty section still keeps the height of one row of buttons.
                newSplitterLocation = untaggedButton.Bounds.Height + untaggedButton.Margin.Vertical + 5;
            }
            else
            {
                // A worked case: a frame width of 300 and a button width of 110 with a 2-pixel
                // margin give 2 buttons per line, so 5 buttons need 3 lines. A frame narrower
                // than one button still holds one per line.
                int buttonsPerLine = Math.Max(1, splSections.SplitterDistance / (untaggedButton.Width + untaggedButton.Margin.Horizontal));
                // The number of lines is rounded up, and a line is added only for a remainder: 4
                // buttons at 2 per line fill exactly 2 lines. With a button height of 24 and a
                // vertical margin of 2, that gives 2 × 26 + 5 = 57.
                int linesOfButtons = numButtons / buttonsPerLine;
                if (numButtons % buttonsPerLine != 0)
                    linesOfButtons++;
                newSplitterLocation = linesOfButtons * (untaggedButton.Bounds.Height + untaggedButton.Margin.Vertical) + 5;
            }
            // A null result here throws inside the try below, which turns the failure into the -1
            // return.
            SplitContainer parent = ts.Parent.Parent as SplitContainer;
            try
            {
                // SplitterDistance throws when the value is outside what the container's current
                // size allows, so a too-small container also yields -1.
                parent.SplitterDistance = newSplitterLocation;
                return newSplitterLocation;
            }
            catch (Exception) { return -1; }
        }

        /// <summary>
        /// Adds the strip to tagSectionStrips in creation order, so the list's order matches the
        /// sections from top to bottom. ItemAdded is subscribed only after the initial buttons are
        /// added, so filling the strip does not trigger the resync handler or mark the
        /// configuration changed.
        /// </summary>
        private void CreateSectionOnPanel(Panel panel, TagSectionMetaData section)
        {
            ToolStrip newStrip = StripCreate(section);
            panel.Tag = section;
            panel.Controls.Add(newStrip);
            tagSectionStrips.Add(newStrip);
            AddTagsToStrip(newStrip, section.TagButtons);
            newStrip.ItemAdded += new ToolStripItemEventHandler(stripDefault_ItemAdded);
        }

        /// <summary>
        /// Tag index 0 is the untagged button, and its button is captured here for the handlers
        /// that must keep or skip it.
        /// </summary>
        private void AddTagsToStrip(ToolStrip strip, List<TagButtonMetaData> tagButtons)
        {
            foreach (TagButtonMetaData tagMetaData in tagButtons)
            {
                AddTagToStrip(strip, tagMetaData);
                // This check must come after AddTagToStrip, which creates the GuiButton being
                // stored.
                if (tagMetaData.tagIndex == 0)
                    untaggedButton = tagMetaData.GuiButton as ToolStripButton;
            }
        }

        /// <summary>
        /// Creates a fixed-size, text-only toggle button for one tag and links the two objects both
        /// ways: tag.GuiButton points to the button, and the button's Tag points to the metadata.
        /// </summary>
        private void AddTagToStrip(ToolStrip strip, TagButtonMetaData tag)
        {
            ToolStripButton newButton = new ToolStripButton();
            tag.GuiButton = newButton;
            newButton.AutoSize = false;
            newButton.AutoToolTip = false;
            newButton.CheckOnClick = true;
            newButton.CheckState = CheckState.Checked;
            // Setting Checked to false after CheckState leaves the button unchecked, so each
            // button starts unselected.
            newButton.Checked = false;
            newButton.Click += new EventHandler(butTags_Click);
            newButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            newButton.Enabled = true;
            newButton.Overflow = ToolStripItemOverflow.Never;
            // The label comes from the global tag list by index, not from the metadata, so renames
            // made through Tags.RenameTag appear here when a button is built.
            newButton.Text = OperationsMgrSingleton.Instance.Tags.TagsList[tag.tagIndex].name;
            AdjustSizeAndFont(newButton);
            newButton.Tag = tag;
            strip.Items.Add(newButton);
        }

        /// <summary>
        /// Every button gets the same size, measured from one sample string rather than its own
        /// text, so the per-line count in FitSplitterToToolStrip holds for all buttons. The size is
        /// then adjusted by screen size: a screen 700 pixels tall or less removes margins and 2
        /// pixels of height, one 1100 or taller adds a pixel of margin above and below plus 2 of
        /// height, and one 900 or wider adds 6 of width with 1-pixel side margins.
        /// </summary>
        private void AdjustSizeAndFont(ToolStripButton newButton)
        {
            newButton.Font = tabMain.Font;
            string sample = "Invoice-Receipt";
            Size sizeSample = g.MeasureString(sample, newButton.Font).ToSize();
            // A sample measuring 100 by 15 gives a 106 by 23 button. On a 1920 by 1080 screen
            // neither height branch applies and the width branch makes it 112 by 23.
            newButton.Size = new Size(sizeSample.Width + 6, sizeSample.Height + 8);

            Screen screen = Screen.FromControl(this);
            if (screen.Bounds.Height <= 700)
            {
                newButton.Margin = new Padding(0);
                newButton.Size = new Size(newButton.Width, newButton.Height - 2);
            }
            else if (screen.Bounds.Height >= 1100)
            {
                newButton.Margin = new Padding(newButton.Margin.Left, newButton.Margin.Top + 1, newButton.Margin.Right, newButton.Margin.Bottom + 1);
                newButton.Size = new Size(newButton.Width, newButton.Height + 2);
            }
            if (screen.Bounds.Width >= 900)
            {
                newButton.Size = new Size(newButton.Size.Width + 6, newButton.Size.Height);
                newButton.Margin = new Padding(1, newButton.Margin.Top, 1, newButton.Margin.Bottom);
            }
        }

        /// <summary>
        /// Runs whenever an item is added to a section strip after setup. IndexOf returns -1 when
        /// the untagged button is not on the sending strip, so the reorder step is skipped there.
        /// </summary>
        private void stripDefault_ItemAdded(object sender, ToolStripItemEventArgs e)
        {
            // keep the untagged button as first button at the first strip
            if ((sender as ToolStrip).Items.IndexOf(untaggedButton) > 0)
            {
                (sender as ToolStrip).ItemAdded -= new ToolStripItemEventHandler(stripDefault_ItemAdded);
                (sender as ToolStrip).Items.Remove(untaggedButton);
                (sender as ToolStrip).Items.Insert(0, untaggedButton);
                (sender as ToolStrip).ItemAdded += new ToolStripItemEventHandler(stripDefault_ItemAdded);
            }

            // Update configuration with the new state of the collections
            foreach (ToolStrip ts in tagSectionStrips)
            {
                // Remove all the buttons from the TagSection's list
                (ts.Tag as TagSectionMetaData).TagButtons.Clear();
                // add to the section's list the buttons that are in the toolstrip, keep their order
                foreach (ToolStripItem item in ts.Items)
                    (ts.Tag as TagSectionMetaData).TagButtons.Add((item as ToolStripButton).Tag as TagButtonMetaData);
            }
            // The loop above rebuilds every section's TagButtons from its strip's items in display
            // order, so an item moved between strips ends up only in its new section's list.
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
        }

        /// <summary>
        /// Refuses to add a section beyond Constants.MaxNumOfSections. Otherwise it wraps the
        /// current last strip in a new splitter and puts the new section below it. With two
        /// sections, splitter A's Panel2 holds the second strip; afterwards A.Panel2 holds splitter
        /// B, with the second strip in B.Panel1 and the new, empty section in B.Panel2.
        /// </summary>
        private void newSectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (OperationsMgrSingleton.Instance.Configuration.GUI.TagsFrame.TagSections.Count >= Constants.MaxNumOfSections)
            {
                string msg = string.Format(GRN("TooManySections"), Constants.MaxNumOfSections);
                CustomMessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                // Create new section meta data object
                TagSectionMetaData newSectionData = new TagSectionMetaData();
                // Add it to the config
                OperationsMgrSingleton.Instance.Configuration.GUI.TagsFrame.TagSections.Add(newSectionData);

                // Create the separator bar between the old last and the new last sections
                ToolStrip prevLastStrip = tagSectionStrips[tagSectionStrips.Count - 1];

                // The old last strip must leave its panel before the splitter takes its place,
                // since the new splitter is docked to fill that panel.
                Panel panel = prevLastStrip.Parent as Panel;
                panel.Controls.Remove(prevLastStrip);
                SplitContainer newSplit = SectionSplitterCreate();
                panel.Controls.Add(newSplit);
                newSplit.Panel1.Controls.Add(prevLastStrip);
                // The panel Tag is set the way CreateSectionOnPanel sets it, so the moved strip's
                // panel still points to its section.
                newSplit.Panel1.Tag = prevLastStrip.Tag;

                // Create the bottom-most section
                CreateSectionOnPanel(newSplit.Panel2, newSectionData);
                newSplit.SplitterMoved += new SplitterEventHandler(splSection_SplitterMoved);
                splSections.SplitterDistance += 5;
                // Refits every section above the new last one, now that the previous last section
                // has its own splitter.
                autosizeSectionToolStripMenuItem_Click(null, null);
                OperationsMgrSingleton.Instance.ConfigurationChanged = true;
            }
        }

        /// <summary>
        /// Finds the strip through the context menu's SourceControl. A non-empty strip needs
        /// confirmation first, and all its tags are removed. If the strip holds the untagged
        /// button, the section itself stays.
        /// </summary>
        private void deleteSectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStrip toolStripToDelete = (((sender as ToolStripDropDownItem).Owner as ContextMenuStrip).SourceControl as ToolStrip);

            if (toolStripToDelete.Items.Count > 0) // need to prompt the user first
            {
                string msg = GRN("DeleteNonEmptySection");
                if (CustomMessageBox(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    if (!RemoveAllTags(toolStripToDelete))
                    {
                        OperationsMgrSingleton.Instance.ConfigurationChanged = true;
                        CheckUntaggedByTagsTextbox();
                        return; // the section holds the untagged button, so it is kept
                    }
                }
                else // user pressed No
                    return; // delete operation canceled, return to normal life
            }

            // For a strip in Panel1 of its splitter, this is the splitter that is collapsed below.
            // For the last strip it is the splitter whose Panel2 the strip fills.
            SplitContainer tagStripContainer = (toolStripToDelete.Parent.Parent) as SplitContainer;
            TagSectionMetaData tSMDToDelete = toolStripToDelete.Tag as TagSectionMetaData;
            OperationsMgrSingleton.Instance.Configuration.GUI.TagsFrame.TagSections.Remove(tSMDToDelete);

            // Deleting the last section: its splitter's Panel1 holds the strip above, which moves
            // up into the panel that held the splitter. With sections S1, S2 and S3, deleting S3
            // removes splitter B and puts S2 straight into A.Panel2.
            if (toolStripToDelete == tagSectionStrips[tagSectionStrips.Count - 1]) // delete the last toolstrip
            {
                // the new owner of the last toolstrip is the bottom panel
                Panel bottomPanel = tagStripContainer.Parent as Panel;
                bottomPanel.Controls.Remove(tagStripContainer);
                bottomPanel.Controls.Add(tagSectionStrips[tagSectionStrips.Count - 2]);
                bottomPanel.Tag = tagSectionStrips[tagSectionStrips.Count - 2].Tag;
            }
            else // delete a section not in the bottom most position
            {
                // Transfer the contents of the second panel from the splitter TO -> the spiltters' parent
                if (tagStripContainer.Panel2.Controls[0] is ToolStrip)
                {
                    // The second panel contains a toolstrip
                    ToolStrip toolStripToTakeUp = tagStripContainer.Panel2.Controls[0] as ToolStrip;
                    Panel bottomPanel = tagStripContainer.Parent as Panel;
                    bottomPanel.Controls.Remove(tagStripContainer);
                    bottomPanel.Controls.Add(toolStripToTakeUp);
                    bottomPanel.Tag = toolStripToTakeUp.Tag;
                }
                else
                {
                    // the second panel contains another splitter
                    SplitContainer tagStripContainerDown = (tagStripContainer.Panel2.Controls[0]) as SplitContainer;
                    Panel bottomPanel = tagStripContainer.Parent as Panel;
                    bottomPanel.Controls.Remove(tagStripContainer);
                    bottomPanel.Controls.Add(tagStripContainerDown);
                    bottomPanel.Tag = tagStripContainerDown.Tag;
                }
            }
            // The strip is dropped from tagSectionStrips only after the branches above, because
            // the last-section branch reads the entry before it by index.
            tagSectionStrips.Remove(toolStripToDelete);
            CheckUntaggedByTagsTextbox();
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
        }

        /// <summary>
        /// Returns false when the strip holds the untagged button, which stays on the strip;
        /// otherwise it returns true, including for an empty strip. Each other tag is removed from
        /// packages, text boxes and its section, and loses a reference count.
        /// </summary>
        private bool RemoveAllTags(ToolStrip delStrip)
        {
            List<ToolStripButton> toRemove = new List<ToolStripButton>();
            bool untaggedRemoved = true;
            foreach (ToolStripItem item in delStrip.Items)
            {
                TagButtonMetaData tagMetaData = item.Tag as TagButtonMetaData;
                if (item == untaggedButton)
                {
                    untaggedRemoved = false;
                    continue;
                }
                OperationsMgrSingleton.Instance.Packages.RemoveTagFromAllPackages(tagMetaData.tagIndex);
                OperationsMgrSingleton.Instance.Tags.DecreaseRefCount(tagMetaData.tagIndex);
                (delStrip.Tag as TagSectionMetaData).TagButtons.Remove(tagMetaData);

                // remove names from texbox
                RemoveTagFromTextBox(actxtQuery, (tagMetaData.GuiButton as ToolStripButton).Text);
                RemoveTagFromTextBox(actxtTags, (tagMetaData.GuiButton as ToolStripButton).Text);

                // Buttons are only collected during the loop and removed afterwards, because
                // removing items from the collection being enumerated would break the foreach.
                toRemove.Add(item as ToolStripButton);
            }

            foreach (ToolStripButton but in toRemove)
                delStrip.Items.Remove(but);
            return untaggedRemoved;
        }

        /// <summary>
        /// Saves each non-last section's splitter position as its Height. The last section has no
        /// splitter of its own.
        /// </summary>
        private void splSection_SplitterMoved(object sender, SplitterEventArgs e)
        {
            foreach (ToolStrip ts in tagSectionStrips)
                if (ts != tagSectionStrips[tagSectionStrips.Count - 1])
                    (ts.Tag as TagSectionMetaData).Height = (ts.Parent.Parent as SplitContainer).SplitterDistance;
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
        }

        /// <summary>
        /// Refits sections from top to bottom, skipping the last one. It stops at the first fit
        /// that fails, leaving the sections below at their current heights.
        /// </summary>
        private void autosizeSectionToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            SnapSplitterLocation();
            for (int i = 0; i < tagSectionStrips.Count - 1; i++)
            {
                ToolStrip curStrip = tagSectionStrips[i];
                if (FitSplitterToToolStrip(curStrip) < 0)
                    break;
            }
        }
        #endregion
        #region Printing

        /// <summary>
        /// Supplies one image per call and sets HasMorePages. With the range From 3 To 5,
        /// ImageIndex 0 becomes page index 2 and lastPageIdx is 4. Calls continue while the index
        /// is below 4, so three pages print. A CurrentPage range always yields one page.
        /// </summary>
        private void imagePrintDocument1_GetImage(object sender, PrintImageEventArgs args)
        {
            AtalaFileStream fileStream = null;
            int pageIdx = args.ImageIndex;

            // For a CurrentPage range the displayed page is printed whatever index the print
            // document asks for; a From/To range counts from its first page.
            if (printDialog1.PrinterSettings.PrintRange == PrintRange.CurrentPage)
                pageIdx = displayedImageInfo.displayedPage;
            else if (printDialog1.PrinterSettings.PrintRange == PrintRange.SomePages)
                pageIdx += printDialog1.PrinterSettings.FromPage - 1;
            // A range other than SomePages runs to the document's last page, pagesCount - 1.
            int lastPageIdx = printDialog1.PrinterSettings.PrintRange == PrintRange.SomePages ?
                printDialog1.PrinterSettings.ToPage - 1 : displayedImageInfo.pagesCount - 1;

            try
            {
                // Pages other than the displayed one are decoded from the file. The displayed page
                // comes from the viewer.
                if (displayedImageInfo.displayedPage != pageIdx)
                {
                    fileStream = new AtalaFileStream(displayedImageInfo.filePath, FileMode.Open, FileAccess.Read);
                    AtalaImage img = new AtalaImage(fileStream, pageIdx, null);
                    fileStream.Close();
                    args.Image = img;
                }
                else //printing the currently displayed page - print the workspace viewer's image to prevent opening the file again 
                {
                    args.Image = workspaceViewer1.Image;
                }
            }
            finally //stream is a resource that must be closed
            {
                if (fileStream != null)
                    fileStream.Close();
            }

            args.HasMorePages = pageIdx < lastPageIdx &&
                (printDialog1.PrinterSettings.PrintRange != PrintRange.CurrentPage);
        }

        private void PrintFile(object sender, EventArgs e)
        {
            // The flag blocks a second print or another atomic GUI operation from starting while
            // this one runs. The finally clears it even when the dialog or printing throws.
            if (inMiddleOfAtomicGuiOperation) return;
            inMiddleOfAtomicGuiOperation = true;
            try
            {
                // The page range is limited to 1 through pagesCount, and choosing specific pages
                // is offered only for a document with more than one page.
                printDialog1.AllowSomePages = displayedImageInfo.pagesCount > 1;
                printDialog1.PrinterSettings.FromPage = 1;
                printDialog1.PrinterSettings.ToPage = displayedImageInfo.pagesCount;
                printDialog1.PrinterSettings.MinimumPage = 1;
                printDialog1.PrinterSettings.MaximumPage = displayedImageInfo.pagesCount;

                DialogResult res = printDialog1.ShowDialog(this);
                if (res == DialogResult.OK)
                {
                    imagePrintDocument1.ScaleMode = PrintScaleMode.ToCropOnPaper;
                    imagePrintDocument1.Print();
                }
            }
            finally { inMiddleOfAtomicGuiOperation = false; }
        }

        private void mnuFilePrint_Click(object sender, EventArgs e)
        {
            PrintFile(sender, e);
        }
        #endregion
        #region Autocompletion


        /// <summary>
        /// Replaces the list with names from the tag index list. One more completion than
        /// MaxCompletions is requested. Inactive records and the "Not Tagged" name, compared
        /// regardless of case, are left out, so fewer than requested may be returned.
        /// </summary>
        public void actxtTags_CompletionEventHandler(object sender, string prefix, List<string> completions)
        {
            completions.Clear();
            List<SNTKeyValuePair<string, int>> dslResults = new List<SNTKeyValuePair<string, int>>();
            OperationsMgrSingleton.Instance.Tags.TagNameToTagIndexDL.GetCompletions(prefix, actxtTags.MaxCompletions + 1, dslResults);

            foreach (SNTKeyValuePair<string, int> item in dslResults)
                if (item.activeRecord && (item.Key.ToLower() != "Not Tagged".ToLower()))
                    completions.Add(item.Key);
        }



        /// <summary>
        /// Merges completions from file names, package names and tag names, each queried with
        /// MaxCompletions + 1. Entries are added whatever their activeRecord flag. The incoming
        /// list is not cleared first, and duplicates are removed only after all three sources are
        /// added.
        /// </summary>
        private void actxtQuery_CompletionEventHandler(object sender, string prefix, List<string> completions)
        {
            List<SNTKeyValuePair<string, int>> dslResults = new List<SNTKeyValuePair<string, int>>();
            OperationsMgrSingleton.Instance.Packages.FileNameToFileIndexDSL.GetCompletions(prefix, (sender as ACTextBox).MaxCompletions + 1, dslResults);
            AddCompletionsToList(completions, dslResults);
            // The shared results list is emptied between queries so each source's entries are
            // added once.
            dslResults.Clear();
            OperationsMgrSingleton.Instance.Packages.PackageNameToPackageIndexDSL.GetCompletions(prefix, (sender as ACTextBox).MaxCompletions + 1, dslResults);
            AddCompletionsToList(completions, dslResults);
            dslResults.Clear();
            OperationsMgrSingleton.Instance.Tags.TagNameToTagIndexDL.GetCompletions(prefix, (sender as ACTextBox).MaxCompletions + 1, dslResults);
            AddCompletionsToList(completions, dslResults);

            RemoveDuplicates(completions);
            completions.Sort();
        }

        private static void AddCompletionsToList(List<string> completions, List<SNTKeyValuePair<string, int>> comps)
        {
            foreach (SNTKeyValuePair<string, int> item in comps)
                completions.Add(item.Key);
        }

        /// <summary>
        /// Lowercases and sorts a copy. Each equal neighbouring pair in the copy removes one
        /// case-insensitive match from the list, so a name appearing k times loses k - 1 copies.
        /// For "Tax", "tax" and "Bill", the sorted copy is bill, tax, tax; one pair matches and the
        /// first "Tax" is removed, leaving "tax" and "Bill".
        /// </summary>
        private void RemoveDuplicates(List<string> list)
        {
            List<string> SortedList = new List<string>();
            foreach (string item in list)
                SortedList.Add(item.ToLower());
            SortedList.Sort();
            // The sorted copy never shrinks, so its indices stay valid while the original list
            // loses items.
            for (int idx = list.Count - 2; idx >= 0; idx--)
                if (SortedList[idx] == SortedList[idx + 1])
                    RemoveOnceInsensitive(list, SortedList[idx]);
        }

        /// <summary>
        /// Removes only the first case-insensitive match. A name with no match leaves the list
        /// unchanged.
        /// </summary>
        private void RemoveOnceInsensitive(List<string> list, string removedItem)
        {
            int idx = -1;
            for (int i = 0; i < list.Count; i++)
                if (list[i].ToLower() == removedItem.ToLower())
                {
                    idx = i;
                    break;
                }
            if (idx != -1)
                list.RemoveAt(idx);
        }
        #endregion

        /// <summary>
        /// Derives enabled states from the file selection, the selected tab and the viewer. Many
        /// menu items copy the state of context-menu items or toolbar buttons, so those sources
        /// must be set before the items that read them, both earlier in this method and before it
        /// is called.
        /// </summary>
        private void UpdateMenuItemsEnability()
        {
            // Long Booleans for easier maintainablity

            //Enable and Disable buttons and menu

            bool oneFileSelected = (lstvFiles.SelectedItems.Count == 1);
            // The short-circuit keeps SelectedIndices[0] from being read unless exactly one item
            // is selected. The topmost case is the first row when that row has no Tag.
            bool selectedItemIsTopMost = oneFileSelected &&
                ((lstvFiles.SelectedIndices[0] == 0) && (lstvFiles.Items[0].Tag == null));
            bool isScannedSelectedInLstVFiles = OnlyScannedIsSelectedInListView();
            bool isTiffFileSelectedInLstVFiles = OnlyTiffFileIsSelectedInListView();
            bool isAnyFileDisplayed = (workspaceViewer1.Images.Current != null);
            bool workSpaceIsInFocus = (tabMain.SelectedIndex == Constants.ScanTabIdx);

            bool isCurrentPackageHasFiles = DoesCurrentPackageContainsNoneEmptyFiles();
            bool isSelectedFileHasFiles = DoesSelectedFileContainsNoneEmptyFiles();


            // File menu enability + context menu in thumbnails view
            cmnuFileOpen.Enabled = oneFileSelected && !selectedItemIsTopMost;
            cmnuFileRename.Enabled = oneFileSelected && !isScannedSelectedInLstVFiles;
            cmnuFileDelete.Enabled = isSelectedFileHasFiles;
            cmnuFileSaveAsAttachment.Enabled = isScannedSelectedInLstVFiles && !selectedItemIsTopMost;
            cmnuFileSplitIntoPackages.Enabled = isTiffFileSelectedInLstVFiles && !selectedItemIsTopMost;
            cmnuFileDuplicate.Enabled = cmnuFileDelete.Enabled;

            cmnuExportSelectedFiles.Enabled = isSelectedFileHasFiles;
            cmnuExportSelectedFilesTif.Enabled = cmnuExportSelectedFiles.Enabled;
            cmnuExportPackage.Enabled = isCurrentPackageHasFiles;
            cmnuExportPackageTif.Enabled = cmnuExportPackage.Enabled;

            cmnuSendSelectedFiles.Enabled = cmnuExportSelectedFiles.Enabled;
            cmnuSendPackage.Enabled = cmnuExportPackage.Enabled;
            cmnuFileExport.Enabled = cmnuExportPackage.Enabled || cmnuExportSelectedFiles.Enabled;
            cmnuFileSend.Enabled = cmnuSendPackage.Enabled || cmnuSendSelectedFiles.Enabled;

            // File + File number in second tool strip 
            cmnuFileLocate.Enabled = cmnuFileOpen.Enabled;

            // Scan-N-Tag menu and context menu in results view and tools menu
            mnuToolsScan.Enabled = true;
            mnuScan.Enabled = butScan.Enabled;
            mnuImportFiles.Enabled = butImportFiles.Enabled;
            mnuAttachFiles.Enabled = butFileAttach.Enabled;
            mnuFileNewPackage.Enabled = butNewPackage.Enabled;

            //  Delete package is blocked when the workspace is in front
            //  or when in Thubnails view in back (lstvResults in front) 
            //  and no package is selected.
            mnuFileDeletePackage.Enabled =
                ((workSpaceIsInFocus && (scanTabState == Constants.ScanTabState.ExistingPackage)) ||
                    (!workSpaceIsInFocus && !thumbnailViewInFront && (lstvResults.SelectedItems.Count > 0)));

            mnuExportSelectedFiles.Enabled = cmnuExportSelectedFiles.Enabled;
            mnuExportSelectedFilesTif.Enabled = mnuExportSelectedFiles.Enabled;
            mnuExportPackage.Enabled = cmnuExportPackage.Enabled;
            mnuExportPackageTif.Enabled = mnuExportPackage.Enabled;

            mnuSendSelectedFiles.Enabled = mnuExportSelectedFiles.Enabled;
            mnuSendPackage.Enabled = mnuExportPackage.Enabled;
            exportToolStripMenuItem.Enabled = (workSpaceIsInFocus && cmnuFileExport.Enabled);
            sendToolStripMenuItem.Enabled = (workSpaceIsInFocus && cmnuFileSend.Enabled);

            // work space is in focus => these menu items are also enabled
            mnuPrint.Enabled = workSpaceIsInFocus && butPrintFile.Enabled;
            mnuToolsScanTimedScan.Enabled = workSpaceIsInFocus && butScan.Enabled;

            mnuToolsScanReorderPages.Enabled = workSpaceIsInFocus && isTiffFileSelectedInLstVFiles;

            // file menu
            filesOfPackageToolStripMenuItem.Enabled = workSpaceIsInFocus;

            //View menu
            mnuFitWidth.Enabled = workSpaceIsInFocus && isAnyFileDisplayed;
            mnuFitHeight.Enabled = workSpaceIsInFocus && isAnyFileDisplayed;
            mnuFitBest.Enabled = workSpaceIsInFocus && isAnyFileDisplayed;
            mnuZoom100.Enabled = workSpaceIsInFocus && isAnyFileDisplayed;

            nextFileToolStripMenuItem.Enabled = workSpaceIsInFocus;
            prevFileToolStripMenuItem.Enabled = nextFileToolStripMenuItem.Enabled;

            //Edit menu
            mnuUndoToolStripMenuItem.Enabled = workspaceViewer1.Undos.Count > 0;

            //Context menu in Results screen
            cmnuPackageOpen.Enabled = lstvResults.SelectedIndices.Count == 1;
            cmnuPackageRename.Enabled = cmnuPackageOpen.Enabled;
            cmnuPackageDelete.Enabled = !thumbnailViewInFront && (lstvResults.SelectedIndices.Count > 0);

            // Tab main tool strip
            // File menu tools strip
            butFileDelete.Enabled = cmnuFileDelete.Enabled;
            butFileOpen.Enabled = cmnuFileOpen.Enabled;
            butFileRename.Enabled = cmnuFileRename.Enabled;
            butFileExport.Enabled = cmnuExportSelectedFiles.Enabled;
            butFileSend.Enabled = cmnuSendSelectedFiles.Enabled;
            butFileLocate.Enabled = cmnuFileLocate.Enabled;

            // Scan menu 
            // buttons are enabled only when image viewer is in front
            mnuDeletePage.Enabled = workSpaceIsInFocus && butDeletePage.Enabled;
            mnuFirstPage.Enabled = workSpaceIsInFocus && butFirstPage.Enabled;
            mnuFlipPage.Enabled = workSpaceIsInFocus && butFlipPage.Enabled;
            mnuLastPage.Enabled = workSpaceIsInFocus && butLastPage.Enabled;
            mnuNextPage.Enabled = workSpaceIsInFocus && butNextPage.Enabled;
            mnuPrevPage.Enabled = workSpaceIsInFocus && butPrevPage.Enabled;
            mnuRotateClockwise.Enabled = workSpaceIsInFocus && butRotateCW.Enabled;
            mnuRotateCounterClockwise.Enabled = workSpaceIsInFocus && butRotateCCW.Enabled;
            // Zoom menu 
            mnuZoomIn.Enabled = workSpaceIsInFocus && butZoomIn.Enabled;
            mnuZoomOut.Enabled = workSpaceIsInFocus && butZoomOut.Enabled;
            // + Tools
            mnuToolsScanReorderPages.Enabled = workSpaceIsInFocus && butReorderPages.Enabled;
        }

        /// <summary>
        /// Puts the viewer into its new-package state: scanning is on, importing is on only when
        /// just the scanned item is selected, paste stays available, and page, zoom, rotate, print
        /// and selection actions are off.
        /// </summary>
        private void EnableDisableViewerButtonsNewPackageState()
        {
            bool onlyScannedSelected = OnlyScannedIsSelectedInListView();

            butScan.Enabled = true;
            butImportFiles.Enabled = onlyScannedSelected;

            SetZoomInEnability(false);
            SetZoomOutEnability(false);

            SetNextPageEnability(false);
            SetPrevPageEnability(false);

            SetRotateCWEnability(false);
            SetRotateCCWEnability(false);

            SetFlipEnability(false);

            SetDeletePageEnability(false);
            SetPrintEnability(false);
            SetSelectAreaEnability(false);
            SetCopyCutPasteEnability(false, false, true);
            SetReorderPagesEnability(false);

            butLastPage.Enabled = false;
            butFirstPage.Enabled = false;
            butSelectArea.Checked = false;
            butNewPackage.Enabled = false;
            SetZoomComboEnability(false);
        }

        private void SetReorderPagesEnability(bool enabled)
        {
            butReorderPages.Enabled = enabled;
            reorderPagesToolStripMenuItem.Enabled = enabled;
        }

        private void SetSelectAreaEnability(bool enabled)
        {
            butSelectArea.Enabled = enabled;
            selectAreaToolStripMenuItem.Enabled = enabled;
            mnuSelectAreaToolStripMenuItem.Enabled = enabled;
        }

        /// <summary>
        /// Keeps each action's toolbar, menu and context-menu items in step. The clipboard submenu
        /// stays enabled while any one of the three actions is.
        /// </summary>
        private void SetCopyCutPasteEnability(bool copyEnabled, bool cutEnabled, bool pasteEnabled)
        {
            mnuCopyToolStripMenuItem.Enabled = copyEnabled;
            copyToolStripMenuItem.Enabled = copyEnabled;
            cmnuFileCopy.Enabled = copyEnabled;

            mnuCutToolStripMenuItem.Enabled = cutEnabled;
            cutToolStripMenuItem.Enabled = cutEnabled;
            cmnuFileCut.Enabled = cutEnabled;

            mnuPasteToolStripMenuItem.Enabled = pasteEnabled;
            pasteToolStripMenuItem.Enabled = pasteEnabled;
            cmnuFilePaste.Enabled = pasteEnabled;

            cmnuFileClipboard.Enabled = copyEnabled || cutEnabled || pasteEnabled;
        }

        private void SetPrintEnability(bool enabled)
        {
            butPrintFile.Enabled = enabled;
            printToolStripMenuItem.Enabled = enabled;
        }

        private void SetFlipEnability(bool enabled)
        {
            butFlipPage.Enabled = enabled;
            flipToolStripMenuItem.Enabled = enabled;
        }

        private void SetZoomComboEnability(bool Enabled)
        {
            cboZoom.Enabled = Enabled;
            fitToHeightToolStripMenuItem.Enabled = Enabled;
            fitToWidthToolStripMenuItem.Enabled = Enabled;
        }

        private void SetRotateCCWEnability(bool Enabled)
        {
            butRotateCCW.Enabled = Enabled;
            rotateCounterClockwiseToolStripMenuItem.Enabled = Enabled;
        }

    }
}
