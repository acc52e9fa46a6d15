namespace ScanNTagApplication.Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ScanNTagApplication.Resources.strings", typeof(strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string _dravaVexFolderDoesNotExists {
            get {
                return ResourceManager.GetString("_dravaVexFolderDoesNotExists", resourceCulture);
            }
        }
        
        internal static string Activation {
            get {
                return ResourceManager.GetString("Activation", resourceCulture);
            }
        }
        
        internal static string ActivationCommunicationError {
            get {
                return ResourceManager.GetString("ActivationCommunicationError", resourceCulture);
            }
        }
        
        internal static string ActivationSucceeded {
            get {
                return ResourceManager.GetString("ActivationSucceeded", resourceCulture);
            }
        }
        
        internal static string ANameCannotBeEmpty {
            get {
                return ResourceManager.GetString("ANameCannotBeEmpty", resourceCulture);
            }
        }
        
        internal static string ANameCannotContainCharacters {
            get {
                return ResourceManager.GetString("ANameCannotContainCharacters", resourceCulture);
            }
        }
        
        internal static string ANameCannotStartOrEndWithwhiteSpaces {
            get {
                return ResourceManager.GetString("ANameCannotStartOrEndWithwhiteSpaces", resourceCulture);
            }
        }
        
        internal static string ANameIsTooLong {
            get {
                return ResourceManager.GetString("ANameIsTooLong", resourceCulture);
            }
        }
        
        internal static string AnotherInstanceIsRunning {
            get {
                return ResourceManager.GetString("AnotherInstanceIsRunning", resourceCulture);
            }
        }
        
        internal static string ApplicationName {
            get {
                return ResourceManager.GetString("ApplicationName", resourceCulture);
            }
        }
        
        internal static string AreYouSureDelFile {
            get {
                return ResourceManager.GetString("AreYouSureDelFile", resourceCulture);
            }
        }
        
        internal static string AreYouSureDelPage {
            get {
                return ResourceManager.GetString("AreYouSureDelPage", resourceCulture);
            }
        }
        
        internal static string AttachFailedHeader {
            get {
                return ResourceManager.GetString("AttachFailedHeader", resourceCulture);
            }
        }
        
        internal static string Backup {
            get {
                return ResourceManager.GetString("Backup", resourceCulture);
            }
        }
        
        internal static string BackupHeader {
            get {
                return ResourceManager.GetString("BackupHeader", resourceCulture);
            }
        }
        
        internal static string BadSerial {
            get {
                return ResourceManager.GetString("BadSerial", resourceCulture);
            }
        }
        
        internal static string BadSerialCaption {
            get {
                return ResourceManager.GetString("BadSerialCaption", resourceCulture);
            }
        }
        
        internal static string CannotAttachFromOurDataFolder {
            get {
                return ResourceManager.GetString("CannotAttachFromOurDataFolder", resourceCulture);
            }
        }
        
        internal static string CannotSaveAsAttachmentEmptyScanned {
            get {
                return ResourceManager.GetString("CannotSaveAsAttachmentEmptyScanned", resourceCulture);
            }
        }
        
        internal static string CantOpenMyDocuments {
            get {
                return ResourceManager.GetString("CantOpenMyDocuments", resourceCulture);
            }
        }
        
        internal static string CantRenameToExistingTag {
            get {
                return ResourceManager.GetString("CantRenameToExistingTag", resourceCulture);
            }
        }
        
        internal static string CheckUpdates {
            get {
                return ResourceManager.GetString("CheckUpdates", resourceCulture);
            }
        }
        
        internal static string CheckUpdatesAlreadyLatest {
            get {
                return ResourceManager.GetString("CheckUpdatesAlreadyLatest", resourceCulture);
            }
        }
        
        internal static string CheckUpdatesFailed {
            get {
                return ResourceManager.GetString("CheckUpdatesFailed", resourceCulture);
            }
        }
        
        internal static string CheckUpdatesGotNewer {
            get {
                return ResourceManager.GetString("CheckUpdatesGotNewer", resourceCulture);
            }
        }
        
        internal static string CheckUpdatesNewMajor {
            get {
                return ResourceManager.GetString("CheckUpdatesNewMajor", resourceCulture);
            }
        }
        
        internal static string CheckUpdatesNewVersion {
            get {
                return ResourceManager.GetString("CheckUpdatesNewVersion", resourceCulture);
            }
        }
        
        internal static string ChooseTagName {
            get {
                return ResourceManager.GetString("ChooseTagName", resourceCulture);
            }
        }
        
        internal static string ClipboardImageConvertedToBW {
            get {
                return ResourceManager.GetString("ClipboardImageConvertedToBW", resourceCulture);
            }
        }
        
        internal static string ClipboardImageConvertedToGray {
            get {
                return ResourceManager.GetString("ClipboardImageConvertedToGray", resourceCulture);
            }
        }
        
        internal static string ConvertingPackageToCollection {
            get {
                return ResourceManager.GetString("ConvertingPackageToCollection", resourceCulture);
            }
        }
        
        internal static string CutFilesWarning {
            get {
                return ResourceManager.GetString("CutFilesWarning", resourceCulture);
            }
        }
        
        internal static string CutWarning {
            get {
                return ResourceManager.GetString("CutWarning", resourceCulture);
            }
        }
        
        internal static string DateFilteringIsOn {
            get {
                return ResourceManager.GetString("DateFilteringIsOn", resourceCulture);
            }
        }
        
        internal static string DateFiltrFromToRangeErr {
            get {
                return ResourceManager.GetString("DateFiltrFromToRangeErr", resourceCulture);
            }
        }
        
        internal static string DaysBackFilterOn {
            get {
                return ResourceManager.GetString("DaysBackFilterOn", resourceCulture);
            }
        }
        
        internal static string DefaultEmail {
            get {
                return ResourceManager.GetString("DefaultEmail", resourceCulture);
            }
        }
        
        internal static string DefaultPackageName {
            get {
                return ResourceManager.GetString("DefaultPackageName", resourceCulture);
            }
        }
        
        internal static string DeleteDraggedFilesWarning {
            get {
                return ResourceManager.GetString("DeleteDraggedFilesWarning", resourceCulture);
            }
        }
        
        internal static string DeleteManyPackagesWarning {
            get {
                return ResourceManager.GetString("DeleteManyPackagesWarning", resourceCulture);
            }
        }
        
        internal static string DeleteManyPackagesWarningHeader {
            get {
                return ResourceManager.GetString("DeleteManyPackagesWarningHeader", resourceCulture);
            }
        }
        
        internal static string DeleteNonEmptySection {
            get {
                return ResourceManager.GetString("DeleteNonEmptySection", resourceCulture);
            }
        }
        
        internal static string DeletePackageWarning {
            get {
                return ResourceManager.GetString("DeletePackageWarning", resourceCulture);
            }
        }
        
        internal static string DeleteSeveralPackagesWarning {
            get {
                return ResourceManager.GetString("DeleteSeveralPackagesWarning", resourceCulture);
            }
        }
        
        internal static string DeletingATag {
            get {
                return ResourceManager.GetString("DeletingATag", resourceCulture);
            }
        }
        
        internal static string DeletingATagFromTagsForm {
            get {
                return ResourceManager.GetString("DeletingATagFromTagsForm", resourceCulture);
            }
        }
        
        internal static string DidntAttachBecauseOfDuplicateName {
            get {
                return ResourceManager.GetString("DidntAttachBecauseOfDuplicateName", resourceCulture);
            }
        }
        
        internal static string DisplayedFile {
            get {
                return ResourceManager.GetString("DisplayedFile", resourceCulture);
            }
        }
        
        internal static string Displaying {
            get {
                return ResourceManager.GetString("Displaying", resourceCulture);
            }
        }
        
        internal static string DragDropEnabled {
            get {
                return ResourceManager.GetString("DragDropEnabled", resourceCulture);
            }
        }
        
        internal static string DuplicateFileError {
            get {
                return ResourceManager.GetString("DuplicateFileError", resourceCulture);
            }
        }
        
        internal static string EmailingProblem {
            get {
                return ResourceManager.GetString("EmailingProblem", resourceCulture);
            }
        }
        
        internal static string EmailSignature {
            get {
                return ResourceManager.GetString("EmailSignature", resourceCulture);
            }
        }
        
        internal static string EmailSubjectPrefix {
            get {
                return ResourceManager.GetString("EmailSubjectPrefix", resourceCulture);
            }
        }
        
        internal static string EmptyEmailOnFeedback {
            get {
                return ResourceManager.GetString("EmptyEmailOnFeedback", resourceCulture);
            }
        }
        
        internal static string EmptyFeedback {
            get {
                return ResourceManager.GetString("EmptyFeedback", resourceCulture);
            }
        }
        
        internal static string ErrorOnSavingData {
            get {
                return ResourceManager.GetString("ErrorOnSavingData", resourceCulture);
            }
        }
        
        internal static string ErrorSendingFeedback {
            get {
                return ResourceManager.GetString("ErrorSendingFeedback", resourceCulture);
            }
        }
        
        internal static string ExportPackageDirExists {
            get {
                return ResourceManager.GetString("ExportPackageDirExists", resourceCulture);
            }
        }
        
        internal static string ExportProblem {
            get {
                return ResourceManager.GetString("ExportProblem", resourceCulture);
            }
        }
        
        internal static string FileDoNotContainValid {
            get {
                return ResourceManager.GetString("FileDoNotContainValid", resourceCulture);
            }
        }
        
        internal static string FileIsOpen {
            get {
                return ResourceManager.GetString("FileIsOpen", resourceCulture);
            }
        }
        
        internal static string FileNameIsReserved {
            get {
                return ResourceManager.GetString("FileNameIsReserved", resourceCulture);
            }
        }
        
        internal static string FirstRunOpenPackageName {
            get {
                return ResourceManager.GetString("FirstRunOpenPackageName", resourceCulture);
            }
        }
        
        internal static string FirstUseAttach {
            get {
                return ResourceManager.GetString("FirstUseAttach", resourceCulture);
            }
        }
        
        internal static string FirstUseAttachHeader {
            get {
                return ResourceManager.GetString("FirstUseAttachHeader", resourceCulture);
            }
        }
        
        internal static string FirstUseExport {
            get {
                return ResourceManager.GetString("FirstUseExport", resourceCulture);
            }
        }
        
        internal static string FirstUseExportHeader {
            get {
                return ResourceManager.GetString("FirstUseExportHeader", resourceCulture);
            }
        }
        
        internal static string FirstUseLocate {
            get {
                return ResourceManager.GetString("FirstUseLocate", resourceCulture);
            }
        }
        
        internal static string FirstUseLocateHeader {
            get {
                return ResourceManager.GetString("FirstUseLocateHeader", resourceCulture);
            }
        }
        
        internal static string FirstUseOpen {
            get {
                return ResourceManager.GetString("FirstUseOpen", resourceCulture);
            }
        }
        
        internal static string FirstUseOpenHeader {
            get {
                return ResourceManager.GetString("FirstUseOpenHeader", resourceCulture);
            }
        }
        
        internal static string FirstUsePackage {
            get {
                return ResourceManager.GetString("FirstUsePackage", resourceCulture);
            }
        }
        
        internal static string FirstUsePackageHeader {
            get {
                return ResourceManager.GetString("FirstUsePackageHeader", resourceCulture);
            }
        }
        
        internal static string FirstUseScan {
            get {
                return ResourceManager.GetString("FirstUseScan", resourceCulture);
            }
        }
        
        internal static string FirstUseScanHeader {
            get {
                return ResourceManager.GetString("FirstUseScanHeader", resourceCulture);
            }
        }
        
        internal static string FirstUseSearch {
            get {
                return ResourceManager.GetString("FirstUseSearch", resourceCulture);
            }
        }
        
        internal static string FirstUseSearchHeader {
            get {
                return ResourceManager.GetString("FirstUseSearchHeader", resourceCulture);
            }
        }
        
        internal static string FirstUseSearchTab {
            get {
                return ResourceManager.GetString("FirstUseSearchTab", resourceCulture);
            }
        }
        
        internal static string FirstUseSearchTabHeader {
            get {
                return ResourceManager.GetString("FirstUseSearchTabHeader", resourceCulture);
            }
        }
        
        internal static string FirstUseSend {
            get {
                return ResourceManager.GetString("FirstUseSend", resourceCulture);
            }
        }
        
        internal static string FirstUseSendHeader {
            get {
                return ResourceManager.GetString("FirstUseSendHeader", resourceCulture);
            }
        }
        
        internal static string FirstUseTagPackage {
            get {
                return ResourceManager.GetString("FirstUseTagPackage", resourceCulture);
            }
        }
        
        internal static string FirstUseTagPackageHeader {
            get {
                return ResourceManager.GetString("FirstUseTagPackageHeader", resourceCulture);
            }
        }
        
        internal static string FirstUseTags {
            get {
                return ResourceManager.GetString("FirstUseTags", resourceCulture);
            }
        }
        
        internal static string FirstUseTagSearch {
            get {
                return ResourceManager.GetString("FirstUseTagSearch", resourceCulture);
            }
        }
        
        internal static string FirstUseTagSearchHeader {
            get {
                return ResourceManager.GetString("FirstUseTagSearchHeader", resourceCulture);
            }
        }
        
        internal static string FirstUseTagsHeader {
            get {
                return ResourceManager.GetString("FirstUseTagsHeader", resourceCulture);
            }
        }
        
        internal static string FitBest {
            get {
                return ResourceManager.GetString("FitBest", resourceCulture);
            }
        }
        
        internal static string FitHeight {
            get {
                return ResourceManager.GetString("FitHeight", resourceCulture);
            }
        }
        
        internal static string FitOriginal {
            get {
                return ResourceManager.GetString("FitOriginal", resourceCulture);
            }
        }
        
        internal static string FitWidth {
            get {
                return ResourceManager.GetString("FitWidth", resourceCulture);
            }
        }
        
        internal static string FullLicense {
            get {
                return ResourceManager.GetString("FullLicense", resourceCulture);
            }
        }
        
        internal static string HowToChange42TagsFolder {
            get {
                return ResourceManager.GetString("HowToChange42TagsFolder", resourceCulture);
            }
        }
        
        internal static string HowToChange42TagsFolderCaption {
            get {
                return ResourceManager.GetString("HowToChange42TagsFolderCaption", resourceCulture);
            }
        }
        
        internal static string ImportTitle {
            get {
                return ResourceManager.GetString("ImportTitle", resourceCulture);
            }
        }
        
        internal static string InitializeTwainErrHeader {
            get {
                return ResourceManager.GetString("InitializeTwainErrHeader", resourceCulture);
            }
        }
        
        internal static string InMiddleOfOperation42TagsFolderNotFound {
            get {
                return ResourceManager.GetString("InMiddleOfOperation42TagsFolderNotFound", resourceCulture);
            }
        }
        
        internal static string InvalidTagName {
            get {
                return ResourceManager.GetString("InvalidTagName", resourceCulture);
            }
        }
        
        internal static string JpegTiffWarning {
            get {
                return ResourceManager.GetString("JpegTiffWarning", resourceCulture);
            }
        }
        
        internal static string Matches {
            get {
                return ResourceManager.GetString("Matches", resourceCulture);
            }
        }
        
        internal static string MBError {
            get {
                return ResourceManager.GetString("MBError", resourceCulture);
            }
        }
        
        internal static string MBWarning {
            get {
                return ResourceManager.GetString("MBWarning", resourceCulture);
            }
        }
        
        internal static string NewPackageTitle {
            get {
                return ResourceManager.GetString("NewPackageTitle", resourceCulture);
            }
        }
        
        internal static string NewTagName {
            get {
                return ResourceManager.GetString("NewTagName", resourceCulture);
            }
        }
        
        internal static string NewTagNameCatpion {
            get {
                return ResourceManager.GetString("NewTagNameCatpion", resourceCulture);
            }
        }
        
        internal static string NewTagNamePrompt {
            get {
                return ResourceManager.GetString("NewTagNamePrompt", resourceCulture);
            }
        }
        
        internal static string NoExtention {
            get {
                return ResourceManager.GetString("NoExtention", resourceCulture);
            }
        }
        
        internal static string NoExternalAppAssociated {
            get {
                return ResourceManager.GetString("NoExternalAppAssociated", resourceCulture);
            }
        }
        
        internal static string NoLicense {
            get {
                return ResourceManager.GetString("NoLicense", resourceCulture);
            }
        }
        
        internal static string NoResults {
            get {
                return ResourceManager.GetString("NoResults", resourceCulture);
            }
        }
        
        internal static string NoResultsForDetails {
            get {
                return ResourceManager.GetString("NoResultsForDetails", resourceCulture);
            }
        }
        
        internal static string NoResultsForThumbs {
            get {
                return ResourceManager.GetString("NoResultsForThumbs", resourceCulture);
            }
        }
        
        internal static string NoSerialNumber {
            get {
                return ResourceManager.GetString("NoSerialNumber", resourceCulture);
            }
        }
        
        internal static string NoTwainScannersFound {
            get {
                return ResourceManager.GetString("NoTwainScannersFound", resourceCulture);
            }
        }
        
        internal static string OutlookAttachmentDropProblem {
            get {
                return ResourceManager.GetString("OutlookAttachmentDropProblem", resourceCulture);
            }
        }
        
        internal static string OutlookAttachmentDropProblemHeader {
            get {
                return ResourceManager.GetString("OutlookAttachmentDropProblemHeader", resourceCulture);
            }
        }
        
        internal static string OverwriteExistingFile {
            get {
                return ResourceManager.GetString("OverwriteExistingFile", resourceCulture);
            }
        }
        
        internal static string printOnlyOneFile {
            get {
                return ResourceManager.GetString("printOnlyOneFile", resourceCulture);
            }
        }
        
        internal static string ProblemsOpeningURL {
            get {
                return ResourceManager.GetString("ProblemsOpeningURL", resourceCulture);
            }
        }
        
        internal static string ProblemsOpenningURL2 {
            get {
                return ResourceManager.GetString("ProblemsOpenningURL2", resourceCulture);
            }
        }
        
        internal static string ProblemsRenaming {
            get {
                return ResourceManager.GetString("ProblemsRenaming", resourceCulture);
            }
        }
        
        internal static string RemovingItemOnUncheckAll {
            get {
                return ResourceManager.GetString("RemovingItemOnUncheckAll", resourceCulture);
            }
        }
        
        internal static string RenameSingleOnly {
            get {
                return ResourceManager.GetString("RenameSingleOnly", resourceCulture);
            }
        }
        
        internal static string RequestForNewFileName {
            get {
                return ResourceManager.GetString("RequestForNewFileName", resourceCulture);
            }
        }
        
        internal static string RestartCaption {
            get {
                return ResourceManager.GetString("RestartCaption", resourceCulture);
            }
        }
        
        internal static string Restartde {
            get {
                return ResourceManager.GetString("Restartde", resourceCulture);
            }
        }
        
        internal static string Restarten {
            get {
                return ResourceManager.GetString("Restarten", resourceCulture);
            }
        }
        
        internal static string Restartes {
            get {
                return ResourceManager.GetString("Restartes", resourceCulture);
            }
        }
        
        internal static string RestartFailed {
            get {
                return ResourceManager.GetString("RestartFailed", resourceCulture);
            }
        }
        
        internal static string Restartfr {
            get {
                return ResourceManager.GetString("Restartfr", resourceCulture);
            }
        }
        
        internal static string Restarthe {
            get {
                return ResourceManager.GetString("Restarthe", resourceCulture);
            }
        }
        
        internal static string SaveAsAttachment {
            get {
                return ResourceManager.GetString("SaveAsAttachment", resourceCulture);
            }
        }
        
        internal static string SavedAddedFiles {
            get {
                return ResourceManager.GetString("SavedAddedFiles", resourceCulture);
            }
        }
        
        internal static string SavedChangedTags {
            get {
                return ResourceManager.GetString("SavedChangedTags", resourceCulture);
            }
        }
        
        internal static string SavedCrop {
            get {
                return ResourceManager.GetString("SavedCrop", resourceCulture);
            }
        }
        
        internal static string SavedCropUndo {
            get {
                return ResourceManager.GetString("SavedCropUndo", resourceCulture);
            }
        }
        
        internal static string SavedDeletedFiles {
            get {
                return ResourceManager.GetString("SavedDeletedFiles", resourceCulture);
            }
        }
        
        internal static string SavedImportedFile {
            get {
                return ResourceManager.GetString("SavedImportedFile", resourceCulture);
            }
        }
        
        internal static string SavedNewPackage {
            get {
                return ResourceManager.GetString("SavedNewPackage", resourceCulture);
            }
        }
        
        internal static string SavedNewScan {
            get {
                return ResourceManager.GetString("SavedNewScan", resourceCulture);
            }
        }
        
        internal static string SavedPackageRenameNOT {
            get {
                return ResourceManager.GetString("SavedPackageRenameNOT", resourceCulture);
            }
        }
        
        internal static string SavedPageDelete {
            get {
                return ResourceManager.GetString("SavedPageDelete", resourceCulture);
            }
        }
        
        internal static string SavedPageReorder {
            get {
                return ResourceManager.GetString("SavedPageReorder", resourceCulture);
            }
        }
        
        internal static string SavedRenamedFiles {
            get {
                return ResourceManager.GetString("SavedRenamedFiles", resourceCulture);
            }
        }
        
        internal static string SavedRenamedPackage {
            get {
                return ResourceManager.GetString("SavedRenamedPackage", resourceCulture);
            }
        }
        
        internal static string SavedTagChangeNOT {
            get {
                return ResourceManager.GetString("SavedTagChangeNOT", resourceCulture);
            }
        }
        
        internal static string SavedXDegreesRotation {
            get {
                return ResourceManager.GetString("SavedXDegreesRotation", resourceCulture);
            }
        }
        
        internal static string SavePageReorder {
            get {
                return ResourceManager.GetString("SavePageReorder", resourceCulture);
            }
        }
        
        internal static string ServerCannotBeReached {
            get {
                return ResourceManager.GetString("ServerCannotBeReached", resourceCulture);
            }
        }
        
        internal static string SplitToPackagesEnterPrefix {
            get {
                return ResourceManager.GetString("SplitToPackagesEnterPrefix", resourceCulture);
            }
        }
        
        internal static string SplitToPackagesEnterPrefixHeader {
            get {
                return ResourceManager.GetString("SplitToPackagesEnterPrefixHeader", resourceCulture);
            }
        }
        
        internal static string SplitToPackagesSinglePageError {
            get {
                return ResourceManager.GetString("SplitToPackagesSinglePageError", resourceCulture);
            }
        }
        
        internal static string SplitToPackagesSuccessEnd {
            get {
                return ResourceManager.GetString("SplitToPackagesSuccessEnd", resourceCulture);
            }
        }
        
        internal static string SplitToPackagesWarning {
            get {
                return ResourceManager.GetString("SplitToPackagesWarning", resourceCulture);
            }
        }
        
        internal static string TagNameDisplayed {
            get {
                return ResourceManager.GetString("TagNameDisplayed", resourceCulture);
            }
        }
        
        internal static string TagNameExist {
            get {
                return ResourceManager.GetString("TagNameExist", resourceCulture);
            }
        }
        
        internal static string Thanks {
            get {
                return ResourceManager.GetString("Thanks", resourceCulture);
            }
        }
        
        internal static string TooManySections {
            get {
                return ResourceManager.GetString("TooManySections", resourceCulture);
            }
        }
        
        internal static string Trial {
            get {
                return ResourceManager.GetString("Trial", resourceCulture);
            }
        }
        
        internal static string TrialDaysLeft {
            get {
                return ResourceManager.GetString("TrialDaysLeft", resourceCulture);
            }
        }
        
        internal static string TrialEnded {
            get {
                return ResourceManager.GetString("TrialEnded", resourceCulture);
            }
        }
        
        internal static string UncheckingANewTag {
            get {
                return ResourceManager.GetString("UncheckingANewTag", resourceCulture);
            }
        }
        
        internal static string ViewerDisabledMultipleFileSelected {
            get {
                return ResourceManager.GetString("ViewerDisabledMultipleFileSelected", resourceCulture);
            }
        }
        
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        internal static string XmlTooNewForApplicationVersion {
            get {
                return ResourceManager.GetString("XmlTooNewForApplicationVersion", resourceCulture);
            }
        }
        
        internal static string XSelectedPackages {
            get {
                return ResourceManager.GetString("XSelectedPackages", resourceCulture);
            }
        }
        
        internal static string XXXFILE {
            get {
                return ResourceManager.GetString("XXXFILE", resourceCulture);
            }
        }
    }
}
