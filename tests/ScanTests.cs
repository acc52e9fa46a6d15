/*
 * Exercises scanning from the main window with a scanner source that serves PNG pages from a
 * folder named in the SCANNER_PAGES variable. Pages differ in width, and all are 1400 high, so
 * PageFiles.Widths can tell from the resulting TIFF which pages ended up where and in what order.
 * PlugScanner sets or clears the variable and resets TWAINMgrSingleton's cached manager, so the
 * next scan builds it afresh. Scan clicks the menu item and pumps messages until the scan timer
 * stops. xUnit disposes the class after each test, which unplugs the scanner again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Atalasoft.Imaging;
using Xunit;

namespace ScanNTagApplication.Tests
{
    public class ScanTests : IDisposable
    {
        static string Folder { get { return Path.Combine(TestSupport.Root, "Scanner"); } }

        /// <summary>A new start of the scanner library (it reads SCANNER_PAGES when the program first asks for it).</summary>
        static void PlugScanner(bool plugged)
        {
            Environment.SetEnvironmentVariable("SCANNER_PAGES", plugged ? Folder : null);
            // Clearing the private static twainMgr field discards the cached manager, so the
            // variable is read again the next time the manager is needed.
            typeof(TWAINMgrSingleton).GetField("twainMgr", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>Puts pages of the given widths in the scanner's folder.</summary>
        static void Pages(params int[] widths)
        {
            // The folder is emptied first, so no pages from an earlier call are left in it; pages
            // are named 0.png, 1.png and so on, in order.
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);
            for (int i = 0; i < widths.Length; i++)
                using (Bitmap b = new Bitmap(widths[i], 1400))
                    b.Save(Path.Combine(Folder, i + ".png"), ImageFormat.Png);
        }

        /// <summary>File→Scan, as a user picks it; returns when the scan has run.</summary>
        static void Scan(frmMain frm)
        {
            TestSupport.Call(frm, "mnuScan_Click", null, EventArgs.Empty);
            Stopwatch watch = Stopwatch.StartNew();
            // The form runs its scan from timerHackScan; DoEvents lets that timer tick on this
            // thread, and the loop fails after 30 seconds.
            while (TestSupport.Field<Timer>(frm, "timerHackScan").Enabled)
            {
                Assert.True(watch.ElapsedMilliseconds < 30000, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>Later tests start without the scanner.</summary>
        public void Dispose()
        {
            PlugScanner(false);
        }

        [Fact]
        public void ScanWithTheFeederSetMakesAPackageOfAllPagesThenInsertsFittedPagesAfterTheShownPage()
        {
            TestSupport.FreshData();
            Pages(1000, 1010, 1020);
            PlugScanner(true);
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = TestSupport.ShowMainForm())
                {
                    List<object> sources = new List<object>();
                    // The settings dialog answer records the sources offered, ticks ADF and clicks
                    // the dialog's accept button so the settings are saved.
                    using (new DialogAnswerer(f =>
                    {
                        ComboBox cbo = TestSupport.Field<ComboBox>(f, "cboSource");
                        sources.AddRange(cbo.Items.Cast<object>());
                        TestSupport.Field<CheckBox>(f, "chkADF").Checked = true;
                        ((Button)f.AcceptButton).PerformClick();
                        return DialogResult.OK;
                    }))
                        TestSupport.Call(frm, "mnuSettingsToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.Equal(new object[] { "Page folder scanner" }, sources);
                    Assert.True(OperationsMgrSingleton.Instance.Configuration.ScanSettings.ADF);

                    // With no package open, the first scan makes a package whose STScanned.tif
                    // holds all three pages in folder order.
                    Scan(frm);
                    Assert.Equal(Constants.ScanTabState.ExistingPackage, TestSupport.Field<Constants.ScanTabState>(frm, "scanTabState"));
                    DisplayedImageInfo shown = TestSupport.Field<DisplayedImageInfo>(frm, "displayedImageInfo");
                    string file = shown.filePath;
                    Assert.EndsWith("_STScanned.tif", file);
                    Assert.Equal(new[] { 1000, 1010, 1020 }, PageFiles.Widths(file));

                    // Moving to page 2 makes it the shown page, and the second scan inserts its
                    // pages after it: 1000, 1010, then 1100 and 1110, then 1020.
                    TestSupport.Call(frm, "butNextPage_Click", null, EventArgs.Empty);
                    Pages(1100, 1110);
                    Scan(frm);
                    Assert.Equal(new[] { 1000, 1010, 1100, 1110, 1020 }, PageFiles.Widths(file));
                    // The view moves to page 3, which is the first of the inserted pages.
                    Assert.Equal(3, shown.displayedPage);
                    Assert.Equal(5, shown.pagesCount);
                    FileMetaData fmd = (FileMetaData)TestSupport.Field<ListView>(frm, "lstvFiles").SelectedItems[0].Tag;
                    // For pages 2 and 3, the zoom stored for the file must equal the FitBest ratio
                    // the form computes for that page; the same page number is passed to
                    // AtalaImage and to GetViewingInfo.
                    for (int page = 2; page <= 3; page++)
                        using (AtalaImage img = new AtalaImage(file, page, null))
                            Assert.Equal((byte)TestSupport.Call(frm, "GetZoomRatio", img, ZoomModes.FitBest), fmd.GetViewingInfo(page).Zoom);
                }
            });
        }

        [Fact]
        public void TimedScanPutsEachPageInANewPackage()
        {
            TestSupport.FreshData();
            ScanSettings settings = OperationsMgrSingleton.Instance.Configuration.ScanSettings;
            // No delay, at most two pages and a new package for each page: the two pages must end
            // up in two packages.
            settings.delaySecsBetweenScans = 0;
            settings.timedScanMaxPages = 2;
            settings.eachPageNewPackage = true;
            Pages(1000, 1010);
            PlugScanner(true);
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = TestSupport.ShowMainForm())
                {
                    bool started = false;
                    using (new DialogAnswerer(f =>
                    {
                        // The first call presses Start; after that the answer is None while Start
                        // stays disabled and Cancel once it is enabled again, which happens when
                        // the run has ended.
                        if (!started)
                            TestSupport.Call(f, "butStart_Click", null, EventArgs.Empty);
                        started = true;
                        return TestSupport.Field<Button>(f, "butStart").Enabled ? DialogResult.Cancel : DialogResult.None;
                    }))
                        TestSupport.Call(frm, "mnuToolsScanTimedScan_Click", null, EventArgs.Empty);
                }
            });
            Packages packages = OperationsMgrSingleton.Instance.Packages;
            Assert.Equal(2, packages.PackagesList.Count);
            for (int i = 0; i < 2; i++)
            {
                PackageMetaData pmd = packages.PackagesList[i];
                // Package i holds one page whose width is 1000 + 10 × i, so package 1 holds the
                // 1010 page.
                Assert.Equal(new[] { 1000 + 10 * i }, PageFiles.Widths(pmd.GetPath() + "\\" + pmd.GetExtendedFileName(packages.FilesList[pmd.files[0]])));
            }
        }

        [Fact]
        public void ScanAndImportAreRefusedWithoutALicenceAndScanWithoutAScanner()
        {
            TestSupport.FreshData();
            // A data root with an Installation record and no packages, loaded before the form
            // starts.
            File.WriteAllText(Path.Combine(TestSupport.ConfigurationPath, "Packages.xml"), "<Packages version=\"3\"><Installation DOI=\"0\" /></Packages>");
            TestSupport.Initialize();
            Pages(1000);
            PlugScanner(true);
            List<string> seen = new List<string>();
            TestSupport.RunUI(() =>
            {
                // The answerer records each dialog's type name; it is made before the form, so it
                // also sees the dialogs shown at start.
                using (DialogAnswerer answerer = new DialogAnswerer(f => { seen.Add(f.GetType().Name); return DialogResult.Cancel; }))
                {
                    using (frmMain frm = TestSupport.ShowMainForm())
                    {
                        // Dialogs from the start are dropped, so only the scan and the import are
                        // counted.
                        seen.Clear();
                        Scan(frm);
                        TestSupport.Call(frm, "ImportFilesArray", new[] { Path.Combine(Folder, "0.png") }, false);
                    }
                    Assert.Equal(new[] { "FormLicense", "FormLicense" }, seen);

                    // With the scanner unplugged and a new form, only the scan's error message is
                    // expected.
                    PlugScanner(false);
                    using (frmMain frm = TestSupport.ShowMainForm())
                    {
                        answerer.Seen.Clear();
                        Scan(frm);
                    }
                    // Assert.Single also fails if any other dialog appeared; the message must
                    // begin with the TWAIN error header and a colon.
                    Assert.StartsWith(Utilities.GRN("InitializeTwainErrHeader") + ":", Assert.Single(answerer.Seen));
                }
            });
            // None of the refused actions made a package.
            Assert.Empty(OperationsMgrSingleton.Instance.Packages.PackagesList);
        }
    }
}
