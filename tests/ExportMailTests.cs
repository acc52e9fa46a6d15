/*
 * Tests exporting to folders, sending by mail, dragging a file out and mailing the exception
 * report. Each test starts from a main window whose package "scan" holds a TIFF and a text file.
 * Mail is caught by pointing the MAIL_OUTBOX environment variable at a test folder, where each
 * sent message is a file whose base64 attachments Attachments decodes. NewFolder and
 * OpenPackageWithFiles are also used by DialogTests, and DialogTests.Acting drives the report
 * form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using static ScanNTagApplication.Utilities;

namespace ScanNTagApplication.Tests
{
    public class ExportMailTests
    {
        /// <summary>
        /// The process id in the name gives each run its own folder for inputs and outputs.
        /// </summary>
        internal static readonly string Work = Path.Combine(Path.GetTempPath(), "dravaVexTestFiles" + System.Diagnostics.Process.GetCurrentProcess().Id);

        /// <summary>An empty folder of the tests' own, outside the data root.</summary>
        internal static string NewFolder(string name)
        {
            string path = Path.Combine(Work, name);
            // The folder is deleted recursively first, so it is empty even if an earlier test left
            // files in it.
            if (Directory.Exists(path))
                Directory.Delete(path, true);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>A shown main window on the package "scan" holding scan.tif and note.txt, attached as a user does.</summary>
        internal static frmMain OpenPackageWithFiles()
        {
            string dir = NewFolder("in");
            // A blank 120×90 bitmap saved as TIFF gives a real image for the PDF conversion.
            using (Bitmap b = new Bitmap(120, 90))
                b.Save(Path.Combine(dir, "scan.tif"), ImageFormat.Tiff);
            File.WriteAllText(Path.Combine(dir, "note.txt"), "note");
            frmMain frm = TestSupport.ShowMainForm();
            TestSupport.Call(frm, "AttachFilesArray", new[] { Path.Combine(dir, "scan.tif"), Path.Combine(dir, "note.txt") }, false);
            return frm;
        }

        internal static List<ListViewItem> Files(frmMain frm)
        {
            // The list can hold more rows than files: two attachments give three rows, and the
            // drag test skips rows whose Tag is not FileMetaData.
            return TestSupport.Field<ListView>(frm, "lstvFiles").Items.Cast<ListViewItem>().ToList();
        }

        /// <summary>The attachments of a mail in the outbox by name, decoded.</summary>
        internal static Dictionary<string, byte[]> Attachments(string eml)
        {
            // Takes the quoted file name, then everything after the blank line that ends the part
            // headers up to the first '-'. Base64 has no '-', so the body stops at the "--"
            // boundary, and the line breaks inside it are ignored by the decoder. A repeated name
            // throws in ToDictionary.
            return Regex.Matches(eml, "filename=\"([^\"]+)\"\r\n\r\n([^-]*)").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => Convert.FromBase64String(m.Groups[2].Value));
        }

        static string[] Names(string folder)
        {
            return Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void ExportPackageWritesTiffsAsPdfOrOriginalsIntoANewFolderAndAsksBeforeOverwriting()
        {
            TestSupport.FreshData();
            string pdf = NewFolder("pdf"), tif = NewFolder("tif");
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = OpenPackageWithFiles())
                {
                    FolderBrowserDialog folder = TestSupport.Field<FolderBrowserDialog>(frm, "fbdSelectDirectory");
                    // Message boxes are answered No and other forms OK. No refuses each overwrite,
                    // so content that already exists is kept.
                    using (DialogAnswerer answerer = new DialogAnswerer(f => f.GetType().Name == "MessageBoxForm" ? DialogResult.No : DialogResult.OK))
                    {
                        folder.SelectedPath = pdf;
                        // The PDF export writes scan.pdf next to note.txt in a new folder named
                        // after the package.
                        TestSupport.Call(frm, "cmnuExportPackage_Click", null, EventArgs.Empty);
                        folder.SelectedPath = tif;
                        TestSupport.Call(frm, "cmnuExportPackageTif_Click", null, EventArgs.Empty);
                        // A second TIFF export finds tif\scan already there and asks first.
                        TestSupport.Call(frm, "cmnuExportPackageTif_Click", null, EventArgs.Empty);
                        Assert.Contains(string.Format(GRN("ExportPackageDirExists"), tif + "\\scan"), answerer.Seen.Last());

                        // Gives the exported note.txt other content, so the refused overwrite can
                        // be seen in the final check.
                        File.WriteAllText(Path.Combine(pdf, "scan", "note.txt"), "older");
                        folder.SelectedPath = Path.Combine(pdf, "scan");
                        Files(frm).ForEach(i => i.Selected = true);
                        TestSupport.Call(frm, "cmnuExportSelectedFiles_Click", null, EventArgs.Empty);
                        Assert.Contains(string.Format(GRN("OverwriteExistingFile"), folder.SelectedPath + "\\note.txt"), answerer.Seen.Last());
                    }
                }
            });
            Assert.Equal(new[] { "note.txt", "scan.pdf" }, Names(Path.Combine(pdf, "scan")));
            Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(pdf, "scan", "scan.pdf")));
            Assert.Equal("older", File.ReadAllText(Path.Combine(pdf, "scan", "note.txt")));
            Assert.Equal(new[] { "note.txt", "scan.tif" }, Names(Path.Combine(tif, "scan")));
            // The TIFF export copies the original bytes unchanged.
            Assert.Equal(File.ReadAllBytes(Path.Combine(Work, "in", "scan.tif")), File.ReadAllBytes(Path.Combine(tif, "scan", "scan.tif")));
        }

        [Fact]
        public void SendMailsThePackageOrTheSelectedFilesWithTiffsAsPdf()
        {
            TestSupport.FreshData();
            string outbox = NewFolder("outbox");
            Environment.SetEnvironmentVariable("MAIL_OUTBOX", outbox);
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = OpenPackageWithFiles())
                using (DialogAnswerer answerer = new DialogAnswerer(DialogResult.OK))
                {
                    // Three rows for the two attached files.
                    Assert.Equal(3, Files(frm).Count);
                    TestSupport.Call(frm, "cmnuSendPackage_Click", null, EventArgs.Empty);
                    TestSupport.Call(frm, "cmnuSendSelectedFiles_Click", null, EventArgs.Empty);
                    // Sending shows no form at all.
                    Assert.Empty(answerer.Seen);
                }
            });
            // Sorting by file name puts the package mail first.
            string[] mails = Directory.GetFiles(outbox).OrderBy(n => n).Select(File.ReadAllText).ToArray();
            Assert.Contains("Subject: scan\r\n", mails[0]);
            Assert.Contains(GRN("EmailSignature"), mails[0]);
            Dictionary<string, byte[]> files = Attachments(mails[0]);
            Assert.Equal(new[] { "note.txt", "scan.pdf" }, files.Keys.OrderBy(n => n));
            Assert.Equal("note", System.Text.Encoding.ASCII.GetString(files["note.txt"]));
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(files["scan.pdf"], 0, 4));
            // The mail of selected files carries only note.txt, with the subject prefix followed
            // by its name.
            Assert.Contains("Subject: " + GRN("EmailSubjectPrefix") + " note.txt\r\n", mails[1]);
            Assert.Equal(new[] { "note.txt" }, Attachments(mails[1]).Keys);
        }

        [Fact]
        public void ADraggedTiffIsDescribedAndDeliveredAsItsPdfWhichIsRemovedAfterTheDrop()
        {
            TestSupport.FreshData();
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = OpenPackageWithFiles())
                {
                    FileMetaData file = Files(frm).Select(i => i.Tag as FileMetaData).First(f => f != null && f.name == "scan.tif");
                    PackageMetaData pkg = OperationsMgrSingleton.Instance.Packages.PackagesList[file.packageIndex];
                    // Builds the item as a drag from the file list would, binding frm's private
                    // pre- and post-processing handlers by name.
                    DataObjectEx.SelectedItem item = new DataObjectEx.SelectedItem();
                    item.SourceFileName = pkg.GetPath() + "\\" + pkg.GetExtendedFileName(file);
                    item.FileName = file.name;
                    item.PreProcessSelectedItem = (DataObjectEx.SelectedItem.ProcessSelectedItemDel)Delegate.CreateDelegate(
                        typeof(DataObjectEx.SelectedItem.ProcessSelectedItemDel), frm, "PreProcessSelectedItemOnFileCopy");
                    item.PostProcessSelectedItem = (DataObjectEx.SelectedItem.ProcessSelectedItemDel)Delegate.CreateDelegate(
                        typeof(DataObjectEx.SelectedItem.ProcessSelectedItemDel), frm, "PostProcessSelectedItemOnFileCopy");
                    DataObjectEx data = new DataObjectEx(new[] { item });

                    // The descriptor must name scan.pdf. It is decoded both as UTF-8 and as
                    // UTF-16, so the name is found whichever encoding holds it.
                    byte[] descriptor = ((MemoryStream)data.GetData("FileGroupDescriptorW")).ToArray();
                    Assert.Contains("scan.pdf", System.Text.Encoding.UTF8.GetString(descriptor) + System.Text.Encoding.Unicode.GetString(descriptor));
                    string pdf = Path.Combine(Constants.GetApplicationTempFolder(true), "scan.pdf");
                    // The delivered contents must match the PDF in the application temp folder.
                    byte[] contents = ((MemoryStream)data.GetData("FileContents")).ToArray();
                    Assert.Equal(File.ReadAllBytes(pdf), contents);
                    // PostProcess removes that PDF but keeps the stored TIFF.
                    data.PostProcess();
                    Assert.False(File.Exists(pdf));
                    Assert.True(File.Exists(item.SourceFileName));
                }
            });
        }

        [Fact]
        public void AnUnhandledExceptionShowsTheReportAndComposeMailsItWithErrorReportXml()
        {
            TestSupport.FreshData();
            string outbox = NewFolder("outbox");
            Environment.SetEnvironmentVariable("MAIL_OUTBOX", outbox);
            TestSupport.RunUI(() =>
            {
                // The report form gets a description and then Compose Mail; the exception reaches
                // it through Program.ShowException.
                using (DialogTests.Acting<frmException>(f => { DialogTests.Get<RichTextBox>(f, "richDescription").Text = "clicked Scan"; DialogTests.Click(f, "butComposeMail"); }))
                    TestSupport.Call(typeof(Program), "ShowException", new InvalidOperationException("broken"));
            });
            // The single mail's ErrorReport.xml must hold both the exception message and the typed
            // description.
            string report = System.Text.Encoding.UTF8.GetString(Attachments(File.ReadAllText(Directory.GetFiles(outbox).Single()))["ErrorReport.xml"]);
            Assert.Contains("Message=\"broken\"", report);
            Assert.Contains("clicked Scan", report);
        }
    }
}
