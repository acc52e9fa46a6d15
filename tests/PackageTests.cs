/*
 * Tests that drive the main window as a user would, but through its private handlers and fields
 * via TestSupport.Call and TestSupport.Field, on the thread TestSupport.RunUI provides. A
 * DialogAnswerer answers every modal dialog and records what it saw, so the tests can count
 * refusals and warnings. All of them share OperationsMgrSingleton.Instance, which holds the open
 * package, the package list and the shared file list. Each test first resets the data root with
 * TestSupport.FreshData, or with PackageData.WritePackages, so no package carries over between
 * tests. PackageData makes the user's files, attaches them, selects rows, runs searches and puts
 * file lists on the clipboard.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ScanNTagApplication.Tests
{
    public class PackageTests
    {
        /// <summary>
        /// The singleton is read on every access rather than kept in a field.
        /// </summary>
        static OperationsMgr OM { get { return OperationsMgrSingleton.Instance; } }

        /// <summary>
        /// With nothing typed, the package takes the first file's name without its extension, in
        /// English and in German alike, so the name does not come from a translated string; a typed
        /// name is kept as it is.
        /// </summary>
        [Theory]
        [InlineData(null, "Invoice March", "en")]
        [InlineData(null, "Invoice March", "de")]
        [InlineData("Taxes 2024", "Taxes 2024", "en")]
        public void AttachedFilesMakeANewPackageNamedAfterTheFirstFileUnlessRenamed(string typed, string expected, string culture)
        {
            TestSupport.FreshData();
            string a = PackageData.UserFile("Invoice March.txt"), b = PackageData.UserFile("b.txt");
            TestSupport.RunUI(() =>
            {
                // The culture is set on the UI thread before the form is built, so the form loads
                // in that language.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);
                using (frmMain frm = TestSupport.ShowMainForm())
                using (DialogAnswerer dlg = new DialogAnswerer(DialogResult.OK))
                {
                    // Starting a new package fills the name box; a typed name then replaces that
                    // text before any file is attached.
                    TestSupport.Call(frm, "butNewPackage_Click", null, EventArgs.Empty);
                    if (typed != null)
                        TestSupport.Field<TextBox>(frm, "txtPackageName").Text = typed;
                    // Attach returns only the paths the form took, so equality here means both
                    // files were accepted in the order given.
                    Assert.Equal(new[] { a, b }, PackageData.Attach(frm, a, b));
                    PackageMetaData p = OM.General.currentPackage;
                    Assert.Equal(expected, p.name);
                    // Once files are attached, the scan tab switches from making a new package to
                    // showing an existing one.
                    Assert.Equal(Constants.ScanTabState.ExistingPackage, TestSupport.Field<Constants.ScanTabState>(frm, "scanTabState"));

                    // Into the open package: only a new name is taken; duplicates, the reserved name and
                    // files of the data folder are refused with a message.
                    string c = PackageData.UserFile("c.txt"), st = PackageData.UserFile("STScanned.tif");
                    // This file lies under the data root itself, which is the case the refusal for
                    // files of the data folder covers.
                    string own = Path.Combine(TestSupport.Root, "own.txt");
                    File.WriteAllText(own, "x");
                    // Of c, b, STScanned.tif and own.txt only c is taken: b is already in the
                    // package, STScanned.tif is the reserved name and own.txt lies in the data
                    // folder.
                    Assert.Equal(new[] { c }, PackageData.Attach(frm, c, b, st, own));
                    // One dialog for each of the three refused files; attaching a and b earlier
                    // showed none.
                    Assert.Equal(3, dlg.Seen.Count);
                    // The package itself refuses a name that differs only in case, and keeps its file.
                    PackageTransaction upper = new PackageTransaction();
                    upper.NewFilePaths.Add(new NewFilePath(PackageData.UserFile("B.TXT", "other"), false));
                    // The transaction carries the package's current tags, so the only change it
                    // asks for is the new file.
                    upper.TagsIndices.AddRange(p.tags);
                    Assert.ThrowsAny<Exception>(() => OM.Packages.UpdatePackage(p, upper));
                    // A stored file is named "COL", the package ID, an underscore and the file
                    // name, inside the package's folder.
                    Assert.Equal("x", File.ReadAllText(p.GetPath() + "\\COL" + p.ID + "_b.txt"));
                    Assert.Equal(new[] { "Invoice March.txt", "b.txt", "c.txt" }, PackageData.FileNames(p));
                    // Every index in the package's file list must name a file that exists on disk
                    // under its extended name.
                    Assert.True(p.files.All(i => File.Exists(p.GetPath() + "\\" + p.GetExtendedFileName(OM.Packages.FilesList[i]))));
                    // The file list shows one row more than the package's three files.
                    Assert.Equal(4, TestSupport.Field<ListView>(frm, "lstvFiles").Items.Count);
                    TestSupport.Call(frm, "butNewPackage_Click", null, EventArgs.Empty);
                    // A second New in the same session proposes the default name followed by 2,
                    // even though the first package was named after its file.
                    Assert.Equal(Utilities.GRN("DefaultPackageName") + "2", TestSupport.Field<TextBox>(frm, "txtPackageName").Text);
                }
            });
        }

        [Fact]
        public void WithoutLicenceAttachAndPasteAreRefused()
        {
            // Eleven packages and no installation record are written, and the data is loaded again
            // before the form starts.
            PackageData.WritePackages(11);
            string a = PackageData.UserFile("a.txt");
            TestSupport.RunUI(() =>
            {
                // The answerer is made before the form, so it also catches the dialog shown at
                // start.
                using (DialogAnswerer dlg = new DialogAnswerer(DialogResult.Cancel))
                using (frmMain frm = TestSupport.ShowMainForm())
                {
                    // The drop effect value 5 is the one that leaves the source file in place in
                    // the paste test below.
                    PackageData.CopyToClipboard(5, a);
                    TestSupport.Call(frm, "butFileAttach_Click", null, EventArgs.Empty);
                    TestSupport.Call(frm, "pasteToolStripMenuItem_Click", null, EventArgs.Empty);
                    // The nag on start, then one refusal for each.
                    Assert.Equal(3, dlg.Seen.Count(s => s.StartsWith(TestSupport.Field<Form>(frm, "frmLicense").Text)));
                    // The count is still the eleven packages written, so neither refused action
                    // made a package.
                    Assert.Equal(11, OM.Packages.PackagesList.Count);
                }
            });
        }

        [Fact]
        public void OpeningAPackageDropsItsMissingFilesAndNextOpensTheFollowingResult()
        {
            TestSupport.FreshData();
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = TestSupport.ShowMainForm())
                using (DialogAnswerer dlg = new DialogAnswerer(DialogResult.OK))
                {
                    PackageMetaData p1 = PackageData.NewPackage(frm, "Alpha.txt", "gone.txt");
                    PackageMetaData p2 = PackageData.NewPackage(frm, "Beta.txt");
                    // The stored copy of gone.txt is deleted behind the program's back, leaving a
                    // package that lists a file that is no longer on disk.
                    File.Delete(p1.GetPath() + "\\" + p1.GetExtendedFileName(OM.Packages.FilesList[p1.files[1]]));
                    // An empty query lists every package in the results.
                    PackageData.Search(frm, "");
                    ListView results = TestSupport.Field<ListView>(frm, "lstvResults");
                    PackageData.Select(results, "Alpha");
                    // The results list gets focus so the key handlers see it as the active
                    // control.
                    results.Focus();
                    KeyEventArgs enter = new KeyEventArgs(Keys.Return);
                    // The same Enter reaches the form's handler first and then the list's, as a
                    // real key press on the focused list would.
                    TestSupport.Call(frm, "frmMain_KeyDown", frm, enter);
                    TestSupport.Call(frm, "lstvResults_KeyDown", results, enter);
                    Assert.Same(p1, OM.General.currentPackage);
                    Assert.Equal("Alpha", TestSupport.Field<TextBox>(frm, "txtPackageName").Text);
                    // Opening Alpha dropped the missing gone.txt from its file list.
                    Assert.Equal(new[] { "Alpha.txt" }, PackageData.FileNames(p1));

                    // The order of results is not fixed, so the sender is the Next button when
                    // Alpha is the first row and the Previous button otherwise; either way the
                    // step leads to Beta.
                    ToolStripItem next = TestSupport.Field<ToolStripItem>(frm, results.SelectedIndices[0] == 0 ? "toolStripButNextPackage" : "toolStripButPrevPackage");
                    // One handler serves both buttons and takes its direction from the sender.
                    TestSupport.Call(frm, "butNextPackage_Click", next, EventArgs.Empty);
                    Assert.Same(p2, OM.General.currentPackage);
                    Assert.Equal("Beta", TestSupport.Field<TextBox>(frm, "txtPackageName").Text);
                }
            });
        }

        [Fact]
        public void FilesAreRenamedDuplicatedDeletedAndScannedPagesSavedAsAnAttachment()
        {
            TestSupport.FreshData();
            string png = PackageData.UserImage("page.png");
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = TestSupport.ShowMainForm())
                using (DialogAnswerer dlg = new DialogAnswerer(f => PackageData.Answer(f, "Scan1", DialogResult.Yes)))
                {
                    ListView files = TestSupport.Field<ListView>(frm, "lstvFiles");
                    LabelEditEventArgs scanned = new LabelEditEventArgs(0, "x");
                    // Before any package exists, an edit of the first row's label is cancelled.
                    TestSupport.Call(frm, "lstvFiles_AfterLabelEdit", files, scanned);
                    Assert.True(scanned.CancelEdit);
                    PackageMetaData p = PackageData.NewPackage(frm, "a.txt", "b.txt");
                    // The labels show names without extensions: "b" clashes with b.txt, while
                    // "renamed" is free and keeps the .txt of a.txt.
                    LabelEditEventArgs taken = new LabelEditEventArgs(1, "b"), free = new LabelEditEventArgs(1, "renamed");
                    TestSupport.Call(frm, "lstvFiles_AfterLabelEdit", files, taken);
                    TestSupport.Call(frm, "lstvFiles_AfterLabelEdit", files, free);
                    Assert.True(taken.CancelEdit);
                    Assert.False(free.CancelEdit);
                    Assert.Equal(new[] { "renamed.txt", "b.txt" }, PackageData.FileNames(p));
                    // The rename also moves the stored file, so COL<ID>_renamed.txt exists and
                    // COL<ID>_a.txt is gone.
                    Assert.True(File.Exists(p.GetPath() + "\\COL" + p.ID + "_renamed.txt"));
                    Assert.False(File.Exists(p.GetPath() + "\\COL" + p.ID + "_a.txt"));

                    // Select matches "renamed.txt" through the row's FileMetaData name, since the
                    // row's text lacks the extension.
                    PackageData.Select(files, "renamed.txt");
                    TestSupport.Call(frm, "cmnuFileDuplicate_Click", null, EventArgs.Empty);
                    PackageData.Select(files, "renamed.txt");
                    TestSupport.Call(frm, "cmnuFileDuplicate_Click", null, EventArgs.Empty);
                    // Copies go to the end of the list: the first one is "Copy of renamed.txt"
                    // and, with that name taken, the next one is "Copy (2) of renamed.txt".
                    Assert.Equal(new[] { "renamed.txt", "b.txt", "Copy of renamed.txt", "Copy (2) of renamed.txt" }, PackageData.FileNames(p));

                    PackageData.Select(files, "b");
                    TestSupport.Call(frm, "butFileDelete_Click", null, EventArgs.Empty);
                    Assert.DoesNotContain("b.txt", PackageData.FileNames(p));
                    // Deleting removes the stored file as well as the entry in the package.
                    Assert.False(File.Exists(p.GetPath() + "\\COL" + p.ID + "_b.txt"));

                    // The first row is selected before the import, and the imported image becomes
                    // pages of STScanned.tif.
                    PackageData.Select(files, files.Items[0].Text);
                    TestSupport.Call(frm, "ImportFilesArray", new[] { png }, false);
                    Assert.Contains("STScanned.tif", PackageData.FileNames(p));
                    // The scanned pages go to the clipboard as Clipboard.tif, beside a file of that name.
                    PackageData.Attach(frm, PackageData.UserFile("Clipboard.tif", "mine"));
                    foreach (ListViewItem item in files.Items)
                        item.Selected = item.Index == 0 || item.Text == "Clipboard";
                    TestSupport.Call(frm, "PerformCopyToClipboard_FilesInFocus", false);
                    string[] copied = (string[])Clipboard.GetData(DataFormats.FileDrop);
                    // Two distinct paths show that the scanned pages and the user's Clipboard.tif
                    // went to the clipboard as separate files despite sharing a name.
                    Assert.Equal(2, copied.Distinct().Count());
                    Assert.Single(copied, f => File.ReadAllText(f) == "mine");
                    PackageData.Select(files, files.Items[0].Text);
                    // Save as attachment prompts for a name; the answer "Scan1" turns the scanned
                    // pages into Scan1.tif and takes STScanned.tif out of the list.
                    TestSupport.Call(frm, "cmnuFileSaveAsAttachment_Click", null, EventArgs.Empty);
                    Assert.Contains("Scan1.tif", PackageData.FileNames(p));
                    Assert.DoesNotContain("STScanned.tif", PackageData.FileNames(p));
                    Assert.True(File.Exists(p.GetPath() + "\\COL" + p.ID + "_Scan1.tif"));
                }
            });
        }

        [Fact]
        public void APackageIsRenamedFromItsNameBoxAndFromTheResultsList()
        {
            TestSupport.FreshData();
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = TestSupport.ShowMainForm())
                using (DialogAnswerer dlg = new DialogAnswerer(DialogResult.OK))
                {
                    PackageMetaData p = PackageData.NewPackage(frm, "a.txt");
                    TextBox name = TestSupport.Field<TextBox>(frm, "txtPackageName");
                    name.Text = "Bank";
                    // Enter in the name box saves the typed name to the package at once.
                    TestSupport.Call(frm, "txtPackageData_KeyDown", name, new KeyEventArgs(Keys.Return));
                    Assert.Equal("Bank", p.name);
                    name.Text = " Ba:nk* ";
                    // Leaving the box cleans its text: " Ba:nk* " loses its outer spaces, the
                    // colon and the star, and becomes "Bank".
                    TestSupport.Call(frm, "txtPackageData_Leave", name, EventArgs.Empty);
                    Assert.Equal("Bank", name.Text);

                    PackageData.Search(frm, "Bank");
                    ListView results = TestSupport.Field<ListView>(frm, "lstvResults");
                    // The results handler renames the focused row, so the focus is set to the Bank
                    // row before the edits.
                    results.FocusedItem = results.Items[0];
                    LabelEditEventArgs bad = new LabelEditEventArgs(0, "a|b"), good = new LabelEditEventArgs(0, "Loans");
                    TestSupport.Call(frm, "lstvResults_AfterLabelEdit", results, bad);
                    TestSupport.Call(frm, "lstvResults_AfterLabelEdit", results, good);
                    // "a|b" holds a character a name may not contain, so that edit is cancelled
                    // and the next edit, "Loans", renames the package.
                    Assert.True(bad.CancelEdit);
                    Assert.Equal("Loans", p.name);
                    PackageData.Search(frm, "Loans");
                    Assert.Single(results.Items);

                    // F2, a name typed and Enter: the Enter that ends the label edit runs no search.
                    results.Focus();
                    results.FocusedItem = results.Items[0];
                    TestSupport.Call(frm, "lstvResults_KeyDown", results, new KeyEventArgs(Keys.F2));
                    // The label editor sits inside nested containers, so the chain of active
                    // controls is followed down to the innermost one.
                    Control editor = frm.ActiveControl;
                    while (editor is ContainerControl)
                        editor = ((ContainerControl)editor).ActiveControl;
                    editor.Text = "Letters";
                    TestSupport.Call(frm, "frmMain_KeyDown", frm, new KeyEventArgs(Keys.Return));
                    TestSupport.Field<TextBox>(frm, "actxtQuery").Focus();
                    Assert.Equal("Letters", p.name);
                    // Going back to the first tab and leaving the name box keeps "Letters" as the
                    // package name.
                    TestSupport.Field<TabControl>(frm, "tabMain").SelectedIndex = 0;
                    TestSupport.Call(frm, "txtPackageData_Leave", name, EventArgs.Empty);
                    Assert.Equal("Letters", p.name);
                }
            });
        }

        [Fact]
        public void DeletingMoreThanFivePackagesNeedsDeleteTypedInAnEmptyBox()
        {
            TestSupport.FreshData();
            TestSupport.RunUI(() =>
            {
                // Each round sets typed, and the answerer's closure reads it when the prompt
                // appears.
                string typed = null;
                using (frmMain frm = TestSupport.ShowMainForm())
                using (DialogAnswerer dlg = new DialogAnswerer(f => PackageData.Answer(f, (f as FormInputBox)?.txtInput.Text + typed, DialogResult.Yes)))
                {
                    List<PackageMetaData> all = Enumerable.Range(1, 6).Select(i => PackageData.NewPackage(frm, "f" + i + ".txt")).ToList();
                    PackageData.Search(frm, "");
                    ListView results = TestSupport.Field<ListView>(frm, "lstvResults");
                    // The first round types "delete" in lower case and must leave all six
                    // packages; the second types "DELETE" and must delete them all.
                    foreach (int left in new[] { 6, 0 })
                    {
                        typed = left > 0 ? "delete" : "DELETE";
                        foreach (ListViewItem item in results.Items)
                            item.Selected = true;
                        TestSupport.Call(frm, "cmnuPackageDelete_Click", null, EventArgs.Empty);
                        Assert.Equal(left, results.Items.Count);
                        Assert.Equal(left, all.Count(p => p.activeRecord));
                        // All six packages keep their one stored file in the folder of the first
                        // package, so the number of files in it falls along with the packages.
                        Assert.Equal(left, Directory.GetFiles(all[0].GetPath()).Length);
                        // The scan tab goes back to a new package only when the open package was
                        // among those deleted.
                        Assert.Equal(left == 0, TestSupport.Field<Constants.ScanTabState>(frm, "scanTabState") == Constants.ScanTabState.NewPackage);
                    }
                }
            });
        }

        [Fact]
        public void TheOpenPackageIsDeletedFromTheFileMenu()
        {
            TestSupport.FreshData();
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = TestSupport.ShowMainForm())
                using (DialogAnswerer dlg = new DialogAnswerer(DialogResult.Yes))
                {
                    PackageMetaData p = PackageData.NewPackage(frm, "a.txt");
                    TestSupport.Call(frm, "mnuFileDeletePackage_Click", null, EventArgs.Empty);
                    Assert.False(p.activeRecord);
                    // Deleting the package empties its folder of stored files.
                    Assert.Empty(Directory.GetFiles(p.GetPath()));
                    Assert.Equal(Constants.ScanTabState.NewPackage, TestSupport.Field<Constants.ScanTabState>(frm, "scanTabState"));
                }
            });
        }

        /// <summary>
        /// The drop effect value 2 must move the file, and 5 must leave the original where it is.
        /// </summary>
        [Theory]
        [InlineData(2, false)]
        [InlineData(5, true)]
        public void PastingFilesFromTheFileManagerMovesThemOnlyWhenCut(byte dropEffect, bool originalKept)
        {
            TestSupport.FreshData();
            string a = PackageData.UserFile("Pasted.txt");
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = TestSupport.ShowMainForm())
                {
                    PackageData.CopyToClipboard(dropEffect, a);
                    // Pasting with no package open makes a new one named after the pasted file.
                    TestSupport.Call(frm, "PerformPasteFromClipboard_FilesInFocus");
                    PackageMetaData p = OM.General.currentPackage;
                    Assert.Equal("Pasted", p.name);
                    Assert.Equal(new[] { "Pasted.txt" }, PackageData.FileNames(p));
                    Assert.Equal(originalKept, File.Exists(a));
                    // After the paste, the new file's row is the only row selected.
                    Assert.Equal(new[] { "Pasted" }, TestSupport.Field<ListView>(frm, "lstvFiles").SelectedItems.Cast<ListViewItem>().Select(i => i.Text));
                }
            });
        }

        [Fact]
        public void CutFilesMoveToAnotherPackageAndTheWarningCanBeSilencedForGood()
        {
            TestSupport.FreshData();
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = TestSupport.ShowMainForm())
                using (DialogAnswerer dlg = new DialogAnswerer(f =>
                {
                    CheckBox dontShow = f.Controls.Find("chkDontShow", true).FirstOrDefault() as CheckBox;
                    if (dontShow != null)
                        dontShow.Checked = true;
                    return DialogResult.OK;
                }))
                {
                    PackageMetaData from = PackageData.NewPackage(frm, "a.txt", "b.txt");
                    ListView files = TestSupport.Field<ListView>(frm, "lstvFiles");
                    PackageData.Select(files, "a");
                    // A cut shows its warning once and takes the file out of the source package
                    // straight away.
                    TestSupport.Call(frm, "PerformCopyToClipboard_FilesInFocus", true);
                    Assert.Single(dlg.Seen);
                    Assert.Equal(new[] { "b.txt" }, PackageData.FileNames(from));
                    // Ticking the box stores message ID 2 among the messages not to show.
                    Assert.Contains(2, OM.Configuration.MessagesNotToShow.MessageIDs);

                    TestSupport.Call(frm, "NewPackage");
                    // Pasting the cut file into a fresh package makes it the open package, holding
                    // only a.txt.
                    TestSupport.Call(frm, "PerformPasteFromClipboard_FilesInFocus");
                    PackageMetaData to = OM.General.currentPackage;
                    Assert.NotSame(from, to);
                    Assert.Equal(new[] { "a.txt" }, PackageData.FileNames(to));

                    PackageData.Select(files, "a");
                    // A plain copy, not a cut: after pasting into the first package the file is in
                    // both, appended to the end of the first one's list.
                    TestSupport.Call(frm, "PerformCopyToClipboard_FilesInFocus", false);
                    TestSupport.Call(frm, "OpenPackage", from.ID);
                    TestSupport.Call(frm, "PerformPasteFromClipboard_FilesInFocus");
                    Assert.Equal(new[] { "b.txt", "a.txt" }, PackageData.FileNames(from));
                    Assert.Equal(new[] { "a.txt" }, PackageData.FileNames(to));
                    PackageData.Select(files, "b");
                    TestSupport.Call(frm, "PerformCopyToClipboard_FilesInFocus", true);
                    // The second cut raises no new dialog, because the warning was silenced.
                    Assert.Single(dlg.Seen);
                }
            });
            // Saving and loading the data again shows that the silenced message is stored, not
            // just kept in memory.
            OM.SaveAll();
            TestSupport.Initialize();
            Assert.Contains(2, OM.Configuration.MessagesNotToShow.MessageIDs);
        }
    }

    /// <summary>Files of a user's own folder, packages and answers the tests of packages, tags and search share.</summary>
    static class PackageData
    {
        /// <summary>
        /// Every user file lives in this one folder, and a second file of the same name overwrites
        /// the first.
        /// </summary>
        public static readonly string UserFolder = Path.Combine(ExportMailTests.Work, "user");

        /// <summary>
        /// The default text "x" is what the stored-file checks read back.
        /// </summary>
        public static string UserFile(string name, string text = "x")
        {
            Directory.CreateDirectory(UserFolder);
            string path = Path.Combine(UserFolder, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// A blank 40×30 PNG, which is enough for the import and scan paths to treat the file as an
        /// image.
        /// </summary>
        public static string UserImage(string name)
        {
            Directory.CreateDirectory(UserFolder);
            string path = Path.Combine(UserFolder, name);
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(40, 30))
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            return path;
        }

        public static string[] Attach(frmMain frm, params string[] files)
        {
            // The second argument is passed as false; the call returns the paths that were
            // actually attached.
            return (string[])TestSupport.Call(frm, "AttachFilesArray", files, false);
        }

        /// <summary>A new package of files of these names, made as the user does: New, then attach.</summary>
        public static PackageMetaData NewPackage(frmMain frm, params string[] names)
        {
            TestSupport.Call(frm, "NewPackage");
            // Names ending in .png get real images and all others get text files, so scanned-page
            // handling can be reached through this helper.
            Attach(frm, names.Select(n => n.EndsWith(".png") ? UserImage(n) : UserFile(n)).ToArray());
            return OperationsMgrSingleton.Instance.General.currentPackage;
        }

        public static string[] FileNames(PackageMetaData p)
        {
            // Indices in the package point into the shared file list, and the names come back in
            // the package's own order.
            return p.files.Select(i => OperationsMgrSingleton.Instance.Packages.FilesList[i].name).ToArray();
        }

        public static void Select(ListView list, string text)
        {
            // Every row is set, so rows that do not match are deselected; a row matches on its
            // shown text or on its file's full name.
            foreach (ListViewItem item in list.Items)
                item.Selected = item.Text == text || (item.Tag as FileMetaData)?.name == text;
        }

        public static void Search(frmMain frm, string query)
        {
            // The search tab is selected before the query is set and the search is run.
            TestSupport.Field<TabControl>(frm, "tabMain").SelectedIndex = 1;
            TestSupport.Field<TextBox>(frm, "actxtQuery").Text = query;
            TestSupport.Call(frm, "butSearch_Click", null, EventArgs.Empty);
        }

        /// <summary>Types the text into a prompt and answers OK; answers any other dialog with the given result.</summary>
        public static DialogResult Answer(Form f, string text, DialogResult other)
        {
            // Only FormInputBox counts as a prompt; any other form gets the given result
            // unchanged.
            if (!(f is FormInputBox))
                return other;
            ((FormInputBox)f).txtInput.Text = text;
            return DialogResult.OK;
        }

        public static void CopyToClipboard(byte dropEffect, params string[] files)
        {
            // The files go on the clipboard as a file drop, as a file manager puts them.
            DataObject data = new DataObject(DataFormats.FileDrop, files);
            // "Preferred DropEffect" is the shell's marker for cut or copy, held as a four-byte
            // little-endian number; here only its low byte is set.
            data.SetData("Preferred DropEffect", new MemoryStream(new byte[] { dropEffect, 0, 0, 0 }));
            Clipboard.SetDataObject(data);
        }

        /// <summary>A data root whose Packages.xml holds this many packages of today and no installation record.</summary>
        public static void WritePackages(int count)
        {
            TestSupport.FreshData();
            // For count 2 this makes packages with IDs 1 and 2, named P1 and P2, each dated today
            // in dd/MM/yyyy with the invariant culture, with no files and tag 0.
            string packages = string.Concat(Enumerable.Range(1, count).Select(i => "<Package id=\"" + i + "\" name=\"P" + i
                + "\" date=\"" + DateTime.Now.ToString("dd/MM/yyyy", Constants.InvariantCulture) + "\" defaultFileName=\"\" cont=\"0\"><Files /><Tags><Tag id=\"0\" /></Tags></Package>"));
            // The file holds no Installation element, and Initialize loads it in place of the
            // fresh data.
            File.WriteAllText(Path.Combine(TestSupport.ConfigurationPath, "Packages.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><Packages version=\"3\">" + packages + "</Packages>");
            TestSupport.Initialize();
        }
    }
}
