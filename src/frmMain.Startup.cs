/*
 * Runs the main window's startup and several of its interactive handlers. frmMain_Load restores
 * the layout, checks the license, starts the configuration save timer and applies renderers and
 * menu checks. frmMain_Shown then migrates old configurations, handles the first run of a new
 * version and opens a package. The other handlers cover license-gated file import, the keywords
 * dialog, per-page zoom and scroll memory, crop and undo written back into the TIFF, the date
 * filter controls, and drag and drop. They share state through OperationsMgrSingleton
 * (configuration, packages, tags) and through form fields such as scanTabState, displayedImageInfo
 * and the selected item in lstvFiles.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Runtime;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;
using Atalasoft.Imaging;
using Atalasoft.Imaging.ImageProcessing;
using Atalasoft.Imaging.WinControls;
using Atalasoft.Imaging.Codec.Tiff;
using Atalasoft.Imaging.Codec.Pdf;

using CustomComponents;
using TagsRenderer;
using CustomProfRenderer;
using Atalasoft.Imaging.Codec;
using System.Web;
using Microsoft.VisualBasic;
using System.Runtime.Remoting;
using System.Runtime.ConstrainedExecution;
using System.Management;
using System.IO.Compression;

namespace ScanNTagApplication
{
public partial class frmMain : Form
{
    /// <summary>
    /// Import is refused while inMiddleOfAtomicGuiOperation is set. Without a license it shows the
    /// license dialog with its refusal label. Otherwise it shows the buy or feedback form first,
    /// then the shared open-file dialog, and passes the chosen files to ImportFilesArray.
    /// </summary>
    private void butImportFiles_Click(object sender, EventArgs e)
    {
        // A click during an atomic GUI operation is dropped silently, with no message and no
        // dialog.
        if (inMiddleOfAtomicGuiOperation == true) return;

        if (OperationsMgrSingleton.Instance.GetLicensingType() == InstallationInfo.LicenseTypes.NoLicense)
        {
            frmLicense.ShowActionRefusedLabel = true;
            frmLicense.ShowDialog();
        }
        else
        {
            ShowBuyFormOrFeedbackForm();
            // ofdAttachFiles is shared with other actions. Its title is saved here and restored
            // after the dialog closes, so the import title does not leak into later uses.
            string titleOfNextOpenFileDialog = ofdAttachFiles.Title;
            ofdAttachFiles.Title = GRN("ImportTitle");
            if (ofdAttachFiles.ShowDialog() == DialogResult.OK)
            {
                // FileNames carries every selected path; the second argument is passed as false,
                // the same as in the drag-and-drop import.
                ImportFilesArray(ofdAttachFiles.FileNames, false);
            }
            ofdAttachFiles.Title = titleOfNextOpenFileDialog;
        }
    }
    // ------------------------------------------------------------------------------------------------- 
    private void stripDefault_LayoutCompleted(object sender, EventArgs e)
    {
        // call this when the layout is completed to get the default height of the li
        (((sender as ToolStrip).Parent as SplitterPanel).Parent as SplitContainer).Panel1MinSize = (sender as ToolStrip).Height;
    }
    // This function creates a dravaVex.xml file in the Program Files folder
    void CheckFor42TagsXMLAtProgramFilesFolder()
    {
        // The existence check looks for dravaVex.xml under Constants.ExePath. The writer is handed
        // ConstantsSignleton.Instance.DataAndConfigurationRoot, so where the file is written is
        // decided inside Write42TagsXMLAtProgramFilesFolder.
        string path = Constants.ExePath + "\\dravaVex.xml";

        // Returning when the file exists means a repeated call never rewrites it.
        if (System.IO.File.Exists(path)) return;

        OperationsMgrSingleton.Instance.Write42TagsXMLAtProgramFilesFolder(ConstantsSignleton.Instance.DataAndConfigurationRoot);
    }
    /// <summary>
    /// frmMain_Shown calls this when the stored AppVersion differs from Application.ProductVersion;
    /// here it performs only the XML check.
    /// </summary>
    void FirstRunForThisApplicationVersion()
    {
        CheckFor42TagsXMLAtProgramFilesFolder();
    }
    void ConvertPackagePrefixToCollection()
    {
        // The conversion runs on a worker thread while the UI thread waits in the modal
        // frmLongOperation dialog. SaveAll runs only after ShowDialog returns.
        Thread t = new Thread(() =>
            {
                ConvertFilePrefixesFromPkgToCol();
            });
        t.Start();
        // The header must be set before ShowDialog so the dialog opens with the conversion text.
        frmLongOperation.Header=GRN("ConvertingPackageToCollection");
        frmLongOperation.ShowDialog();
        // comit transaction
        OperationsMgrSingleton.Instance.SaveAll();
    }

    /// <summary>
    /// Shown fires after Load, once the window is first displayed. The order is: migrate an old
    /// configuration, check for updates, show the demo panel if asked, run first-run-of-version
    /// work, then open the first-run package or start a new one, and finally activate the window.
    /// </summary>
    private void frmMain_Shown(object sender, EventArgs e)
    {
        // A configuration version below FirstCollectionConfigurationVersion triggers the prefix
        // conversion. It finishes before any package is opened further down in this method.
        if (OperationsMgrSingleton.Instance.Configuration.ConfigurationVersion < Constants.FirstCollectionConfigurationVersion)
        {
            ConvertPackagePrefixToCollection();
        }

        CheckForUpdatesIfNeeded();

        StartupLoggerSignleton.Instance.WriteLine("<frmMain_Shown> before StartNewScanSession");
        StartupLoggerSignleton.Instance.WriteLine("<frmMain_Shown> after StartNewScanSession");

        // BringToFront places the demo panel above any controls that overlap it.
        if (OperationsMgrSingleton.Instance.Configuration.ShowWatchDemo)
        {
            pnlWatchVideo.Visible = true;
            pnlWatchVideo.BringToFront();
        }

        // This is a plain string comparison, so any difference counts, for example a stored "1.0"
        // against a product version "1.1", and so does a downgrade.
        if (OperationsMgrSingleton.Instance.Configuration.AppVersion != Application.ProductVersion)
        {
            FirstRunForThisApplicationVersion();
        }

        // On the very first run a page is opened in the default browser, and then a package whose
        // name comes from the FirstRunOpenPackageName resource is looked up.
        if (OperationsMgrSingleton.Instance.Configuration.FirstRun == true)
        {
            try
            {
                // Any exception from Process.Start is swallowed so that startup continues even if
                // no page can be opened.
                System.Diagnostics.Process.Start("http://www.scanandtag.example/installation_done.htm");
            }
            catch (Exception)
            {
                /*maby don't have a browser installed*/
            }

            string packageName = GRN("FirstRunOpenPackageName");

            // One name can map to several packages. GetKeyValues fills the list with their
            // indices, and only the first is opened, by its ID. With no match a new package is
            // started instead.
            List<int> matchesByName = new List<int>();
            OperationsMgrSingleton.Instance.Packages.PackageNameToPackageIndexDSL.GetKeyValues(packageName, matchesByName);
            if (matchesByName.Count > 0)
                OpenPackage(OperationsMgrSingleton.Instance.Packages.PackagesList[matchesByName[0]].ID);
            else
                NewPackage();
        }
        else
            NewPackage();
        // Activate brings the main window back to the front, for example after a browser window
        // took focus.
        this.Activate();
        StartupLoggerSignleton.Instance.WriteLine("<frmMain_Shown> end of function");
    }
    // ------------------------------------------------------------------------------------------------- 
    private void frmMain_Load(object sender, System.EventArgs e)
    {
        // Load runs before the window is displayed. It wires the TWAIN manager to this form,
        // selects the scan tab, restores tag section heights, runs the license checks, starts the
        // save timer, applies fonts and renderers, and sets the language checks.
        StartupLoggerSignleton.Instance.WriteLine("<frmMain_Load> start");
        // The singleton manager receives this form as its parentWindow for the TWAIN work it
        // performs.
        twainMgr = TWAINMgrSingleton.Instance;
        twainMgr.parentWindow = this;

        // Whatever tab the designer selected, the window always starts on the scan tab.
        tabMain.SelectedIndex = Constants.ScanTabIdx;

        StartupLoggerSignleton.Instance.WriteLine("<frmMain_Load> Phase 1");
        // Restore tag sections sizes
        foreach (ToolStrip strip in tagSectionStrips)
        {
            // The last strip in tagSectionStrips is skipped: its splitter distance is not restored
            // and no SplitterMoved handler is attached for it.
            if (strip == tagSectionStrips[tagSectionStrips.Count - 1])
                continue;
            // An InvalidOperationException from setting the distance is swallowed, leaving that
            // splitter as it was. The handler is attached after the assignment, so restoring a
            // height does not itself raise splSection_SplitterMoved.
            try
            {
                (strip.Parent.Parent as SplitContainer).SplitterDistance = (strip.Tag as TagSectionMetaData).Height;
            }
            catch (InvalidOperationException)
            {
                //do nothing!! i put this just so i could put a breakpoint there
            }
            (strip.Parent.Parent as SplitContainer).SplitterMoved += new SplitterEventHandler(splSection_SplitterMoved);
        }

        InitFilePanel();
        ResolutionAdjustments();
        StartupLoggerSignleton.Instance.WriteLine("<frmMain_Load> Phase 2");
        {
            // A non-full license shows the license dialog in three cases: no license at all, the
            // first start with 15 or fewer trial days left, and every start once 9 or fewer
            // remain. For example, at 12 days with LicensingWarnedOnce false the dialog is shown
            // and the flag is set; at 11 days it is skipped; from 9 days on it appears every time.
            InstallationInfo i = OperationsMgrSingleton.Instance.Packages.InstallationInfo;
            if (i.LicenseType != InstallationInfo.LicenseTypes.FullLicense)
            {
                if (i.LicenseType == InstallationInfo.LicenseTypes.NoLicense
                    || (i.LicensingWarnedOnce == false && i.TrialLeftDays <= 15)
                    || i.TrialLeftDays <= 9)
                {
                    // The flag is set before the dialog opens, so the 15-day warning is shown only
                    // once, as far as this flag is persisted.
                    i.LicensingWarnedOnce = true;
                    frmLicense.ShowDialog();
                }
            }
        }

        // A full license hides both the activation item and the order item from the Help menu.
        if (OperationsMgrSingleton.Instance.Packages.InstallationInfo.LicenseType == InstallationInfo.LicenseTypes.FullLicense)
        {
            mnuHelpActivate.Visible = false;
            mnuHelpOrderFullVersion.Visible = false;
        }

        // The interval comes from Constants.ConfigurationCheckSaveFrequency. Enabling the timer
        // here starts the periodic configuration checks only once the form has loaded.
        timerSaveConfiguration.Interval = Constants.ConfigurationCheckSaveFrequency;
        timerSaveConfiguration.Enabled = true;

        // load custom renderers
        txtPage.Font = tabMain.Font;    // set the same font as the workspace tabs
        cboZoom.Font = tabMain.Font;    // set the same font as the workspace tabs
        lblMatches.Font = tabMain.Font;
        butNewPackage.Font = tabMain.Font;
        CustomProfRenderer.CustomProfRenderer customRenderer = new CustomProfRenderer.CustomProfRenderer(new BlueColorTable());
        stripMain.Renderer = customRenderer;
        // The matches and packages strips use the stock professional renderer, with the same
        // BlueColorTable as the main strip.
        stripMatches.Renderer = new ToolStripProfessionalRenderer(new BlueColorTable());
        stripPackages.Renderer = new ToolStripProfessionalRenderer(new BlueColorTable());

        // The buttons are adjusted only when the primary screen size differs from the
        // ScreenResolution saved in the configuration.
        if (Screen.PrimaryScreen.Bounds.Size != OperationsMgrSingleton.Instance.Configuration.ScreenResolution)
            AdjustButtonsForScreenResolution();

        // localize
        LocalizationCode();

        StartupLoggerSignleton.Instance.WriteLine("<frmMain_Load> end");
        // KeyPreview lets the form see key events before the focused control does.
        KeyPreview = true;
    }
    /// <summary>
    /// Each language item is checked only when StartupCulture equals its exact two-letter code, so
    /// a value such as "en-US" leaves every item unchecked.
    /// </summary>
    void LocalizationCode()
    {
        englishToolStripMenuItem.Checked = OperationsMgrSingleton.Instance.Configuration.StartupCulture == "en";
        deutschGermanToolStripMenuItem.Checked = OperationsMgrSingleton.Instance.Configuration.StartupCulture == "de";
        francaisFrenchToolStripMenuItem.Checked = OperationsMgrSingleton.Instance.Configuration.StartupCulture == "fr";
        espanolEspanolToolStripMenuItem.Checked = OperationsMgrSingleton.Instance.Configuration.StartupCulture == "es";
        hebrewToolStripMenuItem.Checked = OperationsMgrSingleton.Instance.Configuration.StartupCulture == "he";
    }
    private void ResolutionAdjustments()
    {
        Screen screen = Screen.FromControl(this);
    }
    /// <summary>
    /// The caption follows the icon: Exclamation, which is the same enum value as Warning, gives
    /// MBWarning; Hand, the same as Error and Stop, gives MBError; any other icon gives an empty
    /// caption. The default button is always the last one, so OKCancel and YesNo default to Button2
    /// and YesNoCancel to Button3. Any other button set, such as RetryCancel, is shown as OK only.
    /// </summary>
    public DialogResult CustomMessageBox(string MBText, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        string caption;
        // The right-to-left options from Utilities are applied to every variant of the box.
        MessageBoxOptions msgBoxOptions = Utilities.AddMessageBoxRtlOptions(0);
        caption = string.Empty;
        if (icon == MessageBoxIcon.Exclamation) caption = GRN("MBWarning");
        if (icon == MessageBoxIcon.Hand) caption = GRN("MBError");
        switch (buttons)
        {
            case MessageBoxButtons.OKCancel:
            case MessageBoxButtons.YesNo:
                return MessageBox.Show(this, MBText, caption, buttons, icon, MessageBoxDefaultButton.Button2,
                        msgBoxOptions); ;
            case MessageBoxButtons.YesNoCancel:
                return MessageBox.Show(this, MBText, caption, buttons, icon, MessageBoxDefaultButton.Button3,
                        msgBoxOptions);
            case MessageBoxButtons.OK:
            default:
                return MessageBox.Show(this, MBText, caption, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1,
                        msgBoxOptions);
        } // switch (buttons)
    }
    #region -For Keywords-
    /// <summary>
    /// Fills the keywords dialog with every active tag, then checks the names typed in actxtTags,
    /// adding unknown names as items without a Tag object. On OK, checked items are sorted into
    /// known tag indices and plain new names, and both are written back into the textbox.
    /// </summary>
    private void butKeywords_Click(object sender, EventArgs e)
    {
        //   Remove current tags from the listview
        frmKeyeords.lstvKeywords.Items.Clear();
        //   Add all tags from the configuration to the listview
        ListViewItem li;
        foreach (Tag tag in OperationsMgrSingleton.Instance.Tags.TagsList)
        {
            // The not-tagged pseudo tag and inactive tags are left out of the list.
            if (tag.ID == Constants.NotTaggedID || tag.activeRecord == false) continue;
            li = frmKeyeords.lstvKeywords.Items.Add(tag.name.Trim());
            // Name is set so that Items.Find, which searches by key, can locate the item in the
            // loop below.
            li.Name = tag.name.Trim();
            li.Tag = tag;
        }
        //   Add current saved tags from the textbox
        string tags = this.actxtTags.Text;
        ListViewItem[] matches;
        // For example, the text "red, , blue" checks the existing "red" item, skips the empty
        // part, and adds "blue" as a new checked item with no Tag.
        if (tags != string.Empty)
            foreach (string str in tags.Split(','))
            {
                if (str.Trim() == string.Empty) continue;
                matches = frmKeyeords.lstvKeywords.Items.Find(str.Trim(), false);
                if (matches.Length == 0) li = frmKeyeords.lstvKeywords.Items.Add(str.Trim());
                else li = matches[0];
                li.Checked = true;
            }
        // The text on entry is kept with spaces and commas trimmed from both ends, so it can be
        // compared with the text after the dialog closes.
        tagsOnEnter = this.actxtTags.Text.Trim(' ', ',');
        if (frmKeyeords.ShowDialog() == DialogResult.OK)
        {
            List<int> TagsIndices = new List<int>();
            List<string> newTags = new List<string>();
            int TagsID;
            foreach (ListViewItem item in frmKeyeords.lstvKeywords.Items)
            {
                if (item.Checked != true) continue;

                TagsID = -1;
                // An item with a Tag uses that tag's ID. Without a Tag, a real tag is created
                // immediately only when editing an existing package. In every other case the ID
                // stays -1 and the name remains plain text.
                if (item.Tag!=null) TagsID =(item.Tag as Tag).ID;
                else if (scanTabState == Constants.ScanTabState.ExistingPackage) TagsID = OperationsMgrSingleton.Instance.Tags.CreateNewTag(item.Text);

                if (TagsID == -1)
                    newTags.Add(item.Text);
                else
                    TagsIndices.Add(OperationsMgrSingleton.Instance.Tags.TagIDToTagIndexDL[TagsID]);
            }
            // ReflectTagIDsToTextboxAndButtons runs first and the new names are appended after it.
            // The ", " separator is added only when both known tags and new names are present.
            ReflectTagIDsToTextboxAndButtons(TagsIndices);
            if (newTags.Count > 0 && TagsIndices.Count > 0) this.actxtTags.Text += ", ";
            this.actxtTags.Text += StringListToCommaSeparatedStringValues(newTags);
            // An existing package commits the change at once. A new package only shows a status
            // message, and only when the trimmed text actually changed.
            if (scanTabState == Constants.ScanTabState.ExistingPackage)
            {
                CommitTransaction();
            }
            else
            {
                if (tagsOnEnter != this.actxtTags.Text.Trim(' ', ','))
                    ShowGMailStyleStatus(GRN("SavedTagChangeNOT"));
            }
        }
    }
    internal void AddTagToKeywordsForm()
    {
        // Asks for a name and rejects it if ValidName fails, if it matches an existing list item
        // ignoring case, or if it matches the untagged button's text. Otherwise it adds a checked
        // item with no Tag, which butKeywords_Click then treats as a new name.
        frmInputBox.SetHeaders(GRN("NewTagName"), GRN("ChooseTagName"));

        frmInputBox.txtInput.ResetText();
        if (DialogResult.OK!=frmInputBox.ShowDialog()) return;
        string tag = frmInputBox.GetText();
        if (ValidName(tag, true) == false) return;

        foreach (ListViewItem li in frmKeyeords.lstvKeywords.Items)
            if (li.Text.ToLower() == tag.ToLower()) return;
        if (tag.ToLower() == untaggedButton.Text.ToLower()) return;

        ListViewItem item = frmKeyeords.lstvKeywords.Items.Add(tag);
        item.Checked = true;
    }
    internal void RemoveTagFromKeywordsForm(string TagName)
    {
        // A name that is not a known tag is only dropped from the dialog list, with no
        // confirmation.
        if (TagNameExists(TagName) == false)
        {
            RemoveItemFromKeywordsListView(TagName);
            return;
        }
        {
            // CustomMessageBox makes Cancel the default for OKCancel, so pressing Enter keeps the
            // tag.
            string prompt = string.Format(GRN("DeletingATagFromTagsForm"), TagName);
            if (this.CustomMessageBox(prompt, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)
                == DialogResult.Cancel) return;

            // The index is read before anything is removed. Packages drop the tag first, and only
            // then does RemoveTagButton decrease the reference count, which may delete the tag.
            int TagsIndex = OperationsMgrSingleton.Instance.Tags.TagNameToTagIndexDL[TagName];

            /*order matters!!*/
            OperationsMgrSingleton.Instance.Packages.RemoveTagFromAllPackages(TagsIndex);
            RemoveTagButton(TagsIndex);
            RemoveItemFromKeywordsListView(TagName);   
            // Setting ConfigurationChanged marks the configuration for the next save check.
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
        }
    }
    /// <summary>
    /// Searches every section for the button bound to tagIdx. With no match nothing happens, not
    /// even a reference count change. Otherwise it releases the tag, removes the button from its
    /// strip and its section, and removes the tag's text from the query box.
    /// </summary>
    private void RemoveTagButton(int tagIdx)
    {
        // Step 1 - Get the tag button from global configuration
        bool found = false;
        TagSectionMetaData sec = null;
        TagButtonMetaData btnMeta = null;

        // The loops do not stop at the first match, so if several buttons share the index, the
        // last one found is the one handled.
        foreach (TagSectionMetaData section in OperationsMgrSingleton.Instance.Configuration.GUI.TagsFrame.TagSections)
            foreach (TagButtonMetaData tagMeta in section.TagButtons)
                if (tagMeta.tagIndex == tagIdx)
                {
                    found = true;
                    sec = section;
                    btnMeta = tagMeta;
                }
        if (!found) return;
        // Step 3 - Decrement the tag index reference count, which in turn deletes the tag if needed
        OperationsMgrSingleton.Instance.Tags.DecreaseRefCount(tagIdx);
        // Step 4 - remove this GUI button from its strip
        (btnMeta.GuiButton as ToolStripButton).GetCurrentParent().Items.Remove(btnMeta.GuiButton as ToolStripButton);
        // Step 5 - Remove from the section
        sec.TagButtons.Remove(btnMeta);
        // Step 7 - remove the tag from the query textbox
        RemoveTagFromTextBox(actxtQuery, (btnMeta.GuiButton as ToolStripButton).Text);
    }
    private void RemoveItemFromKeywordsListView(string TagName)
    {
        // The comparison is exact and case-sensitive. If several items share the text, only the
        // last one found is removed.
        ListViewItem tagInsideListView = null;
        // remove from ALL Browsing Listview only (!) of Keywords Form:
        foreach (ListViewItem li in frmKeyeords.lstvKeywords.Items)
            if (li.Text == TagName)
                tagInsideListView = li;

        if (tagInsideListView != null)
            frmKeyeords.lstvKeywords.Items.Remove(tagInsideListView);
    }
    #endregion
    /// <summary>
    /// Runs only when exactly one list item holding FileMetaData is selected and the viewer has an
    /// image.
    /// </summary>
    private void workspaceViewer1_ZoomChanged(object sender, EventArgs e)
    {
        if (lstvFiles.SelectedItems.Count != 1) return;
        if (!(lstvFiles.SelectedItems[0].Tag is FileMetaData)) return;
        if (workspaceViewer1.Images.Current == null) return;
        // save the zoom value with no scrolling
        PageMetaData pageMeta = (lstvFiles.SelectedItems[0].Tag as FileMetaData).GetViewingInfo(displayedImageInfo.displayedPage);
        (lstvFiles.SelectedItems[0].Tag as FileMetaData).SetViewingInfo(displayedImageInfo.displayedPage, (byte)Math.Min(255, Math.Round(workspaceViewer1.Zoom * 100)), pageMeta.ScrollX, pageMeta.ScrollY);
    }
    private void workspaceViewer1_ScrollChanged(object sender, Atalasoft.Imaging.WinControls.ScrollEventArgs e)
    {
        if (lstvFiles.SelectedItems.Count != 1) return;
        if (!(lstvFiles.SelectedItems[0].Tag is FileMetaData)) return;
        if (workspaceViewer1.Images.Current == null) return;

        // The page's saved zoom is kept, and only the new scroll position is written.
        PageMetaData pageMeta = (lstvFiles.SelectedItems[0].Tag as FileMetaData).GetViewingInfo(displayedImageInfo.displayedPage);
        (lstvFiles.SelectedItems[0].Tag as FileMetaData).SetViewingInfo(displayedImageInfo.displayedPage, pageMeta.Zoom, 
            workspaceViewer1.ScrollPosition.X,
            workspaceViewer1.ScrollPosition.Y);
        // Flagging ConfigurationChanged lets the save timer pick up the new scroll position.
        OperationsMgrSingleton.Instance.ConfigurationChanged = true;
    }
    // -----------------------------------------------------------------
    void DebugGenerateManyPackages()
    {
        // Requires a 1.txt file in this folder. That single file is renamed to the next number
        // before each package update, so every update attaches a freshly named file. At the end it
        // is moved back to 1.txt.
        string folderName = @"c:\temp\tai\";
        string name = "1.txt";
        string firstTxtFile = folderName + name;
        // The fixed seed makes the tag choices the same on every run.
        Random rand = new Random(223476);
        int fileIndexCounter = 1;
        string defaultPackageName = GRN("DefaultPackageName");
        int tagsCount = OperationsMgrSingleton.Instance.Tags.TagsList.Count;
        PackageTransaction newPackageAddTransaction;
        string renameOldFileToTheFile = firstTxtFile;

        //
        //Add 5000 packages
        for (int c1 = 0; c1 < 5000; ++c1)
        {
            // The counter starts at 1, so the first pass moves 1.txt to 2.txt and name becomes
            // "2.txt".
            ++fileIndexCounter;
            //
            NewPackageMetaData metaToAddPkg = new NewPackageMetaData();
            // The name uses NextPackageID before CommitPackage runs, and the committed package is
            // then taken from the end of PackagesList.
            string nameOfNewPackage = defaultPackageName + OperationsMgrSingleton.Instance.General.NextPackageID.ToString();
            metaToAddPkg.name = nameOfNewPackage;
            OperationsMgrSingleton.Instance.Packages.CommitPackage(metaToAddPkg);

            //
            PackageMetaData pkgMatch;

            pkgMatch = OperationsMgrSingleton.Instance.Packages.PackagesList[OperationsMgrSingleton.Instance.Packages.PackagesList.Count - 1];

            //
            newPackageAddTransaction = new PackageTransaction();

            int numTagsPerPackage = 3;
            for (int inTag_PerPacakge = 0; inTag_PerPacakge < numTagsPerPackage; ++inTag_PerPacakge)
                newPackageAddTransaction.TagsIndices.Add(rand.Next(tagsCount - 1));
            newPackageAddTransaction.PackageName = nameOfNewPackage;
            //
            renameOldFileToTheFile = folderName + fileIndexCounter.ToString() + ".txt";
            // File.Move needs the source file to exist and the target name to be free; otherwise
            // it throws.
            System.IO.File.Move(folderName + name, renameOldFileToTheFile);
            name = fileIndexCounter.ToString() + ".txt";

            NewFilePath nfp = new NewFilePath();
            nfp.filePath = renameOldFileToTheFile;
            //
            newPackageAddTransaction.NewFilePaths.Add(nfp);
            OperationsMgrSingleton.Instance.Packages.UpdatePackage(pkgMatch, newPackageAddTransaction);
        }

        //
        //Add 5000 more packages, each updated twice
        for (int c1 = 0; c1 < 5000; ++c1)
        {
            ++fileIndexCounter;
            //
            NewPackageMetaData metaToAddPkg = new NewPackageMetaData();
            string nameOfNewPackage = defaultPackageName + OperationsMgrSingleton.Instance.General.NextPackageID.ToString();
            metaToAddPkg.name = nameOfNewPackage;
            OperationsMgrSingleton.Instance.Packages.CommitPackage(metaToAddPkg);

            //
            PackageMetaData pkgMatch;

            pkgMatch = OperationsMgrSingleton.Instance.Packages.PackagesList[OperationsMgrSingleton.Instance.Packages.PackagesList.Count - 1];
            //
            newPackageAddTransaction = new PackageTransaction();

            int numTagsPerPackage = 3;
            for (int inTag_PerPacakge = 0; inTag_PerPacakge < numTagsPerPackage; ++inTag_PerPacakge)
                newPackageAddTransaction.TagsIndices.Add(rand.Next(tagsCount - 1));
            newPackageAddTransaction.PackageName = nameOfNewPackage;
            //
            renameOldFileToTheFile = folderName + fileIndexCounter.ToString() + ".txt";
            System.IO.File.Move(folderName + name, renameOldFileToTheFile);
            name = fileIndexCounter.ToString() + ".txt";
            //
            NewFilePath nfp = new NewFilePath();
            nfp.filePath = renameOldFileToTheFile;

            newPackageAddTransaction.NewFilePaths.Add(nfp);
            OperationsMgrSingleton.Instance.Packages.UpdatePackage(pkgMatch, newPackageAddTransaction);

            //
            ++fileIndexCounter;
            //
            newPackageAddTransaction = new PackageTransaction();

            // The second update reuses the package's current tags, so it only adds another file.
            newPackageAddTransaction.TagsIndices.AddRange(pkgMatch.tags);
            newPackageAddTransaction.PackageName = nameOfNewPackage;
            //
            renameOldFileToTheFile = folderName + fileIndexCounter.ToString() + ".txt";
            System.IO.File.Move(folderName + name, renameOldFileToTheFile);
            name = fileIndexCounter.ToString() + ".txt";

            //
            nfp = new NewFilePath();
            nfp.filePath = renameOldFileToTheFile;

            newPackageAddTransaction.NewFilePaths.Add(nfp);
            OperationsMgrSingleton.Instance.Packages.UpdatePackage(pkgMatch, newPackageAddTransaction);
        }
        // After 5000 single increments and 5000 double ones the counter reaches 15001, so
        // 15001.txt is moved back to 1.txt.
        System.IO.File.Move(renameOldFileToTheFile, firstTxtFile);
    }

    void DebugDelPackages()
    {
        string packageName = GRN("DefaultPackageName");

        // Covers 10000 consecutive package names starting from that number. Each index is looked
        // up by name just before its package is deleted.
        for (int c1 = 10238 ; c1 < 20238; ++c1)
        {
            string nameOfPackageToDelete = packageName + c1.ToString();
            int match = OperationsMgrSingleton.Instance.Packages.PackageNameToPackageIndexDSL[nameOfPackageToDelete];
            PackageMetaData meta = OperationsMgrSingleton.Instance.Packages.PackagesList[match];
            OperationsMgrSingleton.Instance.Packages.DeletePackage(meta);
        }
    }
    //
    private void ChangeTiffToReflectCurrentPageImageChange()
    {
        // Writes the viewer's current image over the displayed page of the TIFF file, so the file
        // on disk matches what is shown.
        Atalasoft.Imaging.AtalaImage im = workspaceViewer1.Images.Current;
        Utilities.ReplacePageInTiffToImage(im, displayedImageInfo.filePath, displayedImageInfo.displayedPage);
    }

    void workspaceViewer1_SelectionVisibleChanged(object sender, EventArgs e)
    {
        // Cropping needs a visible selection with positive width and height, and only a TIFF
        // selected in the list. The single result drives the button and both menu items.
        bool canCrop = workspaceViewer1.Selection.Visible &&
            workspaceViewer1.Selection.Bounds.Width > 0 &&
            workspaceViewer1.Selection.Bounds.Height > 0 &&
            OnlyTiffFileIsSelectedInListView();
        butFlyingCrop.Enabled = canCrop;
        mnuCropToolStripMenuItem.Enabled = canCrop;
        cropToolStripMenuItem.Enabled = canCrop;
    }
    private void showTagsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // An unchecked item hides the panel and a checked one shows it.
        if ((sender as ToolStripMenuItem).Checked == false)
            HideTagsPanel();
        else
            ShowTagsPanel();
    }
    private void ShowTagsPanel()
    {
        // The handler is detached while the splitter is moved in code, so
        // splSections_SplitterMoved does not record these changes as user moves. It is reattached
        // afterwards.
        splSections.SplitterMoved -= new SplitterEventHandler(splSections_SplitterMoved);
        splSections.SuspendLayout();

        splSections.SplitterDistance =
            OperationsMgrSingleton.Instance.Configuration.GUI.TagsFrame.width;
        // A minimum of 25 keeps the panel from being dragged fully closed while it is shown.
        splSections.Panel1MinSize = 25;

        splSections.ResumeLayout();
        splSections.SplitterMoved += new SplitterEventHandler(splSections_SplitterMoved);
        splSections.IsSplitterFixed = false;
    }
    private void HideTagsPanel()
    {
        // The minimum is lowered before the distance is set, because a distance of 0 is not
        // accepted while Panel1MinSize is above it. IsSplitterFixed then stops the user from
        // dragging the panel open again.
        splSections.Panel1MinSize = 0;
        splSections.SplitterMoved -= new SplitterEventHandler(splSections_SplitterMoved);
        splSections.SplitterDistance = 0;
        splSections.SplitterMoved += new SplitterEventHandler(splSections_SplitterMoved);
        splSections.IsSplitterFixed = true;
    }
    private void tabMain_Selected(object sender, TabControlEventArgs e)
    {
        // On the search tab, the unsaved tag text of a new package is stored, the tags panel is
        // forced open with its menu toggle disabled, buttons are colored for search, and the
        // filter runs.
        if ((sender as TabControl).SelectedIndex == Constants.SearchTabIdx)
        {
            if (scanTabState == Constants.ScanTabState.NewPackage)
                OperationsMgrSingleton.Instance.General.newPackage.temporaryTagsTextFromTextbox = this.actxtTags.Text;

            showTagsToolStripMenuItem.Checked = true;
            showTagsToolStripMenuItem.Enabled = false;
            ShowTagsPanel();
            PrepareSectionForSearch();
            butFilter_Click(sender, e, true);
        }
        else
        {
            showTagsToolStripMenuItem.Enabled = true;
            PrepareSectionsForPackage();
            // gets called every time but it's okey
            if (scanTabState == Constants.ScanTabState.NewPackage)
                this.actxtTags.Text = OperationsMgrSingleton.Instance.General.newPackage.temporaryTagsTextFromTextbox;
        }
        UpdateMenuItemsEnability();
    }
    private void PrepareSectionsForPackage()
    {
        // The buttons are checked from the current or new package's tags, and untaggedButton stays
        // enabled only on the search tab.
        customRenderer.UsePackageColor = true;
        // Now refresh the tag list view!
         if (scanTabState == Constants.ScanTabState.ExistingPackage)
            ReflectTagIDsToTextboxAndButtons(OperationsMgrSingleton.Instance.General.currentPackage.tags);
        else
            ReflectTagIDsToTextboxAndButtons(OperationsMgrSingleton.Instance.General.newPackage.tags);
        // Disable the misc tag
        untaggedButton.Enabled = false;
            // Refresh:
        foreach (ToolStrip strip in tagSectionStrips)
            strip.Refresh();
    }
    private void PrepareSectionForSearch()
    {
        // Brush it in greenish blue Colors instead.
        customRenderer.UsePackageColor = false;
        // Check every tag that was found in the query textbox:
        List<int> queryTags = new List<int>();
        // The query text is parsed into tag indices, and each button is then checked only if its
        // index is among them. For example, a query of "red" checks only the red button.
        AddKeywordsToTaglist(actxtQuery.Text, queryTags, false, true);

        foreach (TagSectionMetaData sectionRow in OperationsMgrSingleton.Instance.Configuration.GUI.TagsFrame.TagSections)
        {
            foreach (TagButtonMetaData tagButton in sectionRow.TagButtons)
                (tagButton.GuiButton as ToolStripButton).Checked = queryTags.Contains(tagButton.tagIndex);
        }
        untaggedButton.Enabled = true;

        // final refresh for tags, to show the updated colors
        foreach (ToolStrip strip in tagSectionStrips)
            strip.Refresh();
    }

    private void workspaceViewer1_KeyDown(object sender, KeyEventArgs e)
    {
        // If we just clicked the Escape key, de-select every selection mode we had on:
        if (e.KeyCode == Keys.Escape) {
            // Escape only hides the selection; butSelectArea and the mouse tool keep their state.
            workspaceViewer1.Selection.Visible = false;
        }
    }
    private void butSelectArea_CheckStateChanged(object sender, EventArgs e)
    {
        // The selection is hidden on every toggle. Checked gives the Selection tool with the crop
        // panel shown; unchecked gives Pan with the crop panel hidden.
        workspaceViewer1.Selection.Visible = false;
        workspaceViewer1.MouseTool = MouseToolType.None;
        if (butSelectArea.Checked)
        {
            workspaceViewer1.MouseTool = MouseToolType.Selection;
            SelectionManipulationEnabled(true);
        }
        else
        {
            workspaceViewer1.MouseTool = MouseToolType.Pan;
            SelectionManipulationEnabled(false);
        }
    }
    private void SelectionManipulationEnabled(bool enability)
    {
        pnlCrop.BringToFront();
        pnlCrop.Visible = enability;
    }
    private void butFlyingCrop_Click(object sender, EventArgs e)
    {
        // The crop is applied to the viewer image under the undo name "Crop". Unchecking
        // butSelectArea then hides the selection and returns to Pan. Only after the crop is the
        // page written back into the TIFF.
        CropCommand cc = new CropCommand(workspaceViewer1.Selection.Bounds);
        workspaceViewer1.ApplyCommand(cc, "Crop");
        butSelectArea.Checked = false;

        // should inform store corpped image.
        ShowGMailStyleStatus(GRN("SavedCrop"));
        ChangeTiffToReflectCurrentPageImageChange();
        EnableDisableViewerButtonsAndMenu();
    }
    private void mnuUndo_Click(object sender, EventArgs e)
    {
        // Undo reverts the last command, and the restored image is written to the TIFF before the
        // undo history is cleared. This gives exactly one level of undo.
        workspaceViewer1.Undos.Undo();
        ChangeTiffToReflectCurrentPageImageChange();
        workspaceViewer1.Undos.Clear();
        EnableDisableViewerButtonsAndMenu();
        ShowGMailStyleStatus(GRN("SavedCropUndo"));
    }
    // -----------------------------------------------------------------------------------
    #region - DATE FILTER & NUMBER OF DAYS BACK CONTROLS -
    private void nudDaysBack_ValueChanged(object sender, EventArgs e)
    {
        // Nothing happens before the search panel has finished initializing. Afterwards, each
        // change disables and re-enables the timer, which restarts its countdown, so only a pause
        // of one full interval lets the tick apply the value.
        if (finishedInitalizingSearchPanel == false) return;
        timerHackSpinButton.Enabled = false;
        timerHackSpinButton.Enabled = true;
        // Apply filter only after N seconds of next change
    }
    private void timerHackSpinButton_Tick(object sender, EventArgs e)
    {
        // The timer disables itself so each pause produces a single tick, then stores the day
        // count, selects the days-back mode and filters.
        timerHackSpinButton.Enabled = false;
        OperationsMgrSingleton.Instance.Configuration.GUI.SearchFrame.DateFilter.RecentDaysCount =
            Convert.ToInt32(nudDaysBack.Value);
        rdoDaysBack.Checked = true;
        butFilter_Click(sender, e, false);
    }
    private void dtm_ValueChanged(object sender, EventArgs e)
    {
        if (finishedInitalizingSearchPanel == false) return;

        // If To ends up before From, the picker that changed is set back to the other's value.
        // That assignment raises ValueChanged again, and the second pass stores the date and
        // filters. For example, with From on the 10th, setting To to the 5th moves To to the 10th,
        // and the second pass saves the 10th.
        if (dtmTo.Value < dtmFrom.Value)
        {
            if (sender.Equals(dtmTo))
                 dtmTo.Value = dtmFrom.Value;
            else if (sender.Equals(dtmFrom))
                 dtmFrom.Value = dtmTo.Value;
            else
                throw new Exception("Event linked to invalid component");
        }
        else
        {
            if (sender.Equals(dtmTo))
                OperationsMgrSingleton.Instance.Configuration.GUI.SearchFrame.DateFilter.DatesRange.ToDate = dtmTo.Value;
            else if (sender.Equals(dtmFrom))
                OperationsMgrSingleton.Instance.Configuration.GUI.SearchFrame.DateFilter.DatesRange.FromDate = dtmFrom.Value;
            else
                throw new Exception("Event linked to invalid component");

            rdoSpecifyDates.Checked = true;
            butFilter_Click(sender, e, false);
        }
    }
    private void rdoSpecifyDates_CheckedChanged(object sender, EventArgs e)
    {
        // Maps whichever radio button is checked to DateFilterType and reruns the filter; having
        // none checked throws.
        if (rdoDaysBack.Checked)
            OperationsMgrSingleton.Instance.Configuration.GUI.SearchFrame.DateFilter.DateFilterType = DateFilter.DateFilterTypes.RecentDays;
        else if (rdoNoDateFiltering.Checked)
            OperationsMgrSingleton.Instance.Configuration.GUI.SearchFrame.DateFilter.DateFilterType = DateFilter.DateFilterTypes.None;
        else if (rdoSpecifyDates.Checked)
            OperationsMgrSingleton.Instance.Configuration.GUI.SearchFrame.DateFilter.DateFilterType = DateFilter.DateFilterTypes.DatesRange;
        else throw new Exception("No date is checked. Invalid state.");
        butFilter_Click(sender, e, false);
    }
    #endregion
    #region - IMPORT CODE FROM TRUSTED EXTERNAL SOURCES ONLY -
    private void workspaceViewer1_DragDrop(object sender, DragEventArgs e)
    {
        // Activate runs first so the license dialog appears in front after a drop from another
        // window.
        if (OperationsMgrSingleton.Instance.GetLicensingType() == InstallationInfo.LicenseTypes.NoLicense)
        {
            this.Activate();
            frmLicense.ShowActionRefusedLabel = true;
            frmLicense.ShowDialog();
            return;
        }
        // Plain file drops carry their paths directly and go straight to ImportFilesArray.
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            string[] files = (String[])e.Data.GetData(DataFormats.FileDrop);
            ImportFilesArray(files, false);
            return;
        }
        //Outlook has many Drop formats - Attachment needs some coding for FileGroupDescriptor:
        if (e.Data.GetDataPresent("FileGroupDescriptor") == true)
        {
            try
            {
                // For FileGroupDescriptor drops, the catcher turns the dropped items into file
                // paths. They are imported and then deleted. Any exception in this block ends in
                // the error box.
                OutlookAttachmentDropCatcher dropCatcher = new OutlookAttachmentDropCatcher(e);
                string[] filepaths = dropCatcher.GetFiles();
                ImportFilesArray(filepaths, false);
                foreach (string path in filepaths)
                    Utilities.DeleteIfExists(path, false);
            }
            catch
            {
                MessageBox.Show(this, GRN("OutlookAttachmentDropProblem"), GRN("OutlookAttachmentDropProblemHeader"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1,
                Utilities.AddMessageBoxRtlOptions(0));
            }
        }
    }
    private void workspaceViewer1_DragEnter(object sender, DragEventArgs e)
    {
        // Copy is offered for file drops and FileGroupDescriptor drops; anything else gets None,
        // which refuses the drop.
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            e.Effect = DragDropEffects.Copy;
            return;
        }
        if (e.Data.GetDataPresent("FileGroupDescriptor")) // Outlook copy-paste format to attachments
            e.Effect = DragDropEffects.Copy;
        else
            e.Effect = DragDropEffects.None;
    }
    private void workspaceViewer1_DragOver(object sender, DragEventArgs e)
    {
        // The effect is recomputed on every drag-over.
        workspaceViewer1_DragEnter(sender, e);
    }
    private void lstvFiles_DragEnter(object sender, DragEventArgs e)
    { // dragging _to_ me
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            // KeyState bit 4 is the Shift key, so holding Shift shows Move instead of Copy for
            // file drops.
            if ((e.KeyState & 4) == 4)
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.Copy;
        }
        else if (e.Data.GetDataPresent("FileGroupDescriptor")) // Outlook copy-paste format to attachments
            e.Effect = DragDropEffects.Copy; // "FileGroupDescriptor"
        else
            e.Effect = DragDropEffects.None;
    }
    private void lstvFiles_DragOver(object sender, DragEventArgs e)
    {
        lstvFiles_DragEnter(sender, e);
    }
#endregion
}
}
