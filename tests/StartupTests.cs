/*
 * Checks start-up behaviour: loading the shipped first-run data as a trial license and reloading
 * it after SaveAll, signalling an already running instance through a named event, and the main
 * window opening on a new default-named package.
 */
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ScanNTagApplication.Tests
{
    public class StartupTests
    {
        [Fact]
        public void ShippedFirstRunSetLoadsAsATrialAndLoadsAgainAfterSaveAll()
        {
            TestSupport.FreshData(asShipped: true);
            OperationsMgr om = OperationsMgrSingleton.Instance;
            Assert.Equal(Constants.NotTaggedTag, om.Tags.TagsList[OperationsMgr.untaggedTagIdx].name);
            Assert.Single(om.Configuration.GUI.TagsFrame.TagSections);
            Assert.Equal(InstallationInfo.LicenseTypes.TrialLicense, om.GetLicensingType());
            // A fresh shipped set starts with 30 trial days and a single tag section.
            Assert.Equal(30, om.Packages.InstallationInfo.TrialLeftDays);
            Assert.True(File.Exists(Path.Combine(TestSupport.ConfigurationPath, "Tags.xml")));

            om.SaveAll();
            // Reloading after SaveAll shows the saved state survives, and FirstRun is cleared.
            TestSupport.Initialize();
            om = OperationsMgrSingleton.Instance;
            Assert.Single(om.Configuration.GUI.TagsFrame.TagSections);
            Assert.False(om.Configuration.FirstRun);
            Assert.Equal(InstallationInfo.LicenseTypes.TrialLicense, om.GetLicensingType());
        }

        [Fact]
        public void ASecondInstanceSignalsTheFirstAndEnds()
        {
            // Holding the named event plays the part of a first instance. Signalling then succeeds
            // and sets it, and waiting for that instance to exit times out after 200 ms.
            using (EventWaitHandle first = new EventWaitHandle(false, EventResetMode.AutoReset, Constants.AnotherInstanceEventName))
            {
                Assert.True(Program.SignalRunningInstance());
                Assert.True(first.WaitOne(0));
                Assert.False(Program.WaitForPreviousInstanceExit(200));
            }
            // Once the handle is disposed no event exists, so signalling fails and the wait
            // returns true at once.
            Assert.False(Program.SignalRunningInstance());
            Assert.True(Program.WaitForPreviousInstanceExit(200));
        }

        [Fact]
        public void MainWindowOpensOnANewPackage()
        {
            TestSupport.FreshData();
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = TestSupport.ShowMainForm())
                {
                    // The first new package takes the default name followed by 1.
                    Assert.Equal(Utilities.GRN("DefaultPackageName") + "1", frm.Controls.Find("txtPackageName", true)[0].Text);
                    Assert.Equal(Constants.ScanTabState.NewPackage, TestSupport.Field<Constants.ScanTabState>(frm, "scanTabState"));
                }
            });
        }
    }
}
