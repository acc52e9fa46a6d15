/*
 * Drives the main window through its private handlers and fields, reached by reflection through
 * TestSupport, on packages imported from generated TIFFs whose page widths identify each page.
 * Each test runs on the UI thread against fresh data and opens a window with Open. It acts by
 * invoking handlers with Click or TestSupport.Call and checks the package file on disk with
 * PageFiles. Dialogs raised during an action are answered by a DialogAnswerer, which returns a
 * fixed result or decides per form, and records what it saw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Atalasoft.Imaging;
using Atalasoft.Imaging.WinControls;
using Xunit;

namespace ScanNTagApplication.Tests
{
    public class ViewerTests
    {
        /// <summary>A shown main window on the first page of a new package made by importing a TIFF of pages of these widths.</summary>
        static frmMain Open(params int[] widths)
        {
            frmMain frm = TestSupport.ShowMainForm();
            // The trailing true imports the files as a new package; the import test passes false
            // to add files into the shown one.
            TestSupport.Call(frm, "ImportFilesArray", new[] { PageFiles.Tiff("in.tif", widths) }, true);
            Click(frm, "butFirstPage_Click");
            return frm;
        }

        static T F<T>(frmMain frm, string name)
        {
            return TestSupport.Field<T>(frm, name);
        }

        static DisplayedImageInfo Shown(frmMain frm)
        {
            return F<DisplayedImageInfo>(frm, "displayedImageInfo");
        }

        static void Click(object target, string handler)
        {
            // Passes a null sender and empty arguments, because the handlers are invoked directly
            // rather than raised by a control.
            TestSupport.Call(target, handler, null, EventArgs.Empty);
        }

        [Fact]
        public void ImportMakesAPackageOfFilesPagesInTheirOrderThenInsertsPicturesAfterTheShownPage()
        {
            TestSupport.FreshData();
            // Writes a PNG of the given width and height 300, named by its width, for example
            // 130.png.
            Func<int, string> picture = width =>
            {
                string path = Path.Combine(TestSupport.Root, width + ".png");
                using (Bitmap b = new Bitmap(width, 300))
                    b.Save(path);
                return path;
            };
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = TestSupport.ShowMainForm())
                {
                    // A TIFF of two pages and a PNG import into one file of three pages, 110, 120,
                    // 130, in the order given.
                    TestSupport.Call(frm, "ImportFilesArray", new[] { PageFiles.Tiff("in.tif", 110, 120), picture(130) }, true);
                    Click(frm, "butFirstPage_Click");
                    Assert.Equal(Constants.ScanTabState.ExistingPackage, F<Constants.ScanTabState>(frm, "scanTabState"));
                    string file = Shown(frm).filePath;
                    Assert.Equal(new[] { 110, 120, 130 }, PageFiles.Widths(file));
                    string text = Path.Combine(TestSupport.Root, "t.txt");
                    File.WriteAllText(text, "no image");
                    // Exactly one dialog is raised and answered OK during this import, and both
                    // pictures are still added.
                    using (DialogAnswerer answerer = new DialogAnswerer(DialogResult.OK))
                    {
                        TestSupport.Call(frm, "ImportFilesArray", new[] { text, picture(150), picture(160) }, false);
                        Assert.Single(answerer.Seen);
                    }
                    // With page 0 shown, the pictures go in right after it, before 120, and the
                    // view then reports page 2 of 5.
                    Assert.Equal(new[] { 110, 150, 160, 120, 130 }, PageFiles.Widths(file));
                    Assert.Equal(2, Shown(frm).displayedPage);
                    Assert.Equal(5, Shown(frm).pagesCount);
                }
            });
        }

        [Fact]
        public void ZoomStepsFitModesAndFitRatiosFollowTheViewer()
        {
            TestSupport.FreshData();
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = Open(1500, 40))
                {
                    WorkspaceViewer viewer = F<WorkspaceViewer>(frm, "workspaceViewer1");
                    ToolStripComboBox zoom = F<ToolStripComboBox>(frm, "cboZoom");
                    // Opens the page by index from the shown file and asks GetZoomRatio for the
                    // mode, without changing the view.
                    Func<int, ZoomModes, byte> ratio = (page, mode) =>
                    {
                        using (AtalaImage img = new AtalaImage(Shown(frm).filePath, page, null))
                            return (byte)TestSupport.Call(frm, "GetZoomRatio", img, mode);
                    };
                    int w = viewer.Width, h = viewer.Height;
                    // Fit ratios are truncated percentages: a viewer 750 pixels wide on the
                    // 1500-wide page gives 50, and FitBest takes the smaller of the width and
                    // height fits.
                    Assert.Equal((int)(100.0 * w / 1500), ratio(0, ZoomModes.FitWidth));
                    Assert.Equal((int)(100.0 * h / 3000), ratio(0, ZoomModes.FitHeight));
                    Assert.Equal(Math.Min(ratio(0, ZoomModes.FitWidth), ratio(0, ZoomModes.FitHeight)), ratio(0, ZoomModes.FitBest));
                    Assert.Equal(100, ratio(0, ZoomModes.OriginalZoom));
                    // On the small 40×80 page, FitBest gives 100, the same as the original size.
                    Assert.Equal(100, ratio(1, ZoomModes.FitBest));

                    FileMetaData fmd = (FileMetaData)F<ListView>(frm, "lstvFiles").SelectedItems[0].Tag;
                    // Stores the FitWidth ratio as the zoom of page 0 and applies it to the viewer
                    // as a fraction, so a ratio of 50 shows as 0.5.
                    TestSupport.Call(frm, "UpdatePageZoom", fmd, 0, ZoomModes.FitWidth, true);
                    Assert.Equal(ratio(0, ZoomModes.FitWidth), fmd.GetViewingInfo(0).Zoom);
                    Assert.Equal(fmd.GetViewingInfo(0).Zoom / 100.0, viewer.Zoom);

                    Click(frm, "mnuZoom100_Click");
                    Assert.Equal(1, viewer.Zoom);
                    // Four zoom-in steps from 100% reach 200%.
                    for (int i = 0; i < 4; i++)
                        Click(frm, "butZoomIn_Click");
                    Assert.Equal(2, viewer.Zoom);
                    // Enters the text one character at a time, checks that the box keeps each
                    // partial entry, then presses Return to apply it.
                    Action<string> type = text =>
                    {
                        for (int typed = 1; typed <= text.Length; typed++)
                        {
                            zoom.Text = text.Substring(0, typed);
                            Assert.Equal(text.Substring(0, typed), zoom.Text);
                        }
                        TestSupport.Call(frm, "cboZoom_KeyDown", zoom, new KeyEventArgs(Keys.Return));
                    };
                    type("12%");
                    // One step out from 12% lands on 10%, and 300% typed afterwards leaves the
                    // zoom unchanged, while picking the 50% item applies it at once.
                    Click(frm, "butZoomOut_Click");
                    Assert.Equal(0.1, viewer.Zoom);
                    type("300%");
                    Assert.Equal(0.1, viewer.Zoom);
                    zoom.SelectedItem = "50%";
                    Assert.Equal(0.5, viewer.Zoom);

                    Click(frm, "fitWidthToolStripMenuItem_Click");
                    // The fitted width may fall up to 25 pixels short of the viewer and at most 1
                    // over it; the height fit allows 2 over.
                    Assert.InRange(viewer.Zoom * 1500, w - 25, w + 1);
                    Click(frm, "fitHeightToolStripMenuItem_Click");
                    Assert.InRange(viewer.Zoom * 3000, h - 25, h + 2);
                    // The narrow page fitted to the width is kept at the largest zoom a page stores.
                    Click(frm, "butNextPage_Click");
                    Click(frm, "fitWidthToolStripMenuItem_Click");
                    Assert.Equal(255, fmd.GetViewingInfo(1).Zoom);
                }
            });
        }

        [Fact]
        public void RotateCropUndoAndDeletePageRewriteTheShownPage()
        {
            TestSupport.FreshData();
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = Open(110, 120, 130))
                {
                    string file = Shown(frm).filePath;
                    // Only the shown first page turns: 110×220 becomes 220×110, and the other
                    // pages keep their sizes.
                    Click(frm, "butRotateCW_Click");
                    Assert.Equal(new[] { new Size(220, 110), new Size(120, 240), new Size(130, 260) }, PageFiles.Sizes(file));

                    WorkspaceViewer viewer = F<WorkspaceViewer>(frm, "workspaceViewer1");
                    // With the selection tool on and an area selected, the crop button is enabled,
                    // and cropping leaves exactly the 50×60 area.
                    F<ToolStripButton>(frm, "butSelectArea").Checked = true;
                    viewer.Selection.Bounds = new Rectangle(10, 20, 50, 60);
                    Assert.True(F<Button>(frm, "butFlyingCrop").Enabled);
                    Click(frm, "butFlyingCrop_Click");
                    Assert.Equal(new Size(50, 60), PageFiles.Sizes(file)[0]);
                    // Undo reverts only the crop, so the page returns to its rotated size, not its
                    // imported one.
                    Click(frm, "mnuUndo_Click");
                    Assert.Equal(new Size(220, 110), PageFiles.Sizes(file)[0]);

                    // Each delete is confirmed with Yes; the first removes the shown page 110, and
                    // deleting the last page removes the file and its entry in the current
                    // package.
                    using (new DialogAnswerer(DialogResult.Yes))
                    {
                        Click(frm, "butDeletePage_Click");
                        Assert.Equal(new[] { 120, 130 }, PageFiles.Widths(file));
                        Click(frm, "butDeletePage_Click");
                        Click(frm, "butDeletePage_Click");
                    }
                    Assert.False(File.Exists(file));
                    Assert.Empty(OperationsMgrSingleton.Instance.General.currentPackage.files);
                }
            });
        }

        [Fact]
        public void ReorderWindowShowsThePagesWritesTheirNewOrderAndCutsPagesAfterAWarning()
        {
            TestSupport.FreshData();
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = Open(110, 120, 130))
                {
                    string file = Shown(frm).filePath;
                    List<string> captions = new List<string>();
                    bool cut = false;
                    // Anything but the reorder window gets OK. The reorder window is kept open by
                    // returning None, and is answered OK only after its pages are moved or once it
                    // shows two pages after the cut.
                    using (DialogAnswerer answerer = new DialogAnswerer(f =>
                    {
                        FormReorderPages reorder = f as FormReorderPages;
                        if (reorder == null)
                            return DialogResult.OK;
                        ThumbnailView view = TestSupport.Field<ThumbnailView>(reorder, "thumbnailView1");
                        if (view.Items.Count > 0)
                            return view.Items.Count == 2 ? DialogResult.OK : DialogResult.None;
                        // Without a window manager nothing activates the window, so the test does.
                        TestSupport.Call(reorder, "FormReorderPages_Activated", reorder, EventArgs.Empty);
                        if (cut)
                        {
                            // Ctrl+X on the second page, outside this tick, as its warning must be answered.
                            view.Items[1].Selected = true;
                            reorder.BeginInvoke((Action)(() => TestSupport.Call(reorder, "FormReorderPages_KeyDown", view, new KeyEventArgs(Keys.Control | Keys.X))));
                            return DialogResult.None;
                        }
                        // Records the captions before moving, then moves the item for page 1 to
                        // the end; its Tag 0 names the original page, so the order written is 120,
                        // 130, 110.
                        captions.AddRange(Enumerable.Range(0, view.Items.Count).Select(i => view.Items[i].Text));
                        // The first page dragged to the end.
                        view.Items.RemoveAt(0);
                        view.Items.Add(reorder.GetDisplayedFileName(), 0, "Page 1");
                        view.Items[2].Tag = 0;
                        return DialogResult.OK;
                    }))
                    {
                        Click(frm, "mnuToolsScanReorderPages_Click");
                        Assert.Equal(new[] { "Page 1", "Page 2", "Page 3" }, captions);
                        Assert.Equal(new[] { 120, 130, 110 }, PageFiles.Widths(file));

                        // The second run cuts the second of 120, 130, 110, which is 130, after
                        // exactly one warning that carries the cut warning text.
                        cut = true;
                        Click(frm, "mnuToolsScanReorderPages_Click");
                        Assert.Contains(Utilities.GRN("CutWarning"), Assert.Single(answerer.Seen, s => s.StartsWith(Utilities.GRN("MBWarning") + ":")));
                    }
                    Assert.Equal(new[] { 120, 110 }, PageFiles.Widths(file));
                    Assert.Equal(2, Shown(frm).pagesCount);
                }
            });
        }

        [Fact]
        public void SplitMakesAnUntaggedPackagePerPageNamedByThePrefix()
        {
            TestSupport.FreshData();
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = Open(110, 120, 130))
                {
                    int boxes = 0;
                    // The name box gets Part and OK; of the other questions, the first is answered
                    // Yes and every later one No.
                    using (new DialogAnswerer(f =>
                    {
                        if (f is FormInputBox)
                            TestSupport.Field<TextBox>(f, "txtInput").Text = "Part";
                        return f is FormInputBox ? DialogResult.OK : boxes++ == 0 ? DialogResult.Yes : DialogResult.No;
                    }))
                        Click(frm, "cmnuSplitIntoPackages_Click");
                    Packages packages = OperationsMgrSingleton.Instance.Packages;
                    // The original package stays first, followed by one package per page named
                    // Part 1 to Part 3, tagged only as untagged and holding the page of width 100
                    // + 10·i, so Part 2 holds 120.
                    Assert.Equal(4, packages.PackagesList.Count);
                    for (int i = 1; i <= 3; i++)
                    {
                        PackageMetaData pmd = packages.PackagesList[i];
                        Assert.Equal("Part " + i, pmd.name);
                        Assert.Equal(new[] { OperationsMgr.untaggedTagIdx }, pmd.tags);
                        Assert.Equal(new[] { 100 + 10 * i }, PageFiles.Widths(pmd.GetPath() + "\\" + pmd.GetExtendedFileName(packages.FilesList[pmd.files[0]])));
                    }
                }
            });
        }

        [Fact]
        public void PrintingAsksForTheChosenRangeOnly()
        {
            TestSupport.FreshData();
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = Open(110, 120, 130, 140))
                {
                    PrinterSettings printer = F<PrintDialog>(frm, "printDialog1").PrinterSettings;
                    // The non-public constructor takes the page arguments and the image index, as
                    // the print document passes them.
                    ConstructorInfo make = typeof(PrintImageEventArgs).GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)[0];
                    PrintPageEventArgs paper = new PrintPageEventArgs(null, Rectangle.Empty, Rectangle.Empty, null);
                    Func<PrintRange, int[]> print = range =>
                    {
                        // As the print document does: image 0, 1, ... while the handler says more pages follow.
                        printer.PrintRange = range;
                        List<int> printed = new List<int>();
                        // Loops until the handler clears HasMorePages, collecting the width of
                        // each image it supplies.
                        for (int i = 0; ; i++)
                        {
                            PrintImageEventArgs e = (PrintImageEventArgs)make.Invoke(new object[] { paper, i });
                            TestSupport.Call(frm, "imagePrintDocument1_GetImage", F<ImagePrintDocument>(frm, "imagePrintDocument1"), e);
                            printed.Add(e.Image.Width);
                            if (!e.HasMorePages)
                                return printed.ToArray();
                        }
                    };
                    // The second page is shown, so the results prove the range decides, not the
                    // shown page: pages 2 to 3 are one-based and print 120 and 130, and all pages
                    // prints four.
                    Click(frm, "butNextPage_Click");
                    printer.FromPage = 2;
                    printer.ToPage = 3;
                    Assert.Equal(new[] { 120, 130 }, print(PrintRange.SomePages));
                    Assert.Equal(new[] { 110, 120, 130, 140 }, print(PrintRange.AllPages));
                }
            });
        }
    }
}
