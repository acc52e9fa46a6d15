/*
 * Handles the scan tab's page viewing, zooming, scanning, importing and deleting for the main
 * form. Scans and imported images are first written to a fixed temp TIFF. That file then becomes a
 * new package, becomes the first file of an existing package through the transaction, or is merged
 * into the displayed TIFF. Per-page zoom ratios are then recomputed with UpdatePageZoom and the
 * viewer is redrawn. Most steps share displayedImageInfo (filePath, displayedPage, pagesCount),
 * scanTabState, transaction and the inMiddleOfAtomicGuiOperation guard. Zoom handlers keep
 * workspaceViewer1.Zoom and cboZoom's text in step, and package deletion keeps lstvResults in step
 * with the package store.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Atalasoft.Imaging;
using Atalasoft.Imaging.WinControls;
using CustomComponents;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace ScanNTagApplication
{
	public partial class frmMain
	{
		/// <summary>
		/// Builds the file's full path from its package folder and extended name. For a supported
		/// image it counts pages (1 unless it is a TIFF), loads only the requested page to let
		/// GetZoomRatio measure it, and stores that ratio with a 0,0 scroll offset. An index at or
		/// past the page count stores nothing, but the display is still refreshed when
		/// updateDisplay is set. Unsupported types do nothing at all.
		/// </summary>
		private void UpdatePageZoom(FileMetaData file, int pageIndex, ZoomModes zoomMode, bool updateDisplay)
		{
			var pkg = OperationsMgrSingleton.Instance.Packages.PackagesList[file.packageIndex];
			var path = pkg.GetPath() + Path.DirectorySeparatorChar + pkg.GetExtendedFileName(file);
			if (Utilities.IsSupportedImageType(path))
			{
				int pages = 1;
				if (Utilities.IsTiffFile(path))
					pages = Utilities.GetNumberOfTiffPages(path);
				if (pageIndex < pages)
				{
					// The page image is needed only to measure it, so it is disposed right after
					// the ratio is stored.
					var img = new AtalaImage(path, pageIndex, null);
					byte ratio = GetZoomRatio(img, zoomMode);
					file.SetViewingInfo(pageIndex, ratio, 0, 0);
					img.Dispose();
				}
				if (updateDisplay)
					UpdateDisplayedImage();
			}
		}

		/// <summary>
		/// Same path and page-count logic as UpdatePageZoom, but it recomputes every page. For
		/// example, a 3-page TIFF gets SetViewingInfo for pages 0, 1 and 2, and a non-TIFF image
		/// gets page 0 only.
		/// </summary>
		private void UpdateFileZoom(FileMetaData file, ZoomModes zoomMode, bool updateDisplay)
		{
			var pkg = OperationsMgrSingleton.Instance.Packages.PackagesList[file.packageIndex];
			var path = pkg.GetPath() + Path.DirectorySeparatorChar + pkg.GetExtendedFileName(file);
			if (Utilities.IsSupportedImageType(path))
			{
				int pages = 1;
				if (Utilities.IsTiffFile(path))
					pages = Utilities.GetNumberOfTiffPages(path);
				for (int i = 0; i < pages; i++)
				{
					var img = new AtalaImage(path, i, null);
					byte ratio = GetZoomRatio(img, zoomMode);
					file.SetViewingInfo(i, ratio, 0, 0);
					img.Dispose();
				}
				if (updateDisplay)
					UpdateDisplayedImage();
			}
		}

		/// <summary>
		/// Shows the feedback dialog once, when it has never appeared and inputs reach 30.
		/// Otherwise, under a trial license, the buy dialog appears each time inputs reach 20 times
		/// (appearances + 1). With 0 earlier appearances that is at 20 inputs, and with 1
		/// appearance at 40. Each display bumps its counter and flags the configuration as changed.
		/// </summary>
		private void ShowBuyFormOrFeedbackForm()
		{
			var statistics = OperationsMgrSingleton.Instance.Configuration.Statistics;
			// The feedback branch takes precedence, so on the call that shows feedback the buy
			// check is skipped.
			if (statistics.NumberOfFeedbackFormAppearances == 0 && statistics.NumberOfInputs >= 30)
			{
				frmFeedback.ShowDialog();
				statistics.NumberOfFeedbackFormAppearances++;
				OperationsMgrSingleton.Instance.ConfigurationChanged = true;
			}
			else
			{
				var installationInfo = OperationsMgrSingleton.Instance.Packages.InstallationInfo;
				if (installationInfo.LicenseType == InstallationInfo.LicenseTypes.TrialLicense)
				{
					if (statistics.NumberOfInputs >= 20*(statistics.NumberOfBuyNowAppearances + 1))
					{
						frmBuyNow.ShowDialog();
						statistics.NumberOfBuyNowAppearances++;
						OperationsMgrSingleton.Instance.ConfigurationChanged = true;
					}
				}
			}
		}

		/// <summary>
		/// Returns false when another guarded GUI operation is running, TWAIN is unusable, there is
		/// no license, the settings dialog is cancelled or acquisition fails; otherwise it returns
		/// true. The guard is set only after the refusal checks and is cleared in the finally
		/// block.
		/// </summary>
		public bool ScanPage(object sender, EventArgs e)
		{
			if (inMiddleOfAtomicGuiOperation)
				return false;
			if (!IsTwainOK())
			{
				MessageBox.Show(ResourceMgrSingleton.Instance.GetString("NoTwainScannersFound"), ResourceMgrSingleton.Instance.GetString("InitializeTwainErrHeader"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
				return false;
			}
			if (OperationsMgrSingleton.Instance.GetLicensingType() == InstallationInfo.LicenseTypes.NoLicense)
			{
				frmLicense.ShowActionRefusedLabel = true;
				frmLicense.ShowDialog();
				return false;
			}
			inMiddleOfAtomicGuiOperation = true;
			try
			{
				// Runs before this scan is counted, so the thresholds compare against inputs from
				// earlier scans and imports.
				ShowBuyFormOrFeedbackForm();

				if (tabMain.SelectedIndex != Constants.ScanTabIdx)
					tabMain.SelectedIndex = Constants.ScanTabIdx;
				// The settings dialog can be shown before each scan, and cancelling it aborts the
				// scan with no acquisition.
				if (OperationsMgrSingleton.Instance.Configuration.ScanSettings.showOnNextScan)
					if (ShowSettingsForm() == DialogResult.Cancel)
						return false;

				string tempName;
				NewFilePath obj;


				if (scanTabState == Constants.ScanTabState.NewPackage)
				{
					// A fixed temp name is reused for every scan, so any old copy is deleted
					// before acquiring into it.
					tempName = Constants.GetApplicationTempFolder(true) + Path.DirectorySeparatorChar + "STScanned.tif";
					Utilities.DeleteIfExists(tempName, false);
					try
					{
						// Exceptions from Acquire are swallowed; success is judged only by
						// AcquisitionFinishedSuccessfully below.
						twainMgr.Acquire(tempName);
					}
					catch
					{
					}
					if (twainMgr.AcquisitionFinishedSuccessfully)
					{
						OperationsMgrSingleton.Instance.Configuration.Statistics.NumberOfInputs++;
						obj = new NewFilePath();
						obj.filePath = tempName;
						obj.deleteOriginal = true;
						// The first list item's Tag receives a NewFilePath for the temp scan,
						// marked deleteOriginal, before SaveNewPackage runs.
						lstvFiles.Items[0].Tag = obj;
						SaveNewPackage();
						// Opens the package whose ID is one below NextPackageID after the save.
						OpenPackage(OperationsMgrSingleton.Instance.General.NextPackageID - 1);

						ShowGMailStyleStatus(GRN("SavedNewPackage"));

						UpdateSelectedFileZoom(ZoomModes.FitBest);
						frmFirstUseHelp.CheckNeedForFirstUseHelp("FirstUseScan");
					}
					else
						return false;
				}
				else if (scanTabState == Constants.ScanTabState.ExistingPackage)
				{
					tempName = Constants.GetApplicationTempFolder(true) + Path.DirectorySeparatorChar + "STScanned.tif";
					Utilities.DeleteIfExists(tempName, false);
					try
					{
						twainMgr.Acquire(tempName);
					}
					catch
					{
					}
					if (!twainMgr.AcquisitionFinishedSuccessfully)
						return false;

					OperationsMgrSingleton.Instance.Configuration.Statistics.NumberOfInputs++;

					ShowGMailStyleStatus(GRN("SavedNewScan"));
					// When only the scanned placeholder is selected and nothing is displayed, the
					// scan becomes a new file of the package via the transaction. Otherwise it is
					// merged into the displayed TIFF right after the current page.
					if (OnlyScannedIsSelectedInListView() && displayedImageInfo.pagesCount == 0)
					{
						obj = new NewFilePath();
						obj.filePath = tempName;
						obj.deleteOriginal = true;
						transaction.NewFilePaths.Add(obj);
						CommitTransaction();
						LoadFilesToListView(OperationsMgrSingleton.Instance.General.currentPackage.files);
						lstvFiles.Items[0].Selected = true;
						UpdateSelectedFileZoom(ZoomModes.FitBest);
					}
					else
					{
						// Example: displayedPage 2 and a 3-page scan insert at 3, 4 and 5.
						// displayedPage then becomes 5, pagesCount grows by 3, and the loop below
						// recomputes the zoom for pages 3 to 5 before one redraw.
						int addedPages = Utilities.MergeTiffIntoTiff(tempName, displayedImageInfo.filePath, displayedImageInfo.displayedPage + 1, false, true);
						(lstvFiles.SelectedItems[0].Tag as FileMetaData).PagesInserted(displayedImageInfo.displayedPage + 1, addedPages);
						displayedImageInfo.displayedPage += addedPages;
						displayedImageInfo.pagesCount += addedPages;
						// update zoom factors
						for (int i = displayedImageInfo.displayedPage - addedPages + 1; i <= displayedImageInfo.displayedPage; i++)
						{
							UpdatePageZoom(lstvFiles.SelectedItems[0].Tag as FileMetaData, i, ZoomModes.FitBest, false);
						}
						UpdateDisplayedImage();
					}
					frmFirstUseHelp.CheckNeedForFirstUseHelp("FirstUseScan");
				}
			}
			finally
			{
				// Cleared here so that the early returns inside the try also release the guard.
				inMiddleOfAtomicGuiOperation = false;
			}
			// Reached only when the try block completes, so failed or cancelled scans do not flag
			// the configuration here.
			OperationsMgrSingleton.Instance.ConfigurationChanged = true;

			return true;
		}

		private DialogResult ShowSettingsForm()
		{
			return frmSettings.ShowDialog();
		}

		private void selectSourceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The selected source can change which viewer buttons and menu items should be
			// enabled, so they are refreshed.
			this.twainMgr.SelectSource();
			EnableDisableViewerButtonsAndMenu();
		}

		private void butNextPage_Click(object sender, EventArgs e)
		{
			// Moves forward only while a next page exists; for example, with 4 pages,
			// displayedPage stops at 3.
			if (displayedImageInfo.displayedPage + 1 < displayedImageInfo.pagesCount)
			{
				displayedImageInfo.displayedPage++;
				UpdateDisplayedImage();
			}
		}

		private void butPrevPage_Click(object sender, EventArgs e)
		{
			if (displayedImageInfo.displayedPage - 1 >= 0)
			{
				displayedImageInfo.displayedPage--;
				UpdateDisplayedImage();
			}
		}

		private void butLastPage_Click(object sender, EventArgs e)
		{
			// The check keeps an empty document from setting displayedPage to -1.
			if (displayedImageInfo.pagesCount > 0)
			{
				displayedImageInfo.displayedPage = displayedImageInfo.pagesCount - 1;
				UpdateDisplayedImage();
			}
		}

		private void butFirstPage_Click(object sender, EventArgs e)
		{
			if (displayedImageInfo.pagesCount > 0)
			{
				displayedImageInfo.displayedPage = 0;
				UpdateDisplayedImage();
			}
		}

		/// <summary>
		/// Sorts the caller's list in place, deletes those pages from the TIFF file, then updates
		/// the metadata from the highest index down. For pages [1, 3], PageDeleted(3) runs before
		/// PageDeleted(1), so removing one page never shifts the index of a page still to be
		/// processed. A result of 0 queues the whole file for deletion and commits.
		/// </summary>
		private int DeletePages(FileMetaData fileMD, System.Collections.Generic.List<int> pages)
		{
			PackageMetaData currPackage = OperationsMgrSingleton.Instance.Packages.PackagesList[fileMD.packageIndex];
			var filePath = currPackage.GetPath() + Path.DirectorySeparatorChar + currPackage.GetExtendedFileName(fileMD);
			pages.Sort();
			int ret = Utilities.DeleteTiffPages(filePath, pages);
			for (int i = pages.Count - 1; i >= 0; i--)
				fileMD.PageDeleted(pages[i]);
			if (ret == 0)
			{
				transaction.DeletedFiles.Add(fileMD);
				CommitTransaction();
			}
			OperationsMgrSingleton.Instance.ConfigurationChanged = true;
			return ret;
		}

		/// <summary>
		/// With no pages left, the file list is reloaded and the first item selected, but only
		/// while the selected item is a FileMetaData. Otherwise the displayed page is clamped to
		/// the new range; for example, 3 remaining pages with displayedPage 3 moves it to 2.
		/// </summary>
		private void UpdateDisplayAfterPagesRemoval(int remainingPages)
		{
			displayedImageInfo.pagesCount = remainingPages;
			if (displayedImageInfo.pagesCount == 0)
			{
				if (lstvFiles.SelectedItems[0].Tag is FileMetaData)
				{
					LoadFilesToListView(OperationsMgrSingleton.Instance.General.currentPackage.files);
					lstvFiles.Items[0].Selected = true;
				}
			}
			else
			{
				if (displayedImageInfo.displayedPage > displayedImageInfo.pagesCount - 1)
					displayedImageInfo.displayedPage = displayedImageInfo.pagesCount - 1;
				UpdateDisplayedImage();
			}
		}

		private void DeleteCurrentPage(bool askPermission)
		{
			// The prompt text is looked up before the permission check, and askPermission false
			// deletes without asking.
			string str = GRN("AreYouSureDelPage");
			if (askPermission)
			{
				if (CustomMessageBox(str, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
					return;
			}

			FileMetaData fileMD = lstvFiles.SelectedItems[0].Tag as FileMetaData;
			System.Collections.Generic.List<int> pages = new System.Collections.Generic.List<int>();
			pages.Add(displayedImageInfo.displayedPage);
			DeletePages(fileMD, pages);
			// The page count is decremented locally; the value returned by DeletePages is not
			// used.
			displayedImageInfo.pagesCount--;
			UpdateDisplayAfterPagesRemoval(displayedImageInfo.pagesCount);

			ShowGMailStyleStatus(GRN("SavedPageDelete"));

			OperationsMgrSingleton.Instance.ConfigurationChanged = true;
		}

		private void butDeletePage_Click(object sender, EventArgs e)
		{
			DeleteCurrentPage(true);
		}

		void butFileListVisibility_Click(object sender, EventArgs e)
		{
			// Toggles the persisted visibility flag and keeps the menu check mark in step with it.
			bool visible = !OperationsMgrSingleton.Instance.Configuration.GUI.ScanFrame.FilesListView.Visible;
			OperationsMgrSingleton.Instance.Configuration.GUI.ScanFrame.FilesListView.Visible = visible;
			filesOfPackageToolStripMenuItem.Checked = visible;
			if (visible)
				ShowFilesPanel();
			else
				HideFilesPanel();
			OperationsMgrSingleton.Instance.ConfigurationChanged = true;
		}

		void HideFilesPanel()
		{
			splPackage.IsSplitterFixed = true;
			// The panel's current height is saved so ShowFilesPanel can restore it. Panel2MinSize
			// must drop to 0 before the splitter can move to the full height.
			lastFilesPanelHeight = splPackage.Height - splPackage.SplitterDistance;
			splPackage.Panel2MinSize = 0;
			splPackage.SplitterDistance = splPackage.Height;
			butFileListVisibility.ImageIndex = 1;
		}

		void ShowFilesPanel()
		{
			splPackage.IsSplitterFixed = false;
			// Restores the saved height first, then reapplies the 81-pixel minimum for the visible
			// panel.
			splPackage.SplitterDistance = splPackage.Height - lastFilesPanelHeight;
			splPackage.Panel2MinSize = 81;
			butFileListVisibility.ImageIndex = 0;
		}

		private void splPackage_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Heights of 10 or less are not saved, so collapsing the panel, which yields a height
			// of 0, never overwrites the stored height.
			int ht = (sender as SplitContainer).Height - (sender as SplitContainer).SplitterDistance;
			if (ht > 10)
				OperationsMgrSingleton.Instance.Configuration.GUI.ScanFrame.FilesListView.Height = ht;
		}

		private void InitFilePanel()
		{
			// The stored height is applied before the SplitterMoved handler is attached, so this
			// initial placement does not go through it.
			lastFilesPanelHeight = OperationsMgrSingleton.Instance.Configuration.GUI.ScanFrame.FilesListView.Height;
			splPackage.SplitterDistance = splPackage.Height - lastFilesPanelHeight;
			splPackage.SplitterMoved += new SplitterEventHandler(splPackage_SplitterMoved);

			if (OperationsMgrSingleton.Instance.Configuration.GUI.ScanFrame.FilesListView.Visible)
				ShowFilesPanel();
			else
				HideFilesPanel();
		}

		private void filesOfPackageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			butFileListVisibility_Click(sender, e);
		}

		private void lstvFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Lets code that rebuilds the list suppress this handler.
			if (ignorelstvFiles_SelectedIndexChanged)
				return;

			// A real event with an empty selection only stops timerLstv and refreshes the menus. A
			// null sender is treated as a direct call: it returns when something is selected and
			// clears the viewer when nothing is.
			if (lstvFiles.SelectedIndices.Count == 0)
			{
				if (sender != null)
				{
					timerLstv.Stop();
					UpdateMenuItemsEnability();
					return;
				}
			}
			else if (sender == null)
				return;
			ClearViewer();
			UpdateDisplayedImage();
			UpdateMenuItemsEnability();

			if (scanTabState == Constants.ScanTabState.ExistingPackage && lstvFiles.SelectedItems.Count == 1 && lstvFiles.SelectedItems[0].Tag is FileMetaData)
			{
				FileMetaData fileMD = lstvFiles.SelectedItems[0].Tag as FileMetaData;
				PackageMetaData currentPackage = OperationsMgrSingleton.Instance.Packages.PackagesList[fileMD.packageIndex];
				// Selecting a single file in an existing package makes its name the package's
				// defaultFileName.
				currentPackage.defaultFileName = fileMD.name;
				txtFilename.Text = string.Format(GRN("DisplayedFile"), fileMD.name, fileMD.size);
			}
			else
			{
				txtFilename.Text = string.Empty;
			}

			// The viewer tooltip names the scanned placeholder or the single selected file, warns
			// when several files are selected, and is cleared when nothing is selected.
			if (OnlyScannedIsSelectedInListView())
				toolTipFileListVisibility.SetToolTip(workspaceViewer1, GRN("Displaying") + ": " + lstvFiles.SelectedItems[0].Text);
			else if (lstvFiles.SelectedItems.Count > 1)
				toolTipFileListVisibility.SetToolTip(workspaceViewer1, GRN("ViewerDisabledMultipleFileSelected"));
			else if (lstvFiles.SelectedItems.Count == 1)
			{
				FileMetaData fileMD = lstvFiles.SelectedItems[0].Tag as FileMetaData;
				toolTipFileListVisibility.SetToolTip(workspaceViewer1, GRN("Displaying") + ": " + fileMD.name);
			}
			else
				toolTipFileListVisibility.SetToolTip(workspaceViewer1, "");
		}
		/// <summary>
		/// Each click multiplies the zoom by 0.8, clamps it to MinimalZoom and rounds it to two
		/// decimals, for example 1.0 to 0.8, 0.64, then 0.51. Because of the rounding, zoom in and
		/// zoom out are not exact inverses: 0.51 times 1.25 gives 0.64.
		/// </summary>
		private void butZoomOut_Click(object sender, EventArgs e)
		{
			if (inMiddleOfAtomicGuiOperation)
				return;
			inMiddleOfAtomicGuiOperation = true;
			try
			{
				double newZoom = workspaceViewer1.Zoom * 0.8;
				newZoom = Math.Max(Constants.MinimalZoom, newZoom);
				newZoom = Math.Round(newZoom, 2);
				workspaceViewer1.Zoom = newZoom;
				cboZoom.Text = FormatZoomText(newZoom);
			}
			finally
			{
				inMiddleOfAtomicGuiOperation = false;
			}
			OperationsMgrSingleton.Instance.ConfigurationChanged = true;
		}

		private void butZoomIn_Click(object sender, EventArgs e)
		{
			if (inMiddleOfAtomicGuiOperation)
				return;
			inMiddleOfAtomicGuiOperation = true;
			try
			{
				// Each click multiplies the zoom by 1.25 and caps it at MaximalZoom, so 0.8
				// returns to 1.0.
				double newZoom = workspaceViewer1.Zoom * 1.25;
				newZoom = Math.Min(Constants.MaximalZoom, newZoom);
				newZoom = Math.Round(newZoom, 2);
				workspaceViewer1.Zoom = newZoom;
				cboZoom.Text = FormatZoomText(newZoom);
			}
			finally
			{
				inMiddleOfAtomicGuiOperation = false;
			}
			OperationsMgrSingleton.Instance.ConfigurationChanged = true;
		}

		private void cboZoom_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter applies the typed value, Escape restores the current zoom text, and Tab moves
			// focus to zoom out, or to zoom in with Shift.
			if (e.KeyCode == Keys.Return)
				SetNewZoom();
			else if (e.KeyCode == Keys.Escape)
				cboZoom.Text = FormatZoomText(workspaceViewer1.Zoom);
			else if (e.KeyCode == Keys.Tab)
			{
				if (!e.Shift)
					butZoomOut.Select();
				else
					butZoomIn.Select();
			}
		}
		/// <summary>
		/// Parses the combo text. An invalid value keeps the current zoom. For the fit modes,
		/// AutoZoom is turned on just long enough to read the zoom it produces and then reset to
		/// None, so the viewer keeps that zoom as a fixed value. The text is rewritten as a
		/// percentage, so a fit choice ends up showing its numeric result.
		/// </summary>
		private void SetNewZoom()
		{
			double newZoom = ExtractZoomFromStr(cboZoom.Text);
			if (newZoom == Constants.ZoomInvalid)
				newZoom = workspaceViewer1.Zoom;
			else if (newZoom == Constants.ZoomFitWidth)
			{
				workspaceViewer1.AutoZoom = AutoZoomMode.FitToWidth;
				newZoom = workspaceViewer1.Zoom;
				workspaceViewer1.AutoZoom = AutoZoomMode.None;
			}
			else if (newZoom == Constants.ZoomFitHeight)
			{
				workspaceViewer1.AutoZoom = AutoZoomMode.FitToHeight;
				newZoom = workspaceViewer1.Zoom;
				workspaceViewer1.AutoZoom = AutoZoomMode.None;
			}
			else if (newZoom == Constants.ZoomBestFit)
			{
				workspaceViewer1.AutoZoom = AutoZoomMode.BestFitShrinkOnly;
				newZoom = workspaceViewer1.Zoom;
				workspaceViewer1.AutoZoom = AutoZoomMode.None;
			}
			else if (newZoom == Constants.ZoomOriginal)
			{
				workspaceViewer1.Zoom = 1;
				newZoom = workspaceViewer1.Zoom;
			}
			else
				workspaceViewer1.Zoom = newZoom;
			cboZoom.Text = FormatZoomText(newZoom);
		}
		private string FormatZoomText(double newZoom)
		{
			// Formats as a percentage using zoomFormatter and strips any spaces, so 0.75 shows as
			// 75 percent in the formatter's style with no space before the sign.
			return newZoom.ToString("P", zoomFormatter).Replace(" ", "");
		}
		/// <summary>
		/// The localized fit labels map to the special constants. Any other text has its percent
		/// signs removed and is parsed in the current culture, so "150%" gives 1.5. Parse failures
		/// or values outside MinimalZoom to MaximalZoom return ZoomInvalid.
		/// </summary>
		private double ExtractZoomFromStr(string zoomStr)
		{
			if (zoomStr == GRN("FitWidth"))
				return Constants.ZoomFitWidth;
			else if (zoomStr == GRN("FitHeight"))
				return Constants.ZoomFitHeight;
			else if (zoomStr == GRN("FitBest"))
				return Constants.ZoomBestFit;
			else if (zoomStr == GRN("FitOriginal"))
				return Constants.ZoomOriginal;
			else
			{
				double newZoom;
				string str = zoomStr.Replace("%", "");
				try
				{
					newZoom = Convert.ToDouble(str) / 100.0;
					if (newZoom < Constants.MinimalZoom || newZoom > Constants.MaximalZoom)
						newZoom = Constants.ZoomInvalid;
				}
				catch
				{
					newZoom = Constants.ZoomInvalid;
				}
				return newZoom;
			}
		}
		private void cboZoom_Leave(object sender, EventArgs e)
		{
			// Leaving the box discards any unapplied text by showing the viewer's actual zoom
			// again.
			cboZoom.Text = FormatZoomText(workspaceViewer1.Zoom);
		}

		private void thumbnailView1_MouseWheel(object sender, MouseEventArgs e)
		{
			if (!thumbnailViewInFront)
				return;
			if (thumbnailView1.Items.Count == 0)
				return;
			// One wheel notch (Delta 120) with 3 scroll lines gives 10 * 120 * 3 / 120 = 30
			// pixels.
			int amount = 10 * e.Delta * SystemInformation.MouseWheelScrollLines / 120;
			Keys modifierKeys = Control.ModifierKeys;

			// Only Ctrl alone resizes thumbnails, and a new size is applied only if both sides
			// stay within MinThumbnailSize to MaxThumbnailSize.
			if (modifierKeys == Keys.Control)
			{
				Size size = new Size(thumbnailView1.ThumbnailSize.Width + amount, thumbnailView1.ThumbnailSize.Height + amount);
				if (size.Width >= Constants.MinThumbnailSize && size.Height >= Constants.MinThumbnailSize && size.Width <= Constants.MaxThumbnailSize && size.Height <= Constants.MaxThumbnailSize)
					thumbnailView1.ThumbnailSize = size;
			}
		}

		private void workspaceviewer1_MouseWheel(object sender, MouseEventArgs e)
		{
			if (workspaceViewer1.Images.Current == null)
				return;
			// One notch with 3 scroll lines gives 3, or -3 when scrolling down.
			int amount = e.Delta * SystemInformation.MouseWheelScrollLines / 120;
			Keys modifierKeys = Control.ModifierKeys;

			if (modifierKeys == Keys.Control)
			{
				// Ctrl plus wheel reuses the zoom button handlers, but only while the matching
				// button is enabled.
				if (amount > 0 && butZoomIn.Enabled)
					butZoomIn_Click(null, null);
				else if (amount < 0 && butZoomOut.Enabled)
					butZoomOut_Click(null, null);
			}
			else
			{
				// Without Ctrl, each unit scrolls 20 pixels, so one notch moves 60. Y is kept
				// between minus the image height and 0, and the scroll-changed handler is called
				// by hand afterwards.
				int offset = amount * 20;
				if (offset != 0)
				{
					int y = Math.Max(workspaceViewer1.ScrollPosition.Y + offset, -workspaceViewer1.Images.Current.Height);
					y = Math.Min(0, y);
					workspaceViewer1.ScrollPosition = new Point(workspaceViewer1.ScrollPosition.X, y);
					workspaceViewer1_ScrollChanged(null, null);
				}
			}
		}

		/// <summary>
		/// Returns null unless exactly one item is selected and its Tag is a FileMetaData.
		/// </summary>
		private FileMetaData GetCurrentSelectedFileMetaData()
		{
			FileMetaData fileMD = null;
			if (lstvFiles.SelectedItems.Count != 1)
				return fileMD;
			if (!(lstvFiles.SelectedItems[0].Tag is FileMetaData))
				return fileMD;
			fileMD = lstvFiles.SelectedItems[0].Tag as FileMetaData;
			return fileMD;
		}

		bool IsTwainOK()
		{
			// Runs the first-time TWAIN initialization when needed before reporting the result.
			twainMgr.CheckIfNeedFirstTimeInitialization();
			return twainMgr.InitializedSuccessfully;
		}

		bool IsFormDuringScanOpenration()
		{
			// A scan is taken to be in progress whenever tabMain is disabled, which
			// EnableMainForm(false) causes.
			return !tabMain.Enabled;
		}

		void EnableMainForm(bool enable)
		{
			// Re-enabling also refreshes the viewer buttons and menu, since their states depend on
			// the current selection.
			tabMain.Enabled = enable;
			splSections.Panel1.Enabled = enable;
			mnuMain.Enabled = enable;
			if (enable)
				EnableDisableViewerButtonsAndMenu();
		}

		private void mnuToolsScanTimedScan_Click(object sender, EventArgs e)
		{
			if (!IsTwainOK())
				return;
			// The form's enabled state is captured first so the finally block restores it, even if
			// a dialog throws.
			bool enable = this.Enabled;
			try
			{
				EnableMainForm(false);
				frmTimerScan.ShowDialog();
				// The settings dialog opens while the main form is still disabled.
				if (frmTimerScan.settingsLinkWasClicked)
					mnuSettingsToolStripMenuItem_Click(sender, e);
			}
			finally
			{
				EnableMainForm(enable);
			}
		}
		private void DeleteSelectedPackagesInSearchTab()
		{
			if (lstvResults.SelectedItems.Count == 0)
				return;
			string str;
			// One selected package gets a confirmation naming it; several get a confirmation with
			// the count.
			if (lstvResults.SelectedIndices.Count == 1)
			{
				PackageMetaData package = lstvResults.SelectedItems[0].Tag as PackageMetaData;
				str = GRN("DeletePackageWarning");
				str = string.Format(str, package.name);
				if (CustomMessageBox(str, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
					return;
			}
			else
			{
				str = GRN("DeleteSeveralPackagesWarning");
				str = string.Format(str, lstvResults.SelectedIndices.Count);
				if (CustomMessageBox(str, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
					return;
			}
			// Above MaxPackagesForDeleteWithoutWarning, the user must also type exactly "DELETE"
			// (case-sensitive) in the input box.
			if (lstvResults.SelectedItems.Count > Constants.MaxPackagesForDeleteWithoutWarning)
			{
				str = GRN("DeleteManyPackagesWarning");
				str = string.Format(str, lstvResults.SelectedIndices.Count);
				frmInputBox.SetHeaders(GRN("DeleteManyPackagesWarningHeader"), str);
				frmInputBox.txtInput.ResetText();
				System.Windows.Forms.DialogResult result = frmInputBox.ShowDialog();
				if (result != System.Windows.Forms.DialogResult.OK)
					return;
				if (frmInputBox.GetText() != "DELETE")
					return;
			}
			// The row after the last selected one is remembered before any removal, so the
			// selection can move there afterwards.
			int lastIndex = lstvResults.SelectedIndices[lstvResults.SelectedIndices.Count - 1];
			ListViewItem nextItem = null;
			if (lastIndex < lstvResults.Items.Count - 1)
				nextItem = lstvResults.Items[lastIndex + 1];
			lstvResults.BeginUpdate();
			foreach (ListViewItem item in lstvResults.SelectedItems)
			{
				PackageMetaData package = item.Tag as PackageMetaData;
				// If the package open in the scan tab is being deleted, a new empty package is
				// started first.
				if (scanTabState == Constants.ScanTabState.ExistingPackage && package.ID == OperationsMgrSingleton.Instance.General.currentPackage.ID)
					NewPackage();
				OperationsMgrSingleton.Instance.Packages.DeletePackage(package);
				lstvResults.Items.Remove(item);
				OnPackageRemovedFromSearchResult();
			}
			lstvResults.EndUpdate();
			if (nextItem != null)
				nextItem.Selected = true;
			ShowOrHideNextPrevButtons();
		}
		private void mnuFileDeletePackage_Click(object sender, EventArgs e)
		{
			// In the search tab this deletes the selected results; in the scan tab it deletes the
			// open package, and does nothing for an unsaved new package.
			if (tabMain.SelectedIndex == Constants.SearchTabIdx)
			{
				DeleteSelectedPackagesInSearchTab();
			}
			else
			{
				string packageName;
				if (scanTabState == Constants.ScanTabState.NewPackage)
					return;
				else
					packageName = txtPackageName.Text;
				string str = GRN("DeletePackageWarning");
				str = string.Format(str, packageName);
				if (CustomMessageBox(str, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
					return;
				// The package is removed from the results before it is deleted; pos is -1 when it
				// was not listed.
				int pos = RemovePackageFromSearchResults(OperationsMgrSingleton.Instance.General.currentPackage);
				OperationsMgrSingleton.Instance.Packages.DeletePackage(OperationsMgrSingleton.Instance.General.currentPackage);
				if (BrowsingPackages && lstvResults.Items.Count > 0)
				{
					lstvResults.SelectedIndices.Clear();
					// When the removed row was the last one, the previous row is selected instead,
					// and that package is opened.
					if (pos == lstvResults.Items.Count)
						pos--;
					lstvResults.SelectedIndices.Add(pos);
					OpenPackage((lstvResults.SelectedItems[0].Tag as PackageMetaData).ID);
				}
				else
					NewPackage();
				ShowOrHideNextPrevButtons();
			}
		}
		/// <summary>
		/// Finds the first row whose package ID matches, removes it and returns its former index,
		/// or -1 if there is no match. OnPackageRemovedFromSearchResult runs either way.
		/// </summary>
		int RemovePackageFromSearchResults(PackageMetaData removedPackage)
		{
			int pos = -1;
			foreach (ListViewItem item in lstvResults.Items)
			{
				if ((item.Tag as PackageMetaData).ID == removedPackage.ID)
				{
					pos = item.Index;
					item.Remove();
					break;
				}
			}
			OnPackageRemovedFromSearchResult();
			return pos;
		}
		private void RemovePackageFromSearchResultsAndMarkNextOneIfNeeded()
		{
			// After removing the selected row, the same index is reselected, which now holds the
			// next row. For example, with 5 rows and row 4 selected, the count drops to 4 and row
			// 3 is selected. An emptied list ends with no selection.
			int selectedIndex = lstvResults.SelectedIndices[0];
			lstvResults.Items.RemoveAt(selectedIndex);
			lstvResults.SelectedIndices.Clear();
			if (selectedIndex == lstvResults.Items.Count)
				selectedIndex--;
			if (selectedIndex >= 0)
				lstvResults.SelectedIndices.Add(selectedIndex);
			OnPackageRemovedFromSearchResult();
		}

		bool AddSinglePageToPackage(string filePath, int page, int destPage)
		{
			AtalaImage img;
			try
			{
				// A negative page loads the whole file as a single image, used for non-TIFF files.
				// Load failures return false.
				if (page >= 0)
					img = new AtalaImage(filePath, page, null);
				else
					img = new AtalaImage(filePath);
			}
			catch
			{ return false; }
			try
			{
				return AddSingleImageToPackage(img, destPage);
			}
			finally
			{
				img.Dispose();
			}
		}
		bool AddSingleImageToPackage(AtalaImage img, int targetPageIndex)
		{
			// Every added image goes through the same fixed temp TIFF, so any old copy is deleted
			// before saving.
			string tempName = Constants.GetApplicationTempFolder(true) + Path.DirectorySeparatorChar + "STScanned.tif";
			Utilities.DeleteIfExists(tempName, false);
			Utilities.SaveImageToFile(img, tempName, false);
			NewFilePath obj;
			// In a new package the image is saved only when the scanned placeholder is selected;
			// otherwise nothing is added, yet true is still returned.
			if (scanTabState == Constants.ScanTabState.NewPackage)
			{
				if (OnlyScannedIsSelectedInListView())
				{
					obj = new NewFilePath();
					obj.filePath = tempName;
					obj.deleteOriginal = true;
					lstvFiles.Items[0].Tag = obj;
					SaveNewPackage();
					OpenPackage(OperationsMgrSingleton.Instance.General.NextPackageID - 1);
					UpdateSelectedFileZoom(ZoomModes.FitBest);
				}
			}
			else if (scanTabState == Constants.ScanTabState.ExistingPackage)
			{
				if (OnlyScannedIsSelectedInListView() && displayedImageInfo.pagesCount <= 0)
				{
					// An existing package showing no pages first has its empty first file deleted
					// and committed, and then the new file is added in a second commit.
					if (lstvFiles.Items[0].Tag is FileMetaData)
					{
						transaction.DeletedFiles.Add(lstvFiles.Items[0].Tag as FileMetaData);
						CommitTransaction();
					}
					obj = new NewFilePath();
					obj.filePath = tempName;
					obj.deleteOriginal = true;
					transaction.NewFilePaths.Add(obj);
					CommitTransaction();
					LoadFilesToListView(OperationsMgrSingleton.Instance.General.currentPackage.files);
					
					lstvFiles.Items[0].Selected = true;
					UpdateSelectedFileZoom(ZoomModes.FitBest);
				}
				else
				{
					// Otherwise the image is merged at targetPageIndex, that page becomes the
					// displayed one, and only its zoom is recomputed without a redraw.
					int addedPages = Utilities.MergeTiffIntoTiff(tempName, displayedImageInfo.filePath, targetPageIndex, false, true);
					(lstvFiles.SelectedItems[0].Tag as FileMetaData).PagesInserted(targetPageIndex, addedPages);
					displayedImageInfo.displayedPage = targetPageIndex;
					displayedImageInfo.pagesCount += addedPages;
					UpdatePageZoom(lstvFiles.SelectedItems[0].Tag as FileMetaData, targetPageIndex, ZoomModes.FitBest, false);
				}
			}
			return true;
		}
		int AddFilePagesToPackage(string filePath, int destPage)
		{
			int addedPages = 0;
			// A non-TIFF file adds one image. A TIFF adds page i at destPage + i, so 3 pages with
			// destPage 2 land at 2, 3 and 4. Only successful pages are counted.
			bool isTiff = Utilities.IsTiffFile(filePath);
			if (!isTiff)
			{
				// add single page                
				if (AddSinglePageToPackage(filePath, -1, destPage))
					addedPages++;
			}
			else
			{
				// add multi page
				int pages = Utilities.GetNumberOfTiffPages(filePath);
				for (int i = 0; i < pages; i++)
				{
					// add the page
					if (AddSinglePageToPackage(filePath, i, destPage + i))
						addedPages++;
				}
			}
			return addedPages;
		}

		/// <summary>
		/// Each file starts at destPage plus the pages already added. For example, with destPage 1,
		/// file A adding 2 pages puts file B at 3. A file that adds nothing triggers a message
		/// unless silent is set, and NumberOfInputs grows once per call only if something was
		/// added.
		/// </summary>
		private int ImportFiles(string[] fileNames, bool silent, int destPage)
		{
			int totAdded = 0;
			foreach (string curr in fileNames)
			{
				// Each file's pages follow those of the files before it.
				int added = AddFilePagesToPackage(curr, destPage + totAdded);
				totAdded += added;

				if (added == 0)
				{
					if (!silent)
						CustomMessageBox(string.Format(GRN("FileDoNotContainValid"), curr), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}

			if (totAdded > 0)
			{
				ShowGMailStyleStatus(GRN("SavedImportedFile"));
				OperationsMgrSingleton.Instance.Configuration.Statistics.NumberOfInputs++;
			}
			OperationsMgrSingleton.Instance.ConfigurationChanged = true;
			return totAdded;
		}
		private void ImportFilesArray(string[] filesArray, bool silent)
		{
			int total = 0;

			// Silently ignored while another guarded operation runs; with no license, the license
			// dialog is shown instead.
			if (inMiddleOfAtomicGuiOperation)
				return;
			if (OperationsMgrSingleton.Instance.GetLicensingType() == InstallationInfo.LicenseTypes.NoLicense)
			{
				frmLicense.ShowActionRefusedLabel = true;
				frmLicense.ShowDialog();
			}
			else
			{
				inMiddleOfAtomicGuiOperation = true;
				try
				{
					ShowBuyFormOrFeedbackForm();
					// Imports are inserted just after the displayed page, and the viewer is
					// redrawn once at the end if anything was added.
					total = ImportFiles(filesArray, silent, displayedImageInfo.displayedPage + 1);
				}
				finally
				{
					inMiddleOfAtomicGuiOperation = false;
				}
				if (total > 0)
				{
					OperationsMgrSingleton.Instance.Configuration.Statistics.NumberOfInputs++;
					UpdateDisplayedImage();
				}
				OperationsMgrSingleton.Instance.ConfigurationChanged = true;
			}
		}
	}
}
