namespace ScanNTagApplication
{
    partial class frmMain
    {
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.splSections = new System.Windows.Forms.SplitContainer();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabPageScan = new System.Windows.Forms.TabPage();
            this.splPackage = new System.Windows.Forms.SplitContainer();
            this.pnlCrop = new System.Windows.Forms.Panel();
            this.butFlyingCrop = new System.Windows.Forms.Button();
            this.pnlCannotDisplayFile = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.linkOpenFile = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlWatchVideo = new System.Windows.Forms.Panel();
            this.picXWatchVideo = new System.Windows.Forms.PictureBox();
            this.linklblWatchVideo = new System.Windows.Forms.LinkLabel();
            this.labelSaved = new System.Windows.Forms.Label();
            this.pnlBuyNow = new System.Windows.Forms.Panel();
            this.butBuyNow = new System.Windows.Forms.Button();
            this.workspaceViewer1 = new Atalasoft.Imaging.WinControls.WorkspaceViewer();
            this.cmnuViewer = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rotateClockwiseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateCounterClockwiseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flipToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.fitToHeightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fitToWidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.reorderPagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previousPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deletePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rectangleSelection1 = new Atalasoft.Imaging.WinControls.RectangleSelection();
            this.pnlScannedIsEmpty = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.linkImport = new System.Windows.Forms.LinkLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.linkScan = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lstvFiles = new MyListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.cmnuFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuFileRename = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuFileDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuFileSaveAsAttachment = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuFileSplitIntoPackages = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuFileDuplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuFileExport = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuExportSelectedFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuExportPackage = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuExportSelectedFilesTif = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuExportPackageTif = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuFileSend = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuSendSelectedFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuSendPackage = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuFileLocate = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuFileClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuFileCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuFileCut = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuFilePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.butFileLocate = new System.Windows.Forms.Button();
            this.butFileSend = new System.Windows.Forms.Button();
            this.butFileRename = new System.Windows.Forms.Button();
            this.butFileOpen = new System.Windows.Forms.Button();
            this.butFileAttach = new System.Windows.Forms.Button();
            this.butFileExport = new System.Windows.Forms.Button();
            this.butFileDelete = new System.Windows.Forms.Button();
            this.tlpPackage = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.actxtTags = new CustomComponents.ACTextBox();
            this.butKeywords = new System.Windows.Forms.Button();
            this.tplPackage2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblFilename = new System.Windows.Forms.Label();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.txtPackageName = new System.Windows.Forms.TextBox();
            this.butFileListVisibility = new System.Windows.Forms.Button();
            this.ilstShowHideFiles = new System.Windows.Forms.ImageList(this.components);
            this.lblExtraTags = new System.Windows.Forms.Label();
            this.lblPackageName = new System.Windows.Forms.Label();
            this.pnlNextPrevButtons = new System.Windows.Forms.Panel();
            this.stripPackages = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButPrevPackage = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelSpacerPackageControl = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButNextPackage = new System.Windows.Forms.ToolStripButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.stripMain = new System.Windows.Forms.ToolStrip();
            this.butScan = new System.Windows.Forms.ToolStripButton();
            this.butImportFiles = new System.Windows.Forms.ToolStripButton();
            this.stripSpacer1 = new System.Windows.Forms.ToolStripLabel();
            this.butPrintFile = new System.Windows.Forms.ToolStripButton();
            this.stripSpacer2 = new System.Windows.Forms.ToolStripLabel();
            this.butReorderPages = new System.Windows.Forms.ToolStripButton();
            this.butDeletePage = new System.Windows.Forms.ToolStripButton();
            this.butFlipPage = new System.Windows.Forms.ToolStripButton();
            this.butRotateCW = new System.Windows.Forms.ToolStripButton();
            this.butRotateCCW = new System.Windows.Forms.ToolStripButton();
            this.butFirstPage = new System.Windows.Forms.ToolStripButton();
            this.butPrevPage = new System.Windows.Forms.ToolStripButton();
            this.txtPage = new System.Windows.Forms.ToolStripTextBox();
            this.butNextPage = new System.Windows.Forms.ToolStripButton();
            this.butLastPage = new System.Windows.Forms.ToolStripButton();
            this.butSelectArea = new System.Windows.Forms.ToolStripButton();
            this.butZoomIn = new System.Windows.Forms.ToolStripButton();
            this.cboZoom = new System.Windows.Forms.ToolStripComboBox();
            this.butZoomOut = new System.Windows.Forms.ToolStripButton();
            this.stripSpacer3 = new System.Windows.Forms.ToolStripLabel();
            this.butNewPackage = new System.Windows.Forms.ToolStripButton();
            this.tabPageSearch = new System.Windows.Forms.TabPage();
            this.pnlSearchResults = new System.Windows.Forms.Panel();
            this.lblNoResults = new System.Windows.Forms.Label();
            this.lstvResults = new System.Windows.Forms.ListView();
            this.columnPackageName = new System.Windows.Forms.ColumnHeader();
            this.columnDate = new System.Windows.Forms.ColumnHeader();
            this.columnFiles = new System.Windows.Forms.ColumnHeader();
            this.columnTags = new System.Windows.Forms.ColumnHeader();
            this.cmnuPackage = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnuPackageOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuPackageRename = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuPackageDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkGoDetailsView = new System.Windows.Forms.LinkLabel();
            this.pnlWarn = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlDateFiltering = new System.Windows.Forms.Panel();
            this.tlpDateFiltering = new System.Windows.Forms.TableLayoutPanel();
            this.dtmTo = new System.Windows.Forms.DateTimePicker();
            this.rdoSpecifyDates = new System.Windows.Forms.RadioButton();
            this.dtmFrom = new System.Windows.Forms.DateTimePicker();
            this.nudDaysBack = new System.Windows.Forms.NumericUpDown();
            this.rdoNoDateFiltering = new System.Windows.Forms.RadioButton();
            this.lblTo = new System.Windows.Forms.Label();
            this.rdoDaysBack = new System.Windows.Forms.RadioButton();
            this.pnlFilter = new System.Windows.Forms.Panel();
            this.lblSearchHelp = new System.Windows.Forms.Label();
            this.actxtQuery = new CustomComponents.ACTextBox();
            this.butSearch = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.stripMatches = new System.Windows.Forms.ToolStrip();
            this.butThumbnailsView = new System.Windows.Forms.ToolStripButton();
            this.butDetailsView = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.lblMatches = new System.Windows.Forms.ToolStripLabel();
            this.butNextThumb = new System.Windows.Forms.ToolStripButton();
            this.butPrevThumb = new System.Windows.Forms.ToolStripButton();
            this.pnlThumbnails = new System.Windows.Forms.Panel();
            this.thumbnailView1 = new Atalasoft.Imaging.WinControls.ThumbnailView();
            this.pnlWarn2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.timerWatchVideo = new System.Windows.Forms.Timer(this.components);
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScan = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAttachFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNewPackage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileDeletePackage = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportSelectedFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportPackage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportSelectedFilesTif = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportPackageTif = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSendSelectedFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSendPackage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAllDebugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsScan = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsScanTimedScan = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsScanSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.deutschGermanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.francaisFrenchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.espanolEspanolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hebrewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsScanReorderPages = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeletePage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFlipPage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRotateClockwise = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRotateCounterClockwise = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllPackagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSelectAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUndoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showTagsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filesOfPackageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZoom100 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFitBest = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFitHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFitWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFirstPage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrevPage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNextPage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLastPage = new System.Windows.Forms.ToolStripMenuItem();
            this.prevFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prevPackageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextPackageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.thumbnailsViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filesViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.enableAllFirstUseHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpActivate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpVideoDemonstration = new System.Windows.Forms.ToolStripMenuItem();
            this.feedbackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getSatisfactionForumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fAQToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpMainWebSite = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpOrderFullVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuTags = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnuTagsNewTag = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuTagsDeleteTag = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuTagsRenameTag = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.newSectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteSectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autosizeSectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableDragDropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ofdAttachFiles = new System.Windows.Forms.OpenFileDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.imagePrintDocument1 = new Atalasoft.Imaging.WinControls.ImagePrintDocument();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmnuNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.fbdSelectDirectory = new System.Windows.Forms.FolderBrowserDialog();
            this.timerLstv = new System.Windows.Forms.Timer(this.components);
            this.timerSaveConfiguration = new System.Windows.Forms.Timer(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.timerHackPrint = new System.Windows.Forms.Timer(this.components);
            this.timerHackScan = new System.Windows.Forms.Timer(this.components);
            this.timerHackSpinButton = new System.Windows.Forms.Timer(this.components);
            this.timerShowSaved = new System.Windows.Forms.Timer(this.components);
            this.toolTipFileListVisibility = new System.Windows.Forms.ToolTip(this.components);
            this.timerBuyNow = new System.Windows.Forms.Timer(this.components);
            this.splSections.Panel2.SuspendLayout();
            this.splSections.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabPageScan.SuspendLayout();
            this.splPackage.Panel1.SuspendLayout();
            this.splPackage.Panel2.SuspendLayout();
            this.splPackage.SuspendLayout();
            this.pnlCrop.SuspendLayout();
            this.pnlCannotDisplayFile.SuspendLayout();
            this.pnlWatchVideo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picXWatchVideo)).BeginInit();
            this.pnlBuyNow.SuspendLayout();
            this.cmnuViewer.SuspendLayout();
            this.pnlScannedIsEmpty.SuspendLayout();
            this.panel3.SuspendLayout();
            this.cmnuFile.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tlpPackage.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tplPackage2.SuspendLayout();
            this.pnlNextPrevButtons.SuspendLayout();
            this.stripPackages.SuspendLayout();
            this.stripMain.SuspendLayout();
            this.tabPageSearch.SuspendLayout();
            this.pnlSearchResults.SuspendLayout();
            this.cmnuPackage.SuspendLayout();
            this.pnlWarn.SuspendLayout();
            this.pnlDateFiltering.SuspendLayout();
            this.tlpDateFiltering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDaysBack)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.stripMatches.SuspendLayout();
            this.pnlThumbnails.SuspendLayout();
            this.pnlWarn2.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.cmnuTags.SuspendLayout();
            this.cmnuNotify.SuspendLayout();
            this.SuspendLayout();
            // 
            // splSections
            // 
            this.splSections.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splSections, "splSections");
            this.splSections.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splSections.Name = "splSections";
            // 
            // splSections.Panel1
            // 
            this.splSections.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(245)))));
            resources.ApplyResources(this.splSections.Panel1, "splSections.Panel1");
            this.helpProvider.SetShowHelp(this.splSections.Panel1, ((bool)(resources.GetObject("splSections.Panel1.ShowHelp"))));
            // 
            // splSections.Panel2
            // 
            this.splSections.Panel2.BackColor = System.Drawing.Color.White;
            this.splSections.Panel2.Controls.Add(this.tabMain);
            resources.ApplyResources(this.splSections.Panel2, "splSections.Panel2");
            this.helpProvider.SetShowHelp(this.splSections.Panel2, ((bool)(resources.GetObject("splSections.Panel2.ShowHelp"))));
            this.helpProvider.SetShowHelp(this.splSections, ((bool)(resources.GetObject("splSections.ShowHelp"))));
            this.splSections.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splSections_SplitterMoved);
            this.splSections.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.splSections_MouseDoubleClick);
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabPageScan);
            this.tabMain.Controls.Add(this.tabPageSearch);
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabMain, ((bool)(resources.GetObject("tabMain.ShowHelp"))));
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            this.tabMain.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabMain_Selected);
            // 
            // tabPageScan
            // 
            this.tabPageScan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(245)))));
            this.tabPageScan.Controls.Add(this.splPackage);
            this.tabPageScan.Controls.Add(this.tlpPackage);
            this.tabPageScan.Controls.Add(this.pnlNextPrevButtons);
            this.tabPageScan.Controls.Add(this.stripMain);
            resources.ApplyResources(this.tabPageScan, "tabPageScan");
            this.tabPageScan.Name = "tabPageScan";
            this.helpProvider.SetShowHelp(this.tabPageScan, ((bool)(resources.GetObject("tabPageScan.ShowHelp"))));
            this.tabPageScan.UseVisualStyleBackColor = true;
            // 
            // splPackage
            // 
            this.splPackage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(245)))));
            this.splPackage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splPackage, "splPackage");
            this.splPackage.Name = "splPackage";
            // 
            // splPackage.Panel1
            // 
            this.splPackage.Panel1.Controls.Add(this.pnlCrop);
            this.splPackage.Panel1.Controls.Add(this.pnlCannotDisplayFile);
            this.splPackage.Panel1.Controls.Add(this.pnlWatchVideo);
            this.splPackage.Panel1.Controls.Add(this.labelSaved);
            this.splPackage.Panel1.Controls.Add(this.pnlBuyNow);
            this.splPackage.Panel1.Controls.Add(this.workspaceViewer1);
            this.splPackage.Panel1.Controls.Add(this.pnlScannedIsEmpty);
            resources.ApplyResources(this.splPackage.Panel1, "splPackage.Panel1");
            this.helpProvider.SetShowHelp(this.splPackage.Panel1, ((bool)(resources.GetObject("splPackage.Panel1.ShowHelp"))));
            // 
            // splPackage.Panel2
            // 
            this.splPackage.Panel2.Controls.Add(this.panel3);
            resources.ApplyResources(this.splPackage.Panel2, "splPackage.Panel2");
            this.helpProvider.SetShowHelp(this.splPackage.Panel2, ((bool)(resources.GetObject("splPackage.Panel2.ShowHelp"))));
            this.helpProvider.SetShowHelp(this.splPackage, ((bool)(resources.GetObject("splPackage.ShowHelp"))));
            // 
            // pnlCrop
            // 
            resources.ApplyResources(this.pnlCrop, "pnlCrop");
            this.pnlCrop.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCrop.Controls.Add(this.butFlyingCrop);
            this.pnlCrop.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.pnlCrop.Name = "pnlCrop";
            this.helpProvider.SetShowHelp(this.pnlCrop, ((bool)(resources.GetObject("pnlCrop.ShowHelp"))));
            // 
            // butFlyingCrop
            // 
            resources.ApplyResources(this.butFlyingCrop, "butFlyingCrop");
            this.butFlyingCrop.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(206)))), ((int)(((byte)(141)))));
            this.butFlyingCrop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(229)))), ((int)(((byte)(179)))));
            this.butFlyingCrop.ForeColor = System.Drawing.SystemColors.ControlText;
            this.butFlyingCrop.Name = "butFlyingCrop";
            this.helpProvider.SetShowHelp(this.butFlyingCrop, ((bool)(resources.GetObject("butFlyingCrop.ShowHelp"))));
            this.butFlyingCrop.UseVisualStyleBackColor = true;
            this.butFlyingCrop.Click += new System.EventHandler(this.butFlyingCrop_Click);
            // 
            // pnlCannotDisplayFile
            // 
            resources.ApplyResources(this.pnlCannotDisplayFile, "pnlCannotDisplayFile");
            this.pnlCannotDisplayFile.BackColor = System.Drawing.Color.White;
            this.pnlCannotDisplayFile.Controls.Add(this.label6);
            this.pnlCannotDisplayFile.Controls.Add(this.linkOpenFile);
            this.pnlCannotDisplayFile.Controls.Add(this.label4);
            this.pnlCannotDisplayFile.Controls.Add(this.label5);
            this.pnlCannotDisplayFile.Name = "pnlCannotDisplayFile";
            this.helpProvider.SetShowHelp(this.pnlCannotDisplayFile, ((bool)(resources.GetObject("pnlCannotDisplayFile.ShowHelp"))));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // linkOpenFile
            // 
            resources.ApplyResources(this.linkOpenFile, "linkOpenFile");
            this.linkOpenFile.BackColor = System.Drawing.Color.White;
            this.linkOpenFile.Name = "linkOpenFile";
            this.helpProvider.SetShowHelp(this.linkOpenFile, ((bool)(resources.GetObject("linkOpenFile.ShowHelp"))));
            this.linkOpenFile.TabStop = true;
            this.linkOpenFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkOpenFile_LinkClicked);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // pnlWatchVideo
            // 
            resources.ApplyResources(this.pnlWatchVideo, "pnlWatchVideo");
            this.pnlWatchVideo.Controls.Add(this.picXWatchVideo);
            this.pnlWatchVideo.Controls.Add(this.linklblWatchVideo);
            this.pnlWatchVideo.Name = "pnlWatchVideo";
            this.helpProvider.SetShowHelp(this.pnlWatchVideo, ((bool)(resources.GetObject("pnlWatchVideo.ShowHelp"))));
            this.pnlWatchVideo.VisibleChanged += new System.EventHandler(this.pnlWatchVideo_VisibleChanged);
            // 
            // picXWatchVideo
            // 
            resources.ApplyResources(this.picXWatchVideo, "picXWatchVideo");
            this.picXWatchVideo.Name = "picXWatchVideo";
            this.helpProvider.SetShowHelp(this.picXWatchVideo, ((bool)(resources.GetObject("picXWatchVideo.ShowHelp"))));
            this.picXWatchVideo.TabStop = false;
            this.picXWatchVideo.Click += new System.EventHandler(this.picXWatchVideo_Click);
            // 
            // linklblWatchVideo
            // 
            resources.ApplyResources(this.linklblWatchVideo, "linklblWatchVideo");
            this.linklblWatchVideo.Name = "linklblWatchVideo";
            this.helpProvider.SetShowHelp(this.linklblWatchVideo, ((bool)(resources.GetObject("linklblWatchVideo.ShowHelp"))));
            this.linklblWatchVideo.TabStop = true;
            this.linklblWatchVideo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklblWatchVideo_LinkClicked);
            // 
            // labelSaved
            // 
            resources.ApplyResources(this.labelSaved, "labelSaved");
            this.labelSaved.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(241)))), ((int)(((byte)(168)))));
            this.labelSaved.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSaved.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelSaved.Name = "labelSaved";
            this.helpProvider.SetShowHelp(this.labelSaved, ((bool)(resources.GetObject("labelSaved.ShowHelp"))));
            // 
            // pnlBuyNow
            // 
            resources.ApplyResources(this.pnlBuyNow, "pnlBuyNow");
            this.pnlBuyNow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(245)))));
            this.pnlBuyNow.Controls.Add(this.butBuyNow);
            this.pnlBuyNow.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.pnlBuyNow.Name = "pnlBuyNow";
            this.helpProvider.SetShowHelp(this.pnlBuyNow, ((bool)(resources.GetObject("pnlBuyNow.ShowHelp"))));
            // 
            // butBuyNow
            // 
            resources.ApplyResources(this.butBuyNow, "butBuyNow");
            this.butBuyNow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(60)))));
            this.butBuyNow.Name = "butBuyNow";
            this.helpProvider.SetShowHelp(this.butBuyNow, ((bool)(resources.GetObject("butBuyNow.ShowHelp"))));
            this.butBuyNow.UseVisualStyleBackColor = true;
            this.butBuyNow.Click += new System.EventHandler(this.butBuyNow_Click);
            // 
            // workspaceViewer1
            // 
            this.workspaceViewer1.AllowDrop = true;
            this.workspaceViewer1.AntialiasDisplay = Atalasoft.Imaging.WinControls.AntialiasDisplayMode.ScaleToGray;
            this.workspaceViewer1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.workspaceViewer1, "workspaceViewer1");
            this.workspaceViewer1.ContextMenuStrip = this.cmnuViewer;
            this.workspaceViewer1.DisplayProfile = null;
            this.helpProvider.SetHelpKeyword(this.workspaceViewer1, resources.GetString("workspaceViewer1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.workspaceViewer1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("workspaceViewer1.HelpNavigator"))));
            this.workspaceViewer1.Magnifier.BackColor = System.Drawing.Color.White;
            this.workspaceViewer1.Magnifier.BorderColor = System.Drawing.Color.Black;
            this.workspaceViewer1.Magnifier.Size = new System.Drawing.Size(100, 100);
            this.workspaceViewer1.Name = "workspaceViewer1";
            this.workspaceViewer1.OutputProfile = null;
            this.workspaceViewer1.Selection = this.rectangleSelection1;
            this.helpProvider.SetShowHelp(this.workspaceViewer1, ((bool)(resources.GetObject("workspaceViewer1.ShowHelp"))));
            this.workspaceViewer1.TabStop = false;
            this.toolTipFileListVisibility.SetToolTip(this.workspaceViewer1, resources.GetString("workspaceViewer1.ToolTip"));
            this.workspaceViewer1.UndoLevels = 1;
            this.workspaceViewer1.ZoomChanged += new System.EventHandler(this.workspaceViewer1_ZoomChanged);
            this.workspaceViewer1.ScrollChanged += new Atalasoft.Imaging.WinControls.ScrollEventHandler(this.workspaceViewer1_ScrollChanged);
            this.workspaceViewer1.DragDrop += new System.Windows.Forms.DragEventHandler(this.workspaceViewer1_DragDrop);
            this.workspaceViewer1.DragEnter += new System.Windows.Forms.DragEventHandler(this.workspaceViewer1_DragEnter);
            this.workspaceViewer1.DragOver += new System.Windows.Forms.DragEventHandler(this.workspaceViewer1_DragOver);
            this.workspaceViewer1.Enter += new System.EventHandler(this.workspaceViewer1_Enter);
            this.workspaceViewer1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.workspaceViewer1_KeyDown);
            this.workspaceViewer1.Leave += new System.EventHandler(this.workspaceViewer1_Leave);
            this.workspaceViewer1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.workspaceviewer1_MouseWheel);
            this.workspaceViewer1.MouseTool = Atalasoft.Imaging.WinControls.MouseToolType.Selection;
            this.cmnuViewer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rotateClockwiseToolStripMenuItem,
            this.rotateCounterClockwiseToolStripMenuItem,
            this.flipToolStripMenuItem,
            this.toolStripSeparator8,
            this.fitToHeightToolStripMenuItem,
            this.fitToWidthToolStripMenuItem,
            this.toolStripSeparator9,
            this.reorderPagesToolStripMenuItem,
            this.nextPageToolStripMenuItem,
            this.previousPageToolStripMenuItem,
            this.deletePageToolStripMenuItem,
            this.toolStripSeparator10,
            this.printToolStripMenuItem,
            this.toolStripSeparator11,
            this.selectAreaToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.cropToolStripMenuItem});
            this.cmnuViewer.Name = "contextMenuStrip4";
            this.helpProvider.SetShowHelp(this.cmnuViewer, ((bool)(resources.GetObject("cmnuViewer.ShowHelp"))));
            resources.ApplyResources(this.cmnuViewer, "cmnuViewer");
            this.cmnuViewer.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuViewer_Opening);
            // 
            // rotateClockwiseToolStripMenuItem
            // 
            resources.ApplyResources(this.rotateClockwiseToolStripMenuItem, "rotateClockwiseToolStripMenuItem");
            this.rotateClockwiseToolStripMenuItem.Name = "rotateClockwiseToolStripMenuItem";
            this.rotateClockwiseToolStripMenuItem.Click += new System.EventHandler(this.butRotateCW_Click);
            // 
            // rotateCounterClockwiseToolStripMenuItem
            // 
            resources.ApplyResources(this.rotateCounterClockwiseToolStripMenuItem, "rotateCounterClockwiseToolStripMenuItem");
            this.rotateCounterClockwiseToolStripMenuItem.Name = "rotateCounterClockwiseToolStripMenuItem";
            this.rotateCounterClockwiseToolStripMenuItem.Click += new System.EventHandler(this.butRotateCCW_Click);
            // 
            // flipToolStripMenuItem
            // 
            resources.ApplyResources(this.flipToolStripMenuItem, "flipToolStripMenuItem");
            this.flipToolStripMenuItem.Name = "flipToolStripMenuItem";
            this.flipToolStripMenuItem.Click += new System.EventHandler(this.butFlip_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // fitToHeightToolStripMenuItem
            // 
            this.fitToHeightToolStripMenuItem.Name = "fitToHeightToolStripMenuItem";
            resources.ApplyResources(this.fitToHeightToolStripMenuItem, "fitToHeightToolStripMenuItem");
            this.fitToHeightToolStripMenuItem.Click += new System.EventHandler(this.fitHeightToolStripMenuItem_Click);
            // 
            // fitToWidthToolStripMenuItem
            // 
            this.fitToWidthToolStripMenuItem.Name = "fitToWidthToolStripMenuItem";
            resources.ApplyResources(this.fitToWidthToolStripMenuItem, "fitToWidthToolStripMenuItem");
            this.fitToWidthToolStripMenuItem.Click += new System.EventHandler(this.fitWidthToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // reorderPagesToolStripMenuItem
            // 
            resources.ApplyResources(this.reorderPagesToolStripMenuItem, "reorderPagesToolStripMenuItem");
            this.reorderPagesToolStripMenuItem.Name = "reorderPagesToolStripMenuItem";
            this.reorderPagesToolStripMenuItem.Click += new System.EventHandler(this.mnuToolsScanReorderPages_Click);
            // 
            // nextPageToolStripMenuItem
            // 
            resources.ApplyResources(this.nextPageToolStripMenuItem, "nextPageToolStripMenuItem");
            this.nextPageToolStripMenuItem.Name = "nextPageToolStripMenuItem";
            this.nextPageToolStripMenuItem.Click += new System.EventHandler(this.butNextPage_Click);
            // 
            // previousPageToolStripMenuItem
            // 
            resources.ApplyResources(this.previousPageToolStripMenuItem, "previousPageToolStripMenuItem");
            this.previousPageToolStripMenuItem.Name = "previousPageToolStripMenuItem";
            this.previousPageToolStripMenuItem.Click += new System.EventHandler(this.butPrevPage_Click);
            // 
            // deletePageToolStripMenuItem
            // 
            resources.ApplyResources(this.deletePageToolStripMenuItem, "deletePageToolStripMenuItem");
            this.deletePageToolStripMenuItem.Name = "deletePageToolStripMenuItem";
            this.deletePageToolStripMenuItem.Click += new System.EventHandler(this.butDeletePage_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // printToolStripMenuItem
            // 
            resources.ApplyResources(this.printToolStripMenuItem, "printToolStripMenuItem");
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.butPrintFile_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // selectAreaToolStripMenuItem
            // 
            resources.ApplyResources(this.selectAreaToolStripMenuItem, "selectAreaToolStripMenuItem");
            this.selectAreaToolStripMenuItem.Name = "selectAreaToolStripMenuItem";
            this.selectAreaToolStripMenuItem.Click += new System.EventHandler(this.selectAreaToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem1_Click);
            // 
            // cutToolStripMenuItem
            // 
            resources.ApplyResources(this.cutToolStripMenuItem, "cutToolStripMenuItem");
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem2_Click);
            // 
            // cropToolStripMenuItem
            // 
            resources.ApplyResources(this.cropToolStripMenuItem, "cropToolStripMenuItem");
            this.cropToolStripMenuItem.Name = "cropToolStripMenuItem";
            this.cropToolStripMenuItem.Click += new System.EventHandler(this.butFlyingCrop_Click);
            // 
            // rectangleSelection1
            // 
            this.rectangleSelection1.ActiveButtons = System.Windows.Forms.MouseButtons.Left;
            this.rectangleSelection1.Animated = true;
            this.rectangleSelection1.AspectRatio = 0F;
            this.rectangleSelection1.BackgroundColor = System.Drawing.Color.White;
            this.rectangleSelection1.Inverted = false;
            this.rectangleSelection1.MoveCursor = System.Windows.Forms.Cursors.SizeAll;
            this.rectangleSelection1.Parent = this.workspaceViewer1;
            this.rectangleSelection1.Pen.Color = System.Drawing.Color.Black;
            this.rectangleSelection1.Pen.CustomDashPattern = new int[] {
        8,
        8};
            this.rectangleSelection1.Pen.LineStyle = Atalasoft.Imaging.Drawing.LineStyle.CustomDash;
            this.rectangleSelection1.Persist = true;
            this.rectangleSelection1.SelectionNESWCursor = System.Windows.Forms.Cursors.SizeNESW;
            this.rectangleSelection1.SelectionNSCursor = System.Windows.Forms.Cursors.SizeNS;
            this.rectangleSelection1.SelectionNWSECursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.rectangleSelection1.SelectionWECursor = System.Windows.Forms.Cursors.SizeWE;
            this.rectangleSelection1.Changed += new Atalasoft.Imaging.WinControls.RubberbandEventHandler(this.rectangleSelection1_Changed);
            this.rectangleSelection1.VisibleChanged += new System.EventHandler(this.workspaceViewer1_SelectionVisibleChanged);
            // 
            // pnlScannedIsEmpty
            // 
            this.pnlScannedIsEmpty.AllowDrop = true;
            resources.ApplyResources(this.pnlScannedIsEmpty, "pnlScannedIsEmpty");
            this.pnlScannedIsEmpty.BackColor = System.Drawing.Color.White;
            this.pnlScannedIsEmpty.Controls.Add(this.label9);
            this.pnlScannedIsEmpty.Controls.Add(this.label10);
            this.pnlScannedIsEmpty.Controls.Add(this.linkImport);
            this.pnlScannedIsEmpty.Controls.Add(this.label7);
            this.pnlScannedIsEmpty.Controls.Add(this.linkScan);
            this.pnlScannedIsEmpty.Controls.Add(this.label8);
            this.pnlScannedIsEmpty.Name = "pnlScannedIsEmpty";
            this.helpProvider.SetShowHelp(this.pnlScannedIsEmpty, ((bool)(resources.GetObject("pnlScannedIsEmpty.ShowHelp"))));
            this.pnlScannedIsEmpty.DragDrop += new System.Windows.Forms.DragEventHandler(this.workspaceViewer1_DragDrop);
            this.pnlScannedIsEmpty.DragEnter += new System.Windows.Forms.DragEventHandler(this.workspaceViewer1_DragEnter);
            this.pnlScannedIsEmpty.DragOver += new System.Windows.Forms.DragEventHandler(this.workspaceViewer1_DragOver);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.White;
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = System.Drawing.Color.White;
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            // 
            // linkImport
            // 
            resources.ApplyResources(this.linkImport, "linkImport");
            this.linkImport.BackColor = System.Drawing.Color.White;
            this.linkImport.Name = "linkImport";
            this.helpProvider.SetShowHelp(this.linkImport, ((bool)(resources.GetObject("linkImport.ShowHelp"))));
            this.linkImport.TabStop = true;
            this.linkImport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkImport_LinkClicked);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            // 
            // linkScan
            // 
            resources.ApplyResources(this.linkScan, "linkScan");
            this.linkScan.BackColor = System.Drawing.Color.White;
            this.linkScan.Name = "linkScan";
            this.helpProvider.SetShowHelp(this.linkScan, ((bool)(resources.GetObject("linkScan.ShowHelp"))));
            this.linkScan.TabStop = true;
            this.linkScan.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkScan_LinkClicked);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.White;
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.lstvFiles);
            this.panel3.Controls.Add(this.panel1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            // 
            // lstvFiles
            // 
            this.lstvFiles.AllowDrop = true;
            resources.ApplyResources(this.lstvFiles, "lstvFiles");
            this.lstvFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.lstvFiles.ContextMenuStrip = this.cmnuFile;
            this.lstvFiles.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lstvFiles, resources.GetString("lstvFiles.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lstvFiles, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lstvFiles.HelpNavigator"))));
            this.lstvFiles.HideSelection = false;
            this.lstvFiles.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstvFiles.Items")))});
            this.lstvFiles.Name = "lstvFiles";
            this.helpProvider.SetShowHelp(this.lstvFiles, ((bool)(resources.GetObject("lstvFiles.ShowHelp"))));
            this.lstvFiles.UseCompatibleStateImageBehavior = false;
            this.lstvFiles.View = System.Windows.Forms.View.Details;
            this.lstvFiles.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lstvFiles_AfterLabelEdit);
            this.lstvFiles.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lstvFiles_BeforeLabelEdit);
            this.lstvFiles.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lstvFiles_ItemDrag);
            this.lstvFiles.SelectedIndexChanged += new System.EventHandler(this.lstvFiles_SelectedIndexChanged);
            this.lstvFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstvFiles_DragDrop);
            this.lstvFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstvFiles_DragEnter);
            this.lstvFiles.DragOver += new System.Windows.Forms.DragEventHandler(this.lstvFiles_DragOver);
            this.lstvFiles.Enter += new System.EventHandler(this.lstvFiles_Enter);
            this.lstvFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstvFiles_KeyDown);
            this.lstvFiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstvFiles_MouseDoubleClick);
            this.lstvFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstvFiles_MouseDown);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // cmnuFile
            // 
            this.cmnuFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuFileOpen,
            this.cmnuFileRename,
            this.cmnuFileDelete,
            this.cmnuFileSaveAsAttachment,
            this.cmnuFileSplitIntoPackages,
            this.cmnuFileDuplicate,
            this.cmnuFileExport,
            this.cmnuFileSend,
            this.cmnuFileLocate,
            this.cmnuFileClipboard});
            this.cmnuFile.Name = "contextMenuStrip1";
            this.helpProvider.SetShowHelp(this.cmnuFile, ((bool)(resources.GetObject("cmnuFile.ShowHelp"))));
            resources.ApplyResources(this.cmnuFile, "cmnuFile");
            this.cmnuFile.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuFile_Opening);
            // 
            // cmnuFileOpen
            // 
            this.cmnuFileOpen.Name = "cmnuFileOpen";
            resources.ApplyResources(this.cmnuFileOpen, "cmnuFileOpen");
            this.cmnuFileOpen.Click += new System.EventHandler(this.butFileOpen_Click);
            // 
            // cmnuFileRename
            // 
            this.cmnuFileRename.Name = "cmnuFileRename";
            resources.ApplyResources(this.cmnuFileRename, "cmnuFileRename");
            this.cmnuFileRename.Click += new System.EventHandler(this.cmnuFileRename_Click);
            // 
            // cmnuFileDelete
            // 
            resources.ApplyResources(this.cmnuFileDelete, "cmnuFileDelete");
            this.cmnuFileDelete.Name = "cmnuFileDelete";
            this.cmnuFileDelete.Click += new System.EventHandler(this.butFileDelete_Click);
            // 
            // cmnuFileSaveAsAttachment
            // 
            this.cmnuFileSaveAsAttachment.Name = "cmnuFileSaveAsAttachment";
            resources.ApplyResources(this.cmnuFileSaveAsAttachment, "cmnuFileSaveAsAttachment");
            this.cmnuFileSaveAsAttachment.Click += new System.EventHandler(this.cmnuFileSaveAsAttachment_Click);
            // 
            // cmnuFileSplitIntoPackages
            // 
            this.cmnuFileSplitIntoPackages.Name = "cmnuFileSplitIntoPackages";
            resources.ApplyResources(this.cmnuFileSplitIntoPackages, "cmnuFileSplitIntoPackages");
            this.cmnuFileSplitIntoPackages.Click += new System.EventHandler(this.cmnuSplitIntoPackages_Click);
            // 
            // cmnuFileDuplicate
            // 
            this.cmnuFileDuplicate.Name = "cmnuFileDuplicate";
            resources.ApplyResources(this.cmnuFileDuplicate, "cmnuFileDuplicate");
            this.cmnuFileDuplicate.Click += new System.EventHandler(this.cmnuFileDuplicate_Click);
            // 
            // cmnuFileExport
            // 
            this.cmnuFileExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuExportSelectedFiles,
            this.cmnuExportPackage,
            this.cmnuExportSelectedFilesTif,
            this.cmnuExportPackageTif});
            this.cmnuFileExport.Name = "cmnuFileExport";
            resources.ApplyResources(this.cmnuFileExport, "cmnuFileExport");
            // 
            // cmnuExportSelectedFiles
            // 
            this.cmnuExportSelectedFiles.Name = "cmnuExportSelectedFiles";
            resources.ApplyResources(this.cmnuExportSelectedFiles, "cmnuExportSelectedFiles");
            this.cmnuExportSelectedFiles.Click += new System.EventHandler(this.cmnuExportSelectedFiles_Click);
            // 
            // cmnuExportPackage
            // 
            this.cmnuExportPackage.Name = "cmnuExportPackage";
            resources.ApplyResources(this.cmnuExportPackage, "cmnuExportPackage");
            this.cmnuExportPackage.Click += new System.EventHandler(this.cmnuExportPackage_Click);
            // 
            // cmnuExportSelectedFilesTif
            // 
            this.cmnuExportSelectedFilesTif.Name = "cmnuExportSelectedFilesTif";
            resources.ApplyResources(this.cmnuExportSelectedFilesTif, "cmnuExportSelectedFilesTif");
            this.cmnuExportSelectedFilesTif.Click += new System.EventHandler(this.cmnuExportSelectedFilesTif_Click);
            // 
            // cmnuExportPackageTif
            // 
            this.cmnuExportPackageTif.Name = "cmnuExportPackageTif";
            resources.ApplyResources(this.cmnuExportPackageTif, "cmnuExportPackageTif");
            this.cmnuExportPackageTif.Click += new System.EventHandler(this.cmnuExportPackageTif_Click);
            // 
            // cmnuFileSend
            // 
            this.cmnuFileSend.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuSendSelectedFiles,
            this.cmnuSendPackage});
            resources.ApplyResources(this.cmnuFileSend, "cmnuFileSend");
            this.cmnuFileSend.Name = "cmnuFileSend";
            // 
            // cmnuSendSelectedFiles
            // 
            this.cmnuSendSelectedFiles.Name = "cmnuSendSelectedFiles";
            resources.ApplyResources(this.cmnuSendSelectedFiles, "cmnuSendSelectedFiles");
            this.cmnuSendSelectedFiles.Click += new System.EventHandler(this.cmnuSendSelectedFiles_Click);
            // 
            // cmnuSendPackage
            // 
            this.cmnuSendPackage.Name = "cmnuSendPackage";
            resources.ApplyResources(this.cmnuSendPackage, "cmnuSendPackage");
            this.cmnuSendPackage.Click += new System.EventHandler(this.cmnuSendPackage_Click);
            // 
            // cmnuFileLocate
            // 
            this.cmnuFileLocate.Name = "cmnuFileLocate";
            resources.ApplyResources(this.cmnuFileLocate, "cmnuFileLocate");
            this.cmnuFileLocate.Click += new System.EventHandler(this.butFileLocate_Click);
            // 
            // cmnuFileClipboard
            // 
            this.cmnuFileClipboard.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuFileCopy,
            this.cmnuFileCut,
            this.cmnuFilePaste});
            this.cmnuFileClipboard.Name = "cmnuFileClipboard";
            resources.ApplyResources(this.cmnuFileClipboard, "cmnuFileClipboard");
            // 
            // cmnuFileCopy
            // 
            this.cmnuFileCopy.Name = "cmnuFileCopy";
            resources.ApplyResources(this.cmnuFileCopy, "cmnuFileCopy");
            this.cmnuFileCopy.Click += new System.EventHandler(this.cmnuFileCopy_Click);
            // 
            // cmnuFileCut
            // 
            this.cmnuFileCut.Name = "cmnuFileCut";
            resources.ApplyResources(this.cmnuFileCut, "cmnuFileCut");
            this.cmnuFileCut.Click += new System.EventHandler(this.cmnuFileCut_Click);
            // 
            // cmnuFilePaste
            // 
            this.cmnuFilePaste.Name = "cmnuFilePaste";
            resources.ApplyResources(this.cmnuFilePaste, "cmnuFilePaste");
            this.cmnuFilePaste.Click += new System.EventHandler(this.cmnuFilePaste_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.butFileLocate);
            this.panel1.Controls.Add(this.butFileSend);
            this.panel1.Controls.Add(this.butFileRename);
            this.panel1.Controls.Add(this.butFileOpen);
            this.panel1.Controls.Add(this.butFileAttach);
            this.panel1.Controls.Add(this.butFileExport);
            this.panel1.Controls.Add(this.butFileDelete);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            // 
            // butFileLocate
            // 
            resources.ApplyResources(this.butFileLocate, "butFileLocate");
            this.butFileLocate.BackColor = System.Drawing.Color.Transparent;
            this.butFileLocate.FlatAppearance.BorderSize = 0;
            this.butFileLocate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.butFileLocate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.butFileLocate.Name = "butFileLocate";
            this.helpProvider.SetShowHelp(this.butFileLocate, ((bool)(resources.GetObject("butFileLocate.ShowHelp"))));
            this.butFileLocate.UseVisualStyleBackColor = false;
            this.butFileLocate.Click += new System.EventHandler(this.butFileLocate_Click);
            // 
            // butFileSend
            // 
            resources.ApplyResources(this.butFileSend, "butFileSend");
            this.butFileSend.BackColor = System.Drawing.Color.Transparent;
            this.butFileSend.FlatAppearance.BorderSize = 0;
            this.butFileSend.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.butFileSend.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.butFileSend.Name = "butFileSend";
            this.helpProvider.SetShowHelp(this.butFileSend, ((bool)(resources.GetObject("butFileSend.ShowHelp"))));
            this.butFileSend.UseVisualStyleBackColor = false;
            this.butFileSend.Click += new System.EventHandler(this.butFileSend_Click);
            // 
            // butFileRename
            // 
            resources.ApplyResources(this.butFileRename, "butFileRename");
            this.butFileRename.BackColor = System.Drawing.Color.Transparent;
            this.butFileRename.FlatAppearance.BorderSize = 0;
            this.butFileRename.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.butFileRename.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.butFileRename.Name = "butFileRename";
            this.helpProvider.SetShowHelp(this.butFileRename, ((bool)(resources.GetObject("butFileRename.ShowHelp"))));
            this.butFileRename.UseVisualStyleBackColor = false;
            this.butFileRename.Click += new System.EventHandler(this.cmnuFileRename_Click);
            // 
            // butFileOpen
            // 
            resources.ApplyResources(this.butFileOpen, "butFileOpen");
            this.butFileOpen.BackColor = System.Drawing.Color.Transparent;
            this.butFileOpen.FlatAppearance.BorderSize = 0;
            this.butFileOpen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.butFileOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.butFileOpen.Name = "butFileOpen";
            this.helpProvider.SetShowHelp(this.butFileOpen, ((bool)(resources.GetObject("butFileOpen.ShowHelp"))));
            this.butFileOpen.UseVisualStyleBackColor = false;
            this.butFileOpen.Click += new System.EventHandler(this.butFileOpen_Click);
            // 
            // butFileAttach
            // 
            resources.ApplyResources(this.butFileAttach, "butFileAttach");
            this.butFileAttach.BackColor = System.Drawing.Color.Transparent;
            this.butFileAttach.FlatAppearance.BorderSize = 0;
            this.butFileAttach.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.butFileAttach.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.butFileAttach.Name = "butFileAttach";
            this.helpProvider.SetShowHelp(this.butFileAttach, ((bool)(resources.GetObject("butFileAttach.ShowHelp"))));
            this.butFileAttach.UseVisualStyleBackColor = false;
            this.butFileAttach.Click += new System.EventHandler(this.butFileAttach_Click);
            // 
            // butFileExport
            // 
            resources.ApplyResources(this.butFileExport, "butFileExport");
            this.butFileExport.BackColor = System.Drawing.Color.Transparent;
            this.butFileExport.FlatAppearance.BorderSize = 0;
            this.butFileExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.butFileExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.butFileExport.Name = "butFileExport";
            this.helpProvider.SetShowHelp(this.butFileExport, ((bool)(resources.GetObject("butFileExport.ShowHelp"))));
            this.butFileExport.UseVisualStyleBackColor = false;
            this.butFileExport.Click += new System.EventHandler(this.butFileExport_Click);
            // 
            // butFileDelete
            // 
            resources.ApplyResources(this.butFileDelete, "butFileDelete");
            this.butFileDelete.BackColor = System.Drawing.Color.Transparent;
            this.butFileDelete.FlatAppearance.BorderSize = 0;
            this.butFileDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.butFileDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.butFileDelete.Name = "butFileDelete";
            this.helpProvider.SetShowHelp(this.butFileDelete, ((bool)(resources.GetObject("butFileDelete.ShowHelp"))));
            this.butFileDelete.UseVisualStyleBackColor = false;
            this.butFileDelete.Click += new System.EventHandler(this.butFileDelete_Click);
            // 
            // tlpPackage
            // 
            this.tlpPackage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(245)))));
            resources.ApplyResources(this.tlpPackage, "tlpPackage");
            this.tlpPackage.Controls.Add(this.tableLayoutPanel2, 1, 1);
            this.tlpPackage.Controls.Add(this.tplPackage2, 1, 0);
            this.tlpPackage.Controls.Add(this.lblExtraTags, 0, 1);
            this.tlpPackage.Controls.Add(this.lblPackageName, 0, 0);
            this.tlpPackage.Name = "tlpPackage";
            this.helpProvider.SetShowHelp(this.tlpPackage, ((bool)(resources.GetObject("tlpPackage.ShowHelp"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.actxtTags, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.butKeywords, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // actxtTags
            // 
            resources.ApplyResources(this.actxtTags, "actxtTags");
            this.helpProvider.SetHelpKeyword(this.actxtTags, resources.GetString("actxtTags.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.actxtTags, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("actxtTags.HelpNavigator"))));
            this.actxtTags.ListBoxBelow = CustomComponents.ACTextBox.ListBoxPosition.Below;
            this.actxtTags.Name = "actxtTags";
            this.helpProvider.SetShowHelp(this.actxtTags, ((bool)(resources.GetObject("actxtTags.ShowHelp"))));
            this.actxtTags.TextChanged += new System.EventHandler(this.actxtQuery_TextChanged);
            this.actxtTags.Enter += new System.EventHandler(this.actxtTags_Enter);
            this.actxtTags.KeyDown += new System.Windows.Forms.KeyEventHandler(this.actxtTags_KeyDown);
            this.actxtTags.Leave += new System.EventHandler(this.txtTags_Leave);
            this.actxtTags.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.actxtTags_MouseDoubleClick);
            // 
            // butKeywords
            // 
            resources.ApplyResources(this.butKeywords, "butKeywords");
            this.butKeywords.Name = "butKeywords";
            this.helpProvider.SetShowHelp(this.butKeywords, ((bool)(resources.GetObject("butKeywords.ShowHelp"))));
            this.butKeywords.UseVisualStyleBackColor = true;
            this.butKeywords.Click += new System.EventHandler(this.butKeywords_Click);
            // 
            // tplPackage2
            // 
            this.tplPackage2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tplPackage2, "tplPackage2");
            this.tplPackage2.Controls.Add(this.lblFilename, 1, 0);
            this.tplPackage2.Controls.Add(this.txtFilename, 2, 0);
            this.tplPackage2.Controls.Add(this.txtPackageName, 0, 0);
            this.tplPackage2.Controls.Add(this.butFileListVisibility, 3, 0);
            this.tplPackage2.Name = "tplPackage2";
            this.helpProvider.SetShowHelp(this.tplPackage2, ((bool)(resources.GetObject("tplPackage2.ShowHelp"))));
            // 
            // lblFilename
            // 
            resources.ApplyResources(this.lblFilename, "lblFilename");
            this.lblFilename.AutoEllipsis = true;
            this.lblFilename.Name = "lblFilename";
            this.helpProvider.SetShowHelp(this.lblFilename, ((bool)(resources.GetObject("lblFilename.ShowHelp"))));
            // 
            // txtFilename
            // 
            resources.ApplyResources(this.txtFilename, "txtFilename");
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.txtFilename, ((bool)(resources.GetObject("txtFilename.ShowHelp"))));
            this.txtFilename.TabStop = false;
            // 
            // txtPackageName
            // 
            resources.ApplyResources(this.txtPackageName, "txtPackageName");
            this.helpProvider.SetHelpKeyword(this.txtPackageName, resources.GetString("txtPackageName.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.txtPackageName, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtPackageName.HelpNavigator"))));
            this.txtPackageName.Name = "txtPackageName";
            this.helpProvider.SetShowHelp(this.txtPackageName, ((bool)(resources.GetObject("txtPackageName.ShowHelp"))));
            this.txtPackageName.Enter += new System.EventHandler(this.txtPackageName_Enter);
            this.txtPackageName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPackageData_KeyDown);
            this.txtPackageName.Leave += new System.EventHandler(this.txtPackageData_Leave);
            // 
            // butFileListVisibility
            // 
            this.butFileListVisibility.BackColor = System.Drawing.Color.Transparent;
            this.butFileListVisibility.FlatAppearance.BorderSize = 0;
            this.butFileListVisibility.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(223)))), ((int)(((byte)(233)))));
            resources.ApplyResources(this.butFileListVisibility, "butFileListVisibility");
            this.butFileListVisibility.ImageList = this.ilstShowHideFiles;
            this.butFileListVisibility.Name = "butFileListVisibility";
            this.helpProvider.SetShowHelp(this.butFileListVisibility, ((bool)(resources.GetObject("butFileListVisibility.ShowHelp"))));
            this.butFileListVisibility.TabStop = false;
            this.toolTipFileListVisibility.SetToolTip(this.butFileListVisibility, resources.GetString("butFileListVisibility.ToolTip"));
            this.butFileListVisibility.UseVisualStyleBackColor = false;
            this.butFileListVisibility.Click += new System.EventHandler(this.butFileListVisibility_Click);
            // 
            // ilstShowHideFiles
            // 
            this.ilstShowHideFiles.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilstShowHideFiles.ImageStream")));
            this.ilstShowHideFiles.TransparentColor = System.Drawing.Color.Transparent;
            this.ilstShowHideFiles.Images.SetKeyName(0, "ArrowUp16x16Blue.png");
            this.ilstShowHideFiles.Images.SetKeyName(1, "ArrowDown16x16Blue.png");
            // 
            // lblExtraTags
            // 
            resources.ApplyResources(this.lblExtraTags, "lblExtraTags");
            this.lblExtraTags.Name = "lblExtraTags";
            this.helpProvider.SetShowHelp(this.lblExtraTags, ((bool)(resources.GetObject("lblExtraTags.ShowHelp"))));
            // 
            // lblPackageName
            // 
            resources.ApplyResources(this.lblPackageName, "lblPackageName");
            this.lblPackageName.Name = "lblPackageName";
            this.helpProvider.SetShowHelp(this.lblPackageName, ((bool)(resources.GetObject("lblPackageName.ShowHelp"))));
            // 
            // pnlNextPrevButtons
            // 
            this.pnlNextPrevButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(245)))));
            this.pnlNextPrevButtons.Controls.Add(this.stripPackages);
            this.pnlNextPrevButtons.Controls.Add(this.panel2);
            resources.ApplyResources(this.pnlNextPrevButtons, "pnlNextPrevButtons");
            this.pnlNextPrevButtons.Name = "pnlNextPrevButtons";
            this.helpProvider.SetShowHelp(this.pnlNextPrevButtons, ((bool)(resources.GetObject("pnlNextPrevButtons.ShowHelp"))));
            // 
            // stripPackages
            // 
            resources.ApplyResources(this.stripPackages, "stripPackages");
            this.stripPackages.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.stripPackages.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripButPrevPackage,
            this.toolStripLabelSpacerPackageControl,
            this.toolStripButNextPackage});
            this.stripPackages.Name = "stripPackages";
            this.helpProvider.SetShowHelp(this.stripPackages, ((bool)(resources.GetObject("stripPackages.ShowHelp"))));
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // toolStripButPrevPackage
            // 
            this.toolStripButPrevPackage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButPrevPackage, "toolStripButPrevPackage");
            this.toolStripButPrevPackage.Name = "toolStripButPrevPackage";
            this.toolStripButPrevPackage.Tag = "Prev";
            this.toolStripButPrevPackage.Click += new System.EventHandler(this.butNextPackage_Click);
            // 
            // toolStripLabelSpacerPackageControl
            // 
            this.toolStripLabelSpacerPackageControl.Name = "toolStripLabelSpacerPackageControl";
            resources.ApplyResources(this.toolStripLabelSpacerPackageControl, "toolStripLabelSpacerPackageControl");
            // 
            // toolStripButNextPackage
            // 
            this.toolStripButNextPackage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButNextPackage, "toolStripButNextPackage");
            this.toolStripButNextPackage.Name = "toolStripButNextPackage";
            this.toolStripButNextPackage.Tag = "Next";
            this.toolStripButNextPackage.Click += new System.EventHandler(this.butNextPackage_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            // 
            // stripMain
            // 
            this.stripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.stripMain.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.stripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butScan,
            this.butImportFiles,
            this.stripSpacer1,
            this.butPrintFile,
            this.stripSpacer2,
            this.butReorderPages,
            this.butDeletePage,
            this.butFlipPage,
            this.butRotateCW,
            this.butRotateCCW,
            this.butFirstPage,
            this.butPrevPage,
            this.txtPage,
            this.butNextPage,
            this.butLastPage,
            this.butSelectArea,
            this.butZoomIn,
            this.cboZoom,
            this.butZoomOut,
            this.stripSpacer3,
            this.butNewPackage});
            resources.ApplyResources(this.stripMain, "stripMain");
            this.stripMain.Name = "stripMain";
            this.helpProvider.SetShowHelp(this.stripMain, ((bool)(resources.GetObject("stripMain.ShowHelp"))));
            this.stripMain.TabStop = true;
            this.stripMain.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.rdoSpecifyDates_PreviewKeyDown);
            // 
            // butScan
            // 
            this.butScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butScan, "butScan");
            this.butScan.Name = "butScan";
            this.butScan.Click += new System.EventHandler(this.butScan_Click);
            // 
            // butImportFiles
            // 
            this.butImportFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butImportFiles, "butImportFiles");
            this.butImportFiles.Name = "butImportFiles";
            this.butImportFiles.Click += new System.EventHandler(this.mnuImportFiles_Click);
            // 
            // stripSpacer1
            // 
            this.stripSpacer1.Name = "stripSpacer1";
            resources.ApplyResources(this.stripSpacer1, "stripSpacer1");
            // 
            // butPrintFile
            // 
            this.butPrintFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butPrintFile, "butPrintFile");
            this.butPrintFile.Name = "butPrintFile";
            this.butPrintFile.Click += new System.EventHandler(this.butPrintFile_Click);
            // 
            // stripSpacer2
            // 
            this.stripSpacer2.Name = "stripSpacer2";
            resources.ApplyResources(this.stripSpacer2, "stripSpacer2");
            // 
            // butReorderPages
            // 
            this.butReorderPages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butReorderPages, "butReorderPages");
            this.butReorderPages.Name = "butReorderPages";
            this.butReorderPages.Click += new System.EventHandler(this.mnuToolsScanReorderPages_Click);
            // 
            // butDeletePage
            // 
            this.butDeletePage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butDeletePage, "butDeletePage");
            this.butDeletePage.Name = "butDeletePage";
            this.butDeletePage.Click += new System.EventHandler(this.butDeletePage_Click);
            // 
            // butFlipPage
            // 
            this.butFlipPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butFlipPage, "butFlipPage");
            this.butFlipPage.Name = "butFlipPage";
            this.butFlipPage.Click += new System.EventHandler(this.butFlip_Click);
            // 
            // butRotateCW
            // 
            this.butRotateCW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butRotateCW, "butRotateCW");
            this.butRotateCW.Name = "butRotateCW";
            this.butRotateCW.Click += new System.EventHandler(this.butRotateCW_Click);
            // 
            // butRotateCCW
            // 
            this.butRotateCCW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butRotateCCW, "butRotateCCW");
            this.butRotateCCW.Name = "butRotateCCW";
            this.butRotateCCW.Click += new System.EventHandler(this.butRotateCCW_Click);
            // 
            // butFirstPage
            // 
            this.butFirstPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butFirstPage, "butFirstPage");
            this.butFirstPage.Name = "butFirstPage";
            this.butFirstPage.Click += new System.EventHandler(this.butFirstPage_Click);
            // 
            // butPrevPage
            // 
            this.butPrevPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butPrevPage, "butPrevPage");
            this.butPrevPage.Name = "butPrevPage";
            this.butPrevPage.Click += new System.EventHandler(this.butPrevPage_Click);
            // 
            // txtPage
            // 
            this.txtPage.AcceptsTab = true;
            this.txtPage.Name = "txtPage";
            this.txtPage.ReadOnly = true;
            resources.ApplyResources(this.txtPage, "txtPage");
            this.txtPage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rdoSpecifyDates_KeyDown);
            // 
            // butNextPage
            // 
            this.butNextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butNextPage, "butNextPage");
            this.butNextPage.Name = "butNextPage";
            this.butNextPage.Click += new System.EventHandler(this.butNextPage_Click);
            // 
            // butLastPage
            // 
            this.butLastPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butLastPage, "butLastPage");
            this.butLastPage.Name = "butLastPage";
            this.butLastPage.Click += new System.EventHandler(this.butLastPage_Click);
            // 
            // butSelectArea
            // 
            this.butSelectArea.CheckOnClick = true;
            this.butSelectArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butSelectArea, "butSelectArea");
            this.butSelectArea.Name = "butSelectArea";
            this.butSelectArea.CheckStateChanged += new System.EventHandler(this.butSelectArea_CheckStateChanged);
            // 
            // butZoomIn
            // 
            this.butZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butZoomIn, "butZoomIn");
            this.butZoomIn.Name = "butZoomIn";
            this.butZoomIn.Click += new System.EventHandler(this.butZoomIn_Click);
            // 
            // cboZoom
            // 
            resources.ApplyResources(this.cboZoom, "cboZoom");
            this.cboZoom.DropDownHeight = 120;
            this.cboZoom.DropDownWidth = 130;
            this.cboZoom.Items.AddRange(new object[] {
            resources.GetString("cboZoom.Items"),
            resources.GetString("cboZoom.Items1"),
            resources.GetString("cboZoom.Items2"),
            resources.GetString("cboZoom.Items3"),
            resources.GetString("cboZoom.Items4"),
            resources.GetString("cboZoom.Items5"),
            resources.GetString("cboZoom.Items6"),
            resources.GetString("cboZoom.Items7"),
            resources.GetString("cboZoom.Items8"),
            resources.GetString("cboZoom.Items9")});
            this.cboZoom.Name = "cboZoom";
            this.cboZoom.Leave += new System.EventHandler(this.cboZoom_Leave);
            this.cboZoom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboZoom_KeyDown);
            this.cboZoom.SelectedIndexChanged += new System.EventHandler(this.cboZoom_TextChanged);
            // 
            // butZoomOut
            // 
            this.butZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butZoomOut, "butZoomOut");
            this.butZoomOut.Name = "butZoomOut";
            this.butZoomOut.Click += new System.EventHandler(this.butZoomOut_Click);
            // 
            // stripSpacer3
            // 
            this.stripSpacer3.Name = "stripSpacer3";
            resources.ApplyResources(this.stripSpacer3, "stripSpacer3");
            // 
            // butNewPackage
            // 
            resources.ApplyResources(this.butNewPackage, "butNewPackage");
            this.butNewPackage.Name = "butNewPackage";
            this.butNewPackage.Click += new System.EventHandler(this.butNewPackage_Click);
            this.butNewPackage.EnabledChanged += new System.EventHandler(this.butNewPackage_EnabledChanged);
            this.butNewPackage.MouseEnter += new System.EventHandler(this.butNewPackage_MouseEnter);
            this.butNewPackage.MouseLeave += new System.EventHandler(this.butNewPackage_MouseLeave);
            // 
            // tabPageSearch
            // 
            resources.ApplyResources(this.tabPageSearch, "tabPageSearch");
            this.tabPageSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(245)))));
            this.tabPageSearch.Controls.Add(this.pnlSearchResults);
            this.tabPageSearch.Controls.Add(this.pnlDateFiltering);
            this.tabPageSearch.Controls.Add(this.pnlFilter);
            this.tabPageSearch.Controls.Add(this.stripMatches);
            this.tabPageSearch.Controls.Add(this.pnlThumbnails);
            this.tabPageSearch.Name = "tabPageSearch";
            this.helpProvider.SetShowHelp(this.tabPageSearch, ((bool)(resources.GetObject("tabPageSearch.ShowHelp"))));
            this.tabPageSearch.UseVisualStyleBackColor = true;
            // 
            // pnlSearchResults
            // 
            resources.ApplyResources(this.pnlSearchResults, "pnlSearchResults");
            this.pnlSearchResults.Controls.Add(this.lblNoResults);
            this.pnlSearchResults.Controls.Add(this.lstvResults);
            this.pnlSearchResults.Controls.Add(this.linkGoDetailsView);
            this.pnlSearchResults.Controls.Add(this.pnlWarn);
            this.pnlSearchResults.Name = "pnlSearchResults";
            this.helpProvider.SetShowHelp(this.pnlSearchResults, ((bool)(resources.GetObject("pnlSearchResults.ShowHelp"))));
            this.pnlSearchResults.TabStop = true;
            this.pnlSearchResults.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSearchResults_Paint);
            // 
            // lblNoResults
            // 
            resources.ApplyResources(this.lblNoResults, "lblNoResults");
            this.lblNoResults.BackColor = System.Drawing.Color.White;
            this.lblNoResults.Name = "lblNoResults";
            this.helpProvider.SetShowHelp(this.lblNoResults, ((bool)(resources.GetObject("lblNoResults.ShowHelp"))));
            // 
            // lstvResults
            // 
            this.lstvResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnPackageName,
            this.columnDate,
            this.columnFiles,
            this.columnTags});
            this.lstvResults.ContextMenuStrip = this.cmnuPackage;
            this.lstvResults.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lstvResults, "lstvResults");
            this.lstvResults.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lstvResults, resources.GetString("lstvResults.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lstvResults, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lstvResults.HelpNavigator"))));
            this.lstvResults.HideSelection = false;
            this.lstvResults.LabelEdit = true;
            this.lstvResults.Name = "lstvResults";
            this.helpProvider.SetShowHelp(this.lstvResults, ((bool)(resources.GetObject("lstvResults.ShowHelp"))));
            this.lstvResults.ShowItemToolTips = true;
            this.lstvResults.UseCompatibleStateImageBehavior = false;
            this.lstvResults.View = System.Windows.Forms.View.Details;
            this.lstvResults.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lstvResults_AfterLabelEdit);
            this.lstvResults.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstvResults_ColumnClick);
            this.lstvResults.SelectedIndexChanged += new System.EventHandler(this.lstvResults_SelectedIndexChanged);
            this.lstvResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstvResults_KeyDown);
            this.lstvResults.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstvResults_MouseDoubleClick);
            // 
            // columnPackageName
            // 
            this.columnPackageName.Tag = "1";
            resources.ApplyResources(this.columnPackageName, "columnPackageName");
            // 
            // columnDate
            // 
            this.columnDate.Tag = "1";
            resources.ApplyResources(this.columnDate, "columnDate");
            // 
            // columnFiles
            // 
            this.columnFiles.Tag = "1";
            resources.ApplyResources(this.columnFiles, "columnFiles");
            // 
            // columnTags
            // 
            this.columnTags.Tag = "1";
            resources.ApplyResources(this.columnTags, "columnTags");
            // 
            // cmnuPackage
            // 
            this.cmnuPackage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuPackageOpen,
            this.cmnuPackageRename,
            this.cmnuPackageDelete,
            this.tagToolStripMenuItem});
            this.cmnuPackage.Name = "contextMenuStrip5";
            this.helpProvider.SetShowHelp(this.cmnuPackage, ((bool)(resources.GetObject("cmnuPackage.ShowHelp"))));
            resources.ApplyResources(this.cmnuPackage, "cmnuPackage");
            // 
            // cmnuPackageOpen
            // 
            this.cmnuPackageOpen.Name = "cmnuPackageOpen";
            resources.ApplyResources(this.cmnuPackageOpen, "cmnuPackageOpen");
            this.cmnuPackageOpen.Click += new System.EventHandler(this.cmnuPackageOpen_Click);
            // 
            // cmnuPackageRename
            // 
            this.cmnuPackageRename.Name = "cmnuPackageRename";
            resources.ApplyResources(this.cmnuPackageRename, "cmnuPackageRename");
            this.cmnuPackageRename.Click += new System.EventHandler(this.cmnuPackageRename_Click);
            // 
            // cmnuPackageDelete
            // 
            resources.ApplyResources(this.cmnuPackageDelete, "cmnuPackageDelete");
            this.cmnuPackageDelete.Name = "cmnuPackageDelete";
            this.cmnuPackageDelete.Click += new System.EventHandler(this.cmnuPackageDelete_Click);
            // 
            // tagToolStripMenuItem
            // 
            this.tagToolStripMenuItem.Name = "tagToolStripMenuItem";
            resources.ApplyResources(this.tagToolStripMenuItem, "tagToolStripMenuItem");
            this.tagToolStripMenuItem.Click += new System.EventHandler(this.tagToolStripMenuItem_Click);
            // 
            // linkGoDetailsView
            // 
            resources.ApplyResources(this.linkGoDetailsView, "linkGoDetailsView");
            this.linkGoDetailsView.BackColor = System.Drawing.SystemColors.Window;
            this.linkGoDetailsView.Name = "linkGoDetailsView";
            this.helpProvider.SetShowHelp(this.linkGoDetailsView, ((bool)(resources.GetObject("linkGoDetailsView.ShowHelp"))));
            this.linkGoDetailsView.TabStop = true;
            this.linkGoDetailsView.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkGoDetailsView_LinkClicked);
            // 
            // pnlWarn
            // 
            this.pnlWarn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(180)))));
            this.pnlWarn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWarn.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlWarn, "pnlWarn");
            this.pnlWarn.Name = "pnlWarn";
            this.helpProvider.SetShowHelp(this.pnlWarn, ((bool)(resources.GetObject("pnlWarn.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // pnlDateFiltering
            // 
            resources.ApplyResources(this.pnlDateFiltering, "pnlDateFiltering");
            this.pnlDateFiltering.Controls.Add(this.tlpDateFiltering);
            this.pnlDateFiltering.Name = "pnlDateFiltering";
            this.helpProvider.SetShowHelp(this.pnlDateFiltering, ((bool)(resources.GetObject("pnlDateFiltering.ShowHelp"))));
            this.pnlDateFiltering.TabStop = true;
            // 
            // tlpDateFiltering
            // 
            resources.ApplyResources(this.tlpDateFiltering, "tlpDateFiltering");
            this.tlpDateFiltering.Controls.Add(this.dtmTo, 3, 0);
            this.tlpDateFiltering.Controls.Add(this.rdoSpecifyDates, 0, 0);
            this.tlpDateFiltering.Controls.Add(this.dtmFrom, 1, 0);
            this.tlpDateFiltering.Controls.Add(this.nudDaysBack, 5, 0);
            this.tlpDateFiltering.Controls.Add(this.rdoNoDateFiltering, 6, 0);
            this.tlpDateFiltering.Controls.Add(this.lblTo, 2, 0);
            this.tlpDateFiltering.Controls.Add(this.rdoDaysBack, 4, 0);
            this.tlpDateFiltering.Name = "tlpDateFiltering";
            this.helpProvider.SetShowHelp(this.tlpDateFiltering, ((bool)(resources.GetObject("tlpDateFiltering.ShowHelp"))));
            this.tlpDateFiltering.TabStop = true;
            // 
            // dtmTo
            // 
            resources.ApplyResources(this.dtmTo, "dtmTo");
            this.dtmTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.helpProvider.SetHelpKeyword(this.dtmTo, resources.GetString("dtmTo.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dtmTo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dtmTo.HelpNavigator"))));
            this.dtmTo.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtmTo.Name = "dtmTo";
            this.helpProvider.SetShowHelp(this.dtmTo, ((bool)(resources.GetObject("dtmTo.ShowHelp"))));
            this.dtmTo.ValueChanged += new System.EventHandler(this.dtm_ValueChanged);
            this.dtmTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rdoSpecifyDates_KeyDown);
            this.dtmTo.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.rdoSpecifyDates_PreviewKeyDown);
            // 
            // rdoSpecifyDates
            // 
            resources.ApplyResources(this.rdoSpecifyDates, "rdoSpecifyDates");
            this.helpProvider.SetHelpKeyword(this.rdoSpecifyDates, resources.GetString("rdoSpecifyDates.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rdoSpecifyDates, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rdoSpecifyDates.HelpNavigator"))));
            this.rdoSpecifyDates.Name = "rdoSpecifyDates";
            this.helpProvider.SetShowHelp(this.rdoSpecifyDates, ((bool)(resources.GetObject("rdoSpecifyDates.ShowHelp"))));
            this.rdoSpecifyDates.TabStop = true;
            this.rdoSpecifyDates.UseVisualStyleBackColor = true;
            this.rdoSpecifyDates.CheckedChanged += new System.EventHandler(this.rdoSpecifyDates_CheckedChanged);
            this.rdoSpecifyDates.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rdoSpecifyDates_KeyDown);
            this.rdoSpecifyDates.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.rdoSpecifyDates_PreviewKeyDown);
            // 
            // dtmFrom
            // 
            resources.ApplyResources(this.dtmFrom, "dtmFrom");
            this.dtmFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.helpProvider.SetHelpKeyword(this.dtmFrom, resources.GetString("dtmFrom.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dtmFrom, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dtmFrom.HelpNavigator"))));
            this.dtmFrom.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtmFrom.Name = "dtmFrom";
            this.helpProvider.SetShowHelp(this.dtmFrom, ((bool)(resources.GetObject("dtmFrom.ShowHelp"))));
            this.dtmFrom.ValueChanged += new System.EventHandler(this.dtm_ValueChanged);
            this.dtmFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rdoSpecifyDates_KeyDown);
            this.dtmFrom.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.rdoSpecifyDates_PreviewKeyDown);
            // 
            // nudDaysBack
            // 
            resources.ApplyResources(this.nudDaysBack, "nudDaysBack");
            this.helpProvider.SetHelpKeyword(this.nudDaysBack, resources.GetString("nudDaysBack.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.nudDaysBack, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("nudDaysBack.HelpNavigator"))));
            this.nudDaysBack.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudDaysBack.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDaysBack.Name = "nudDaysBack";
            this.helpProvider.SetShowHelp(this.nudDaysBack, ((bool)(resources.GetObject("nudDaysBack.ShowHelp"))));
            this.nudDaysBack.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudDaysBack.ValueChanged += new System.EventHandler(this.nudDaysBack_ValueChanged);
            this.nudDaysBack.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rdoSpecifyDates_KeyDown);
            this.nudDaysBack.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.rdoSpecifyDates_PreviewKeyDown);
            // 
            // rdoNoDateFiltering
            // 
            resources.ApplyResources(this.rdoNoDateFiltering, "rdoNoDateFiltering");
            this.rdoNoDateFiltering.Checked = true;
            this.helpProvider.SetHelpKeyword(this.rdoNoDateFiltering, resources.GetString("rdoNoDateFiltering.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rdoNoDateFiltering, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rdoNoDateFiltering.HelpNavigator"))));
            this.rdoNoDateFiltering.Name = "rdoNoDateFiltering";
            this.helpProvider.SetShowHelp(this.rdoNoDateFiltering, ((bool)(resources.GetObject("rdoNoDateFiltering.ShowHelp"))));
            this.rdoNoDateFiltering.TabStop = true;
            this.rdoNoDateFiltering.UseVisualStyleBackColor = true;
            this.rdoNoDateFiltering.CheckedChanged += new System.EventHandler(this.rdoSpecifyDates_CheckedChanged);
            this.rdoNoDateFiltering.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rdoSpecifyDates_KeyDown);
            this.rdoNoDateFiltering.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.rdoSpecifyDates_PreviewKeyDown);
            // 
            // lblTo
            // 
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            this.helpProvider.SetShowHelp(this.lblTo, ((bool)(resources.GetObject("lblTo.ShowHelp"))));
            // 
            // rdoDaysBack
            // 
            resources.ApplyResources(this.rdoDaysBack, "rdoDaysBack");
            this.helpProvider.SetHelpKeyword(this.rdoDaysBack, resources.GetString("rdoDaysBack.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rdoDaysBack, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rdoDaysBack.HelpNavigator"))));
            this.rdoDaysBack.Name = "rdoDaysBack";
            this.helpProvider.SetShowHelp(this.rdoDaysBack, ((bool)(resources.GetObject("rdoDaysBack.ShowHelp"))));
            this.rdoDaysBack.UseVisualStyleBackColor = true;
            this.rdoDaysBack.CheckedChanged += new System.EventHandler(this.rdoSpecifyDates_CheckedChanged);
            this.rdoDaysBack.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rdoSpecifyDates_KeyDown);
            this.rdoDaysBack.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.rdoSpecifyDates_PreviewKeyDown);
            // 
            // pnlFilter
            // 
            this.pnlFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(245)))));
            this.pnlFilter.Controls.Add(this.lblSearchHelp);
            this.pnlFilter.Controls.Add(this.actxtQuery);
            this.pnlFilter.Controls.Add(this.butSearch);
            this.pnlFilter.Controls.Add(this.label3);
            resources.ApplyResources(this.pnlFilter, "pnlFilter");
            this.pnlFilter.Name = "pnlFilter";
            this.helpProvider.SetShowHelp(this.pnlFilter, ((bool)(resources.GetObject("pnlFilter.ShowHelp"))));
            // 
            // lblSearchHelp
            // 
            this.lblSearchHelp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(180)))));
            this.lblSearchHelp.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.lblSearchHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSearchHelp, "lblSearchHelp");
            this.lblSearchHelp.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblSearchHelp.Name = "lblSearchHelp";
            this.helpProvider.SetShowHelp(this.lblSearchHelp, ((bool)(resources.GetObject("lblSearchHelp.ShowHelp"))));
            this.lblSearchHelp.Click += new System.EventHandler(this.lblSearchHelp_Click);
            // 
            // actxtQuery
            // 
            resources.ApplyResources(this.actxtQuery, "actxtQuery");
            this.actxtQuery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(180)))));
            this.helpProvider.SetHelpKeyword(this.actxtQuery, resources.GetString("actxtQuery.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.actxtQuery, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("actxtQuery.HelpNavigator"))));
            this.actxtQuery.Name = "actxtQuery";
            this.helpProvider.SetShowHelp(this.actxtQuery, ((bool)(resources.GetObject("actxtQuery.ShowHelp"))));
            this.actxtQuery.TextChanged += new System.EventHandler(this.actxtQuery_TextChanged);
            this.actxtQuery.Enter += new System.EventHandler(this.actxtQuery_Enter);
            this.actxtQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.actxtTags_KeyDown);
            this.actxtQuery.Leave += new System.EventHandler(this.txtTags_Leave);
            this.actxtQuery.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.actxtQuery_MouseDoubleClick);
            this.actxtQuery.MouseDown += new System.Windows.Forms.MouseEventHandler(this.actxtQuery_MouseDown);
            // 
            // butSearch
            // 
            resources.ApplyResources(this.butSearch, "butSearch");
            this.butSearch.BackColor = System.Drawing.Color.Transparent;
            this.butSearch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(206)))), ((int)(((byte)(141)))));
            this.butSearch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(229)))), ((int)(((byte)(179)))));
            this.butSearch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.butSearch.Name = "butSearch";
            this.helpProvider.SetShowHelp(this.butSearch, ((bool)(resources.GetObject("butSearch.ShowHelp"))));
            this.butSearch.UseVisualStyleBackColor = false;
            this.butSearch.Click += new System.EventHandler(this.butSearch_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // stripMatches
            // 
            resources.ApplyResources(this.stripMatches, "stripMatches");
            this.stripMatches.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.stripMatches.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butThumbnailsView,
            this.butDetailsView,
            this.toolStripSeparator6,
            this.lblMatches,
            this.butNextThumb,
            this.butPrevThumb});
            this.stripMatches.Name = "stripMatches";
            this.helpProvider.SetShowHelp(this.stripMatches, ((bool)(resources.GetObject("stripMatches.ShowHelp"))));
            this.stripMatches.TabStop = true;
            // 
            // butThumbnailsView
            // 
            this.butThumbnailsView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butThumbnailsView, "butThumbnailsView");
            this.butThumbnailsView.Name = "butThumbnailsView";
            this.butThumbnailsView.Click += new System.EventHandler(this.butThumbnailsView_Click);
            // 
            // butDetailsView
            // 
            this.butDetailsView.Checked = true;
            this.butDetailsView.CheckState = System.Windows.Forms.CheckState.Checked;
            this.butDetailsView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butDetailsView, "butDetailsView");
            this.butDetailsView.Name = "butDetailsView";
            this.butDetailsView.Click += new System.EventHandler(this.butDetailsView_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // lblMatches
            // 
            this.lblMatches.Name = "lblMatches";
            resources.ApplyResources(this.lblMatches, "lblMatches");
            // 
            // butNextThumb
            // 
            this.butNextThumb.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butNextThumb.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butNextThumb, "butNextThumb");
            this.butNextThumb.Name = "butNextThumb";
            this.butNextThumb.Click += new System.EventHandler(this.butNextThumb_Click);
            // 
            // butPrevThumb
            // 
            this.butPrevThumb.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butPrevThumb.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.butPrevThumb, "butPrevThumb");
            this.butPrevThumb.Name = "butPrevThumb";
            this.butPrevThumb.Click += new System.EventHandler(this.butPrevThumb_Click);
            // 
            // pnlThumbnails
            // 
            this.pnlThumbnails.Controls.Add(this.thumbnailView1);
            this.pnlThumbnails.Controls.Add(this.pnlWarn2);
            resources.ApplyResources(this.pnlThumbnails, "pnlThumbnails");
            this.pnlThumbnails.Name = "pnlThumbnails";
            this.helpProvider.SetShowHelp(this.pnlThumbnails, ((bool)(resources.GetObject("pnlThumbnails.ShowHelp"))));
            // 
            // thumbnailView1
            // 
            this.thumbnailView1.BackColor = System.Drawing.SystemColors.Window;
            this.thumbnailView1.CaptionLines = 1;
            this.thumbnailView1.CaptionSpacing = 3;
            resources.ApplyResources(this.thumbnailView1, "thumbnailView1");
            this.thumbnailView1.DragSelectionColor = System.Drawing.Color.Red;
            this.thumbnailView1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.thumbnailView1, resources.GetString("thumbnailView1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.thumbnailView1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("thumbnailView1.HelpNavigator"))));
            this.thumbnailView1.HighlightBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(245)))));
            this.thumbnailView1.HighlightTextColor = System.Drawing.SystemColors.ControlText;
            this.thumbnailView1.LoadErrorMessage = "";
            this.thumbnailView1.LoadMethod = Atalasoft.Imaging.WinControls.ThumbLoadMethod.WhenVisible;
            this.thumbnailView1.Margins = new Atalasoft.Imaging.WinControls.Margin(4, 4, 4, 4);
            this.thumbnailView1.MaxWorkerThreads = 2;
            this.thumbnailView1.MultiSelect = false;
            this.thumbnailView1.Name = "thumbnailView1";
            this.thumbnailView1.SelectedItemStyle = Atalasoft.Imaging.WinControls.SelectedItemRenderStyle.BackgroundHighlight;
            this.thumbnailView1.SelectionRectangleBackColor = System.Drawing.Color.Transparent;
            this.thumbnailView1.SelectionRectangleDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.thumbnailView1.SelectionRectangleLineColor = System.Drawing.Color.Black;
            this.helpProvider.SetShowHelp(this.thumbnailView1, ((bool)(resources.GetObject("thumbnailView1.ShowHelp"))));
            this.thumbnailView1.Spacing = 5;
            this.thumbnailView1.ThumbnailBackground = null;
            this.thumbnailView1.ThumbnailOffset = new System.Drawing.Point(0, 0);
            this.thumbnailView1.ThumbnailSize = new System.Drawing.Size(120, 120);
            this.thumbnailView1.ThumbnailDoubleClicked += new Atalasoft.Imaging.WinControls.ThumbnailEventHandler(this.thumbnailView1_ThumbnailDoubleClicked);
            this.thumbnailView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.thumbnailView1_KeyDown);
            this.thumbnailView1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.thumbnailView1_MouseWheel);
            // 
            // pnlWarn2
            // 
            this.pnlWarn2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pnlWarn2.Controls.Add(this.label2);
            resources.ApplyResources(this.pnlWarn2, "pnlWarn2");
            this.pnlWarn2.Name = "pnlWarn2";
            this.helpProvider.SetShowHelp(this.pnlWarn2, ((bool)(resources.GetObject("pnlWarn2.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // timerWatchVideo
            // 
            this.timerWatchVideo.Interval = 2000;
            this.timerWatchVideo.Tick += new System.EventHandler(this.timerWatchVideo_Tick);
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuTools,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.mnuHelp});
            resources.ApplyResources(this.mnuMain, "mnuMain");
            this.mnuMain.Name = "mnuMain";
            this.helpProvider.SetShowHelp(this.mnuMain, ((bool)(resources.GetObject("mnuMain.ShowHelp"))));
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuScan,
            this.mnuImportFiles,
            this.mnuAttachFiles,
            this.mnuFileNewPackage,
            this.mnuFileDeletePackage,
            this.exportToolStripMenuItem,
            this.sendToolStripMenuItem,
            this.toolStripSeparator2,
            this.mnuPrint,
            this.toolStripSeparator3,
            this.mnuFileExit,
            this.saveAllDebugToolStripMenuItem});
            this.mnuFile.Name = "mnuFile";
            resources.ApplyResources(this.mnuFile, "mnuFile");
            // 
            // mnuScan
            // 
            this.mnuScan.Name = "mnuScan";
            resources.ApplyResources(this.mnuScan, "mnuScan");
            this.mnuScan.Click += new System.EventHandler(this.mnuScan_Click);
            // 
            // mnuImportFiles
            // 
            this.mnuImportFiles.Name = "mnuImportFiles";
            resources.ApplyResources(this.mnuImportFiles, "mnuImportFiles");
            this.mnuImportFiles.Click += new System.EventHandler(this.mnuImportFiles_Click);
            // 
            // mnuAttachFiles
            // 
            this.mnuAttachFiles.Name = "mnuAttachFiles";
            resources.ApplyResources(this.mnuAttachFiles, "mnuAttachFiles");
            this.mnuAttachFiles.Click += new System.EventHandler(this.mnuAttachFiles_Click);
            // 
            // mnuFileNewPackage
            // 
            this.mnuFileNewPackage.Name = "mnuFileNewPackage";
            resources.ApplyResources(this.mnuFileNewPackage, "mnuFileNewPackage");
            this.mnuFileNewPackage.Click += new System.EventHandler(this.mnuFileNewPackage_Click);
            // 
            // mnuFileDeletePackage
            // 
            this.mnuFileDeletePackage.Name = "mnuFileDeletePackage";
            resources.ApplyResources(this.mnuFileDeletePackage, "mnuFileDeletePackage");
            this.mnuFileDeletePackage.Click += new System.EventHandler(this.mnuFileDeletePackage_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExportSelectedFiles,
            this.mnuExportPackage,
            this.mnuExportSelectedFilesTif,
            this.mnuExportPackageTif});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            resources.ApplyResources(this.exportToolStripMenuItem, "exportToolStripMenuItem");
            // 
            // mnuExportSelectedFiles
            // 
            this.mnuExportSelectedFiles.Name = "mnuExportSelectedFiles";
            resources.ApplyResources(this.mnuExportSelectedFiles, "mnuExportSelectedFiles");
            this.mnuExportSelectedFiles.Click += new System.EventHandler(this.cmnuExportSelectedFiles_Click);
            // 
            // mnuExportPackage
            // 
            this.mnuExportPackage.Name = "mnuExportPackage";
            resources.ApplyResources(this.mnuExportPackage, "mnuExportPackage");
            this.mnuExportPackage.Click += new System.EventHandler(this.cmnuExportPackage_Click);
            // 
            // mnuExportSelectedFilesTif
            // 
            this.mnuExportSelectedFilesTif.Name = "mnuExportSelectedFilesTif";
            resources.ApplyResources(this.mnuExportSelectedFilesTif, "mnuExportSelectedFilesTif");
            this.mnuExportSelectedFilesTif.Click += new System.EventHandler(this.cmnuExportSelectedFilesTif_Click);
            // 
            // mnuExportPackageTif
            // 
            this.mnuExportPackageTif.Name = "mnuExportPackageTif";
            resources.ApplyResources(this.mnuExportPackageTif, "mnuExportPackageTif");
            this.mnuExportPackageTif.Click += new System.EventHandler(this.cmnuExportPackageTif_Click);
            // 
            // sendToolStripMenuItem
            // 
            this.sendToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSendSelectedFiles,
            this.mnuSendPackage});
            resources.ApplyResources(this.sendToolStripMenuItem, "sendToolStripMenuItem");
            this.sendToolStripMenuItem.Name = "sendToolStripMenuItem";
            // 
            // mnuSendSelectedFiles
            // 
            this.mnuSendSelectedFiles.Name = "mnuSendSelectedFiles";
            resources.ApplyResources(this.mnuSendSelectedFiles, "mnuSendSelectedFiles");
            this.mnuSendSelectedFiles.Click += new System.EventHandler(this.cmnuSendSelectedFiles_Click);
            // 
            // mnuSendPackage
            // 
            this.mnuSendPackage.Name = "mnuSendPackage";
            resources.ApplyResources(this.mnuSendPackage, "mnuSendPackage");
            this.mnuSendPackage.Click += new System.EventHandler(this.cmnuSendPackage_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mnuPrint
            // 
            this.mnuPrint.Name = "mnuPrint";
            resources.ApplyResources(this.mnuPrint, "mnuPrint");
            this.mnuPrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            resources.ApplyResources(this.mnuFileExit, "mnuFileExit");
            this.mnuFileExit.Click += new System.EventHandler(this.cmnuQuit_Click);
            // 
            // saveAllDebugToolStripMenuItem
            // 
            this.saveAllDebugToolStripMenuItem.Name = "saveAllDebugToolStripMenuItem";
            resources.ApplyResources(this.saveAllDebugToolStripMenuItem, "saveAllDebugToolStripMenuItem");
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolsScan,
            this.mnuToolsBackup,
            this.toolStripMenuItem1,
            this.optionsToolStripMenuItem});
            this.mnuTools.Name = "mnuTools";
            resources.ApplyResources(this.mnuTools, "mnuTools");
            // 
            // mnuToolsScan
            // 
            this.mnuToolsScan.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolsScanTimedScan,
            this.mnuToolsScanSettings});
            this.mnuToolsScan.Name = "mnuToolsScan";
            resources.ApplyResources(this.mnuToolsScan, "mnuToolsScan");
            // 
            // mnuToolsScanTimedScan
            // 
            this.mnuToolsScanTimedScan.Name = "mnuToolsScanTimedScan";
            resources.ApplyResources(this.mnuToolsScanTimedScan, "mnuToolsScanTimedScan");
            this.mnuToolsScanTimedScan.Click += new System.EventHandler(this.mnuToolsScanTimedScan_Click);
            // 
            // mnuToolsScanSettings
            // 
            this.mnuToolsScanSettings.Name = "mnuToolsScanSettings";
            resources.ApplyResources(this.mnuToolsScanSettings, "mnuToolsScanSettings");
            this.mnuToolsScanSettings.Click += new System.EventHandler(this.mnuSettingsToolStripMenuItem_Click);
            // 
            // mnuToolsBackup
            // 
            this.mnuToolsBackup.Name = "mnuToolsBackup";
            resources.ApplyResources(this.mnuToolsBackup, "mnuToolsBackup");
            this.mnuToolsBackup.Click += new System.EventHandler(this.mnuToolsBackup_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deutschGermanToolStripMenuItem,
            this.englishToolStripMenuItem,
            this.francaisFrenchToolStripMenuItem,
            this.espanolEspanolToolStripMenuItem,
            this.hebrewToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // deutschGermanToolStripMenuItem
            // 
            this.deutschGermanToolStripMenuItem.Name = "deutschGermanToolStripMenuItem";
            resources.ApplyResources(this.deutschGermanToolStripMenuItem, "deutschGermanToolStripMenuItem");
            this.deutschGermanToolStripMenuItem.Click += new System.EventHandler(this.languageToolStripMenuItem_Click);
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.CheckOnClick = true;
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.languageToolStripMenuItem_Click);
            // 
            // francaisFrenchToolStripMenuItem
            // 
            this.francaisFrenchToolStripMenuItem.Name = "francaisFrenchToolStripMenuItem";
            resources.ApplyResources(this.francaisFrenchToolStripMenuItem, "francaisFrenchToolStripMenuItem");
            this.francaisFrenchToolStripMenuItem.Click += new System.EventHandler(this.languageToolStripMenuItem_Click);
            // 
            // espanolEspanolToolStripMenuItem
            // 
            this.espanolEspanolToolStripMenuItem.Name = "espanolEspanolToolStripMenuItem";
            resources.ApplyResources(this.espanolEspanolToolStripMenuItem, "espanolEspanolToolStripMenuItem");
            this.espanolEspanolToolStripMenuItem.Click += new System.EventHandler(this.languageToolStripMenuItem_Click);
            // 
            // hebrewToolStripMenuItem
            // 
            this.hebrewToolStripMenuItem.Name = "hebrewToolStripMenuItem";
            resources.ApplyResources(this.hebrewToolStripMenuItem, "hebrewToolStripMenuItem");
            this.hebrewToolStripMenuItem.Click += new System.EventHandler(this.languageToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolsScanReorderPages,
            this.mnuDeletePage,
            this.mnuFlipPage,
            this.mnuRotateClockwise,
            this.mnuRotateCounterClockwise,
            this.selectAllPackagesToolStripMenuItem,
            this.toolStripSeparator14,
            this.mnuSelectAreaToolStripMenuItem,
            this.mnuCopyToolStripMenuItem,
            this.mnuCutToolStripMenuItem,
            this.mnuPasteToolStripMenuItem,
            this.mnuCropToolStripMenuItem,
            this.mnuUndoToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            // 
            // mnuToolsScanReorderPages
            // 
            resources.ApplyResources(this.mnuToolsScanReorderPages, "mnuToolsScanReorderPages");
            this.mnuToolsScanReorderPages.Name = "mnuToolsScanReorderPages";
            this.mnuToolsScanReorderPages.Click += new System.EventHandler(this.mnuToolsScanReorderPages_Click);
            // 
            // mnuDeletePage
            // 
            resources.ApplyResources(this.mnuDeletePage, "mnuDeletePage");
            this.mnuDeletePage.Name = "mnuDeletePage";
            this.mnuDeletePage.Click += new System.EventHandler(this.butDeletePage_Click);
            // 
            // mnuFlipPage
            // 
            resources.ApplyResources(this.mnuFlipPage, "mnuFlipPage");
            this.mnuFlipPage.Name = "mnuFlipPage";
            this.mnuFlipPage.Click += new System.EventHandler(this.butFlip_Click);
            // 
            // mnuRotateClockwise
            // 
            resources.ApplyResources(this.mnuRotateClockwise, "mnuRotateClockwise");
            this.mnuRotateClockwise.Name = "mnuRotateClockwise";
            this.mnuRotateClockwise.Click += new System.EventHandler(this.butRotateCW_Click);
            // 
            // mnuRotateCounterClockwise
            // 
            resources.ApplyResources(this.mnuRotateCounterClockwise, "mnuRotateCounterClockwise");
            this.mnuRotateCounterClockwise.Name = "mnuRotateCounterClockwise";
            this.mnuRotateCounterClockwise.Click += new System.EventHandler(this.butRotateCCW_Click);
            // 
            // selectAllPackagesToolStripMenuItem
            // 
            this.selectAllPackagesToolStripMenuItem.Name = "selectAllPackagesToolStripMenuItem";
            resources.ApplyResources(this.selectAllPackagesToolStripMenuItem, "selectAllPackagesToolStripMenuItem");
            this.selectAllPackagesToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // mnuSelectAreaToolStripMenuItem
            // 
            resources.ApplyResources(this.mnuSelectAreaToolStripMenuItem, "mnuSelectAreaToolStripMenuItem");
            this.mnuSelectAreaToolStripMenuItem.Name = "mnuSelectAreaToolStripMenuItem";
            this.mnuSelectAreaToolStripMenuItem.Click += new System.EventHandler(this.selectAreaToolStripMenuItem_Click);
            // 
            // mnuCopyToolStripMenuItem
            // 
            resources.ApplyResources(this.mnuCopyToolStripMenuItem, "mnuCopyToolStripMenuItem");
            this.mnuCopyToolStripMenuItem.Name = "mnuCopyToolStripMenuItem";
            this.mnuCopyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // mnuCutToolStripMenuItem
            // 
            resources.ApplyResources(this.mnuCutToolStripMenuItem, "mnuCutToolStripMenuItem");
            this.mnuCutToolStripMenuItem.Name = "mnuCutToolStripMenuItem";
            this.mnuCutToolStripMenuItem.Click += new System.EventHandler(this.mnuCutToolStripMenuItem_Click);
            // 
            // mnuPasteToolStripMenuItem
            // 
            resources.ApplyResources(this.mnuPasteToolStripMenuItem, "mnuPasteToolStripMenuItem");
            this.mnuPasteToolStripMenuItem.Name = "mnuPasteToolStripMenuItem";
            this.mnuPasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // mnuCropToolStripMenuItem
            // 
            resources.ApplyResources(this.mnuCropToolStripMenuItem, "mnuCropToolStripMenuItem");
            this.mnuCropToolStripMenuItem.Name = "mnuCropToolStripMenuItem";
            this.mnuCropToolStripMenuItem.Click += new System.EventHandler(this.butFlyingCrop_Click);
            // 
            // mnuUndoToolStripMenuItem
            // 
            this.mnuUndoToolStripMenuItem.Name = "mnuUndoToolStripMenuItem";
            resources.ApplyResources(this.mnuUndoToolStripMenuItem, "mnuUndoToolStripMenuItem");
            this.mnuUndoToolStripMenuItem.Click += new System.EventHandler(this.mnuUndo_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showTagsToolStripMenuItem,
            this.filesOfPackageToolStripMenuItem,
            this.toolStripSeparator1,
            this.zoomToolStripMenuItem,
            this.mnuFirstPage,
            this.mnuPrevPage,
            this.mnuNextPage,
            this.mnuLastPage,
            this.prevFileToolStripMenuItem,
            this.nextFileToolStripMenuItem,
            this.prevPackageToolStripMenuItem,
            this.nextPackageToolStripMenuItem,
            this.toolStripSeparator12,
            this.thumbnailsViewToolStripMenuItem,
            this.filesViewToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // showTagsToolStripMenuItem
            // 
            this.showTagsToolStripMenuItem.Checked = true;
            this.showTagsToolStripMenuItem.CheckOnClick = true;
            this.showTagsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showTagsToolStripMenuItem.Name = "showTagsToolStripMenuItem";
            resources.ApplyResources(this.showTagsToolStripMenuItem, "showTagsToolStripMenuItem");
            this.showTagsToolStripMenuItem.Click += new System.EventHandler(this.showTagsToolStripMenuItem_Click);
            // 
            // filesOfPackageToolStripMenuItem
            // 
            this.filesOfPackageToolStripMenuItem.Checked = true;
            this.filesOfPackageToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.filesOfPackageToolStripMenuItem.Name = "filesOfPackageToolStripMenuItem";
            resources.ApplyResources(this.filesOfPackageToolStripMenuItem, "filesOfPackageToolStripMenuItem");
            this.filesOfPackageToolStripMenuItem.Click += new System.EventHandler(this.filesOfPackageToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // zoomToolStripMenuItem
            // 
            this.zoomToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuZoomIn,
            this.mnuZoomOut,
            this.mnuZoom100,
            this.mnuFitBest,
            this.mnuFitHeight,
            this.mnuFitWidth});
            this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
            resources.ApplyResources(this.zoomToolStripMenuItem, "zoomToolStripMenuItem");
            // 
            // mnuZoomIn
            // 
            this.mnuZoomIn.Name = "mnuZoomIn";
            resources.ApplyResources(this.mnuZoomIn, "mnuZoomIn");
            this.mnuZoomIn.Click += new System.EventHandler(this.butZoomIn_Click);
            // 
            // mnuZoomOut
            // 
            this.mnuZoomOut.Name = "mnuZoomOut";
            resources.ApplyResources(this.mnuZoomOut, "mnuZoomOut");
            this.mnuZoomOut.Click += new System.EventHandler(this.butZoomOut_Click);
            // 
            // mnuZoom100
            // 
            this.mnuZoom100.Name = "mnuZoom100";
            resources.ApplyResources(this.mnuZoom100, "mnuZoom100");
            this.mnuZoom100.Click += new System.EventHandler(this.mnuZoom100_Click);
            // 
            // mnuFitBest
            // 
            this.mnuFitBest.Name = "mnuFitBest";
            resources.ApplyResources(this.mnuFitBest, "mnuFitBest");
            this.mnuFitBest.Click += new System.EventHandler(this.fitBestToolStripMenuItem_Click);
            // 
            // mnuFitHeight
            // 
            this.mnuFitHeight.Name = "mnuFitHeight";
            resources.ApplyResources(this.mnuFitHeight, "mnuFitHeight");
            this.mnuFitHeight.Click += new System.EventHandler(this.mnuFitHeight_Click);
            // 
            // mnuFitWidth
            // 
            this.mnuFitWidth.Name = "mnuFitWidth";
            resources.ApplyResources(this.mnuFitWidth, "mnuFitWidth");
            this.mnuFitWidth.Click += new System.EventHandler(this.mnuFitWidth_Click);
            // 
            // mnuFirstPage
            // 
            this.mnuFirstPage.Name = "mnuFirstPage";
            resources.ApplyResources(this.mnuFirstPage, "mnuFirstPage");
            this.mnuFirstPage.Click += new System.EventHandler(this.butFirstPage_Click);
            // 
            // mnuPrevPage
            // 
            this.mnuPrevPage.Name = "mnuPrevPage";
            resources.ApplyResources(this.mnuPrevPage, "mnuPrevPage");
            this.mnuPrevPage.Click += new System.EventHandler(this.butPrevPage_Click);
            // 
            // mnuNextPage
            // 
            this.mnuNextPage.Name = "mnuNextPage";
            resources.ApplyResources(this.mnuNextPage, "mnuNextPage");
            this.mnuNextPage.Click += new System.EventHandler(this.butNextPage_Click);
            // 
            // mnuLastPage
            // 
            this.mnuLastPage.Name = "mnuLastPage";
            resources.ApplyResources(this.mnuLastPage, "mnuLastPage");
            this.mnuLastPage.Click += new System.EventHandler(this.butLastPage_Click);
            // 
            // prevFileToolStripMenuItem
            // 
            this.prevFileToolStripMenuItem.Name = "prevFileToolStripMenuItem";
            resources.ApplyResources(this.prevFileToolStripMenuItem, "prevFileToolStripMenuItem");
            this.prevFileToolStripMenuItem.Click += new System.EventHandler(this.prevFileToolStripMenuItem_Click);
            // 
            // nextFileToolStripMenuItem
            // 
            this.nextFileToolStripMenuItem.Name = "nextFileToolStripMenuItem";
            resources.ApplyResources(this.nextFileToolStripMenuItem, "nextFileToolStripMenuItem");
            this.nextFileToolStripMenuItem.Click += new System.EventHandler(this.nextFileToolStripMenuItem_Click);
            // 
            // prevPackageToolStripMenuItem
            // 
            this.prevPackageToolStripMenuItem.Name = "prevPackageToolStripMenuItem";
            resources.ApplyResources(this.prevPackageToolStripMenuItem, "prevPackageToolStripMenuItem");
            this.prevPackageToolStripMenuItem.Tag = "Prev";
            this.prevPackageToolStripMenuItem.Click += new System.EventHandler(this.prevPackageToolStripMenuItem_Click);
            // 
            // nextPackageToolStripMenuItem
            // 
            this.nextPackageToolStripMenuItem.Name = "nextPackageToolStripMenuItem";
            resources.ApplyResources(this.nextPackageToolStripMenuItem, "nextPackageToolStripMenuItem");
            this.nextPackageToolStripMenuItem.Tag = "Next";
            this.nextPackageToolStripMenuItem.Click += new System.EventHandler(this.nextPackageToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // thumbnailsViewToolStripMenuItem
            // 
            this.thumbnailsViewToolStripMenuItem.Name = "thumbnailsViewToolStripMenuItem";
            resources.ApplyResources(this.thumbnailsViewToolStripMenuItem, "thumbnailsViewToolStripMenuItem");
            this.thumbnailsViewToolStripMenuItem.Click += new System.EventHandler(this.thumbnailsViewToolStripMenuItem_Click);
            // 
            // filesViewToolStripMenuItem
            // 
            this.filesViewToolStripMenuItem.Name = "filesViewToolStripMenuItem";
            resources.ApplyResources(this.filesViewToolStripMenuItem, "filesViewToolStripMenuItem");
            this.filesViewToolStripMenuItem.Click += new System.EventHandler(this.filesViewToolStripMenuItem_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpIndex,
            this.enableAllFirstUseHelpToolStripMenuItem,
            this.toolStripSeparator5,
            this.mnuHelpActivate,
            this.mnuHelpCheckForUpdates,
            this.toolStripSeparator4,
            this.mnuHelpVideoDemonstration,
            this.feedbackToolStripMenuItem,
            this.getSatisfactionForumToolStripMenuItem,
            this.fAQToolStripMenuItem,
            this.mnuHelpMainWebSite,
            this.toolStripSeparator7,
            this.mnuHelpOrderFullVersion,
            this.mnuHelpAbout,
            this.debugToolStripMenuItem});
            this.mnuHelp.Name = "mnuHelp";
            resources.ApplyResources(this.mnuHelp, "mnuHelp");
            // 
            // mnuHelpIndex
            // 
            resources.ApplyResources(this.mnuHelpIndex, "mnuHelpIndex");
            this.mnuHelpIndex.Name = "mnuHelpIndex";
            this.mnuHelpIndex.Click += new System.EventHandler(this.mnuHelpIndex_Click);
            // 
            // enableAllFirstUseHelpToolStripMenuItem
            // 
            this.enableAllFirstUseHelpToolStripMenuItem.Name = "enableAllFirstUseHelpToolStripMenuItem";
            resources.ApplyResources(this.enableAllFirstUseHelpToolStripMenuItem, "enableAllFirstUseHelpToolStripMenuItem");
            this.enableAllFirstUseHelpToolStripMenuItem.Click += new System.EventHandler(this.enableAllFirstUseHelpToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // mnuHelpActivate
            // 
            resources.ApplyResources(this.mnuHelpActivate, "mnuHelpActivate");
            this.mnuHelpActivate.Name = "mnuHelpActivate";
            this.mnuHelpActivate.Click += new System.EventHandler(this.mnuHelpActivate_Click);
            // 
            // mnuHelpCheckForUpdates
            // 
            this.mnuHelpCheckForUpdates.Name = "mnuHelpCheckForUpdates";
            resources.ApplyResources(this.mnuHelpCheckForUpdates, "mnuHelpCheckForUpdates");
            this.mnuHelpCheckForUpdates.Click += new System.EventHandler(this.mnuHelpCheckForUpdates_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // mnuHelpVideoDemonstration
            // 
            this.mnuHelpVideoDemonstration.Name = "mnuHelpVideoDemonstration";
            resources.ApplyResources(this.mnuHelpVideoDemonstration, "mnuHelpVideoDemonstration");
            this.mnuHelpVideoDemonstration.Click += new System.EventHandler(this.mnuHelpVideoDemonstration_Click);
            // 
            // feedbackToolStripMenuItem
            // 
            this.feedbackToolStripMenuItem.Name = "feedbackToolStripMenuItem";
            resources.ApplyResources(this.feedbackToolStripMenuItem, "feedbackToolStripMenuItem");
            this.feedbackToolStripMenuItem.Click += new System.EventHandler(this.feedbackToolStripMenuItem_Click);
            // 
            // getSatisfactionForumToolStripMenuItem
            // 
            resources.ApplyResources(this.getSatisfactionForumToolStripMenuItem, "getSatisfactionForumToolStripMenuItem");
            this.getSatisfactionForumToolStripMenuItem.Name = "getSatisfactionForumToolStripMenuItem";
            this.getSatisfactionForumToolStripMenuItem.Click += new System.EventHandler(this.getSatisfactionForumToolStripMenuItem_Click);
            // 
            // fAQToolStripMenuItem
            // 
            this.fAQToolStripMenuItem.Name = "fAQToolStripMenuItem";
            resources.ApplyResources(this.fAQToolStripMenuItem, "fAQToolStripMenuItem");
            this.fAQToolStripMenuItem.Click += new System.EventHandler(this.fAQToolStripMenuItem_Click);
            // 
            // mnuHelpMainWebSite
            // 
            this.mnuHelpMainWebSite.Name = "mnuHelpMainWebSite";
            resources.ApplyResources(this.mnuHelpMainWebSite, "mnuHelpMainWebSite");
            this.mnuHelpMainWebSite.Click += new System.EventHandler(this.mnuHelpMainWebSite_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // mnuHelpOrderFullVersion
            // 
            this.mnuHelpOrderFullVersion.Name = "mnuHelpOrderFullVersion";
            resources.ApplyResources(this.mnuHelpOrderFullVersion, "mnuHelpOrderFullVersion");
            this.mnuHelpOrderFullVersion.Click += new System.EventHandler(this.mnuHelpOrderFullVersion_Click);
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            resources.ApplyResources(this.mnuHelpAbout, "mnuHelpAbout");
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            resources.ApplyResources(this.debugToolStripMenuItem, "debugToolStripMenuItem");
            // 
            // cmnuTags
            // 
            this.cmnuTags.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuTagsNewTag,
            this.cmnuTagsDeleteTag,
            this.cmnuTagsRenameTag,
            this.toolStripSeparator13,
            this.newSectionToolStripMenuItem,
            this.deleteSectionToolStripMenuItem,
            this.autosizeSectionToolStripMenuItem,
            this.enableDragDropToolStripMenuItem});
            this.cmnuTags.Name = "contextMenuStrip3";
            this.helpProvider.SetShowHelp(this.cmnuTags, ((bool)(resources.GetObject("cmnuTags.ShowHelp"))));
            resources.ApplyResources(this.cmnuTags, "cmnuTags");
            this.cmnuTags.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuTags_Opening);
            // 
            // cmnuTagsNewTag
            // 
            this.cmnuTagsNewTag.Name = "cmnuTagsNewTag";
            resources.ApplyResources(this.cmnuTagsNewTag, "cmnuTagsNewTag");
            this.cmnuTagsNewTag.Click += new System.EventHandler(this.cmnuTagsNewTag_Click);
            // 
            // cmnuTagsDeleteTag
            // 
            this.cmnuTagsDeleteTag.Name = "cmnuTagsDeleteTag";
            resources.ApplyResources(this.cmnuTagsDeleteTag, "cmnuTagsDeleteTag");
            this.cmnuTagsDeleteTag.Click += new System.EventHandler(this.cmnuTagsDeleteTag_Click);
            // 
            // cmnuTagsRenameTag
            // 
            this.cmnuTagsRenameTag.Name = "cmnuTagsRenameTag";
            resources.ApplyResources(this.cmnuTagsRenameTag, "cmnuTagsRenameTag");
            this.cmnuTagsRenameTag.Click += new System.EventHandler(this.cmnuTagsRenameTag_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // newSectionToolStripMenuItem
            // 
            this.newSectionToolStripMenuItem.Name = "newSectionToolStripMenuItem";
            resources.ApplyResources(this.newSectionToolStripMenuItem, "newSectionToolStripMenuItem");
            this.newSectionToolStripMenuItem.Click += new System.EventHandler(this.newSectionToolStripMenuItem_Click);
            // 
            // deleteSectionToolStripMenuItem
            // 
            this.deleteSectionToolStripMenuItem.Name = "deleteSectionToolStripMenuItem";
            resources.ApplyResources(this.deleteSectionToolStripMenuItem, "deleteSectionToolStripMenuItem");
            this.deleteSectionToolStripMenuItem.Click += new System.EventHandler(this.deleteSectionToolStripMenuItem_Click);
            // 
            // autosizeSectionToolStripMenuItem
            // 
            this.autosizeSectionToolStripMenuItem.Name = "autosizeSectionToolStripMenuItem";
            resources.ApplyResources(this.autosizeSectionToolStripMenuItem, "autosizeSectionToolStripMenuItem");
            this.autosizeSectionToolStripMenuItem.Click += new System.EventHandler(this.autosizeSectionToolStripMenuItem_Click);
            // 
            // enableDragDropToolStripMenuItem
            // 
            this.enableDragDropToolStripMenuItem.Name = "enableDragDropToolStripMenuItem";
            resources.ApplyResources(this.enableDragDropToolStripMenuItem, "enableDragDropToolStripMenuItem");
            this.enableDragDropToolStripMenuItem.Click += new System.EventHandler(this.enableDragDropToolStripMenuItem_Click);
            // 
            // ofdAttachFiles
            // 
            resources.ApplyResources(this.ofdAttachFiles, "ofdAttachFiles");
            this.ofdAttachFiles.Multiselect = true;
            this.ofdAttachFiles.RestoreDirectory = true;
            // 
            // printDialog1
            // 
            this.printDialog1.AllowCurrentPage = true;
            this.printDialog1.AllowSomePages = true;
            this.printDialog1.Document = this.imagePrintDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // imagePrintDocument1
            // 
            this.imagePrintDocument1.ScaleMode = Atalasoft.Imaging.WinControls.PrintScaleMode.None;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.cmnuNotify;
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // cmnuNotify
            // 
            this.cmnuNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuOpen,
            this.cmnuQuit});
            this.cmnuNotify.Name = "cmnuNotify";
            this.helpProvider.SetShowHelp(this.cmnuNotify, ((bool)(resources.GetObject("cmnuNotify.ShowHelp"))));
            this.cmnuNotify.ShowImageMargin = false;
            resources.ApplyResources(this.cmnuNotify, "cmnuNotify");
            // 
            // cmnuOpen
            // 
            resources.ApplyResources(this.cmnuOpen, "cmnuOpen");
            this.cmnuOpen.Name = "cmnuOpen";
            this.cmnuOpen.Click += new System.EventHandler(this.cmnuOpen_Click);
            // 
            // cmnuQuit
            // 
            resources.ApplyResources(this.cmnuQuit, "cmnuQuit");
            this.cmnuQuit.Name = "cmnuQuit";
            this.cmnuQuit.Click += new System.EventHandler(this.cmnuQuit_Click);
            // 
            // timerLstv
            // 
            this.timerLstv.Interval = 200;
            this.timerLstv.Tick += new System.EventHandler(this.timerLstv_Tick);
            // 
            // timerSaveConfiguration
            // 
            this.timerSaveConfiguration.Interval = 500;
            this.timerSaveConfiguration.Tick += new System.EventHandler(this.timerSaveConfiguration_Tick);
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // timerHackPrint
            // 
            this.timerHackPrint.Interval = 1;
            this.timerHackPrint.Tick += new System.EventHandler(this.timerPrintHack_Tick);
            // 
            // timerHackScan
            // 
            this.timerHackScan.Interval = 1;
            this.timerHackScan.Tick += new System.EventHandler(this.timerHackScan_Tick);
            // 
            // timerHackSpinButton
            // 
            this.timerHackSpinButton.Tick += new System.EventHandler(this.timerHackSpinButton_Tick);
            // 
            // timerShowSaved
            // 
            this.timerShowSaved.Interval = 5000;
            this.timerShowSaved.Tick += new System.EventHandler(this.timerShowSaved_Tick);
            // 
            // timerBuyNow
            // 
            this.timerBuyNow.Interval = 2000;
            this.timerBuyNow.Tick += new System.EventHandler(this.timerBuyNow_Tick);
            // 
            // frmMain
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(228)))), ((int)(((byte)(249)))));
            this.Controls.Add(this.splSections);
            this.Controls.Add(this.mnuMain);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.MainMenuStrip = this.mnuMain;
            this.Name = "frmMain";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.splSections.Panel2.ResumeLayout(false);
            this.splSections.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabPageScan.ResumeLayout(false);
            this.tabPageScan.PerformLayout();
            this.splPackage.Panel1.ResumeLayout(false);
            this.splPackage.Panel1.PerformLayout();
            this.splPackage.Panel2.ResumeLayout(false);
            this.splPackage.ResumeLayout(false);
            this.pnlCrop.ResumeLayout(false);
            this.pnlCannotDisplayFile.ResumeLayout(false);
            this.pnlCannotDisplayFile.PerformLayout();
            this.pnlWatchVideo.ResumeLayout(false);
            this.pnlWatchVideo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picXWatchVideo)).EndInit();
            this.pnlBuyNow.ResumeLayout(false);
            this.cmnuViewer.ResumeLayout(false);
            this.pnlScannedIsEmpty.ResumeLayout(false);
            this.pnlScannedIsEmpty.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.cmnuFile.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tlpPackage.ResumeLayout(false);
            this.tlpPackage.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tplPackage2.ResumeLayout(false);
            this.tplPackage2.PerformLayout();
            this.pnlNextPrevButtons.ResumeLayout(false);
            this.stripPackages.ResumeLayout(false);
            this.stripPackages.PerformLayout();
            this.stripMain.ResumeLayout(false);
            this.stripMain.PerformLayout();
            this.tabPageSearch.ResumeLayout(false);
            this.tabPageSearch.PerformLayout();
            this.pnlSearchResults.ResumeLayout(false);
            this.pnlSearchResults.PerformLayout();
            this.cmnuPackage.ResumeLayout(false);
            this.pnlWarn.ResumeLayout(false);
            this.pnlWarn.PerformLayout();
            this.pnlDateFiltering.ResumeLayout(false);
            this.tlpDateFiltering.ResumeLayout(false);
            this.tlpDateFiltering.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDaysBack)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.stripMatches.ResumeLayout(false);
            this.stripMatches.PerformLayout();
            this.pnlThumbnails.ResumeLayout(false);
            this.pnlWarn2.ResumeLayout(false);
            this.pnlWarn2.PerformLayout();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.cmnuTags.ResumeLayout(false);
            this.cmnuNotify.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
