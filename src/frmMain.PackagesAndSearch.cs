/*
 * Handles the package and search side of the main window: the files list of the open package
 * (rename, open, duplicate, save the scan as an attachment), creating and opening packages,
 * parsing tag text, and running and showing searches. File changes are queued on the shared
 * transaction field and applied by CommitTransaction, after which the files list is rebuilt from
 * the current package by LoadFilesToListView. Row 0 of the files list is kept for the scanned
 * file, so loops that look for file rows start at 1 and clearing keeps that row. Searches go
 * through butFilter_Click, which skips repeats by comparing with the static last-search state,
 * then refills the results list. Opening a result makes it the current package with a fresh
 * transaction.
 */
namespace ScanNTagApplication {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing.Printing;
    using System.IO;
    using System.Management;
    using System.Resources;
    using System.Runtime.Remoting.Channels;
    using System.Security.Principal;
    using System.Threading;
    using System.Web;
    using System.Web.Mail;
    using System.Windows.Forms;
    using System.Xml.XPath;
    using Atalasoft.Imaging;
    using Atalasoft.Imaging.Codec;
    using Atalasoft.Imaging.Codec.Pdf;
    using Atalasoft.Imaging.ImageProcessing;
    using Atalasoft.Imaging.WinControls;
    using System.Text;
    using Microsoft.VisualBasic;




    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs when a label edit ends. The typed label has no extension, so the file's original
        /// one is added back: renaming "report.pdf" to "summary" gives "summary.pdf". Each rejected
        /// case sets CancelEdit so the row shows its old text again.
        /// </summary>
        private void lstvFiles_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            FileMetaData fileMetaData = lstvFiles.Items[e.Item].Tag as FileMetaData;
            string newName = fileMetaData == null ? null : e.Label + Path.GetExtension(fileMetaData.name);
            // Label is null when the user leaves the edit without changing the text; cancelling
            // keeps the item as it was. Only a row holding a file of the package can be renamed.
            if (e.Label == null || fileMetaData == null)
            {
                e.CancelEdit = true;
            }
            else if (!ValidName(e.Label, true))
            {
                e.CancelEdit = true;
            }
            else if (NameExistInOpenPackage(newName) && !(e.Label.ToLower() == lstvFiles.Items[e.Item].Text.ToLower()))
            {
                e.CancelEdit = true;
            }
            else
            {
                // The rename is queued as a file/new-name pair, CommitTransaction applies it, and
                // the viewer is refreshed. If any of these throws, the user is told and the label
                // reverts.
                KeyValuePair<FileMetaData,string> pair = new KeyValuePair<FileMetaData,string>(fileMetaData, newName);
                try
                {
                    this.transaction.RenamedFiles.Add(pair);
                    this.CommitTransaction();
                    this.UpdateDisplayedImage();
                }
                catch
                {
                    this.CustomMessageBox(GRN("ProblemsRenaming"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    e.CancelEdit = true;
                }
            }
            // Editing is switched off after every outcome. cmnuFileRename_Click turns it on just
            // before BeginEdit, so labels can only be edited through that command.
            lstvFiles.LabelEdit = false;
        }

        /// <summary>
        /// Opens the selected file with whatever program the system associates with its extension.
        /// The mouse arguments are never read, which lets butFileOpen_Click pass null.
        /// </summary>
        private void lstvFiles_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            FileMetaData cur_selected = GetCurrentSelectedFileMetaData();
            if (cur_selected == null)
                return;
            if (!CheckAndErrorIf42TagsDataNotFound(false))
                return;
            frmFirstUseHelp.CheckNeedForFirstUseHelp("FirstUseOpen");
            PackageMetaData parentPack = OperationsMgrSingleton.Instance.Packages.PackagesList[cur_selected.packageIndex];
            string fullFileName = parentPack.GetPath()+"\\"+parentPack.GetExtendedFileName(cur_selected);
            // Process.Start on a document path goes through the shell association. When none
            // exists it throws, and the message names the extension.
            try
            {
                Process.Start(fullFileName);
            }
            catch
            {
                string text = String.Format(GRN("NoExternalAppAssociated"), Path.GetExtension(fullFileName));
                CustomMessageBox(text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Duplicates the selected file under a free name in the same package. The copy is made in
        /// the temporary folder and queued as a new file. The list is then rebuilt, and the new row
        /// gets copies of the original's page entries and is selected.
        /// </summary>
        private void cmnuFileDuplicate_Click(object sender, System.EventArgs e)
		{
            FileMetaData cur_selected = GetCurrentSelectedFileMetaData();

            if (cur_selected == null)
                return; 

            PackageMetaData pack = OperationsMgrSingleton.Instance.Packages.PackagesList[cur_selected.packageIndex];

            // Page entries are cloned before the commit, so the new file gets its own entry
            // objects instead of sharing the original's.
            List<PageMetaData> newPages = new List<PageMetaData>();
                PageMetaData pmd;
                foreach(PageMetaData thisPmd in cur_selected.Pages)
                {
                    pmd = (PageMetaData)thisPmd.Clone();
                    newPages.Add(pmd);
                }

            // Name search: for "a.pdf" it tries "Copy of a.pdf", then "Copy (2) of a.pdf", "Copy
            // (3) of a.pdf", and so on. index counts the failed tries, so the number shown is
            // index+2. The name keeps the extension because it is built from the full stored name.
            string newBaseName = "Copy of " + cur_selected.name;
            int index = 0;
            while(true)
            {
                if (!NameExistInOpenPackage(newBaseName)) break;
                else
                {
                    newBaseName = "Copy (" + Convert.ToString(index+2) + ") of " + cur_selected.name;
                    index++;
                }
            }

                string fromFile = (pack.GetPath()+"\\"+pack.GetExtendedFileName(cur_selected));
                // The copy overwrites any file of the same name left in the temporary folder. A
                // copy failure shows the error and returns before anything is queued.
                string targetFile = Constants.GetApplicationTempFolder(true) + "\\" + newBaseName;
                try
                {
                    File.Copy(fromFile, targetFile, true);
                }
                catch(Exception ex)
                {
                    string text = String.Format(GRN("DuplicateFileError"), ex.Message);
                    MessageBox.Show(this, text, GRN("MBError"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));    
                    return;
                }
                NewFilePath filePath = new NewFilePath();
                filePath.filePath = targetFile;
                filePath.deleteOriginal = true;
                this.transaction.NewFilePaths.Add(filePath);
                this.CommitTransaction();

                LoadFilesToListView(OperationsMgrSingleton.Instance.General.currentPackage.files);

                // Row 0 is the scanned row, so the search starts at 1. The new row is found by
                // exact name. If no row has newBaseName after the commit, nothing is selected and
                // the cloned pages are not attached.
                index = 1;
                while (index < lstvFiles.Items.Count)
                {
                    if ((((FileMetaData) lstvFiles.Items[index].Tag).name) == newBaseName)
                    {
                        ((FileMetaData) lstvFiles.Items[index].Tag).Pages.AddRange(newPages);
                        lstvFiles.Items[index].Selected = true;
                        lstvFiles.Items[index].Focused = true;
                        lstvFiles.Items[index].EnsureVisible();
                    return;
                    }
                    index++;
                }
            }
        /// <summary>
        /// Turns the pages of the scanned row into a named TIFF attachment of an existing package.
        /// It acts only on an existing package with only the scanned row selected, and it refuses
        /// an empty scan.
        /// </summary>
        private void cmnuFileSaveAsAttachment_Click(object sender, System.EventArgs e)
        {
            if (this.scanTabState == Constants.ScanTabState.NewPackage)
            {
                return;
            }
            if (!this.OnlyScannedIsSelectedInListView())
            {
                return;
            }
            string text;
            if (this.displayedImageInfo.pagesCount == 0)
            {
                text = GRN("CannotSaveAsAttachmentEmptyScanned");
                Utilities.ShowRtlMessageBox(text);
            }
            else
            {
                frmInputBox.SetHeaders(GRN("SaveAsAttachment"), GRN("RequestForNewFileName"));
                frmInputBox.txtInput.ResetText();
                if (frmInputBox.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The entered name is trimmed and then validated with messages. ".tif" is appended
                // unless the extension already is exactly ".tif", so "invoice" becomes
                // "invoice.tif".
                string fileName = frmInputBox.GetText();
                fileName = fileName.Trim();
                if (!this.ValidName(fileName, true))
                {
                    return;
                }
                if (Path.GetExtension(fileName) != ".tif")
                {
                    fileName = fileName + ".tif";
                }
                // The duplicate check uses the name with its extension, which matches how file
                // rows are compared in NameExistInOpenPackage.
                if (this.NameExistInOpenPackage(Path.GetFileName(fileName)))
                {
                    text = GRN("DidntAttachBecauseOfDuplicateName");
                    Utilities.ShowRtlMessageBox(text);
                    return;
                }
                FileMetaData scannedFile = (FileMetaData)this.lstvFiles.SelectedItems[0].Tag;
                PackageMetaData package = OperationsMgrSingleton.Instance.Packages.PackagesList[scannedFile.packageIndex];
                // The page entries are copied out before the commit. The same transaction deletes
                // the scanned file, and the entries must be moved to the new file afterwards.
                List<PageMetaData> scannedPages = new List<PageMetaData>();
                scannedPages.AddRange(scannedFile.Pages);
                string sourceFile = package.GetPath() + "\\" + package.GetExtendedFileName(scannedFile);
                string tempFile = Constants.GetApplicationTempFolder(true) + "\\" + fileName;
                // This File.Copy call does not overwrite, so any leftover temporary file of that
                // name is deleted first.
                Utilities.DeleteIfExists(tempFile, false);
                File.Copy(sourceFile, tempFile);
                NewFilePath newFilePath = new NewFilePath();
                newFilePath.filePath = tempFile;
                newFilePath.deleteOriginal = true;
                // Adding the new file and deleting the scanned one are queued on the same
                // transaction and applied by a single CommitTransaction call.
                this.transaction.NewFilePaths.Add(newFilePath);
                this.transaction.DeletedFiles.Add(scannedFile);
                this.CommitTransaction();
                this.LoadFilesToListView(OperationsMgrSingleton.Instance.General.currentPackage.files);
                // The new file is found by full name from row 1 on. It receives the saved page
                // entries and is selected.
                for (int i = 1; i < this.lstvFiles.Items.Count; i++)
                {
                    if ((((FileMetaData)this.lstvFiles.Items[i].Tag).name) == fileName)
                    {
                        ((FileMetaData)this.lstvFiles.Items[i].Tag).Pages.AddRange(scannedPages);
                        this.lstvFiles.Items[i].Selected = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Checks a proposed file or tag name and, when notify is true, tells the user about the
        /// first rule it breaks. The checks run in order, so only one message appears: "  x" is not
        /// empty but fails the whitespace check. Callers that parse tag lists pass false so bad
        /// entries are skipped silently.
        /// </summary>
        private bool ValidName(string newName, bool notify)
        {
            string str;
            if (newName == string.Empty)
            {
                if (notify)
                {
                    str = GRN("ANameCannotBeEmpty");
                    CustomMessageBox(str, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return false;
            }
            if (newName != newName.Trim())
            {
                if (notify)
                {
                    str = GRN("ANameCannotStartOrEndWithwhiteSpaces");
                    CustomMessageBox(str, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return false;
            }
            if (newName.Length > Constants.MaxNameLength)
            {
                if (notify)
                    CustomMessageBox(GRN("ANameIsTooLong"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (newName.IndexOfAny(this.illegalChars) >= 0)
            {
                if (notify)
                {
                    str = GRN("ANameCannotContainCharacters");
                    CustomMessageBox(str, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds a fresh NewPackageMetaData from the name box, the file rows whose Tag is a
        /// NewFilePath, and the tag box, then hands it to CommitPackage. Rows that hold
        /// FileMetaData are not included.
        /// </summary>
        private void SaveNewPackage()
        {

            OperationsMgrSingleton.Instance.General.newPackage = new NewPackageMetaData();
            NewPackageMetaData newPackage = OperationsMgrSingleton.Instance.General.newPackage;

            newPackage.name = txtPackageName.Text.Trim();

            foreach (ListViewItem item in lstvFiles.Items)
            {
                if (item.Tag is NewFilePath)
                {
                    newPackage.filePaths.Add(item.Tag as NewFilePath);
                }
            }
            // Separate tags by comma
            AddKeywordsToTaglist(actxtTags.Text, newPackage.tags, true, true);

            // A package with no usable tags gets the untagged index, so every package committed
            // here carries at least one tag.
            if (newPackage.tags.Count == 0)
                newPackage.tags.Add(OperationsMgr.untaggedTagIdx);

            OperationsMgrSingleton.Instance.Packages.CommitPackage(newPackage);
        }

		/// <summary>
		/// Adds the index of each tag in a comma-separated string to tagsIdxList, once each. Empty
		/// and invalid entries are skipped without messages. The untagged button's caption is
		/// skipped (ignoring case) unless AllowUntagged. An unknown name is created when
		/// CreateIfTagNotExist is set and ignored otherwise. Example: "red, , Blue,red" adds the
		/// indexes of red and Blue, once each.
		/// </summary>
		private void AddKeywordsToTaglist(string keywords, List<int> tagsIdxList, bool CreateIfTagNotExist, bool AllowUntagged)
		{
			string[] array = keywords.Split(new Char[]{','});
			foreach(string kw in array)
			{
				string tag = kw.Trim();
				if (tag == string.Empty)
					continue;
				if (!ValidName(tag, false))
					continue;
				if (!AllowUntagged && (tag.ToLower() == this.untaggedButton.Text.ToLower()))
					continue;
                // tagNameExists reflects the state before any creation. The lookup below runs
                // either because the tag already existed or because it was just created.
                bool tagNameExists = this.TagNameExists(tag);
				if (CreateIfTagNotExist && !tagNameExists)
					OperationsMgrSingleton.Instance.Tags.CreateNewTag(tag);
                if (tagNameExists || CreateIfTagNotExist)
                {
                    int tagIdx = OperationsMgrSingleton.Instance.Tags.TagNameToTagIndexDL[tag];
                    if (!tagsIdxList.Contains(tagIdx))
                        tagsIdxList.Add(tagIdx);
                }
			}
		}

		/// <summary>
		/// Removes the indexes of the named tags from tagList. The untagged caption is never
		/// removed, names with no tag entry are ignored, and List.Remove drops only the first
		/// matching index.
		/// </summary>
		private void RemoveKeywordsFromTaglist(string keywords, List<int> tagList)
		{
			string[] array = keywords.Split(new Char[]{','});
			foreach(string kw in array)
			{
				string tag = kw.Trim();
				if (tag == string.Empty)
					continue;
				if (tag.ToLower() == this.untaggedButton.Text.ToLower())
					continue;
				if (OperationsMgrSingleton.Instance.Tags.TagNameToTagIndexDL.IsKeyExists(tag))
					tagList.Remove(OperationsMgrSingleton.Instance.Tags.TagNameToTagIndexDL[tag]);
			}
		}

        private void ResetAscendDescendColumns()
        {
            // 1 is Ascend , -1 is Descend 
            columnPackageName.Tag = 1;
            // The date column starts in the opposite direction to the other columns whenever
            // results are reset.
            columnDate.Tag = -1;
            columnTags.Tag = 1;
            columnFiles.Tag = 1;
        }
 
		/// <summary>
		/// Runs a search from the query box and the date filter controls. The search is skipped
		/// when it matches the last one run, unless forceSearch is true. The extra forceSearch
		/// parameter means this method is called directly rather than attached as a plain event
		/// handler.
		/// </summary>
		private void butFilter_Click(object sender, System.EventArgs e, bool forceSearch)
		{
			// The range is checked only when explicit dates are chosen. A From date later than To
			// stops the search with a message.
			if (rdoSpecifyDates.Checked)
			{
                DateTime fromDate = OperationsMgrSingleton.Instance.Configuration.GUI.SearchFrame.DateFilter.DatesRange.FromDate;
                DateTime toDate = OperationsMgrSingleton.Instance.Configuration.GUI.SearchFrame.DateFilter.DatesRange.ToDate;
				if (fromDate > toDate)
				{
					CustomMessageBox(GRN("DateFiltrFromToRangeErr"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
			}

			// The checked radio button is written into the configuration's date filter, and that
			// same object goes into the query, so the query sees these settings. If no button is
			// checked, an exception is thrown.
			if (rdoNoDateFiltering.Checked)
				OperationsMgrSingleton.Instance.Configuration.GUI.SearchFrame.DateFilter.DateFilterType = DateFilter.DateFilterTypes.None;
			else if(rdoDaysBack.Checked)
                OperationsMgrSingleton.Instance.Configuration.GUI.SearchFrame.DateFilter.DateFilterType = DateFilter.DateFilterTypes.RecentDays;
			else if (rdoSpecifyDates.Checked)
                OperationsMgrSingleton.Instance.Configuration.GUI.SearchFrame.DateFilter.DateFilterType = DateFilter.DateFilterTypes.DatesRange;
			else
                throw new Exception("Invalid state of the date filtering radio buttons");

            QueryDetails qd = new QueryDetails();
            qd.DateFilter = OperationsMgrSingleton.Instance.Configuration.GUI.SearchFrame.DateFilter;
			qd.QueryString = actxtQuery.Text;

			// SearchWasPerformed also records this query as the latest one whenever it differs.
			if (SearchWasPerformed(qd) && (!forceSearch))
				return;

            OperationsMgrSingleton.Instance.Search(qd);
			// After searching, thumbnails are marked stale, sort directions are reset and the
			// result list is refilled. The warning panels show whenever a date filter is active.
			// Thumbnails are redrawn right away only when that view is in front, and browsing mode
			// ends because the results were replaced.
			thumbnailViewIsValid = false;

			ResetAscendDescendColumns();

			lstvResults.Items.Clear();
			pnlWarn.Visible = !rdoNoDateFiltering.Checked;
			pnlWarn2.Visible = !rdoNoDateFiltering.Checked;
			DisplaySearchResultList();
			if(thumbnailViewInFront)
				DisplaySearchResultsThumbnails(1);
            BrowsingPackages = false;
            ShowOrHideNextPrevButtons();
		}

        /// <summary>
        /// Returns true when qd equals the last search: the same filter type, dates and day count,
        /// and the same set of query terms. The very first call records qd and returns false, so
        /// the first search always runs. Any query that does not match is recorded before false is
        /// returned.
        /// </summary>
        private bool SearchWasPerformed(QueryDetails qd)
        {
            if (firstSearch)
            {
                firstSearch = false;
                UpdateLastSearch(qd);
                return false;
            }

            if (dateFilterHistory.DateFilterType == qd.DateFilter.DateFilterType
                && dateFilterHistory.DatesRange.FromDate == qd.DateFilter.DatesRange.FromDate
                && dateFilterHistory.DatesRange.ToDate == qd.DateFilter.DatesRange.ToDate
                && dateFilterHistory.RecentDaysCount == qd.DateFilter.RecentDaysCount
                && QueryStringMatch(qd.QueryString, queryStringHistory))
                return true;

            UpdateLastSearch(qd);
            return false;
        }
        /// <summary>
        /// Each value is copied into the stored history instead of keeping qd.DateFilter. That
        /// object is the configuration filter every query points to, so holding it would make later
        /// comparisons compare the object with itself.
        /// </summary>
        private static void UpdateLastSearch(QueryDetails qd)
        {
            queryStringHistory = qd.QueryString;
            dateFilterHistory.DateFilterType = qd.DateFilter.DateFilterType;
            dateFilterHistory.DatesRange.FromDate = qd.DateFilter.DatesRange.FromDate;
            dateFilterHistory.DatesRange.ToDate = qd.DateFilter.DatesRange.ToDate;
            dateFilterHistory.RecentDaysCount = qd.DateFilter.RecentDaysCount;
        }
        /// <summary>
        /// Compares two comma-separated term lists as sets: items are trimmed, empty items are
        /// dropped, and each list must contain every item of the other. Order and repeats do not
        /// matter, but case does: "a, b" matches "b,a,,a", while "A" does not match "a".
        /// </summary>
        private bool QueryStringMatch(string a, string b)
        {
            bool matches = true;
            List<string> listA = new List<string>();
            List<string> listB = new List<string>();
            foreach (string s in a.Split(','))
                if (s.Trim() != string.Empty) listA.Add(s.Trim());
            foreach (string s in b.Split(','))
                if (s.Trim() != string.Empty) listB.Add(s.Trim());

            foreach (string s in listA)
            {
                if (!listB.Contains(s))
                {
                    matches = false;
                    break;
                }
            }
            foreach (string s in listB)
            {
                if (!listA.Contains(s))
                {
                    matches = false;
                    break;
                }
            }
            return matches;
        }

        /// <summary>
        /// Sorts the result indexes with comparerClass, then adds one row per active package with
        /// its name, short date, file names joined by ", ", and tag text. The row's Tag holds the
        /// package, so the open and browse commands can read its ID. Packages whose activeRecord is
        /// false are skipped.
        /// </summary>
        private void DisplaySearchResultList()
		{
            OperationsMgrSingleton.Instance.SearchResultList.Sort(comparerClass);

			ShowNoResultsLabel(OperationsMgrSingleton.Instance.SearchResultList.Count == 0);

			foreach (int index in OperationsMgrSingleton.Instance.SearchResultList)
			{
				PackageMetaData orderedPackage = OperationsMgrSingleton.Instance.Packages.PackagesList[index];
                if (!orderedPackage.activeRecord)
                    continue;
				string files = "";
				bool first = true;
				foreach (int idx in orderedPackage.files)
				{
                    FileMetaData fmd = OperationsMgrSingleton.Instance.Packages.FilesList[idx];
					if (first)
						first = false;
					else
						files += ", ";
					files += fmd.name;
				}

				string tagsText = tagsStr(orderedPackage.tags, true);
				string[] str = new string[] {orderedPackage.name, orderedPackage.date.ToShortDateString(), files, tagsText} ;
				ListViewItem item = new ListViewItem(str);
				item.Tag = orderedPackage;
				lstvResults.Items.Add(item);
			}
			// The match count comes from SearchResultList, and a note is then appended for
			// whichever date filter is on.
			StatuslineMatches();

			if (rdoDaysBack.Checked)

				lblMatches.Text += " " + System.String.Format(GRN("DaysBackFilterOn"), nudDaysBack.Value);

			if (rdoSpecifyDates.Checked)
				lblMatches.Text += " " + System.String.Format(GRN("DateFilteringIsOn"), dtmFrom.Value.Date.ToShortDateString(), dtmTo.Value.Date.ToShortDateString());

		}

		private void StatuslineMatches()
		{
			string str = GRN("Matches");
			lblMatches.Text = String.Format(str, OperationsMgrSingleton.Instance.SearchResultList.Count);
		}

		/// <summary>
		/// Refreshes each file's modified date and size from disk. Size is in kilobytes rounded up:
		/// 1500 bytes gives Ceiling(1.46) = 2, and 0 bytes gives 0. Files missing on disk are
		/// queued as deletions, and the transaction is committed only when something was queued.
		/// </summary>
		private void UpdateFilesInfo(PackageMetaData package)
		{
            foreach(int fileIdx in package.files)
            {
                FileMetaData fileMetaData = OperationsMgrSingleton.Instance.Packages.FilesList[fileIdx];
                string fileFullname = package.GetPath() + "\\" + package.GetExtendedFileName(fileMetaData);
                if (!File.Exists(fileFullname))
                {
                    this.transaction.DeletedFiles.Add(fileMetaData);
                    continue;
                }
                FileInfo fi = new FileInfo(fileFullname);
                fileMetaData.modifiedDate = fi.LastWriteTime;
                fileMetaData.size = (int) (System.Math.Ceiling(fi.Length / 1024.0));
            }

            if (this.transaction.DeletedFiles.Count > 0)
            {
                this.CommitTransaction();
            }
		}


        /// <summary>
        /// Shows the buy-now panel over the viewer unless the demo flag is set, the license is
        /// full, or a trial has more than 15 days left; a trial with exactly 15 days left shows it.
        /// timerBuyNow hides the panel on its first tick, after 3000 ms.
        /// </summary>
        private void DisplayBuyNowButtonOnViewerIfNeeded()
        {
            if (OperationsMgrSingleton.Instance.Configuration.ShowWatchDemo)
                return;

            InstallationInfo idata = OperationsMgrSingleton.Instance.Packages.InstallationInfo;

            if (idata.LicenseType == InstallationInfo.LicenseTypes.FullLicense)
                return;

            if (idata.LicenseType == InstallationInfo.LicenseTypes.TrialLicense && idata.TrialLeftDays > 15)
                return;
            
                     
            this.pnlBuyNow.BringToFront();
            this.pnlBuyNow.Visible = true;
            this.timerBuyNow.Interval = 3000;
            this.timerBuyNow.Enabled = true;

        }

        /// <summary>
        /// Makes the package with this ID the current one and loads it into the scan tab. The new
        /// transaction is created before UpdateFilesInfo, so only this package's missing files are
        /// committed as deletions there. The files list is loaded afterwards from package.files,
        /// once those deletions are done.
        /// </summary>
        private void OpenPackage(int packageID)
        {
            if (!CheckAndErrorIf42TagsDataNotFound(false))
                return;

            this.scanTabState = Constants.ScanTabState.ExistingPackage;
            this.transaction = new PackageTransaction();

            int packageIndex = OperationsMgrSingleton.Instance.Packages.PackageIDToPackageIndexDL[packageID];
            PackageMetaData package = OperationsMgrSingleton.Instance.Packages.PackagesList[packageIndex];
            
            OperationsMgrSingleton.Instance.General.currentPackage = package;
            txtPackageName.Text = package.name;            
            

            UpdateFilesInfo(package);



            this.customRenderer.UsePackageColor = true;


            ReflectTagIDsToTextboxAndButtons(package.tags);
           
			this.Text = this.AppTitle(true, txtPackageName.Text);
			this.LoadFilesToListView(package.files);
            
            ClearViewer();
            twainMgr.StartNewScanSession();

			// The row named by defaultFileName is selected. If none matches,
			// ensureAtLeastScannedIsSelected makes a selection, and the final EnsureVisible
			// depends on one existing.
			foreach (ListViewItem thisItem in lstvFiles.Items)
                if (thisItem.Tag is FileMetaData)
                    
                    if (package.defaultFileName == (thisItem.Tag as FileMetaData).name)
                    {
                        thisItem.Selected = true;
                        break;
                    }
            ensureAtLeastScannedIsSelected();

            butSelectArea.Checked = false;

            EnableDisableViewerButtonsAndMenu();

			HideGMailStyleStatus();

            DisplayBuyNowButtonOnViewerIfNeeded();




            this.lstvFiles.SelectedItems[0].EnsureVisible();
		}

        /// <summary>
        /// Rebuilds the files list from file indexes. The scanned file, named "STScanned.tif", gets
        /// no row of its own; it goes into the Tag of the fixed row 0. Every other file gets
        /// columns for its name without extension, type description, date and formatted size.
        /// </summary>
        private void LoadFilesToListView(List<int> files)
        {
            this.ClearLstvFiles();
            foreach(int fileIdx in files)
            {
                FileMetaData thisFile = OperationsMgrSingleton.Instance.Packages.FilesList[fileIdx];
                if (thisFile.name == "STScanned.tif")
                {
                    this.lstvFiles.Items[0].Tag = thisFile;
                    continue;
                }
                string[] str = new string[] {Path.GetFileNameWithoutExtension(thisFile.name), ExtentionDesctiption(Path.GetExtension(thisFile.name)), thisFile.modifiedDate.ToShortDateString(), Utilities.FileSizeFormat(thisFile.size)} ;
                ListViewItem item = new ListViewItem(str);
                item.Tag = thisFile;
                this.lstvFiles.Items.Add(item);
            }
        }

        /// <summary>
        /// Window title: the application name, then " - ", then the package name for an existing
        /// package or the new-package title otherwise.
        /// </summary>
        private string AppTitle(bool existingPackage, string packageName)
        {
            string retVal = ResourceMgrSingleton.Instance.GetString("ApplicationName")+" - ";
            if (existingPackage)
                retVal += packageName;
            else
                retVal += ResourceMgrSingleton.Instance.GetString("NewPackageTitle");
            return retVal;
        }

        /// <summary>
        /// Removes every row except row 0, clears row 0's Tag so it no longer points at a scanned
        /// file, and clears the selection.
        /// </summary>
        private void ClearLstvFiles()
        {
            // Removed from the end: Mono's item enumerator skips the row after each one removed.
            for (int i = this.lstvFiles.Items.Count - 1; i > 0; i--)
                this.lstvFiles.Items.RemoveAt(i);
            this.lstvFiles.Items[0].Tag = null;
            this.lstvFiles.SelectedItems.Clear();
        }

		/// <summary>
		/// The default name is the resource prefix followed directly by the next package ID, with
		/// no separator.
		/// </summary>
		private string GetPackageDefaultName()
		{
			string part = ResourceMgrSingleton.Instance.GetString("DefaultPackageName");
			string retVal = part + OperationsMgrSingleton.Instance.General.NextPackageID.ToString();
			return retVal;
		}

        /// <summary>
        /// Resets the scan tab to an empty new package: a fresh NewPackageMetaData, the default
        /// name and title, a cleared list, viewer and tags, row 0 selected and browsing off.
        /// twainMgr is checked for null before a scan session is started. packageNameOnEnter keeps
        /// the trimmed default name.
        /// </summary>
        internal void NewPackage()
        {
            this.scanTabState = Constants.ScanTabState.NewPackage;
            
            OperationsMgrSingleton.Instance.General.newPackage = new NewPackageMetaData();
            this.txtPackageName.Text = GetPackageDefaultName();
			this.Text = this.AppTitle(false,"");
            PrepareSectionsForPackage();
			this.ClearLstvFiles();
			this.ClearViewer();
			this.EnableDisableViewerButtonsAndMenu();

            if (this.twainMgr != null)
                twainMgr.StartNewScanSession();
            this.actxtTags.Text = "";

            this.lstvFiles.Items[0].Selected = true;
            BrowsingPackages = false;
            ShowOrHideNextPrevButtons();
            this.txtPackageName.Focus();
            packageNameOnEnter = txtPackageName.Text.Trim();


			HideGMailStyleStatus();
        }

		private void butRotateCCW_Click(object sender, System.EventArgs e)
		{
			Rotate90DegCW(3);
		}

		private void butFlip_Click(object sender, System.EventArgs e)
		{
			Rotate90DegCW(2);
		}

		private void butRotateCW_Click(object sender, System.EventArgs e)
		{
			Rotate90DegCW(1);
		}

        /// <summary>
        /// Opens the first selected search result and switches to the scan tab. Browsing is turned
        /// on after OpenPackage so that the next/previous panel can appear.
        /// </summary>
        private void cmnuPackageOpen_Click(object sender, System.EventArgs e)
        {
            if (!CheckAndErrorIf42TagsDataNotFound(false))
                return;

            if (this.lstvResults.SelectedItems.Count == 0)
                return;
            this.OpenPackage((this.lstvResults.SelectedItems[0].Tag as PackageMetaData).ID);
            BrowsingPackages = true;
            this.ShowOrHideNextPrevButtons();
            this.tabMain.SelectedIndex = Constants.ScanTabIdx;
            this.workspaceViewer1.Focus();
        }

		/// <summary>
		/// The leave handlers of the tag and name boxes run first, so their current text is handled
		/// before SaveAll writes everything. Temporary files are deleted last, once with each flag
		/// value.
		/// </summary>
		private void frmMain_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			this.txtTags_Leave(this.actxtTags, e);
			txtPackageData_Leave(this.txtPackageName, e);

			this.workspaceViewer1.Selection.Visible = false;
            OperationsMgrSingleton.Instance.SaveAll();
            Utilities.DeleteAllTempFiles(false);
            Utilities.DeleteAllTempFiles(true);
		}

		private void lstvResults_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			cmnuPackageOpen_Click(sender, e);
		}

		private void mnuFileNewPackage_Click(object sender, System.EventArgs e)
		{
			this.NewPackage();
			this.tabMain.SelectedIndex = Constants.ScanTabIdx;
		}
  
		private void mnuSettingsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            twainMgr.CheckIfNeedFirstTimeInitialization();
            ShowSettingsForm();
		}

		private void mnuScan_Click(object sender, System.EventArgs e)
		{
			this.butScan_Click(sender, e);
 		}

		private void mnuImportFiles_Click(object sender, System.EventArgs e)
		{
			this.tabMain.SelectedIndex = Constants.ScanTabIdx;
			this.butImportFiles_Click(sender, e);
		}

        private void cmnuPackageDelete_Click(object sender, System.EventArgs e)
        {
            this.mnuFileDeletePackage_Click(sender, e);
        }

        private void cmnuFileRename_Click(object sender, System.EventArgs e)
        {
            // perform rename
            if (this.lstvFiles.SelectedItems.Count != 1)
                return;
            // LabelEdit is on only for this one edit; lstvFiles_AfterLabelEdit turns it off again.
            lstvFiles.LabelEdit = true;
            this.lstvFiles.SelectedItems[0].BeginEdit();

        }

        private void butFileOpen_Click(object sender, EventArgs e)
        {
            lstvFiles_MouseDoubleClick(sender, null);
        }

        private void getSatisfactionForumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utilities.SafelyOpenURL(this, @"http://getsatisfaction.com/docpackager/products/docpackager_docpackager");
        }

        private void fAQToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utilities.SafelyOpenURL(this, @"http://www.docpackager.example/faq.htm");
        }

        private void butBuyNow_Click(object sender, EventArgs e)
        {
            Utilities.SafelyOpenURL(this, @"https://www.docpackager.example/order.htm");
        }

        /// <summary>
        /// The sender is the timer, so the tick disables it and the panel is shown for a single
        /// interval.
        /// </summary>
        private void timerBuyNow_Tick(object sender, EventArgs e)
        {
            (sender as System.Windows.Forms.Timer).Enabled = false;
            this.pnlBuyNow.Visible = false;
        }

        /// <summary>
        /// Each link runs its button's action only while that button is enabled, so a link cannot
        /// act when its button is off.
        /// </summary>
        private void linkOpenFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.butFileOpen.Enabled)
                this.butFileOpen_Click(null, null);
        }

        private void linkScan_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.butScan.Enabled)
                this.butScan_Click(null, null);
        }

        private void linkImport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.butImportFiles.Enabled)
                this.butImportFiles_Click(null, null);
        }

        private void linkGoDetailsView_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.butDetailsView_Click(null, null);
        }

        private void feedbackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmFeedback.ShowDialog();
        }

        /// <summary>
        /// Collects distinct valid tag names from a comma-separated string into tagNamesList. It
        /// skips empty, invalid and already-listed names and, unless AllowUntagged is set, the
        /// untagged caption. The Contains check is exact, so "Red" and "red" both get past it;
        /// RemoveDuplicates then runs over the whole list.
        /// </summary>
        private void ListAndValidateTags(string source, List<string> tagNamesList, bool AllowUntagged)
        {
            string[] arrtTags = source.Split(new Char[] { ',' });
            for (int i = 0; i < arrtTags.Length; i++)
            {
                string arrtTag = arrtTags[i];
               if (arrtTag.Trim() == string.Empty
                    || !ValidName(arrtTag.Trim(), false)
                    || tagNamesList.Contains(arrtTag.Trim()))
               
                    continue;
                
                if (!AllowUntagged && (arrtTag.Trim().ToLower() == this.untaggedButton.Text.ToLower()))
                    continue;
                tagNamesList.Add(arrtTag.Trim());
            }
            RemoveDuplicates(tagNamesList);
        } 

        /// <summary>
        /// The next/previous panel shows only while browsing results and only when there are at
        /// least two results.
        /// </summary>
        private void ShowOrHideNextPrevButtons()
        {
            if (BrowsingPackages && lstvResults.Items.Count>1)
                pnlNextPrevButtons.Visible = true;
            else
                pnlNextPrevButtons.Visible = false;
            EnableDisableNextPrev();
        }

        /// <summary>
        /// Shared handler for both browse buttons; the sender picks the direction. The flag stops a
        /// second click from starting while a package is opening, and the finally block clears it
        /// on every exit, including the early returns. At the first or last result the click does
        /// nothing.
        /// </summary>
        private void butNextPackage_Click(object sender, System.EventArgs e)
		{
            if (this.inMiddleOfAtomicGuiOperation)
                return;
            try
            {
                this.inMiddleOfAtomicGuiOperation = true;

                if (this.lstvResults.SelectedIndices.Count == 0)
                    return;
                int index = this.lstvResults.SelectedIndices[0];

                if (sender == toolStripButNextPackage && index == this.lstvResults.Items.Count - 1)
                    return;
                if (sender == toolStripButPrevPackage && index == 0)
                    return;

                this.lstvResults.SelectedItems.Clear();
                if (sender == toolStripButNextPackage)
                    index++;
                else
                    index--;

                // Selection moves by index, so the package opened is the neighbour in the results
                // list's current order.
                this.lstvResults.SelectedIndices.Add(index);
                this.OpenPackage((this.lstvResults.SelectedItems[0].Tag as PackageMetaData).ID);
                this.EnableDisableNextPrev();
            }
            finally
            {
                this.inMiddleOfAtomicGuiOperation = false;
            }
		}
        
        /// <summary>
        /// With nothing selected, both buttons keep their previous state.
        /// </summary>
        private void EnableDisableNextPrev()
        {
            if (this.lstvResults.SelectedIndices.Count > 0)
            {
                toolStripButPrevPackage.Enabled = this.lstvResults.SelectedIndices[0] > 0;
                toolStripButNextPackage.Enabled = this.lstvResults.SelectedIndices[0] < this.lstvResults.Items.Count - 1;
            }
        }

        /// <summary>
        /// The menu items click the toolstrip buttons so that the shared handler sees those buttons
        /// as the sender.
        /// </summary>
        private void prevPackageToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            toolStripButPrevPackage.PerformClick();
        }
        private void nextPackageToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            toolStripButNextPackage.PerformClick();
        }
 
        /// <summary>
        /// Checks a name against every row of the files list, ignoring case. File rows compare
        /// their stored name with extension; rows without FileMetaData, such as an empty row 0,
        /// compare their display text. Example: "Scan.TIF" matches a file stored as "scan.tif".
        /// </summary>
        private bool NameExistInOpenPackage(string newFileName)
        {
            bool retVal = false;
            string fileName;
            foreach(ListViewItem item in this.lstvFiles.Items)
            {
                if (item.Tag is FileMetaData)
                    fileName = (item.Tag as FileMetaData).name;
                else
                    fileName = item.Text;
                if (fileName.ToLower() == newFileName.ToLower())
                    retVal = true;
            }
            return retVal;
        }
        
        /// <summary>
        /// The click only starts timerHackScan. The scan itself runs from the timer tick, after
        /// this handler has returned.
        /// </summary>
        public void butScan_Click(object sender, System.EventArgs e)
        {
            this.timerHackScan.Enabled = true;
        }

        private void timerHackScan_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so each click leads to one scan. The form is disabled
            // during ScanPage and restored to its previous enabled state in finally, even if
            // scanning throws.
            this.timerHackScan.Enabled = false;
            bool originalEnabled = this.Enabled;
            try
            {
                this.EnableMainForm(false);
                this.ScanPage(sender, e);
            }
            finally
            {
                this.EnableMainForm(originalEnabled);
            }
        }

        /// <summary>
        /// Returns the zoom percent for showing img in the viewer, capped at 100 so images are
        /// never enlarged. For a 2000×1000 image in an 800×600 viewer the ratios are 0.4 and 0.6,
        /// so FitBest gives 40, FitWidth 40 and FitHeight 60. A 400×300 image would fit at over 100
        /// and is capped at 100. Results are floored, and unknown modes give 100.
        /// </summary>
        private byte GetZoomRatio(AtalaImage img, ZoomModes zoomMode)
        {
            if (zoomMode == ZoomModes.OriginalZoom)
                return 100;
            else
            {
                int imgW = img.Width;
                int imgH = img.Height;
                int viewportW = this.workspaceViewer1.Width;
                int viewportH = this.workspaceViewer1.Height;

                double ratioW = (double)viewportW / imgW;
                double ratioH = (double)viewportH / imgH;

                int retVal;
                if (zoomMode == ZoomModes.FitBest)
                    retVal = (int)System.Math.Floor(100.0 * System.Math.Min(ratioW, ratioH));
                else if (zoomMode == ZoomModes.FitWidth)
                    retVal = (int)System.Math.Floor(100.0 * ratioW);
                else if (zoomMode == ZoomModes.FitHeight)
                    retVal = (int)System.Math.Floor(100.0 * ratioH);
                else
                    retVal = 100;

                retVal = System.Math.Min(100, retVal);
                return (byte)retVal;
            }
        }
        /// <summary>
        /// For each file of the current package whose name equals the file-name part of an entry in
        /// filesArray (exact case), updates that file's zoom, then refreshes the displayed image.
        /// Does nothing when there is no current package.
        /// </summary>
        private void UpdateAttachedFilesZoom(string[] filesArray, ZoomModes zoomMode)
        {
            if (OperationsMgrSingleton.Instance.General.currentPackage == null)
                return;

            PackageMetaData package = OperationsMgrSingleton.Instance.General.currentPackage;
            foreach(int fileIdx in package.files)
            {
                FileMetaData file = OperationsMgrSingleton.Instance.Packages.FilesList[fileIdx];
                foreach (string fileNameFromPath in filesArray)
                {
                    if (Path.GetFileName(fileNameFromPath) == file.name)
                    {
                        UpdateFileZoom(file, zoomMode, false);
                    }
                }
                UpdateDisplayedImage();
            }
        }
        /// <summary>
        /// Applies zoomMode to the first selected row only when it holds a file, so an empty
        /// scanned row is ignored. At least one row must be selected.
        /// </summary>
        private void UpdateSelectedFileZoom(ZoomModes zoomMode)
        {
            if (this.lstvFiles.SelectedItems[0].Tag is FileMetaData)
                UpdateFileZoom(this.lstvFiles.SelectedItems[0].Tag as FileMetaData, zoomMode, true);
        }


    }
}
