/*
 * Checks that the localized resources agree with the code and with each other. Each language's
 * strings are compared with the neutral strings: every key must be present with the same set of
 * placeholders. Every key in Keys must also format without error and give non-empty text when
 * called with the stated number of arguments. The main window is then opened in each language to
 * check that no two visible items of a menu share an access key, and a start in a chosen language
 * is checked for translated menu texts and the right language item checked.
 */
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ScanNTagApplication.Tests
{
    /// <summary>
    /// Keys lists each key the code reads, separated by spaces; a ":n" suffix gives how many
    /// arguments the callers format that key with.
    /// </summary>
    public class ResourceTests
    {
        /// <summary>Every strings key the code reads, with the number of arguments its callers format it with (none if not given).</summary>
        const string Keys = "_dravaVexFolderDoesNotExists Activation ActivationCommunicationError ActivationSucceeded ANameCannotBeEmpty "
            + "ANameCannotContainCharacters ANameCannotStartOrEndWithwhiteSpaces ANameIsTooLong ApplicationName "
            + "AreYouSureDelFile AreYouSureDelPage AttachFailedHeader Backup BackupHeader BadSerial BadSerialCaption "
            + "CannotAttachFromOurDataFolder:1 CannotSaveAsAttachmentEmptyScanned CantRenameToExistingTag:1 CheckUpdates "
            + "CheckUpdatesAlreadyLatest:1 CheckUpdatesFailed CheckUpdatesGotNewer:2 CheckUpdatesNewMajor "
            + "CheckUpdatesNewVersion ChooseTagName ClipboardImageConvertedToBW ClipboardImageConvertedToGray "
            + "ConvertingPackageToCollection CutFilesWarning CutWarning DateFilteringIsOn:2 DateFiltrFromToRangeErr "
            + "DaysBackFilterOn:1 DefaultEmail DefaultPackageName DeleteDraggedFilesWarning DeleteManyPackagesWarning:1 "
            + "DeleteManyPackagesWarningHeader DeleteNonEmptySection DeletePackageWarning:1 DeleteSeveralPackagesWarning:1 "
            + "DeletingATag:1 DeletingATagFromTagsForm:1 DidntAttachBecauseOfDuplicateName:1 DisplayedFile:2 Displaying "
            + "DragDropEnabled DuplicateFileError:1 EmailingProblem EmailSignature EmailSubjectPrefix EmptyEmailOnFeedback "
            + "EmptyFeedback ErrorOnSavingData ErrorSendingFeedback ExportPackageDirExists:1 ExportProblem:1 "
            + "FileDoNotContainValid:1 FileIsOpen:1 FileNameIsReserved:1 FirstRunOpenPackageName FirstUseAttach "
            + "FirstUseAttachHeader FirstUseExport FirstUseExportHeader FirstUseLocate FirstUseLocateHeader FirstUseOpen "
            + "FirstUseOpenHeader FirstUsePackage FirstUsePackageHeader FirstUseScan FirstUseScanHeader FirstUseSearchTab "
            + "FirstUseSearchTabHeader FirstUseSend FirstUseSendHeader FirstUseTagPackage FirstUseTagPackageHeader "
            + "FirstUseTags FirstUseTagSearch FirstUseTagSearchHeader FirstUseTagsHeader FitBest FitHeight FitOriginal "
            + "FitWidth FullLicense ImportTitle InitializeTwainErrHeader InMiddleOfOperation42TagsFolderNotFound:1 "
            + "JpegTiffWarning Matches:1 MBError MBWarning NewPackageTitle NewTagName NewTagNameCatpion NewTagNamePrompt "
            + "NoExtention NoExternalAppAssociated:1 NoLicense NoResults NoResultsForDetails NoResultsForThumbs "
            + "NoSerialNumber NoTwainScannersFound OutlookAttachmentDropProblem OutlookAttachmentDropProblemHeader "
            + "OverwriteExistingFile:1 ProblemsOpeningURL:1 ProblemsOpenningURL2:1 ProblemsRenaming "
            + "RemovingItemOnUncheckAll:1 RenameSingleOnly RequestForNewFileName RestartCaption Restartde Restarten "
            + "Restartes RestartFailed Restartfr Restarthe SaveAsAttachment SavedAddedFiles SavedChangedTags SavedCrop "
            + "SavedCropUndo SavedDeletedFiles SavedImportedFile SavedNewPackage SavedNewScan SavedPackageRenameNOT "
            + "SavedPageDelete SavedPageReorder SavedRenamedFiles SavedRenamedPackage SavedTagChangeNOT "
            + "SavedXDegreesRotation:1 ServerCannotBeReached SplitToPackagesEnterPrefix SplitToPackagesEnterPrefixHeader "
            + "SplitToPackagesSinglePageError SplitToPackagesSuccessEnd:1 SplitToPackagesWarning:2 TagNameDisplayed:1 "
            + "Thanks TooManySections:1 Trial TrialDaysLeft:1 TrialEnded UncheckingANewTag:1 "
            + "ViewerDisabledMultipleFileSelected Warning XmlTooNewForApplicationVersion XSelectedPackages:1 XXXFILE:1";

        /// <summary>The neutral strings and each translation.</summary>
        public static readonly TheoryData<string> Languages = new TheoryData<string> { "", "de", "fr", "es", "he" };

        /// <summary>
        /// Collects the distinct "{n" openings in a text, sorted, so "{1} of {0}" and "{0}/{1}"
        /// both give {0, {1 and the order in the text does not matter.
        /// </summary>
        static IEnumerable<string> Placeholders(string text)
        {
            return Regex.Matches(text, @"\{\d+").Cast<Match>().Select(m => m.Value).Distinct().OrderBy(p => p);
        }

        [Theory]
        [MemberData(nameof(Languages))]
        public void EachLanguageHasEveryStringWithItsPlaceholdersAndEachKeyTheCodeReadsTakesItsArguments(string culture)
        {
            ResourceManager manager = ResourceMgrSingleton.Instance.Manager;
            // With tryParents false only the culture's own set is returned, so a key that is
            // missing is not filled in from the neutral strings; the empty culture compares the
            // neutral set with itself.
            ResourceSet strings = manager.GetResourceSet(new CultureInfo(culture), true, false);
            List<string> faults = new List<string>();
            foreach (DictionaryEntry neutral in manager.GetResourceSet(CultureInfo.InvariantCulture, true, false))
            {
                // GetString returns null for a key this set does not hold, which is reported as a
                // fault together with the key.
                string text = strings.GetString((string)neutral.Key);
                if (text == null || !Placeholders(text).SequenceEqual(Placeholders((string)neutral.Value)))
                    faults.Add(neutral.Key + ": " + text);
            }
            // Adding ":0" before splitting makes key[1] the argument count in every case:
            // "Matches:1" becomes Matches, 1, 0 and "Warning" becomes Warning, 0.
            foreach (string[] key in Keys.Split(' ').Select(k => (k + ":0").Split(':')))
            {
                string text = strings.GetString(key[0]);
                try
                {
                    // The arguments are all null and format as empty text, so a placeholder
                    // numbered at or above the count throws FormatException, and a missing string
                    // throws ArgumentNullException.
                    if (string.Format(text, new object[int.Parse(key[1])]).Trim().Length == 0)
                        faults.Add(key[0] + " is empty");
                }
                catch (System.Exception e)
                {
                    // Exceptions are collected rather than rethrown, so one run lists every bad
                    // key.
                    faults.Add(key[0] + ": " + e.Message);
                }
            }
            Assert.Empty(faults);
        }
   
        static IEnumerable<string> AccessKeyClashes(ToolStripItemCollection items, string menu)
        {
            // Only available items count, so a hidden item may share a key with a visible one.
            List<ToolStripItem> shown = items.Cast<ToolStripItem>().Where(i => i.Available).ToList();
            // "&&" is a literal ampersand and is removed first; the character after the first
            // remaining "&", upper-cased, is the access key, and items with none give an empty key
            // that is skipped.
            return shown.GroupBy(i => Regex.Match(i.Text.Replace("&&", ""), "&(.)").Groups[1].Value.ToUpperInvariant())
                .Where(g => g.Key.Length > 0 && g.Count() > 1).Select(g => menu + ": " + string.Join(", ", g.Select(i => i.Text)))
                .Concat(shown.OfType<ToolStripMenuItem>().SelectMany(i => AccessKeyClashes(i.DropDownItems, i.Text)));
        }

        [Theory]
        [MemberData(nameof(Languages))]
        public void NoTwoItemsOfAMenuShareAnAccessKey(string language)
        {
            TestSupport.FreshData();
            TestSupport.RunUI(() =>
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
                using (frmMain frm = TestSupport.ShowMainForm())
                {
                    // The menus are found among the form's private instance fields whose type is
                    // exactly MenuStrip or ContextMenuStrip.
                    IEnumerable<ToolStrip> menus = frm.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(MenuStrip) || f.FieldType == typeof(ContextMenuStrip)).Select(f => (ToolStrip)f.GetValue(frm));
                    Assert.Empty(menus.SelectMany(m => AccessKeyClashes(m.Items, m.Name)));
                }
            });
        }

        [Theory]
        [InlineData("de", "deutschGermanToolStripMenuItem")]
        [InlineData("he", "hebrewToolStripMenuItem")]
        public void AStartInTheChosenLanguageSpeaksItAndChecksItsMenuItem(string language, string item)
        {
            TestSupport.FreshData();
            // The startup language is stored in the configuration before the form runs, and the UI
            // thread's culture is taken from it, as a start in that language would do.
            OperationsMgrSingleton.Instance.Configuration.StartupCulture = language;
            TestSupport.RunUI(() =>
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(OperationsMgrSingleton.Instance.Configuration.StartupCulture);
                using (frmMain frm = TestSupport.ShowMainForm())
                {
                    // Reads the form's own resources so the expected menu text comes straight from
                    // the translation.
                    ComponentResourceManager texts = new ComponentResourceManager(typeof(frmMain));
                    string file = TestSupport.Field<ToolStripMenuItem>(frm, "mnuFile").Text;
                    Assert.Equal(texts.GetString("mnuFile.Text", new CultureInfo(language)), file);
                    // Without this check, a missing translation would fall back to the neutral
                    // text and still pass the check before it.
                    Assert.NotEqual(texts.GetString("mnuFile.Text", CultureInfo.InvariantCulture), file);
                    Assert.True(TestSupport.Field<ToolStripMenuItem>(frm, item).Checked);
                    // Only the chosen language's item is checked; English is not.
                    Assert.False(TestSupport.Field<ToolStripMenuItem>(frm, "englishToolStripMenuItem").Checked);
                }
            });
        }
    }
}
