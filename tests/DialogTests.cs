/*
 * Drives the program's forms through TestSupport.RunUI and DialogAnswerer. It covers the licence
 * text and refused actions, activation, backup, options, scan settings, About, feedback and buy
 * prompts, first-use help, the renaming of old file prefixes at start-up, and the tray icon. A
 * DialogAnswerer receives each modal form as it opens and returns the result to close it with. Its
 * Seen list keeps one string per form shown, which the tests compare with resource strings from
 * GRN. Private handlers of frmMain are called by name through TestSupport.Call, and private fields
 * are read with TestSupport.Field, so a test runs exactly the code a menu click would. Many tests
 * end with SaveAll and then Initialize, so they check what was stored rather than what the forms
 * still hold.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ScanNTagApplication.Utilities;

namespace ScanNTagApplication.Tests
{
    public class DialogTests
    {
        static OperationsMgr Om { get { return OperationsMgrSingleton.Instance; } }

        /// <summary>
        /// Find searches nested containers too, and the first match is taken. An unknown name
        /// throws, because the returned array is empty.
        /// </summary>
        internal static T Get<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        internal static void Click(Form f, string button)
        {
            // PerformClick raises Click as a user click would, so a button with a DialogResult
            // also sets that result on its form.
            Get<Button>(f, button).PerformClick();
        }

        /// <summary>
        /// Answers message boxes with OK. The first time a form of type T opens, act works it once this
        /// tick is over (so the boxes it opens are answered too); a form act leaves open is cancelled.
        /// </summary>
        internal static DialogAnswerer Acting<T>(Action<T> act) where T : Form
        {
            // Captured by the callback, so that act runs for only the first T form this answerer
            // sees.
            bool done = false;
            return new DialogAnswerer(f =>
            {
                if (!(f is T))
                    return DialogResult.OK;
                if (!done)
                    f.BeginInvoke(new Action(() =>
                    {
                        act((T)f);
                        // A result still at None means act clicked nothing that closes the form;
                        // Cancel ends its modal loop, so the caller's call can return.
                        if (f.DialogResult == DialogResult.None)
                            f.DialogResult = DialogResult.Cancel;
                    }));
                done = true;
                // None keeps the T form open, so the queued act finds it shown.
                return DialogResult.None;
            });
        }

        /// <summary>Changes a file of the data root and loads the data again, as a new start does.</summary>
        static void Edit(string file, string from, string to)
        {
            string path = Path.Combine(TestSupport.ConfigurationPath, file);
            string xml = File.ReadAllText(path);
            // Fails at once if the text is absent, so a Replace that matches nothing cannot pass
            // silently.
            Assert.Contains(from, xml);
            File.WriteAllText(path, xml.Replace(from, to));
            TestSupport.Initialize();
        }

        /// <summary>
        /// Runs body on the UI thread with a shown main window, which is disposed afterwards.
        /// </summary>
        static void OnMainForm(Action<frmMain> body)
        {
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = TestSupport.ShowMainForm())
                    body(frm);
            });
        }

        [Fact]
        public void LicenceShowsTrialOrNoLicenceNagsAtStartAndRefusesActionsWithout()
        {
            TestSupport.FreshData();
            // A fresh data root starts a trial with 30 days left.
            Assert.Equal(GRN("Trial") + Environment.NewLine + string.Format(GRN("TrialDaysLeft"), 30), FormLicense.GetLicenseText());

            // Replacing the empty Packages element with a hand-written Installation record gives
            // no licence.
            Edit("Packages.xml", "<Packages version=\"3\" />", "<Packages version=\"3\"><Installation DOI=\"37\" DOLS=\"4E\" /></Packages>");
            Assert.Equal(InstallationInfo.LicenseTypes.NoLicense, Om.GetLicensingType());
            Assert.Equal(GRN("NoLicense"), FormLicense.GetLicenseText());
            TestSupport.RunUI(() =>
            {
                string refused = "";
                // Records one character per form: "R" when lblActionRefused1 is visible, "-" when
                // it is not. "-R" means the start-up nag shows the label hidden, and the form
                // raised by the attach shows it, which means the action was refused.
                using (DialogAnswerer answerer = new DialogAnswerer(f => { refused += Get<Label>(f, "lblActionRefused1").Visible ? "R" : "-"; return DialogResult.OK; }))
                using (frmMain frm = TestSupport.ShowMainForm())
                {
                    TestSupport.Call(frm, "butFileAttach_Click", null, EventArgs.Empty);
                    Assert.Equal("-R", refused);
                    // Seen[0] is the nag shown at start-up and carries the NoLicense text.
                    Assert.Contains(GRN("NoLicense"), answerer.Seen[0]);
                }
            });
            // An install time older than the 30-day trial, on data without the installation
            // record, reports that the trial has ended.
            Edit("Configuration.xml", "<Configuration ", "<Configuration installDateTime=\"01/01/2020 10:00:00\" ");
            Assert.Equal(GRN("TrialEnded"), FormLicense.GetLicenseText());
        }

        [Fact]
        public void ActivationRefusesABadSerialAndKeepsTheTrial()
        {
            TestSupport.FreshData();
            // Activate returns a resource name; a serial of only whitespace gives NoSerialNumber.
            Assert.Equal("NoSerialNumber", FormActivateVersion.Activate(" "));
            OnMainForm(frm =>
            {
                // A serial that is well formed but invalid must bring up exactly one BadSerial
                // box. Afterwards the licence is still a trial and no serial has been stored.
                using (DialogAnswerer answerer = Acting<FormActivateVersion>(f => { Get<TextBox>(f, "txtSerial").Text = "ABCDE-12345-ABCDE-12345"; Click(f, "butActivate"); }))
                {
                    TestSupport.Call(frm, "mnuHelpActivate_Click", null, EventArgs.Empty);
                    Assert.Contains(GRN("BadSerial"), answerer.Seen.Single());
                }
            });
            Assert.Equal(InstallationInfo.LicenseTypes.TrialLicense, Om.GetLicensingType());
            Assert.Null(Om.Packages.InstallationInfo.Serial);
        }

        [Fact]
        public void BackupCopiesTheDataFilesAndConfigurationToTheChosenFolder()
        {
            TestSupport.FreshData();
            string to = ExportMailTests.NewFolder("backup");
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = ExportMailTests.OpenPackageWithFiles())
                {
                    FormBackup backup = TestSupport.Field<FormBackup>(frm, "frmBackup");
                    // Setting the backup form's folder dialog beforehand supplies the destination
                    // folder.
                    TestSupport.Field<FolderBrowserDialog>(backup, "fbdBackup").SelectedPath = to;
                    using (DialogAnswerer answerer = Acting<FormBackup>(f => Click(f, "butBackup")))
                    {
                        TestSupport.Call(frm, "mnuToolsBackup_Click", null, EventArgs.Empty);
                        Assert.Contains(GRN("Backup"), answerer.Seen.Last());
                    }
                }
            });
            string data = Path.Combine(TestSupport.Root, "Data");
            // The data root holds only the two attached files.
            Assert.Equal(2, Directory.GetFiles(data, "*", SearchOption.AllDirectories).Length);
            // Compares relative paths. to.Length + 5 also removes the five characters of "\Data",
            // so "<to>\Data\x\f" becomes "\x\f", the same form as the source side.
            Assert.Equal(Directory.GetFiles(data, "*", SearchOption.AllDirectories).Select(f => f.Substring(data.Length)),
                Directory.GetFiles(Path.Combine(to, "Data"), "*", SearchOption.AllDirectories).Select(f => f.Substring(to.Length + 5)));
            // The configuration files are copied too, with the package "scan" inside.
            Assert.Contains("name=\"scan\"", File.ReadAllText(Path.Combine(to, "Configuration", "Packages.xml")));
            // A backup into the data folder itself is rejected.
            Assert.Throws<ArgumentException>(() => FormBackup.BackupTo(data));
        }

        [Fact]
        public void OptionsStoreTheUpdateCheckAndJpegTiffsOnOkOnly()
        {
            TestSupport.FreshData();
            OnMainForm(frm =>
            {
                using (DialogAnswerer answerer = Acting<FormOptions>(f =>
                {
                    Get<CheckBox>(f, "chkAutoCheckForUpdates").Checked = true;
                    Get<CheckBox>(f, "chkUseJpegCompressedTifs").Checked = true;
                    Click(f, "butOK");
                }))
                {
                    // OK with the JPEG box ticked brings up the JPEG TIFF warning, which is the
                    // only box seen.
                    TestSupport.Call(frm, "optionsToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.Contains(GRN("JpegTiffWarning"), answerer.Seen.Single());
                }
                // Unticking the update check and then cancelling must change nothing.
                using (Acting<FormOptions>(f => { Get<CheckBox>(f, "chkAutoCheckForUpdates").Checked = false; Click(f, "butCancel"); }))
                    TestSupport.Call(frm, "optionsToolStripMenuItem_Click", null, EventArgs.Empty);
                // frmOptions is kept across openings, so after Cancel its checkbox must show the
                // stored value again.
                Assert.True(TestSupport.Field<FormOptions>(frm, "frmOptions").chkAutoCheckForUpdates.Checked);
            });
            Om.SaveAll();
            TestSupport.Initialize();
            Assert.True(Om.Configuration.Updates.autoCheckForUpdates);
            // The ticked JPEG box is stored as useLzwTifCompression false.
            Assert.False(Om.Configuration.ScanSettings.useLzwTifCompression);
        }

        [Fact]
        public void ScanSettingsAreWrittenOnOkOnly()
        {
            TestSupport.FreshData();
            OnMainForm(frm =>
            {
                using (Acting<FormSettings>(f =>
                {
                    Get<NumericUpDown>(f, "nudDPI").Value = 300;
                    // The combo index is taken from the ScanColor value, so the order of its items
                    // must follow the enum.
                    Get<ComboBox>(f, "cboColor").SelectedIndex = (int)ScanSettings.ScanColor.Grayscale;
                    Get<CheckBox>(f, "chkADF").Checked = true;
                    Click(f, "butOK");
                }))
                    TestSupport.Call(frm, "mnuSettingsToolStripMenuItem_Click", null, EventArgs.Empty);
                // A DPI of 200 followed by Cancel must not replace the 300 confirmed before.
                using (Acting<FormSettings>(f => { Get<NumericUpDown>(f, "nudDPI").Value = 200; Click(f, "butCancel"); }))
                    TestSupport.Call(frm, "mnuSettingsToolStripMenuItem_Click", null, EventArgs.Empty);
            });
            Om.SaveAll();
            TestSupport.Initialize();
            ScanSettings settings = Om.Configuration.ScanSettings;
            Assert.Equal(300, settings.DPI);
            Assert.Equal(ScanSettings.ScanColor.Grayscale, settings.scanColor);
            Assert.True(settings.ADF);
        }

        [Fact]
        public void AboutShowsTheNameAndVersion()
        {
            TestSupport.FreshData();
            OnMainForm(frm =>
            {
                using (DialogAnswerer answerer = new DialogAnswerer(DialogResult.OK))
                {
                    // The About box must show both the application name and the program version.
                    TestSupport.Call(frm, "mnuHelpAbout_Click", null, EventArgs.Empty);
                    Assert.Contains(GRN("ApplicationName"), answerer.Seen.Single());
                    Assert.Contains(TestSupport.ProgramVersion, answerer.Seen.Single());
                }
            });
        }

        [Fact]
        public void FeedbackAfter30InputsOnceThenBuyNowEvery20AndEmptyFeedbackRefused()
        {
            TestSupport.FreshData();
            // Send returns a resource name for each refusal: blank text, or an email left at the
            // default text.
            Assert.Equal("EmptyFeedback", FormFeedback.Send(" ", "me@example.org"));
            Assert.Equal("EmptyEmailOnFeedback", FormFeedback.Send("text", GRN("DefaultEmail")));
            Om.Configuration.Statistics.NumberOfInputs = 30;
            OnMainForm(frm =>
            {
                using (DialogAnswerer answerer = new DialogAnswerer(DialogResult.Cancel))
                {
                    // With NumberOfInputs at 30, three calls bring up exactly two forms, Feedback
                    // and then the buy-now form, and Cancel closes each. Each Seen entry is
                    // compared up to its first colon.
                    for (int i = 0; i < 3; i++)
                        TestSupport.Call(frm, "ShowBuyFormOrFeedbackForm");
                    Assert.Equal(new[] { "Feedback", TestSupport.Field<FormBuyNow>(frm, "frmBuyNow").Text }, answerer.Seen.Select(s => s.Split(':')[0]));
                }
            });
        }

        [Fact]
        public void FirstUseHelpShowsOncePerNameNoneWhenDisabledAndAgainAfterEnableAll()
        {
            TestSupport.FreshData();
            OnMainForm(frm =>
            {
                // Help is enabled here, so that the first box can show.
                Om.Configuration.FirstUseHelp.disableAllFirstUseHelp = false;
                FormFirstUseHelp help = TestSupport.Field<FormFirstUseHelp>(frm, "frmFirstUseHelp");
                using (DialogAnswerer answerer = new DialogAnswerer(DialogResult.OK))
                {
                    // The same name asked twice shows a single box, headed by its header text.
                    help.CheckNeedForFirstUseHelp("FirstUseSend");
                    help.CheckNeedForFirstUseHelp("FirstUseSend");
                    Assert.StartsWith(GRN("FirstUseSendHeader") + ": " + GRN("FirstUseSend"), answerer.Seen.Single());
                }
                // Ticking "disable all" before OK on the FirstUseExport box stops FirstUseLocate
                // from showing.
                using (Acting<FormFirstUseHelp>(f => { Get<CheckBox>(f, "chkDisableAll").Checked = true; Click(f, "btnOK"); }))
                    help.CheckNeedForFirstUseHelp("FirstUseExport");
                using (DialogAnswerer answerer = new DialogAnswerer(DialogResult.OK))
                {
                    help.CheckNeedForFirstUseHelp("FirstUseLocate");
                    Assert.Empty(answerer.Seen);
                    // Enable-all resets every flag, so FirstUseSend shows again.
                    TestSupport.Call(frm, "enableAllFirstUseHelpToolStripMenuItem_Click", null, EventArgs.Empty);
                    help.CheckNeedForFirstUseHelp("FirstUseSend");
                    Assert.Single(answerer.Seen);
                }
            });
            Om.SaveAll();
            TestSupport.Initialize();
            FirstUseHelp flags = Om.Configuration.FirstUseHelp;
            // A true flag marks help still to be shown. Export and Locate were reset by enable-all
            // and not shown since then, while Send was shown after the reset.
            Assert.False(flags.disableAllFirstUseHelp || flags.firstSend);
            Assert.True(flags.firstExport && flags.firstLocate);
        }

        [Fact]
        public void OldPkgPrefixedFilesAreRenamedToColAtStart()
        {
            TestSupport.FreshData();
            TestSupport.RunUI(() => ExportMailTests.OpenPackageWithFiles().Dispose());
            Om.SaveAll();
            // Recreates the old layout: Substring(3) drops "COL", so "COL1_scan.tif" becomes
            // "Pkg1_scan.tif". The edits that follow lower the configuration version to 2 and flag
            // each package with oldPackageName.
            foreach (string file in Directory.GetFiles(Path.Combine(TestSupport.Root, "Data"), "COL*", SearchOption.AllDirectories))
                File.Move(file, Path.Combine(Path.GetDirectoryName(file), "Pkg" + Path.GetFileName(file).Substring(3)));
            Edit("Configuration.xml", "version=\"3\"", "version=\"2\"");
            Edit("Packages.xml", "size=", "oldPackageName=\"True\" size=");

            // Showing the main form runs the start-up conversion. It must restore the COL names,
            // drop the flag and raise the version back to 3.
            TestSupport.RunUI(() => TestSupport.ShowMainForm().Dispose());
            Assert.Equal(new[] { "COL1_note.txt", "COL1_scan.tif" }, Directory.GetFiles(Path.Combine(TestSupport.Root, "Data"), "*", SearchOption.AllDirectories)
                .Select(Path.GetFileName).OrderBy(n => n));
            Assert.DoesNotContain("oldPackageName", File.ReadAllText(Path.Combine(TestSupport.ConfigurationPath, "Packages.xml")));
            Assert.Contains("version=\"3\"", File.ReadAllText(Path.Combine(TestSupport.ConfigurationPath, "Configuration.xml")));
        }

        [Fact]
        public void ClosingHidesToTheTrayAndExitSavesThePendingName()
        {
            TestSupport.FreshData();
            TestSupport.RunUI(() =>
            {
                frmMain frm = ExportMailTests.OpenPackageWithFiles();
                NotifyIcon tray = TestSupport.Field<NotifyIcon>(frm, "notifyIcon1");
                Assert.True(tray.Visible && tray.Icon != null);
                // Close only hides the window, leaving it undisposed.
                frm.Close();
                Assert.False(frm.Visible || frm.IsDisposed);
                // A left click on the tray icon and the Open menu item each show the window again.
                TestSupport.Call(frm, "notifyIcon1_MouseClick", tray, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.True(frm.Visible);
                frm.Close();
                TestSupport.Call(frm, "cmnuOpen_Click", null, EventArgs.Empty);
                Assert.True(frm.Visible);
                frm.Controls.Find("txtPackageName", true)[0].Text = "renamed";
                // Quit disposes the window, hides the tray icon and saves the name typed into
                // txtPackageName.
                TestSupport.Call(frm, "cmnuQuit_Click", null, EventArgs.Empty);
                Assert.True(frm.IsDisposed && !tray.Visible);
            });
            Assert.Contains("name=\"renamed\"", File.ReadAllText(Path.Combine(TestSupport.ConfigurationPath, "Packages.xml")));
        }
    }
}
