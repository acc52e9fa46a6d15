using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

// Library for saving objects
using System.Xml;
using System.Xml.Serialization;

using System.Threading;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using Atalasoft.Imaging.WinControls;
using Atalasoft.Imaging;
using Microsoft.VisualBasic;
using System.Management;

using ScanNTagApplication.Properties;



namespace ScanNTagApplication
{
    /// <summary>
    /// The main GUI (form) of the application
    /// </summary>
    public partial class frmMain : Form
    {
        /****************************** DragDrop and Outlook handling *************************************/
        #region DragDrop and Outlook handling

        private void lstvFiles_DragDrop(object sender, DragEventArgs e)
        {
            // Without a license no drop is processed. The license form is shown with its refusal
            // label, and the dropped data is ignored.
            if (OperationsMgrSingleton.Instance.GetLicensingType() == InstallationInfo.LicenseTypes.NoLicense)
            {
                Activate();
                frmLicense.ShowActionRefusedLabel = true;
                frmLicense.ShowDialog();
            }
            else
            {
                bool deleteFiles = false;

                // Bit value 4 in DragEventArgs.KeyState is the SHIFT key. Only a SHIFT drop gets
                // the delete warning, and Cancel ends the drop before any file is attached.
                if ((e.KeyState & 4) == 4)
                {   // If SHIFT is pressed, then warn user that the dragged 
                    // files will be deleted

                    // Bring attention to this
                    Activate();

                    String message = GRN("DeleteDraggedFilesWarning");
                    if (CustomMessageBox(message,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Exclamation) == DialogResult.OK)
                        deleteFiles = true;
                    else
                        return;
                }

                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] attachedFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
                    AttachFilesArray(attachedFiles, deleteFiles);

                    bool filesListVisible = OperationsMgrSingleton.Instance.Configuration.GUI.ScanFrame.FilesListView.Visible;
                    if (!filesListVisible)
                        ShowFilesPanel();
                }
                else if (e.Data.GetDataPresent("FileGroupDescriptor"))
                {
                    try
                    {
                        // Outlook attachments come as a FileGroupDescriptor, not as file paths.
                        // They are saved to files first, then attached with delete set to true,
                        // and the saved copies are also removed here, so no temporary copy is left
                        // behind.
                        OutlookAttachmentDropCatcher dropCatcher = new OutlookAttachmentDropCatcher(e);
                        string[] saveFilesFromOutlook = dropCatcher.GetFiles();
                        AttachFilesArray(saveFilesFromOutlook, true);
                        foreach (string file in saveFilesFromOutlook)
                            Utilities.DeleteIfExists(file, false);
                    }
                    catch
                    {
                        // Any failure while reading or attaching Outlook attachments ends here
                        // with one generic error box. Files saved before the failure are not
                        // removed in this path.
                        MessageBox.Show(this, GRN("OutlookAttachmentDropProblem"),
                            GRN("OutlookAttachmentDropProblemHeader"), MessageBoxButtons.OK,
                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                            Utilities.AddMessageBoxRtlOptions(0));
                    }


                }
            }
        }

        #endregion
        /***************************** Details list scanned files handling ********************************/
        #region Details list scanned files handling

        // When user clicks on the search results list, sort items accordingly
        private void lstvResults_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ColumnHeader column = lstvResults.Columns[e.Column];

            // get the comparer object for sorting
            comparerClass = null;
            // Each sortable column keeps its sort direction as a signed int in Tag, and this is
            // passed to the comparer. Any other column returns here and leaves both the order and
            // the Tag unchanged.
            if (column == columnPackageName)
                comparerClass = new CompareSearchResultItemsByPackageName((int)column.Tag);
            else if (column == columnDate)
                comparerClass = new CompareSearchResultItemsByDate((int)column.Tag);
            else if (column == columnTags)
                comparerClass = new CompareSearchResultItemsByTags((int)column.Tag);
            else if (column == columnFiles)
                comparerClass = new CompareSearchResultItemsByFiles((int)column.Tag);
            else
                return;

            // reorder datastructure
            // BUGFIX: We need to realy delete the items, since we might get duplicates
            // which is statistically possible
            lstvResults.Items.Clear();
            // The list is rebuilt from the search results using the new comparer. Clearing it
            // first keeps items from being added twice.
            DisplaySearchResultList();

            // finally, mark in which was we should use the sorting next
            column.Tag = -(int)column.Tag;
        }

        #endregion
        /**************************************************************************************************/
        #region File Menu Event Handling

        #endregion

        /**************************** Tools Menu Item Handlers ****************************/
        #region Tools Menu Item Handlers

        /// <summary>
        /// Reorder pages menu item handler
        /// </summary>
        private void mnuToolsScanReorderPages_Click(object sender, EventArgs e)
        {
            // Get and validate currently selected item
            FileMetaData fileData = GetCurrentSelectedFileMetaData();
            if (fileData == null)
                return;
            if (!Utilities.IsTiffFile(displayedImageInfo.filePath))
                return;

            // Show reorder pages form
            if (frmReorderPages == null)
            {
                // The form is created once, and its events are subscribed once. Creating it on
                // every call would add duplicate handlers.
                frmReorderPages = new FormReorderPages();
                frmReorderPages.ReorderPagesPasteEvent += pastePressedOnReorderPagesForm;
                frmReorderPages.ReorderPagesCopyEvent += copyPressedOnReorderPagesForm;
            }


            // The form works on the first selected list item. fileData came from
            // GetCurrentSelectedFileMetaData, so this code assumes both refer to the same file.
            FileMetaData selectedFile = lstvFiles.SelectedItems[0].Tag as FileMetaData;
            frmReorderPages.SetTiffParams(selectedFile, displayedImageInfo.pagesCount);
            // The dialog result is not checked. The pages are reordered with whatever PagesOrder
            // the form holds, and orderChanged only decides whether the display refreshes and the
            // status shows.
            frmReorderPages.ShowDialog();

            // fugly: force the display list to release the memory-mapped file
            UpdateDisplayedImage();

            // Get result order
            bool orderChanged = frmReorderPages.HasOrderChanged();

            // Reorder pages
            Utilities.ReorderTiffPages(fileData, frmReorderPages.PagesOrder);

            // Update display
            if (orderChanged)
            {
                UpdateDisplayedImage();                
                ShowGMailStyleStatus(GRN("SavedPageReorder"));
            }
            // need to save configuration, in case we saved any raw XML files
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
        }

        /// <summary>
        /// Display the next file in the currently opened package
        /// </summary>
        private void nextFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (inMiddleOfAtomicGuiOperation)
                return;
            // This flag keeps the selection change below from starting another atomic GUI
            // operation. The finally block always clears it, even on the early return.
            inMiddleOfAtomicGuiOperation = true;
            try
            {
                if (lstvFiles.SelectedIndices.Count == 0)
                    return;
                // Wraps forward: with 5 items, index 4 goes to (4+1)%5 = 0.
                int newIndex = (lstvFiles.SelectedIndices[0] + 1) % lstvFiles.Items.Count;
                lstvFiles.SelectedIndices.Clear();
                lstvFiles.SelectedIndices.Add(newIndex);
            }
            finally
            { inMiddleOfAtomicGuiOperation = false; }
        }


        /// <summary>
        /// Display the prev file in the currently opened package
        /// </summary>
        private void prevFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (inMiddleOfAtomicGuiOperation)
                return;
            inMiddleOfAtomicGuiOperation = true;
            try
            {
                if (lstvFiles.SelectedIndices.Count == 0)
                    return;
                int newIndex;
                // Wraps backward: index 0 goes to Items.Count - 1, the last item.
                if (lstvFiles.SelectedIndices[0] > 0)
                    newIndex = lstvFiles.SelectedIndices[0] - 1;
                else
                    newIndex = lstvFiles.Items.Count - 1;
                lstvFiles.SelectedIndices.Clear();
                lstvFiles.SelectedIndices.Add(newIndex);
            }
            finally
            { inMiddleOfAtomicGuiOperation = false; }
        }
        #endregion


        /**************** Exporting and sending ***********************/
        #region Exporting and sending

        private void ExportItems(List<ListViewItem> lstvItems, bool convertTifToPdf, string selectedPath)
        {
            if (lstvItems.Count == 0)
                return;

            if (selectedPath == null)
            {
                // Ask user for destination and get the selected path
                if (fbdSelectDirectory.ShowDialog() != DialogResult.OK)
                    return;
                selectedPath = fbdSelectDirectory.SelectedPath;
            }

            // Show that we're busy
            frmPleaseWait.Show();
            // DoEvents lets the wait form paint before the long copy loop blocks the UI thread.
            Application.DoEvents();
            try
            {
                foreach (ListViewItem itemFile in lstvItems)
                {
                    // Ignore subitem (details) items when clicking on the the thumbnails
                    if (!(itemFile.Tag is FileMetaData))
                        continue;
                    FileMetaData fileData = itemFile.Tag as FileMetaData;

                    // Build source and destination full paths
                    PackageMetaData pkg = OperationsMgrSingleton.Instance.Packages.PackagesList[fileData.packageIndex];
                    string sourcePath = pkg.GetPath() + "\\" + pkg.GetExtendedFileName(fileData);
                    // The destination uses the user-facing fileData.name, while the source uses
                    // the package's extended file name.
                    string destPath = selectedPath + "\\" + fileData.name;
                    // if we should convert to pdf and the file is tiff -> then convert it
                    if (convertTifToPdf && Utilities.IsTiffFile(sourcePath))
                    {
                        // A TIFF export becomes name.pdf. For example, "scan.tif" becomes
                        // "scan.pdf", and the overwrite check below applies to that pdf name.
                        destPath = selectedPath + "\\" + Path.GetFileNameWithoutExtension(fileData.name) + ".pdf";
                    }

                    // Check whether the file exists in the destination
                    // already, before saving it
                    if (File.Exists(destPath))
                    {
                        string message = string.Format(GRN("OverwriteExistingFile"), destPath);
                        // The wait form is hidden while the prompt is open so it does not cover
                        // the dialog. Yes overwrites, No skips this file, and Cancel stops the
                        // whole export.
                        frmPleaseWait.Hide();
                        DialogResult result = CustomMessageBox(message, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                        frmPleaseWait.Show();
                        Application.DoEvents();
                        if (result == DialogResult.Cancel)
                            return;
                        else if (result == DialogResult.No)
                            continue;
                    }

                    // Try to copy the file
                    try
                    {
                        if (convertTifToPdf && Utilities.IsTiffFile(sourcePath))
                            Utilities.ConvertTiffToPdf(sourcePath, destPath);
                        else
                            File.Copy(sourcePath, destPath, true);
                    }
                    catch (Exception ex)
                    {
                        frmPleaseWait.Hide();
                        string message = string.Format(GRN("ExportProblem"), ex.Message);
                        CustomMessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // The first copy or convert error stops the export. Files already written
                        // stay in place.
                        break;
                    }
                } // end foreach
            } // end try
            finally
            {
                frmPleaseWait.Hide();
            }

            // This first-use hint is shown only when the export returns normally: not after Cancel
            // or the folder dialog, but it is still reached after a copy error breaks the loop.
            frmFirstUseHelp.CheckNeedForFirstUseHelp("FirstUseExport");
        }

        private void cmnuExportSelectedFilesTif_Click(object sender, EventArgs e)
        {
            // Get all selected items
            List<ListViewItem> lstvItems = new List<ListViewItem>();
            foreach (ListViewItem itemFile in lstvFiles.SelectedItems)
                lstvItems.Add(itemFile);
            ExportItems(lstvItems, false, null);
        }

        private string ExportPackageGetFolder()
        {
            if (fbdSelectDirectory.ShowDialog() != DialogResult.OK)
                return null;

            // Create directory with the same name as the pacakge
            string basePath = fbdSelectDirectory.SelectedPath;
            string pkgName = OperationsMgrSingleton.Instance.General.currentPackage.name;
            string fullPath = basePath + "\\" + pkgName;
            // A package export must go into a new folder named after the package. An existing
            // folder is refused rather than merged into.
            if (Directory.Exists(fullPath))
            {
                CustomMessageBox(string.Format(GRN("ExportPackageDirExists"), fullPath), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            Directory.CreateDirectory(fullPath);
            return fullPath;
        }

        private void cmnuExportPackageTif_Click(object sender, EventArgs e)
        {
            // Get all selected items
            List<ListViewItem> lstvItems = new List<ListViewItem>();
            foreach (ListViewItem itemFile in lstvFiles.Items)
                lstvItems.Add(itemFile);
            // The folder is asked for after the list is built. Returning null means the user
            // cancelled or the folder already exists.
            string pkgDirecotry = ExportPackageGetFolder();
            if (pkgDirecotry == null)
                return;
            ExportItems(lstvItems, false, pkgDirecotry);
        }


        private void cmnuExportPackage_Click(object sender, EventArgs e)
        {
            // Get all selected items
            List<ListViewItem> lstvItems = new List<ListViewItem>();
            foreach (ListViewItem itemFile in lstvFiles.Items)
                lstvItems.Add(itemFile);
            string pkgDirecotry = ExportPackageGetFolder();
            if (pkgDirecotry == null)
                return;
            ExportItems(lstvItems, true, pkgDirecotry);
        }

        private void cmnuExportSelectedFiles_Click(object sender, EventArgs e)
        {
            // Get all selected items
            List<ListViewItem> lstvItems = new List<ListViewItem>();
            foreach (ListViewItem itemFile in lstvFiles.SelectedItems)
                lstvItems.Add(itemFile);
            ExportItems(lstvItems, true, null);
        }

        private void CreateMailWithAttachments(List<string> attachments, string subject)
        {
            if (attachments.Count == 0)
                return;

            // Build email subject line
            if (subject == string.Empty)
            {
                subject = GRN("EmailSubjectPrefix") + " ";
                foreach (string fileName in attachments)
                    subject += Path.GetFileName(fileName) + ",";
                // Drops the trailing comma. For example, "Prefix a.pdf,b.pdf," becomes "Prefix
                // a.pdf,b.pdf". An empty subject is generated, while the package name passed in is
                // used as is.
                subject = subject.Remove(subject.Length - 1, 1);
            }

            MAPIUtils MAPI = new MAPIUtils();
            foreach (string fileAttach in attachments)
            {
                MAPI.AddAttachment(fileAttach);
            }

            string bodyText = "";
            // Only installations without a full license add the signature below the separator.
            if (OperationsMgrSingleton.Instance.GetLicensingType() != InstallationInfo.LicenseTypes.FullLicense)
            {
                bodyText = "\n\n\n" +
                    "______________________________________________________\n" +
                    GRN("EmailSignature");
            }

            MAPI.SendMailPopup(subject, bodyText);
        }

        private void CreateMail(List<ListViewItem> lstvItems, string subject)
        {
            if (!CheckAndErrorIf42TagsDataNotFound(false))
                return;

            frmFirstUseHelp.CheckNeedForFirstUseHelp("FirstUseSend");
            // Show that we're busy
            frmPleaseWait.Show();
            Application.DoEvents();
            try
            {
                // Create an empty directory that contains the email attachments
                string emailAttachmentDirectory = Constants.GetApplicationTempFolder(true) + "\\EmailAttachments";
                // The folder is emptied on each send so files from an earlier send are not
                // attached again. Every TIFF is always sent as PDF here.
                if (Directory.Exists(emailAttachmentDirectory))
                    Directory.Delete(emailAttachmentDirectory, true);
                Directory.CreateDirectory(emailAttachmentDirectory);

                // Try to create the attachments
                try
                {
                    // Copy the files to the directory
                    List<string> fileList = new List<string>();
                    foreach (ListViewItem itemFile in lstvItems)
                    {
                        // Ignore subitem (details) items when clicking on the the thumbnails
                        if (!(itemFile.Tag is FileMetaData))
                            continue;
                        FileMetaData fileData = itemFile.Tag as FileMetaData;

                        // Build source and destination full paths
                        PackageMetaData pkg = OperationsMgrSingleton.Instance.Packages.PackagesList[fileData.packageIndex];
                        string sourcePath = pkg.GetPath() + "\\" + pkg.GetExtendedFileName(fileData);
                        string destPath = emailAttachmentDirectory + "\\" + fileData.name;
                        if (Utilities.IsTiffFile(sourcePath))
                        {
                            destPath = emailAttachmentDirectory + "\\" + Path.GetFileNameWithoutExtension(fileData.name) + ".pdf";
                            Utilities.ConvertTiffToPdf(sourcePath, destPath);
                        }
                        else
                            File.Copy(sourcePath, destPath);
                        fileList.Add(destPath);
                    }

                    // Add the files as attachments to the email
                    CreateMailWithAttachments(fileList, subject);
                }
                catch
                {
                    CustomMessageBox(GRN("EmailingProblem"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Try to remove the directory, this is best effort
                try
                {
                    Directory.Delete(emailAttachmentDirectory, true);
                }
                catch
                {
                }
            }
            finally
            {
                frmPleaseWait.Hide();
            }
        }

        private void cmnuSendSelectedFiles_Click(object sender, EventArgs e)
        {
            // Get all selected items
            List<ListViewItem> lstvItems = new List<ListViewItem>();
            foreach (ListViewItem itemFile in lstvFiles.SelectedItems)
                lstvItems.Add(itemFile);
            CreateMail(lstvItems, "");
        }

        private void cmnuSendPackage_Click(object sender, EventArgs e)
        {
            // Get all selected items
            List<ListViewItem> lstvItems = new List<ListViewItem>();
            foreach (ListViewItem itemFile in lstvFiles.Items)
                lstvItems.Add(itemFile);
            CreateMail(lstvItems, OperationsMgrSingleton.Instance.General.currentPackage.name);
        }

        #endregion



        /**************** Misc Event Handlers ***********************/
        #region Misc Event Handlers

        private void lstvFiles_MouseDown(object sender, MouseEventArgs e)
        {
            // A right-click during multi-select keeps the current selection for the context menu.
            // Otherwise multi-select is on only while Ctrl or Shift alone is held.
            if (e.Button == MouseButtons.Right && lstvFiles.MultiSelect)
                return;
            lstvFiles.MultiSelect = ModifierKeys == Keys.Control || ModifierKeys == Keys.Shift;
        }

        private void ensureAtLeastScannedIsSelected()
        {
            if (lstvFiles.SelectedItems.Count == 0)
            {
                // Assumes the list has at least one item. An empty list throws here.
                lstvFiles.Items[0].Selected = true;
                lstvFiles.Items[0].Focused = true;
                lstvFiles.Items[0].EnsureVisible();
            }
        }

        private void timerLstv_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so the fallback selection runs only once per start.
            timerLstv.Stop();
            ensureAtLeastScannedIsSelected();
        }

        private void fitWidthToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!cboZoom.Enabled)
                return;

            // If already was selected, then update to take into account possible window resize
            bool wasSelected = cboZoom.SelectedItem != null && cboZoom.SelectedItem.ToString() == GRN("FitWidth");

            cboZoom.Text = GRN("FitWidth");
            if (wasSelected)
                SetNewZoom();
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
        }

        private void fitHeightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!cboZoom.Enabled)
                return;

            // If already was selected, then update to take into account possible window resize
            bool wasSelected = cboZoom.SelectedItem != null && cboZoom.SelectedItem.ToString() == GRN("FitHeight");

            cboZoom.Text = GRN("FitHeight");
            if (wasSelected)
                SetNewZoom();
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
        }

        private void frmMain_Resize(object sender, EventArgs e)
        {
            // Keep track of the last state, so we can restore it when 
            // we restore form from minimized state
            if (FormWindowState.Minimized != WindowState)
                _lastNonMinimizedState = WindowState;
        }

        // Re-show the form after is was minimized to the notify tray
        private void cmnuOpen_Click(object sender, EventArgs e)
        {
            Show();
            WindowState = _lastNonMinimizedState;
            Activate();
        }

        // A way to show the form after we had minimized it to the toolbar
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            // right click shows the context menu, double left click opens the program
            if (e.Button != MouseButtons.Right)
                cmnuOpen_Click(sender, e);
        }

        private void ApplicationExitSpecial()
        {
            // Mark that the form may really close
            systemShutdown = true;

            // Wait for the shutdown of the two background threads:
            if (waitForInstallerEvent != null)
                waitForInstallerEvent.Set();
            if (asyncResultWaitInstaller != null)
                asyncResultWaitInstaller.AsyncWaitHandle.WaitOne();

            // This is called without a null check, unlike the installer event above.
            waitAnotherInstanceEvent.Set();
            if (asyncResultWaitAnotherInstance != null)
                asyncResultWaitAnotherInstance.AsyncWaitHandle.WaitOne();

            // wait for checked for updates to release lock
            lock (ConstantsSignleton.Instance.checkUpdatesLock)
            {
            }

            // take the icon out of the tray before the message loop ends
            notifyIcon1.Visible = false;

            // now let the window close down (Close raises FormClosed, which saves, where
            // Application.Exit alone does not)
            Close();
            Application.Exit();
        }

        private void cmnuQuit_Click(object sender, EventArgs e)
        {
            if (IsFormDuringScanOpenration())
                return;

            // Prevent dispose of thumbs during exit
            thumbnailView1.Items.Clear();

            ApplicationExitSpecial();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Allow a normal closing if this is a shutdown
            if (systemShutdown)
                e.Cancel = false;
            else
            {
                // A normal close only hides the form to the tray. Only a shutdown or quit path
                // that sets systemShutdown really closes it.
                e.Cancel = true;
                Hide();
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // We need to know when the system is shutting down for proper handling
            // in the form closing deal 
            if (m.Msg == WM_QUERYENDSESSION)
                systemShutdown = true;

            base.WndProc(ref m);
        }

        private void lstvResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateMenuItemsEnability();
        }

        private void butNewPackage_Click(object sender, EventArgs e)
        {
            mnuFileNewPackage_Click(null, null);
        }

        private void timerSaveConfiguration_Tick(object sender, EventArgs e)
        {
            // if first run and configuration created, we need to save it
            // Also we need to save as some properties of the instance were modified.
            if (OperationsMgrSingleton.Instance.ConfigurationChanged)
            {
                OperationsMgrSingleton.Instance.SaveAll();
            }
        }

        private void butFileExport_Click(object sender, EventArgs e)
        {
            cmnuExportSelectedFiles_Click(sender, e);
        }

        private void butFileSend_Click(object sender, EventArgs e)
        {
            cmnuSendSelectedFiles_Click(sender, e);
        }

        #endregion


        /**************** About handling ***********************/
        #region About handling

        private void mnuHelpAbout_Click(object sender, EventArgs e)
        {
            frmAbout.ShowDialog();
        }
        #endregion


        /**************** Activation handling ***********************/
        #region Activation handling

        private void mnuHelpActivate_Click(object sender, EventArgs e)
        {
            frmActivateVersion.ShowDialog();
            // The Activate menu item is hidden once the dialog leaves a full license.
            if (OperationsMgrSingleton.Instance.Packages.InstallationInfo.LicenseType == InstallationInfo.LicenseTypes.FullLicense)
                mnuHelpActivate.Visible = false;
        }

        #endregion

        /******************** Check updates handling ***********************/
        #region Check updates handling

        // Return false in case of communication error, so the caller will know
        // to repeat the communication attempt
        private bool CheckForUpdatesInteractionReadReachInfo(byte[] RecvBuffer, int nTotalBytes)
        {
            // Initialize the memory stream that will contain the read bytes
            MemoryStream ResMemStream = new MemoryStream(RecvBuffer, 0, nTotalBytes);

            // Initialize XML parser
            XmlReader xmlMessageParser = XmlReader.Create(ResMemStream, ConstantsSignleton.Instance.DefaultXmlReaderSettings);



            try
            {

                // This parses the buffer again with a new reader. The attributes are read from the
                // SInfo element only, so the outer reader's position does not matter.
                xmlMessageParser.ReadToDescendant("SInfo");
                // The reach info is filled once. After URLReferrer is set, later responses leave
                // it unchanged.
                if (OperationsMgrSingleton.Instance.Configuration.ReachInfo.URLReferrer == string.Empty)
                {
                    OperationsMgrSingleton.Instance.Configuration.ReachInfo.URLReferrer = HttpUtility.UrlDecode(xmlMessageParser["URLReferrer"]);
                    OperationsMgrSingleton.Instance.Configuration.ReachInfo.googleKeywords = HttpUtility.UrlDecode(xmlMessageParser["GoogleKeywords"]);
                    // A missing or non-numeric AdID throws inside the try, and that counts as a
                    // communication error.
                    OperationsMgrSingleton.Instance.Configuration.ReachInfo.adID = Convert.ToInt32(xmlMessageParser["AdID"]);
                    OperationsMgrSingleton.Instance.ConfigurationChanged = true;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        // Return false in case of communication error, so the caller will know
        // to repeat the communication attempt
        private bool CheckForUpdatesInteraction(byte[] RecvBuffer, int nTotalBytes, bool isManualCheck)
        {
            // Zero bytes means nothing was received. The error box is shown only for a manual
            // check, because background checks stay silent.
            if (nTotalBytes == 0)
            {
                // Show error to user if manual check resulted in communication error
                // No need to show that if in background
                if (isManualCheck)
                    MessageBox.Show(this, GRN("ActivationCommunicationError"), GRN("ServerCannotBeReached"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
                return false;
            }


            // Initialize the memory stream that will contain the read bytes
            MemoryStream ResMemStream = new MemoryStream(RecvBuffer, 0, nTotalBytes);

            // Initialize XML parser
            XmlReader xmlMessageParser = XmlReader.Create(ResMemStream, ConstantsSignleton.Instance.DefaultXmlReaderSettings);

            bool fSuccesfullParse;
            try
            {
                // ReadToDescendant returns false when there is no Result element, and malformed
                // XML throws. Both are treated as a communication failure.
                fSuccesfullParse = xmlMessageParser.ReadToDescendant("Result");
            }
            catch
            {
                fSuccesfullParse = false;
            }

            // Probably whole communication was garbage and we didn't read a proper message
            if (!fSuccesfullParse)
            {
                // Show error to user if manual check resulted in communication error
                // No need to show that if in background
                if (isManualCheck)
                    MessageBox.Show(this, GRN("ActivationCommunicationError"), GRN("ServerCannotBeReached"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
                return false;
            }
            // Get result type - either success or error
            string resultType = xmlMessageParser["type"];
            string sResMessage;
            // A server error always shows its reason, even for a background check.
            if (resultType == "error")
            {
                sResMessage = xmlMessageParser["reason"];
                MessageBox.Show(this, sResMessage, GRN("CheckUpdatesFailed"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
                return false;
            }

            // Now continue reading the answer
            if (resultType != "success" || !CheckForUpdatesInteractionReadReachInfo(RecvBuffer, nTotalBytes))
            {
                if (isManualCheck)
                    MessageBox.Show(this, GRN("ActivationCommunicationError"), GRN("ServerCannotBeReached"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
                return false;
            }

            // Continue reading responses
            string sUpdated = xmlMessageParser["is_latest"];
            // A background check stays silent when the program is up to date. A missing is_latest
            // attribute makes ToLower throw.
            if (sUpdated.ToLower() == "yes" && !isManualCheck)
                return true;

            // keep mark on the last offered update, so not to bother user again
            // with the same update
            string latestRelease = xmlMessageParser["latest"];
            // In the background the same offered version is shown only once. A manual check always
            // reports.
            if (!isManualCheck && OperationsMgrSingleton.Instance.Configuration.Updates.lastOfferedUpdateVersion == latestRelease)
                return true;

            // Otherwise save this update and update dates.
            OperationsMgrSingleton.Instance.Configuration.Updates.lastOfferedUpdateVersion = latestRelease;
            OperationsMgrSingleton.Instance.Configuration.Updates.lastCheckForUpdates = DateTime.Now;
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;

            // Check whether we updated successfully or not
            if (sUpdated.ToLower() == "yes")
            {
                // The "already latest" box can be reached only on a manual check, because
                // background checks returned earlier.
                string sNoUpdates = string.Format(GRN("CheckUpdatesAlreadyLatest"), Application.ProductVersion);
                if (xmlMessageParser["new_major"] == null || xmlMessageParser["new_major"].ToLower() == "no")
                    MessageBox.Show(this, sNoUpdates, GRN("CheckUpdates"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
                else
                    MessageBox.Show(this, sNoUpdates + "\n" + GRN("CheckUpdatesNewMajor"), GRN("CheckUpdates"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
                return true;
            }
            else
            {
                string sUpdates = string.Format(GRN("CheckUpdatesGotNewer"), Application.ProductVersion, xmlMessageParser["latest"]);
                DialogResult res = MessageBox.Show(
                    sUpdates,
                    GRN("CheckUpdatesNewVersion"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
                if (res != DialogResult.Yes)
                    return true;

                // Opened web page with URL address of the new release
                Utilities.SafelyOpenURL(this, "http://www.vendor.example/Download/ProductSetup.exe");
                // After the download link opens, the program exits, and returns true after the
                // exit request.
                ApplicationExitSpecial();
            }

            return true;
        }

        private void mnuHelpCheckForUpdates_Click(object sender, EventArgs e)
        {
            // Show that we're busy
            frmPleaseWait.Show();
            Application.DoEvents();

            // The buffer is fixed at MAX_BUF_SIZE, and nTotalBytes reports how much of it
            // CheckForUpdates filled.
            byte[] RecvBuffer = new byte[MAX_BUF_SIZE];
            int nTotalBytes = 0;
            try
            {
                Utilities.CheckForUpdates(RecvBuffer, ref nTotalBytes);
                // The wait form is hidden before any result dialog is shown. The finally block
                // hides it again if CheckForUpdates throws.
                frmPleaseWait.Hide();
                CheckForUpdatesInteraction(RecvBuffer, nTotalBytes, true);
            }
            finally
            {
                // Hide busy
                frmPleaseWait.Hide();
            }
        }
        #endregion


        /*********************** Search tab functions and event handling *******************/
        #region Search tab functions and event handling
        private void OnPackageRemovedFromSearchResult()
        {
            // Marking the thumbnail view invalid makes its paging restart from the beginning the
            // next time thumbnails are shown.
            thumbnailViewIsValid = false;
            butDetailsView_Click(null, null);
        }

        /// <summary>
        /// This function manages and displays the myriad of thumbnails in the result of
        /// the search. 
        /// </summary>
        /// <param name="direction">Specify between which display segments performing Prev and Next</param>
        private void DisplaySearchResultsThumbnails(int direction)
        {
            // just entered an invalid thumbnail list 'view' ?
            if (!thumbnailViewIsValid)
            {
                // listPages records, for each page shown, the result index just before its first
                // package. -1 means start from result 0.
                lastDisplayedPackageIndex = -1;
                listPages.Clear();
                lastPageIndex = -1;
                thumbnailViewIsValid = true;
            }

            // go to the next works just like getting to the prev
            if (direction == 1)
            {
                // ok to stay at the same page, then go back...
                if (lastPageIndex == -1 || lastPageIndex == listPages.Count - 1)
                {
                    listPages.Add(lastDisplayedPackageIndex);
                    lastPageIndex = listPages.Count - 1;
                }
                // travel to the next page
                else
                {
                    lastDisplayedPackageIndex = listPages[lastPageIndex + 1];
                    lastPageIndex++;
                }
            }
            // just handle the last state of view and the prev page
            else
            {
                // Going back assumes lastPageIndex > 0, which the Prev button's enabled state
                // keeps true.
                lastDisplayedPackageIndex = listPages[lastPageIndex - 1];
                lastPageIndex--;
            }

            thumbnailView1.Items.Clear();
            int thumbsDisplayed = 0;
            bool pageFull = false;
            // The stored value is the index before the page's first package, so it is advanced
            // before the loop.
            lastDisplayedPackageIndex++;
            while (!pageFull && lastDisplayedPackageIndex < OperationsMgrSingleton.Instance.SearchResultList.Count)
            {
                int idx = OperationsMgrSingleton.Instance.SearchResultList[lastDisplayedPackageIndex];
                PackageMetaData pkg = OperationsMgrSingleton.Instance.Packages.PackagesList[idx];
                if (pkg.activeRecord)
                {
                    // now iterate over the files inside the package
                    // the 'default' file should go first
                    // so, go over the files inside the package:
                    // if they are pics, add them to the list
                    // if the index is not ok (for a prev or next), then go back, flag it and break the loop
                    for (int i = 0; i < pkg.files.Count; i++)
                    {
                        int file_idx = pkg.files[i];
                        FileMetaData fileMD = OperationsMgrSingleton.Instance.Packages.FilesList[file_idx];
                        string filePath = pkg.GetPath() + "\\" + pkg.GetExtendedFileName(fileMD);
                        if (Utilities.IsSupportedImageType(filePath))
                        {
                            // now 'auto correct'
                            if (i == 0 && thumbsDisplayed >= Constants.MaxThumbnailsPerPage)
                            {
                                // Steps back so this package is shown again as the first one on
                                // the next page.
                                lastDisplayedPackageIndex--;
                                pageFull = true;
                                break;
                            }
                            string nicifierName = fileMD.name;
                            // The default scan file name is replaced by the package name so the
                            // thumbnail has a readable label.
                            if (fileMD.name == "STScanned.tif")
                                nicifierName = pkg.name;

                            thumbnailView1.Items.Add(filePath, 0, nicifierName, pkg.name);
                            thumbnailView1.Items[thumbnailView1.Items.Count - 1].Tag = fileMD;
                            thumbsDisplayed++;
                        }
                    }
                }

                if (!pageFull)
                    lastDisplayedPackageIndex++;

            }

            // disable / enable next and prev buttons handling
            butPrevThumb.Enabled = lastPageIndex > 0;
            // Next is enabled while results remain after the last package shown.
            butNextThumb.Enabled = lastDisplayedPackageIndex <
                OperationsMgrSingleton.Instance.SearchResultList.Count - 1;

            // special case no results - anounce 'em!
            ShowNoResultsLabel(thumbsDisplayed == 0);
        }

        private void ShowNoResultsLabel(bool show)
        {
            if (thumbnailViewInFront)
            {
                lblNoResults.Parent = pnlThumbnails;
                linkGoDetailsView.Parent = pnlThumbnails;
                // The "go to details" link is shown only when the thumbnail page is empty but
                // there are search results.
                linkGoDetailsView.Visible = show && OperationsMgrSingleton.Instance.SearchResultList.Count > 0;
                linkGoDetailsView.BringToFront();
            }
            else
            {
                lblNoResults.Parent = pnlSearchResults;
                linkGoDetailsView.Visible = false;
            }

            List<string> commaLst = stringListFromCommaSeparated(actxtQuery.Text);
            if (commaLst.Count == 0)
                lblNoResults.Text = GRN("NoResults");
            else
            {
                string txt = GRN("NoResultsForDetails") + " ";
                if (thumbnailViewInFront)
                    txt = GRN("NoResultsForThumbs") + " ";
                bool first = true;
                foreach (string s in commaLst)
                {
                    if (first)
                        first = false;
                    else
                        txt += ", ";
                    txt += s;
                }
                // Builds, for example, "prefix a, b." from the query terms, with the view-specific
                // prefix.
                lblNoResults.Text = txt += ".";
            }

            // In a Hebrew UI the label is right-aligned, 7 pixels in from its parent's right edge.
            if (Thread.CurrentThread.CurrentUICulture.EnglishName == "Hebrew")
                lblNoResults.Left = lblNoResults.Parent.Right - lblNoResults.Width - 7;

            lblNoResults.Visible = show;
            lblNoResults.BringToFront();
        }

        private void butNextThumb_Click(object sender, EventArgs e)
        {
            if (inMiddleOfAtomicGuiOperation)
                return;
            inMiddleOfAtomicGuiOperation = true;
            try
            {
                DisplaySearchResultsThumbnails(1);
            }
            finally
            { inMiddleOfAtomicGuiOperation = false; }
        }

        private void butPrevThumb_Click(object sender, EventArgs e)
        {
            if (inMiddleOfAtomicGuiOperation)
                return;
            inMiddleOfAtomicGuiOperation = true;
            try
            {
                DisplaySearchResultsThumbnails(-1);
            }
            finally
            { inMiddleOfAtomicGuiOperation = false; }
        }

        private void butThumbnailsView_Click(object sender, EventArgs e)
        {
            // Update the next and prev page button visibility
            VisibilityNextPrevThumbs(true);

            butThumbnailsView.Checked = true;
            butDetailsView.Checked = false;
            pnlThumbnails.BringToFront();
            thumbnailViewInFront = true;
            // Thumbnails are rebuilt only when they were invalidated. Otherwise the current page
            // is kept.
            if (!thumbnailViewIsValid)
                DisplaySearchResultsThumbnails(1);
            UpdateMenuItemsEnability();
            pnlThumbnails.TabStop = true;
            pnlSearchResults.TabStop = false;
            ShowNoResultsLabel(thumbnailView1.Items.Count == 0);
        }

        private void enableAllFirstUseHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FirstUseHelp firstUseHelp = OperationsMgrSingleton.Instance.Configuration.FirstUseHelp;
            firstUseHelp.EnableAll();
        }

        private void butDetailsView_Click(object sender, EventArgs e)
        {
            butThumbnailsView.Checked = false;
            butDetailsView.Checked = true;
            pnlSearchResults.BringToFront();
            thumbnailViewInFront = false;
            UpdateMenuItemsEnability();
            pnlThumbnails.TabStop = false;
            pnlSearchResults.TabStop = true;
            ShowNoResultsLabel(OperationsMgrSingleton.Instance.SearchResultList.Count == 0);
            VisibilityNextPrevThumbs(false);
        }

        private void VisibilityNextPrevThumbs(bool visible)
        {
            // Set next and prev page visibility
            butNextThumb.Visible = visible;
            butPrevThumb.Visible = visible;
        }

        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab index 1 is the search tab: it shows its first-use help and focuses the query
            // box.
            if ((sender as TabControl).SelectedIndex == Constants.SearchTabIdx)
            {
                frmFirstUseHelp.CheckNeedForFirstUseHelp("FirstUseSearchTab");
                actxtQuery.Focus();
                justEntered = false;
            }
        }

        #endregion



        private void OpenThumbnail(Thumbnail selectedThumbnail)
        {
            // Get for the chosen thumbnail the package windows
            FileMetaData fileData = selectedThumbnail.Tag as FileMetaData;
            PackageMetaData pkg = OperationsMgrSingleton.Instance.Packages.PackagesList[fileData.packageIndex];
            // The clicked file is set as the package default so that OpenPackage shows this file
            // first.
            pkg.defaultFileName = fileData.name;

            // Bring the scanning window up
            tabMain.SelectedIndex = Constants.ScanTabIdx;
            OpenPackage(pkg.ID);
        }

        private void thumbnailView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && thumbnailView1.SelectedItems.Count == 1)
            {
                OpenThumbnail(thumbnailView1.SelectedItems[0]);
            }
        }

        private void thumbnailView1_ThumbnailDoubleClicked(object sender, ThumbnailEventArgs e)
        {
            OpenThumbnail(e.Thumbnail);            
        }
    }
}
