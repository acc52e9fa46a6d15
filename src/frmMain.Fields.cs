/*
 * Holds the main form's control fields plus the handlers for background update checks, for waits
 * on events from another instance or an installer, and for the tag buttons and the tag context
 * menu. Each background method is started with BeginInvoke on an AsyncInvoke delegate, so it runs
 * on a pool thread and passes any UI work back to the form with Invoke or BeginInvoke. Each one
 * reads systemShutdown before posting that work. CheckForUpdatesIfNeeded assigns
 * showCheckForUpdatesDelegate before starting checkForUpdates, which fills CheckUpdatesRecvBuffer
 * under a shared lock and posts the byte count to ShowCheckForUpdates. Clicking a tag button, or
 * adding one through the context menu, keeps the buttons' checked states, the tag text boxes and
 * the package's tag set in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Atalasoft.Imaging;
using Atalasoft.Imaging.WinControls;

using System.Management;
using System.Xml.Serialization;

using Atalasoft.Imaging.ImageProcessing;
using Atalasoft.Imaging.Codec;



namespace ScanNTagApplication
{
    public partial class frmMain : Form
    {     
		public const int MAX_BUF_SIZE                         = 1024;
		/// <summary>
		/// Windows message number sent to top-level windows when the user session is about to end.
		/// </summary>
		const int WM_QUERYENDSESSION                          = 0x0011;

        /// <summary>
        /// Set in CheckForUpdatesIfNeeded before checkForUpdates starts, because checkForUpdates
        /// posts its result to the form through this delegate.
        /// </summary>
        public frmMain.ShowCheckForUpdatesDelegate showCheckForUpdatesDelegate;

        /// <summary>
        /// clickedButton is set by cmnuTags_Opening to the tag button under the mouse, or null, and
        /// is then compared with untaggedButton to cancel the menu over that button.
        /// </summary>
        private ToolStripButton clickedButton, untaggedButton;
        private List<ToolStrip> tagSectionStrips;
        /// <summary>
        /// butTags_Click reads this to choose between committing a tag change to an existing
        /// package and editing the tag set of the new package.
        /// </summary>
        private Constants.ScanTabState scanTabState;

        private Graphics g;
        private int lastFilesPanelHeight;
        private FormWindowState _lastNonMinimizedState;

        private MenuStrip mnuMain;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuFileNewPackage;
        private ToolStripMenuItem mnuTools;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuFileDeletePackage;
        private ToolStripMenuItem mnuFileExit;
        private ToolStripMenuItem mnuToolsScan;
        private ToolStripMenuItem mnuToolsScanTimedScan;
        private ToolStripMenuItem mnuHelpIndex;
        private ToolStripMenuItem mnuHelpCheckForUpdates;
        private ToolStripMenuItem mnuHelpAbout;
        private SplitContainer splSections;
        private ToolStripMenuItem mnuPrint;
        private ContextMenuStrip cmnuTags;
        private ToolStripMenuItem cmnuTagsNewTag;
        private ContextMenuStrip cmnuViewer;
        private ToolStripMenuItem nextPageToolStripMenuItem;
        private ToolStripMenuItem previousPageToolStripMenuItem;
        private ToolStripMenuItem deletePageToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator4;
        private ContextMenuStrip cmnuPackage;
        private ToolStripMenuItem cmnuPackageOpen;
        private ToolStripMenuItem cmnuPackageRename;
        private ToolStripMenuItem cmnuPackageDelete;
        private OpenFileDialog ofdAttachFiles;
        private ToolStripMenuItem saveAllDebugToolStripMenuItem;
        private TabControl tabMain;
        private TabPage tabPageSearch;
        private Panel pnlDateFiltering;
        private TableLayoutPanel tlpDateFiltering;
        private DateTimePicker dtmFrom;
        private ToolStrip stripMatches;
        private ToolStripButton butThumbnailsView;
        private ToolStripButton butDetailsView;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripLabel lblMatches;
        private ToolStripMenuItem mnuToolsScanSettings;
        private ToolStripMenuItem mnuScan;
        private ToolStripMenuItem mnuImportFiles;
        private PrintDialog printDialog1;
        private ToolStripMenuItem cmnuTagsDeleteTag;
        private ToolStripMenuItem cmnuTagsRenameTag;
        private ToolStripMenuItem newSectionToolStripMenuItem;
        private ToolStripMenuItem deleteSectionToolStripMenuItem;
        private RadioButton rdoDaysBack;
        private DateTimePicker dtmTo;
        private Label lblTo;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem showTagsToolStripMenuItem;
        private ToolStripMenuItem filesOfPackageToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem mnuExportPackage;
        private ToolStripMenuItem mnuExportSelectedFiles;
        private ToolStripMenuItem sendToolStripMenuItem;
        private ToolStripMenuItem mnuSendPackage;
        private ToolStripMenuItem mnuSendSelectedFiles;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem mnuUndoToolStripMenuItem;
        private ImagePrintDocument imagePrintDocument1;
        private Panel pnlFilter;
        private Label label3;
        private NotifyIcon notifyIcon1;
        private Label lblNoResults;
        private Panel pnlSearchResults;
        private ListView lstvResults;
        private ColumnHeader columnPackageName;
        private ColumnHeader columnDate;
        private ColumnHeader columnFiles;
        private ColumnHeader columnTags;
        private ContextMenuStrip cmnuNotify;
        private ToolStripMenuItem cmnuQuit;
        private ToolStripMenuItem cmnuOpen;
        private TabPage tabPageScan;
        private SplitContainer splPackage;
        private Panel pnlCrop;
        private Button butFlyingCrop;
        private WorkspaceViewer workspaceViewer1;
        private RectangleSelection rectangleSelection1;
        private Panel panel3;
        private MyListView lstvFiles;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Panel panel1;
        private Button butFileRename;
        private Button butFileOpen;
        private Button butFileAttach;
        private Button butFileExport;
        private Button butFileDelete;
        private TableLayoutPanel tlpPackage;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tplPackage2;
        private TextBox txtPackageName;
        private Button butFileListVisibility;
        private Label lblExtraTags;
        private Label lblPackageName;
        private ToolStrip stripMain;
        private ToolStripButton butImportFiles;
        private ToolStripButton butScan;
        private ToolStripButton butPrintFile;
        private ToolStripButton butDeletePage;
        private ToolStripButton butRotateCCW;
        private ToolStripButton butFlipPage;
        private ToolStripButton butRotateCW;
        private ToolStripButton butFirstPage;
        private ToolStripButton butPrevPage;
        private ToolStripTextBox txtPage;
        private ToolStripButton butNextPage;
        private ToolStripButton butLastPage;
        private ToolStripButton butSelectArea;
        private ToolStripButton butZoomIn;
        private ToolStripComboBox cboZoom;
        private ToolStripButton butZoomOut;
        private ToolStripMenuItem nextFileToolStripMenuItem;
        private FolderBrowserDialog fbdSelectDirectory;
        private ContextMenuStrip cmnuFile;
        private ToolStripMenuItem cmnuFileOpen;
        private ToolStripMenuItem cmnuFileRename;
        private ToolStripMenuItem cmnuFileDelete;
        private ToolStripMenuItem cmnuFileSaveAsAttachment;
        private ToolStripMenuItem cmnuFileDuplicate;
        private ToolStripMenuItem cmnuFileExport;
        private ToolStripMenuItem cmnuExportSelectedFiles;
        private ToolStripMenuItem cmnuExportPackage;
        private ToolStripMenuItem cmnuFileSend;
        private ToolStripMenuItem cmnuSendSelectedFiles;
        private ToolStripMenuItem cmnuSendPackage;
        private Label lblFilename;
        private ToolStripMenuItem prevFileToolStripMenuItem;
        private RadioButton rdoNoDateFiltering;
        private RadioButton rdoSpecifyDates;
        private System.Windows.Forms.Timer timerLstv;
        private ToolStripMenuItem cmnuExportSelectedFilesTif;
        private ToolStripMenuItem cmnuExportPackageTif;
        private Button butSearch;
        private ToolStripMenuItem mnuExportSelectedFilesTif;
        private ToolStripMenuItem mnuExportPackageTif;
        private ToolStripButton butNewPackage;
        private ToolStripButton butReorderPages;
        private TextBox txtFilename;
        private ToolStripLabel stripSpacer3;
        private ToolStripLabel stripSpacer1;
        private ToolStripLabel stripSpacer2;
        private System.Windows.Forms.ImageList ilstShowHideFiles;
        private System.Windows.Forms.Timer timerSaveConfiguration;
        private ToolStripMenuItem mnuHelpActivate;
        private Button butFileSend;
        private ToolStripMenuItem enableAllFirstUseHelpToolStripMenuItem;
        private Panel pnlThumbnails;
        private ThumbnailView thumbnailView1;
        private ToolStripButton butNextThumb;
        private ToolStripButton butPrevThumb;
        private ToolStripMenuItem enableDragDropToolStripMenuItem;
        private ToolStripMenuItem mnuAttachFiles;
        private HelpProvider helpProvider;
        private NumericUpDown nudDaysBack;
        private ToolStripMenuItem mnuToolsScanReorderPages;
        private ToolStripMenuItem mnuDeletePage;
        private ToolStripMenuItem mnuFlipPage;
        private ToolStripMenuItem mnuRotateClockwise;
        private ToolStripMenuItem mnuRotateCounterClockwise;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuFirstPage;
        private ToolStripMenuItem mnuPrevPage;
        private ToolStripMenuItem mnuNextPage;
        private ToolStripMenuItem mnuLastPage;
        private System.Windows.Forms.Timer timerHackPrint;
        private System.Windows.Forms.Timer timerHackScan;
        private CustomComponents.ACTextBox actxtTags;
        private CustomComponents.ACTextBox actxtQuery;
        private ToolStripMenuItem tagToolStripMenuItem;
        private Panel pnlWarn;
        private Panel pnlWarn2;
        private Label label2;
        private Label label1;
        private ToolStripMenuItem selectAllPackagesToolStripMenuItem;
        private ToolStripMenuItem mnuCropToolStripMenuItem;
        private ToolStripMenuItem mnuToolsBackup;
        private Label lblSearchHelp;
        private ToolStripMenuItem debugToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private Panel pnlWatchVideo;
        private LinkLabel linklblWatchVideo;
        private PictureBox picXWatchVideo;
        private ToolStripMenuItem mnuHelpVideoDemonstration;
        private ToolStripMenuItem mnuHelpMainWebSite;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem mnuHelpOrderFullVersion;
        private ToolStripMenuItem rotateClockwiseToolStripMenuItem;
        private ToolStripMenuItem rotateCounterClockwiseToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem fitToWidthToolStripMenuItem;
        private ToolStripMenuItem fitToHeightToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.Timer timerHackSpinButton;
        private System.Windows.Forms.Timer timerWatchVideo;
        private ToolStripMenuItem flipToolStripMenuItem;
        private ToolStripMenuItem reorderPagesToolStripMenuItem;
        private ToolStripMenuItem cropToolStripMenuItem;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem deutschGermanToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private Button butKeywords;
        private Label labelSaved;
        private System.Windows.Forms.Timer timerShowSaved;
        private ToolStripMenuItem cmnuFileSplitIntoPackages;
        private Button butFileLocate;
        private ToolStripMenuItem cmnuFileLocate;
        private ToolStripMenuItem prevPackageToolStripMenuItem;
        private ToolStripMenuItem nextPackageToolStripMenuItem;
        private ToolTip toolTipFileListVisibility;
        private ToolStripMenuItem zoomToolStripMenuItem;
        private ToolStripMenuItem mnuZoomIn;
        private ToolStripMenuItem mnuZoomOut;
        private ToolStripMenuItem mnuFitHeight;
        private ToolStripMenuItem mnuFitWidth;
        private ToolStripMenuItem mnuFitBest;
        private ToolStripMenuItem mnuZoom100;
        private LinkLabel linkGoDetailsView;
        private ToolStripMenuItem francaisFrenchToolStripMenuItem;
        private ToolStripMenuItem espanolEspanolToolStripMenuItem;
        private Panel pnlCannotDisplayFile;
        private LinkLabel linkOpenFile;
        private Label label4;
        private Label label5;
        private Panel pnlScannedIsEmpty;
        private Label label9;
        private Label label10;
        private LinkLabel linkImport;
        private Label label7;
        private LinkLabel linkScan;
        private Label label8;
        private ToolStripMenuItem feedbackToolStripMenuItem;
        private Panel pnlBuyNow;
        private Button butBuyNow;
        private ToolStripMenuItem getSatisfactionForumToolStripMenuItem;
        private ToolStripMenuItem fAQToolStripMenuItem;
        private System.Windows.Forms.Timer timerBuyNow;
        private ToolStripMenuItem mnuCopyToolStripMenuItem;
        private ToolStripMenuItem mnuPasteToolStripMenuItem;
        private ToolStripMenuItem mnuCutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem autosizeSectionToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem selectAreaToolStripMenuItem;
        private ToolStripMenuItem mnuSelectAreaToolStripMenuItem;
        private ToolStripMenuItem cmnuFileClipboard;
        private ToolStripMenuItem cmnuFileCopy;
        private ToolStripMenuItem cmnuFileCut;
        private ToolStripMenuItem cmnuFilePaste;
        private Panel pnlNextPrevButtons;
        private ToolStrip stripPackages;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton toolStripButPrevPackage;
        private ToolStripLabel toolStripLabelSpacerPackageControl;
        private ToolStripButton toolStripButNextPackage;
        private Panel panel2;
        private ToolStripMenuItem hebrewToolStripMenuItem;
        private Label label6;
        private ToolStripMenuItem thumbnailsViewToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem filesViewToolStripMenuItem;

        /// <summary>
        /// Runs on the UI thread, posted by checkForUpdates, and hands the buffer that the worker
        /// filled, with the number of bytes received, to CheckForUpdatesInteraction.
        /// </summary>
        public void ShowCheckForUpdates(int nTotalBytes)
        {
            StartupLoggerSignleton.Instance.WriteLine("<ShowCheckForUpdates> start"); 
            CheckForUpdatesInteraction(CheckUpdatesRecvBuffer, nTotalBytes, false);
            StartupLoggerSignleton.Instance.WriteLine("<ShowCheckForUpdates> end"); 
        }

        /// <summary>
        /// Check For Updates (runs asynchronously)
        /// </summary>
        public int checkForUpdates() // always executed as beginInvoke    
        {

            // Waits five seconds before the check; because this method runs on a pool thread, the
            // form stays responsive meanwhile.
            System.Threading.Thread.Sleep(5000);
            int nTotalBytes = 0;
            // Only one thread at a time that takes this lock can fill the shared receive buffer,
            // and the post to the UI happens before the lock is released.
            lock (ConstantsSignleton.Instance.checkUpdatesLock)
            {
                // systemShutdown is read both before and after the possibly slow update call, so
                // nothing is posted to the form once shutdown has begun.
                if (systemShutdown == true)
                    return 1;
                // Fills CheckUpdatesRecvBuffer and returns the number of bytes received through
                // nTotalBytes.
                Utilities.CheckForUpdates(CheckUpdatesRecvBuffer, ref nTotalBytes);
                if (systemShutdown == true)
                    return 1;
                // BeginInvoke queues ShowCheckForUpdates on the UI thread without waiting for it,
                // and passes the byte count as its single argument.
                this.BeginInvoke(showCheckForUpdatesDelegate, new object[] { nTotalBytes });
            }
            // Returns 1 on every path; the int return only satisfies the AsyncInvoke signature.
            return 1;
        }
        /// <summary>
        /// Wait for New Instance (runs asynchronously)
        /// </summary>
        public int waitForNewInstance() // always executed as beginInvoke         
        {
            // Loops until shutdown. Each time waitAnotherInstanceEvent is signalled, the form is
            // brought up through cmnuOpen_Click, and systemShutdown is only read again after a
            // signal.
            while (systemShutdown == false)
            {

                // Blocks this pool thread until the event is signalled.
                waitAnotherInstanceEvent.WaitOne();

                // Invoke is synchronous, so cmnuOpen_Click finishes on the UI thread before the
                // next wait; the sender and event arguments are passed as null.
                if (systemShutdown == false)
                    this.Invoke(new frmMain.ActivateFormDelegate(cmnuOpen_Click), new object[] { null, null });
            }
            return 1; 
        }

        /// <summary>
        /// Waits once for the installer event, then releases it. Unless shutdown has already begun,
        /// it then queues ApplicationExitSpecial on the UI thread.
        /// </summary>
        public int waitForInstaller() // always executed as beginInvoke         
        {
            waitForInstallerEvent.WaitOne();
            // Close releases the event's handle, and the field is cleared afterwards, so the event
            // cannot be waited on again.
            waitForInstallerEvent.Close();
            waitForInstallerEvent = null;

            if (systemShutdown == false)
                this.BeginInvoke(new frmMain.SimpleDelegate(this.ApplicationExitSpecial)); 
            return 1; 
        }

        /// <summary>
        /// Starts the background update check on the first run, once when the valid package count
        /// first exceeds Constants.MediumUserInstalledPackages, or when automatic checking is on
        /// and at least Constants.AutoCheckUpdateFrequencyInDays have passed since the last check.
        /// </summary>
        private void CheckForUpdatesIfNeeded()
        {
            bool firstRun = OperationsMgrSingleton.Instance.Configuration.FirstRun;
            int packagesCnt = OperationsMgrSingleton.Instance.Packages.GetValidPackagesCount();
            // True only while mediumCheckForUpdates is still false and the count is above the
            // constant; the flag is set below, so this condition triggers a single check.
            bool moreThanTenPackages = OperationsMgrSingleton.Instance.Configuration.Updates.mediumCheckForUpdates == false && packagesCnt > Constants.MediumUserInstalledPackages;
            // Elapsed time since the last check. TotalDays is fractional, so 36 hours gives 1.5
            // days for the comparison below.
            TimeSpan ts = DateTime.Now - OperationsMgrSingleton.Instance.Configuration.Updates.lastCheckForUpdates; 
            bool dayPassed = ts.TotalDays >= Constants.AutoCheckUpdateFrequencyInDays;
            bool autoCheckForUpdates = OperationsMgrSingleton.Instance.Configuration.Updates.autoCheckForUpdates == true;

            // Returns only if none of the three triggers applies. Example: not the first run, the
            // medium check already done, 3 days passed but automatic checking off, so it returns
            // without checking.
            if (firstRun == false && moreThanTenPackages == false &&
                 (dayPassed == false || autoCheckForUpdates == false) )
                    return;

            // Assigned before the worker starts, because the worker posts its result through this
            // field.
            showCheckForUpdatesDelegate = this.ShowCheckForUpdates;
            frmMain.AsyncInvoke ai = new frmMain.AsyncInvoke(this.checkForUpdates);
            // Runs checkForUpdates on a pool thread; the IAsyncResult is kept in
            // asyncResultCheckUpdates.
            asyncResultCheckUpdates = ai.BeginInvoke(null, null); 
            
            // Records that the package-count check has happened, so moreThanTenPackages is false
            // from then on, and marks the configuration as changed.
            if (moreThanTenPackages == true)
            {
                OperationsMgrSingleton.Instance.Configuration.Updates.mediumCheckForUpdates = true;
                OperationsMgrSingleton.Instance.ConfigurationChanged = true;
            }
 
        }

        /// <summary>
        /// Starts waitForInstaller on a pool thread and keeps its IAsyncResult.
        /// </summary>
        public void RunWaitForInstallerShutdownThread()
        {
            frmMain.AsyncInvoke ai = new frmMain.AsyncInvoke(this.waitForInstaller);
            asyncResultWaitInstaller = ai.BeginInvoke(null, null);            
        }

        /// <summary>
        /// Starts waitForNewInstance on a pool thread and keeps its IAsyncResult.
        /// </summary>
        public void RunWaitForAnotherInstanceThread()
        {
            frmMain.AsyncInvoke ai = new frmMain.AsyncInvoke(this.waitForNewInstance);
            asyncResultWaitAnotherInstance = ai.BeginInvoke(null, null);
        }

        /// <summary>
        /// On the scan tab, rewrites actxtTags from the checked tag buttons. On the search tab,
        /// cuts the selected text from actxtQuery, rewrites it and reruns the filter. Then, on the
        /// scan tab, it commits the change for an existing package, or adds the tag index to or
        /// removes it from the new package's tag set.
        /// </summary>
        private void butTags_Click(object sender, EventArgs e)
        {
            ToolStripButton but = (sender as ToolStripButton);
            TagButtonMetaData tagButtonMetaData = but.Tag as TagButtonMetaData;

            // First use help

            if (but.Checked == true)
            {
                // First-use help is only considered when the button has become checked, with a
                // different help key for each tab.
                if (tabMain.SelectedIndex == Constants.ScanTabIdx)
                    frmFirstUseHelp.CheckNeedForFirstUseHelp("FirstUseTagPackage");
                else
                    frmFirstUseHelp.CheckNeedForFirstUseHelp("FirstUseTagSearch");
            }

            // Update composite box 
            
            TextBox composite;

            if (tabMain.SelectedIndex == Constants.ScanTabIdx)
            {
                composite = actxtTags;
                composite.Text = ReflectTagButtonsToComaSeparated(composite.Text, false);  // replace the text of textbox with the tag buttons
            }
            else                          // update composite box and launch query
            {
                composite = actxtQuery;

                // Checked is saved before the text is edited and restored afterwards, so the
                // button keeps the state of this click even if the text change alters it.
                bool s = but.Checked;
                // Removes whatever is selected in the query box; when SelectionLength is zero, the
                // text is unchanged.
                composite.Text = composite.Text.Remove(composite.SelectionStart, composite.SelectionLength);
                but.Checked = s;

                composite.Text = ReflectTagButtonsToComaSeparated(composite.Text, true);
                // Reruns the search with the rewritten query.
                butFilter_Click(sender, e, false);
            }

            // Common functionality for both tabs

            // move the cursor to the end of the text and put focus on composite-textbox  
            PrepareTextBoxForAnotherTag(composite);

            if (tabMain.SelectedIndex == Constants.ScanTabIdx) // Package tab-control
            {
                CheckUntaggedByTagsTextbox();

                // An existing package gets the change through CommitTransaction. A new package
                // only has its in-memory tag set changed, and the status shows that it was not
                // saved.
                if (scanTabState == Constants.ScanTabState.ExistingPackage)
                    CommitTransaction();
                else
                {
                    if (but.Checked == true)
                        OperationsMgrSingleton.Instance.General.newPackage.tags.Add(tagButtonMetaData.tagIndex);
                    else
                        OperationsMgrSingleton.Instance.General.newPackage.tags.Remove(tagButtonMetaData.tagIndex);
                    ShowGMailStyleStatus(GRN("SavedTagChangeNOT"));
                    // Keeps the current text with spaces and commas trimmed from both ends, so "
                    // a, b, " is stored as "a, b".
                    tagsOnEnter = composite.Text.Trim(new char[] { ' ', ',' });
                }
            }
        }

        /// <summary>
        /// Works out which tag button was right-clicked and enables Delete and Rename only when
        /// there is one; the menu is cancelled over the Untagged button.
        /// </summary>
        private void cmnuTags_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // SourceControl is the control that opened the menu; the as-cast gives null when that
            // control is not a ToolStrip.
            ToolStrip ctSource = (sender as ContextMenuStrip).SourceControl as ToolStrip; // the strip that is right clicked (opens the context menu)
            clickedButton = null;

            if (ctSource != null)
            {
                // Converts the screen mouse position to the strip's coordinates, so it can be
                // compared with each item's Bounds.
                Point location = ctSource.PointToClient(Control.MousePosition);

                // Every item is tested, so the last item containing the point wins; an item that
                // is not a ToolStripButton leaves clickedButton null.
                foreach (ToolStripItem  item in ctSource.Items)
                    if (item.Bounds.Contains(location))
                        clickedButton = item as ToolStripButton;            
            }

            if (clickedButton == untaggedButton)       // deny above the Untagged button
                e.Cancel = true;

            // New Tag stays enabled; Delete and Rename need a button under the pointer.
            cmnuTagsDeleteTag.Enabled = clickedButton != null;
            cmnuTagsRenameTag.Enabled = clickedButton != null;
        }

        /// <summary>
        /// Offers every active tag not already shown as a button, asks for a name and rejects
        /// invalid names or names already shown. Otherwise it creates the tag if needed, adds a
        /// button to the section of the strip that opened the menu, checks that button when
        /// actxtTags already lists the tag, and marks the configuration as changed.
        /// </summary>
        private void cmnuTagsNewTag_Click(object sender, EventArgs e)
        {

            // The autocomplete list is rebuilt on every open, so it reflects the current tags and
            // buttons.
            frmNewTag.txtNewTag.AutoCompleteCustomSource.Clear();

            // Populate the available tags with the active tags of the database
            foreach (Tag tag in OperationsMgrSingleton.Instance.Tags.TagsList)
                if (tag.activeRecord)
                    frmNewTag.txtNewTag.AutoCompleteCustomSource.Add(tag.name);         

            // Remove from the list of available tags those tags that already display in the tag-sections
            foreach (TagSectionMetaData tagSectionMetaData in OperationsMgrSingleton.Instance.Configuration.GUI.TagsFrame.TagSections)
            {
                foreach (TagButtonMetaData tagButtonMetaData in tagSectionMetaData.TagButtons)
                    frmNewTag.txtNewTag.AutoCompleteCustomSource.Remove((tagButtonMetaData.GuiButton as ToolStripButton).Text);
            }

            frmNewTag.txtNewTag.Text = string.Empty;
            // Any dialog result other than OK ends the command without changes.
            if (frmNewTag.ShowDialog() != DialogResult.OK)
                return;

            string newName = frmNewTag.GetText();
            if (!ValidName(newName, true)) 
                return;
            
            // The match is case-insensitive, so "invoices" is refused when "Invoices" is shown; an
            // error message appears and nothing is added.
            if (TagNameDisplayed(newName))
            {
                string s = String.Format(GRN("TagNameDisplayed"), newName);
                CustomMessageBox(s, MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
            else // add the tag button, creating the tag if it is not in the database, but do not commit
            {
                TagButtonMetaData tagButtonMetaData = new TagButtonMetaData();


                // A name missing from the name-to-index map is created first, so the lookup on the
                // next line finds it.
                if (TagNameExists(newName) == false)
                    OperationsMgrSingleton.Instance.Tags.CreateNewTag(newName);
                tagButtonMetaData.tagIndex = OperationsMgrSingleton.Instance.Tags.TagNameToTagIndexDL[newName];
                // The tag's reference count is raised for the new button that now uses it.
                OperationsMgrSingleton.Instance.Tags.IncreaseRefCount(tagButtonMetaData.tagIndex);

                ((((sender as ToolStripDropDownItem).Owner as ContextMenuStrip).SourceControl as ToolStrip).Tag as TagSectionMetaData).TagButtons.Add(tagButtonMetaData);

                AddTagToStrip(((sender as ToolStripDropDownItem).Owner as ContextMenuStrip).SourceControl as ToolStrip, tagButtonMetaData);
                
                // The current tag text is parsed into names and then into tag indices. If the new
                // tag is already listed, its button starts checked, matching the text.
                List<string> stringList = stringListFromCommaSeparated(actxtTags.Text);
                List<int> tagIndicies;
                tagIndices(stringList, out tagIndicies);
                if (tagIndicies.Contains(tagButtonMetaData.tagIndex))
                    (tagButtonMetaData.GuiButton as ToolStripButton).Checked = true;

                OperationsMgrSingleton.Instance.ConfigurationChanged = true;
            }
        }

        /// <summary>
        /// Compares the name, lower-cased, against the tag name of every button in every section.
        /// The scan does not stop at the first match, but the result is the same.
        /// </summary>
        private bool TagNameDisplayed(string newTagName)
        {
            bool r = false;
            foreach (TagSectionMetaData tagSectionMetaData in OperationsMgrSingleton.Instance.Configuration.GUI.TagsFrame.TagSections)
            {
                foreach (TagButtonMetaData tagButtonMetaData in tagSectionMetaData.TagButtons)
                    if (OperationsMgrSingleton.Instance.Tags.TagsList[tagButtonMetaData.tagIndex].name.ToLower() == newTagName.ToLower())
                        r = true;
            }
            return r;
        }

        private bool TagNameExists(string newTagName)
        {
            // Exact key lookup in the name-to-index map, unlike the lower-cased comparison in
            // TagNameDisplayed.
            return OperationsMgrSingleton.Instance.Tags.TagNameToTagIndexDL.IsKeyExists(newTagName);
        }
    }
}
