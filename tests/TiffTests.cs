/*
 * Exercises the TIFF page utilities on generated files whose page widths identify each page, so
 * every width list checks both page count and order. PageFiles writes files through the program's
 * own save call and reads them back page by page. The first test chains merge, delete, partial
 * copy, append and PDF conversion on one file, each step starting from the previous step's pages.
 * The second test reorders through a committed package.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Atalasoft.Imaging;
using Xunit;

namespace ScanNTagApplication.Tests
{
    /// <summary>TIFF files of test pages, each marked by its width (height twice that), written and read as the program does.</summary>
    static class PageFiles
    {
        public static string Tiff(string name, params int[] widths)
        {
            string path = Path.Combine(TestSupport.Root, name);
            // The first page is saved with append false, which starts the file at the path, and
            // every later page is appended; widths {110, 120} give pages 110×220 and 120×240.
            for (int i = 0; i < widths.Length; i++)
                Utilities.SaveImageToFile(new AtalaImage(widths[i], 2 * widths[i], PixelFormat.Pixel24bppBgr), path, i > 0);
            return path;
        }

        public static Size[] Sizes(string path)
        {
            // Opens each page by its index in turn and disposes it once its size is read.
            return Enumerable.Range(0, Utilities.GetNumberOfTiffPages(path)).Select(i =>
            {
                using (AtalaImage img = new AtalaImage(path, i, null))
                    return img.Size;
            }).ToArray();
        }

        public static int[] Widths(string path)
        {
            return Sizes(path).Select(s => s.Width).ToArray();
        }
    }

    public class TiffTests
    {
        [Fact]
        public void PagesAreAppendedMergedDeletedCopiedAndConvertedInOrder()
        {
            TestSupport.FreshData();
            string a = PageFiles.Tiff("a.tif", 110, 120, 130), b = PageFiles.Tiff("b.tif", 210, 220);
            Assert.Equal(new[] { 110, 120, 130 }, PageFiles.Widths(a));

            // The two pages of b land before page index 1 of a, giving 110, 210, 220, 120, 130,
            // and b no longer exists afterwards.
            Assert.Equal(2, Utilities.MergeTiffIntoTiff(b, a, 1, false, true));
            Assert.Equal(new[] { 110, 210, 220, 120, 130 }, PageFiles.Widths(a));
            Assert.False(File.Exists(b));
            // Indices refer to the file before deletion and need not be sorted: 3 removes 120 and
            // 0 removes 110, leaving the three pages that the call returns as a count.
            Assert.Equal(3, Utilities.DeleteTiffPages(a, new List<int> { 3, 0 }));
            Assert.Equal(new[] { 210, 220, 130 }, PageFiles.Widths(a));

            string part = Path.Combine(TestSupport.Root, "part.tif");
            // Pages are copied in list order, so {2, 0} gives 130 then 210; a missing source makes
            // the call return false.
            Assert.True(Utilities.CreatePartialTiff(a, new List<int> { 2, 0 }, part));
            Assert.Equal(new[] { 130, 210 }, PageFiles.Widths(part));
            Assert.False(Utilities.CreatePartialTiff(Path.Combine(TestSupport.Root, "none.tif"), new List<int> { 0 }, part));
            // An 8-bit indexed page, such as the viewer's own, is saved and stays its caller's to use.
            using (AtalaImage indexed = new AtalaImage(140, 280, PixelFormat.Pixel8bppIndexed))
            {
                Utilities.SaveImageToFile(indexed, part, true);
                Assert.Equal(new[] { 130, 210, 140 }, PageFiles.Widths(part));
                Assert.Equal(140, indexed.Width);
            }

            string pdf = Path.Combine(TestSupport.Root, "a.pdf");
            Utilities.ConvertTiffToPdf(a, pdf);
            // The lookahead skips the /Pages tree node, so only page objects are counted, one per
            // TIFF page.
            Assert.Equal(3, Regex.Matches(File.ReadAllText(pdf), @"/Type\s*/Page\b(?!s)").Count);
        }

        [Fact]
        public void ReorderMovesPagesAndTheirViewDataOnlyForANewFullOrder()
        {
            TestSupport.FreshData();
            Packages packages = OperationsMgrSingleton.Instance.Packages;
            NewPackageMetaData npmd = new NewPackageMetaData();
            npmd.name = "Reorder";
            npmd.filePaths.Add(new NewFilePath { filePath = PageFiles.Tiff("r.tif", 110, 120, 130), deleteOriginal = false });
            PackageMetaData pmd = packages.PackagesList[packages.CommitPackage(npmd)];
            FileMetaData fmd = packages.FilesList[pmd.files[0]];
            string path = pmd.GetPath() + "\\" + pmd.GetExtendedFileName(fmd);
            fmd.SetViewingInfo(2, 30, 0, 0);

            // Both the unchanged order and a list that leaves out a page are refused, and the file
            // keeps its pages.
            Assert.False(Utilities.ReorderTiffPages(fmd, new List<int> { 0, 1, 2 }));
            Assert.False(Utilities.ReorderTiffPages(fmd, new List<int> { 1, 0 }));
            Assert.Equal(new[] { 110, 120, 130 }, PageFiles.Widths(path));
            Assert.True(Utilities.ReorderTiffPages(fmd, new List<int> { 2, 0, 1 }));
            Assert.Equal(new[] { 130, 110, 120 }, PageFiles.Widths(path));
            // Zoom 30 was stored for page 2; after {2, 0, 1} that page comes first, and its
            // viewing data moved with it.
            Assert.Equal(30, fmd.GetViewingInfo(0).Zoom);
        }
    }
}
