/*
 * Tests the data layer through the shared OperationsMgr singleton. They cover three things: how
 * SaveAll's temporary files and its Finished.tmp marker decide whether an interrupted save is
 * rolled back or completed at the next load, how the installation record in Packages.xml and the
 * package count choose between a trial and no licence, and which numbered folder a new package is
 * stored in. Each test sets up data through TestSupport, either with FreshData or by writing the
 * XML files directly. It then calls TestSupport.Initialize to load the data again from disk, so
 * the assertions check what survives a reload rather than what was held in memory.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace ScanNTagApplication.Tests
{
    public class DataTests
    {
        static OperationsMgr OM { get { return OperationsMgrSingleton.Instance; } }

        /// <summary>
        /// Runs twice. With finished false, the save stops after the .tmp files, so the reload must
        /// discard them and keep "Invoice". With finished true, Finished.tmp and one rename are
        /// also done, so the reload must complete the save and show "Bill". In both cases no .tmp
        /// file may remain afterwards.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ASaveCutShortIsRolledBackUnlessFinishedTmpWasWritten(bool finished)
        {
            TestSupport.FreshData();
            string cfg = TestSupport.ConfigurationPath;
            OM.Tags.CreateNewTag("Invoice");
            // A completed SaveAll leaves no .tmp file behind; this is the clean state that the
            // interrupted save starts from.
            OM.SaveAll();
            Assert.Empty(Directory.GetFiles(cfg, "*.tmp"));

            // The first steps of SaveAll, then a stop: after the temporary files, or after Finished.tmp
            // and the first rename.
            OM.Tags.RenameTag(OM.Tags.TagNameToTagIndexDL["Invoice"], "Bill");
            // Save("tmp") writes each part to its .tmp file and leaves the .xml files untouched,
            // matching the first phase of SaveAll.
            OM.Configuration.Save("tmp");
            OM.General.Save("tmp");
            OM.Tags.Save("tmp");
            OM.Packages.Save("tmp");
            if (finished)
            {
                // Finished.tmp declares the temporary set complete. Configuration.xml is then
                // replaced by its .tmp, which is the first rename, so three parts are left
                // pending.
                File.WriteAllText(Path.Combine(cfg, "Finished.tmp"), "");
                File.Delete(Path.Combine(cfg, "Configuration.xml"));
                File.Move(Path.Combine(cfg, "Configuration.tmp"), Path.Combine(cfg, "Configuration.xml"));
            }
            // The reload must finish the renames when the marker is present and delete the .tmp
            // files when it is not; the last assertion checks that both paths clean up.
            TestSupport.Initialize();
            Assert.Equal(finished, OM.Tags.TagNameToTagIndexDL.IsKeyExists("Bill"));
            Assert.NotEqual(finished, OM.Tags.TagNameToTagIndexDL.IsKeyExists("Invoice"));
            Assert.Empty(Directory.GetFiles(cfg, "*.tmp"));
        }

        [Fact]
        public void ASaveThatFailsAndIsCancelledStaysPendingAndLeavesNoCommitMarker()
        {
            TestSupport.FreshData();
            string cfg = TestSupport.ConfigurationPath, tags = Path.Combine(cfg, "Tags.tmp");
            OM.Tags.CreateNewTag("Invoice");
            // The first pass fails at a rename, after its commit marker; the retry fails while it
            // rewrites the temporary files, and the user cancels.
            File.Delete(Path.Combine(cfg, "General.xml"));
            // A directory named General.xml makes the rename of General.tmp fail, and this happens
            // after the commit marker has been written.
            Directory.CreateDirectory(Path.Combine(cfg, "General.xml"));
            TestSupport.RunUI(() =>
            {
                // Called for each error box that SaveAll shows. On the first call Tags.tmp is
                // still a file, so it is swapped for a directory, which makes the retry's rewrite
                // fail, and Retry is returned. On the second call the directory is found and
                // Cancel ends the save, so exactly two boxes are seen.
                using (DialogAnswerer dlg = new DialogAnswerer(f =>
                {
                    if (Directory.Exists(tags))
                        return DialogResult.Cancel;
                    File.Delete(tags);
                    Directory.CreateDirectory(tags);
                    return DialogResult.Retry;
                }))
                {
                    OM.SaveAll();
                    Assert.Equal(2, dlg.Seen.Count);
                }
            });
            // The cancelled save must leave the data marked as changed, so it is saved again
            // later. No Finished.tmp may remain, otherwise the next load would complete a broken
            // set of temporary files.
            Assert.True(OM.ConfigurationChanged);
            Assert.False(File.Exists(Path.Combine(cfg, "Finished.tmp")));
        }

        /// <summary>
        /// With no installation record, 10 packages still start a trial and 11 do not, so the limit
        /// lies between these two counts.
        /// </summary>
        [Theory]
        [InlineData(10, true)]
        [InlineData(11, false)]
        public void WithoutAnInstallationRecordOnlyTenPackagesOrFewerStartATrial(int packages, bool trial)
        {
            PackageData.WritePackages(packages);
            Assert.Equal(trial ? InstallationInfo.LicenseTypes.TrialLicense : InstallationInfo.LicenseTypes.NoLicense, OM.GetLicensingType());
        }

        /// <summary>The trial record the program wrote on its own save, then changed by hand.</summary>
        [Theory]
        [InlineData("", true)]
        [InlineData("DOI signature", false)]
        [InlineData("DOLS prefix", false)]
        [InlineData("DOLS removed", false)]
        [InlineData("package removed", false)]
        public void AChangedTrialRecordOrPackageCountVoidsTheTrial(string change, bool trial)
        {
            // Three packages are within the trial limit. SaveAll writes the Installation element
            // whose DOI and DOLS attributes are altered below.
            PackageData.WritePackages(3);
            OM.SaveAll();
            string path = Path.Combine(TestSupport.ConfigurationPath, "Packages.xml");
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlElement inst = (XmlElement)doc.SelectSingleNode("/Packages/Installation");
            string doi = inst.GetAttribute("DOI"), dols = inst.GetAttribute("DOLS");
            // The length is checked before the last character is edited. If that character is '0'
            // it becomes '1'; any other character becomes '0'.
            Assert.Equal(58, doi.Length);
            // Each case changes exactly one thing, and each must void the trial: the last
            // character of DOI, the first two characters of DOLS replaced by "37", DOLS deleted,
            // or the first Package element removed. The empty case changes nothing, so the trial
            // is kept.
            if (change == "DOI signature")
                inst.SetAttribute("DOI", doi.Substring(0, 57) + (doi[57] == '0' ? '1' : '0'));
            else if (change == "DOLS prefix")
                inst.SetAttribute("DOLS", "37" + dols.Substring(2));
            else if (change == "DOLS removed")
                inst.RemoveAttribute("DOLS");
            else if (change == "package removed")
                doc.DocumentElement.RemoveChild(doc.SelectSingleNode("/Packages/Package"));
            doc.Save(path);
            // Reloading makes the licence come from the edited file, not from the values held
            // since SaveAll.
            TestSupport.Initialize();
            Assert.Equal(trial ? InstallationInfo.LicenseTypes.TrialLicense : InstallationInfo.LicenseTypes.NoLicense, OM.GetLicensingType());
        }

        /// <summary>
        /// A month's newest folder Cont1 holds the given number of files, behind an older Cont0: a new
        /// package goes into Cont1 until it holds 100.
        /// </summary>
        [Theory]
        [InlineData(50, 1)]
        [InlineData(100, 2)]
        public void ANewPackageGoesToTheNewestFolderOfItsMonthUntilItHolds100Files(int files, int expectedCont)
        {
            TestSupport.FreshData();
            string today = DateTime.Now.ToString("dd/MM/yyyy", Constants.InvariantCulture);
            // Two packages dated today: "Old" has 99 files in the default cont="0", and "Newer"
            // has the given number of files, moved to cont="1" by rewriting that attribute.
            File.WriteAllText(Path.Combine(TestSupport.ConfigurationPath, "Packages.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><Packages version=\"3\">"
                + SearchTests.Package(1, "Old", today, Enumerable.Range(1, 99).Select(i => "o" + i).ToArray(), 0)
                + SearchTests.Package(2, "Newer", today, Enumerable.Range(1, files).Select(i => "n" + i).ToArray(), 0).Replace("cont=\"0\"", "cont=\"1\"")
                + "</Packages>");
            // next_package_id continues after the IDs 1 and 2 written above.
            File.WriteAllText(Path.Combine(TestSupport.ConfigurationPath, "General.xml"), "<General version=\"3\"><Collections next_package_id=\"3\" /><Tags next_tag_id=\"1\" /></General>");
            TestSupport.Initialize();
            // Only Cont1, the folder of "Newer" at index 1, is created on disk.
            Directory.CreateDirectory(OM.Packages.PackagesList[1].GetPath());

            NewPackageMetaData np = new NewPackageMetaData();
            np.name = "New";
            np.filePaths.Add(new NewFilePath(PackageData.UserFile("new.txt"), false));
            np.tags.Add(OperationsMgr.untaggedTagIdx);
            // CommitPackage returns the new package's index. With 50 files Cont1 still has room,
            // so contIndex is 1; with 100 files it is full, so the package opens Cont2. The stored
            // file always carries the "COL<ID>_" prefix.
            PackageMetaData p = OM.Packages.PackagesList[OM.Packages.CommitPackage(np)];
            Assert.Equal(expectedCont, p.contIndex);
            Assert.True(File.Exists(p.GetPath() + "\\COL" + p.ID + "_new.txt"));
        }
    }
}
