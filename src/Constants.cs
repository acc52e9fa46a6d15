/*
 * Holds the application's fixed names, file names, limits, zoom values and trial settings as
 * constants, along with per-instance paths and XML settings that are computed once.
 * ConstantsSignleton.Instance builds the single Constants object on its first read. The
 * constructor sets up the XML reader and writer settings first. It then resolves the data and
 * configuration root, reading an optional override file beside the executable with those reader
 * settings, derives the Data and Configuration paths from that root, and fills the static
 * TranslatedLanguages list. Static members such as GetApplicationTempFolder need no instance, but
 * TranslatedLanguages stays null until the first instance is built.
 */
using System;
using System.Xml;

namespace ScanNTagApplication
{
	/// <summary>
	/// Mixes compile-time constants, static fields and instance fields; ConstantsSignleton keeps
	/// one instance, so when all access goes through it the override file is read only once.
	/// </summary>
	class Constants
	{
		#region Constant members
		/// <summary>
		/// This is the folder holding the executable, not its full path; the dravaVex.xml override
		/// file is looked up here.
		/// </summary>
		static public readonly string ExePath = System.IO.Path.GetDirectoryName( System.Windows.Forms.Application.ExecutablePath );

		public const string EnglishApplicationName = "dravaVex";

		public const string XmlSuffix = "xml";
		public const string XmlTmpSuffix = "tmp";    // To help detection of corruptions in XML files

		public const string AnotherInstanceEventName = "dravaVex.AnotherInstance";
		public const string UninstallerEventName = "Close42Tags";

		public const string EmailAddressForExceptionReport = "support@dravavex.example";
		public const string AppTempFolderName = @"dravaVex Temp";
		public const string PackageTempFolderName = @"Package Temp";
		public const string SessionTempFolderName = @"Session Temp";
		public const string ExceptionXMLReportFileName = "ErrorReport.xml";
		public const string StartupLogFileName = "dravaVex_StartupLog.txt";
		public const string RotatedTempFileName = "Rotated";
		public const string SplitTempFileName = "Split";
		public const string HelpFileName = "dravaVex.chm";

		public const string ScannedTempFileName = "ScannedTemp.tif";
		public const string ClipboardTempFileName = "ClipboardTemp.tif";
		public const string DeletePageTempFileName = "LessPageTemp.tif";
		public const string SaveAsAttachTempFileName = "SaveAsAttachTemp.tif";
		public const string NewPageTempFileName = "NewPageTemp.tif";
		public const string ChangedPageTempFileName = "ChangePageTemp.tif";
		public const string JpegScannedTempFileName = "JPEGScannedTemp.jpg";
		public const string MergedTempFileName = "MergedTemp.tif";
		public const string ReorderPagesTempFileName = "ReorderPagesTemp.tif";
		public const string ScannedTiffFileName = "STScanned.tif";
		public const string ClipboardScannedTiffFileName = "Clipboard.tif";
		public const string ConfigurationFolderName = "Configuration";
		public const string DataFolderName = "Data";
		public const string _dravaVexXmlName = "dravaVex";
		public const string GeneralXmlName = "General";
		public const string TagsXmlName = "Tags";
		public const string PackagesXmlName = "Packages";
		public const string ConfigurationXmlName = "Configuration";
		public const string FinishedFileName = "Finished";
		public const string ContFolderName = "Cont";
		public const string PackageFilePrefix = "Pkg";
		public const string CollectionFilePrefix = "COL";
		public const string NotTaggedTag = "Not Tagged";
		public const string PdfSuffix = "pdf";
		public const string WindowsExplorerExeName = "explorer.exe";
        public const string EmailAttachmentsTempFolderName = "EmailAttachments";

		/// <summary>
		/// Day comes first, so day 5 of month 3 writes as "05/" then "03/" then the four-digit
		/// year; in a custom format "/" is the culture's date separator, which is "/" under
		/// InvariantCulture.
		/// </summary>
		public const string XMLDateFormat = @"dd/MM/yyyy";
		/// <summary>
		/// HH is the 24-hour clock, so 2:07:09 in the afternoon writes as 14:07:09.
		/// </summary>
		public const string XMLDateTimeFormat = @"dd/MM/yyyy HH:mm:ss";

		public const int NotTaggedID = 0;

		public const int MaxPackagesForDeleteWithoutWarning = 5;
		public const int MaxYearsSupport = 400;
        public const int StartYearSupport = 1900;
		public const int MaxNumberOfFilesPerFolder = 100;

		public const int MonthsInYear = 12;
		public const int BytesInKilobyte = 1024;

		public const int SerialLength = 20;
		public const string DOIHeader = "37";
		public const string DOLSHeader = "4E";

        public const string ActivationURI = "http://www.dravavex.example/app_comm/activation.php";
	    
		public const string CheckUpdatedURI = "http://www.dravavex.example/app_comm/check_updates.php";
		
		public const string SendFeedbackURI = "http://www.dravavex.example/app_comm/feedback.php";
		public const string DownloadSetupExeURI = "http://www.dravavex.example/Download/dravaVexSetup.exe";
		public const string MozyURI = "http://www.mozy.com/?ref=REFERRAL_ID&kbid=KB_ID&m=4&i=75";

		public const string WatchVideoURIWelcome  = "http://www.dravavex.example/video.php?g=welcomesho";
		public const string WatchVideoURIPanel  = "http://www.dravavex.example/video.php?g=panelshow";
		public const string WatchVideoURIHelp  = "http://www.dravavex.example/video.php?g=helpshow";

		public const string OrderURI = "https://www.dravavex.example/order.htm";
		public const string MainSiteURI = "http://www.dravavex.example";
		public const string GetSatisfactionURI = "http://getsatisfaction.com/dravavex/products/dravavex_dravavex";
		public const string FAQURI = "http://www.dravavex.example/faq.htm";
        public const string InstallationDoneURI = "http://www.dravaVex.example/installation_done.htm";

		// Trial constants part
		public const int MaximumTrialDays = 30;
		/// <summary>
		/// Counted back from a 30-day trial, warnings 15 and 9 days before the end fall on days 15
		/// and 21.
		/// </summary>
		public const int FirstWarningBeforeTrialEnds = 15;
		public const int SecondWarningBeforeTrialEnds = 9;
		public const int StartShowingBuyNowButtonBeforeTrialEnds = 15;
		public const int ShowBuyFormAfterInputs = 20;
		public const int ShowFeedbackFormAfterInputs = 30;
		/// <summary>
		/// 3000 ms is three seconds.
		/// </summary>
		public const int ShowBuyNowPeriod = 3000; // In miliseconds

		// Update part
		public const int AutoCheckUpdateFrequencyInDays = 1;
	    
		// Packages limitation
		public const int MediumUserInstalledPackages = 10;

		// Update part
		public const int MaxSecondsToWaitCheckUpdatesThread = 30;
		/// <summary>
		/// Same value as MediumUserInstalledPackages, 10.
		/// </summary>
		public const int MaximumInstalledPackages = 10; 
		/// <summary>
		/// Currently equal to FirstCollectionConfigurationVersion, both 3.
		/// </summary>
		public const int ConfigurationVersion = 3;
		public const int FirstCollectionConfigurationVersion = 3;
        public const int NumberOfHistoryFilters = 10;
		
		public const int MaxNameLength = 243;

		/// <summary>
		/// Real zoom factors run from 10% to 200%.
		/// </summary>
		public const double MinimalZoom = 0.1;
		public const double MaximalZoom = 2.0;
		public const double ZoomInStep = 0.25;
		public const double ZoomOutStep = 0.19999999999999996;

		/// <summary>
		/// The named zoom modes are negative, so none of them can be mistaken for a real factor in
		/// the MinimalZoom..MaximalZoom range, and each mode has its own value.
		/// </summary>
		public const double ZoomInvalid = -1.0;
		public const double ZoomFitWidth = -2.0;
		public const double ZoomFitHeight = -3.0;
		public const double ZoomBestFit = -4.0;
		public const double ZoomOriginal = -5.0;

		public const int MaxThumbnailsPerPage = 50;

		public const int ReorderPagesStartMaximized = 16;
	    
		public const int ConfigurationCheckSaveFrequency = 60000;
	    
		public const int TagsInitialCapacity = 50;
		public const int PackagesMinimalCapacity = 1000;
		public const int PackagesMinimalCapacityDelta = 50;
		public const int FilesMinimalCapacity = 1000;
		public const int FilesMinimalCapacityDelta = 50;

		public const int SearchResultInitialCapacity = 2048;

		/// <summary>
		/// Carriage return, the character a WinForms key-press event reports for the Enter key.
		/// </summary>
		public const char EnterKey = '\r';
		
		public const int ScanDefaultDPI = 150;

		/// <summary>
		/// One shared case-insensitive comparer instance.
		/// </summary>
		public static InsenstiveStringComparer insenstiveStringComparer = new InsenstiveStringComparer();

		/// <summary>
		/// Static, yet assigned by the instance constructor: it is null until the first Constants
		/// object exists and is replaced by a new list each time one is constructed.
		/// </summary>
		public static System.Collections.Generic.List<string> TranslatedLanguages;

		/// <summary>
		/// These are instance fields, so two code paths share a lock only if they use the same
		/// Constants object, such as the one from ConstantsSignleton.
		/// </summary>
		public object checkUpdatesLock = new object();
		public object explorerCopyFilesLock = new object();

		/// <summary>
		/// An empty culture name gives the invariant culture.
		/// </summary>
		public static System.Globalization.CultureInfo InvariantCulture = new System.Globalization.CultureInfo( "" );
		public static readonly string DefaultStartupCulture = Utilities.GetDefaultStartupCulture();
		/// <summary>
		/// DateTime's default value, equal to DateTime.MinValue.
		/// </summary>
		public static DateTime NullDateTime = new DateTime();

		public const int RestartTimeout = 10000;

		public const int MinThumbnailSize = 60;
		public const int MaxThumbnailSize = 250;

		public const int ScanTabIdx = 0;
		public const int SearchTabIdx = 1;

		public const int MaxNumOfSections = 10;

		public const int MaxCompletions = 30;

		public const string Elipses = "...";

		/// <summary>
		/// GetTempPath already ends in a backslash, so this yields "&lt;temp&gt;\dravaVex
		/// Temp\Package Temp" or "...\Session Temp". The folder is not created here.
		/// </summary>
		static public string GetApplicationTempFolder( bool isPackageTemp )
		{
			string tempFolder;

			if( isPackageTemp )
				tempFolder = System.IO.Path.GetTempPath() + AppTempFolderName + @"\" + PackageTempFolderName;
			else
				tempFolder = System.IO.Path.GetTempPath() + AppTempFolderName + @"\" + SessionTempFolderName;

			return tempFolder;
		}
		#endregion

		#region Class members
		/// <summary>
		/// Without dravaVex.xml next to the executable, the root is "&lt;My
		/// Documents&gt;\dravaVex". If the file exists, the root comes from the "path" attribute of
		/// its first DataAndConfigurationRoot element. It is null when that element or attribute is
		/// absent.
		/// </summary>
		private string GetDataAndConfigurationRoot()
		{
			// MyDocumentsPath is an instance field initializer, which runs before the constructor
			// body, so it is already set when the constructor calls this method.
			string path = MyDocumentsPath + @"\dravaVex";

			// ExePath is the folder, not the executable, so this names the override file beside
			// it.
			string xmlPath = ExePath + @"\dravaVex.xml";
			if( !System.IO.File.Exists( xmlPath ) )
				return path; // Default path

			// Relies on DefaultXmlReaderSettings, which the constructor assigns before calling
			// this method; whitespace and comments are skipped.
			System.Xml.XmlReader reader = XmlReader.Create( xmlPath, DefaultXmlReaderSettings );
			try
			{
				reader.ReadToDescendant( "DataAndConfigurationRoot" );
				path = reader[ "path" ];
			}
			finally
			{
				// The file is closed even if parsing throws, but the exception still propagates,
				// so a malformed override file makes the constructor fail.
				reader.Close();
			}
			return path;
		}
		#endregion

		#region Public members
		public string DataAndConfigurationRoot = null;

		/// <summary>
		/// If DataAndConfigurationRoot is null, string concatenation treats it as empty, giving
		/// "\Data" and "\Configuration".
		/// </summary>
		public string DataPath = null;
		public string ConfigurationPath = null;
		/// <summary>
		/// GetEnvironmentVariable returns null if SystemRoot is not set.
		/// </summary>
		public string WindowsPath = System.Environment.GetEnvironmentVariable( "SystemRoot" );
		/// <summary>
		/// Personal is the user's My Documents folder.
		/// </summary>
		public string MyDocumentsPath = System.Environment.GetFolderPath( System.Environment.SpecialFolder.Personal );

		/// <summary>
		/// readonly fixes only the reference, which the constructor may still assign; the settings
		/// object itself stays mutable.
		/// </summary>
		public readonly XmlReaderSettings DefaultXmlReaderSettings = null;
		public readonly XmlWriterSettings DefaultXmlWriterSettings = null;

		public enum ScanTabState { NewPackage, ExistingPackage };

		/// <summary>
		/// Must be called again whenever DataAndConfigurationRoot changes. For example, a root of
		/// "D:\dravaVex" gives "D:\dravaVex\Data" and "D:\dravaVex\Configuration".
		/// </summary>
		public void SetDataAndConfigurationPaths()
		{
			DataPath = DataAndConfigurationRoot + @"\" + @"Data";
			ConfigurationPath = DataAndConfigurationRoot + @"\" + @"Configuration";
		}
		#endregion

		/// <summary>
		/// Order matters: the XML settings must exist before GetDataAndConfigurationRoot reads the
		/// override file, and the root must be set before SetDataAndConfigurationPaths derives the
		/// two paths from it.
		/// </summary>
		public Constants()
		{
			DefaultXmlReaderSettings = new XmlReaderSettings();
			DefaultXmlReaderSettings.IgnoreWhitespace = true;
			DefaultXmlReaderSettings.IgnoreComments = true;

			DefaultXmlWriterSettings = new XmlWriterSettings();
			DefaultXmlWriterSettings.Indent = true;
			DefaultXmlWriterSettings.IndentChars = "   ";

			DataAndConfigurationRoot = GetDataAndConfigurationRoot();
			SetDataAndConfigurationPaths();

			// Initialize the array of translated languages
			TranslatedLanguages = new System.Collections.Generic.List<string>();
			TranslatedLanguages.Add( "en" );
			TranslatedLanguages.Add( "de" );
			TranslatedLanguages.Add( "fr" );
			TranslatedLanguages.Add( "es" );
			TranslatedLanguages.Add( "he" );
		}
	}
	
	/// <summary>
	/// Creates the Constants object lazily on the first read of Instance and returns that same
	/// object on every later read.
	/// </summary>
	static class ConstantsSignleton
	{
		private static Constants constants = null;

		public static Constants Instance
		{
			get
			{
				// If the constructor throws, for example on a malformed override file, constants
				// stays null and the next read tries again.
				if( constants == null )
				{
					constants = new Constants();
				}
				return constants;
			}
		}
	}
}
