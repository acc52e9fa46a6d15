/*
 * Static helpers shared across the application: picking UI and tag languages and mirroring message
 * boxes for right-to-left cultures, deleting files and formatting sizes, reading machine
 * identifiers, a hex and SHA-1 signature scheme, an HTTP update check, and editing multi-page TIFF
 * files. The TIFF helpers rewrite whole files. Each reads the source into a TiffFile, builds a new
 * page list and saves it under a fixed name in the package temp folder, then copies or moves the
 * result over the original. Two calls of the same helper therefore cannot overlap.
 * InitAvailableTagsLanguages must run before the tag-language helpers, and several helpers read
 * their settings from OperationsMgrSingleton.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Windows.Forms;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging.Codec.Tiff;
using Atalasoft.Imaging.Codec.Pdf;
using Atalasoft.Imaging.ImageProcessing;
using Atalasoft.Imaging.ImageProcessing.Transforms;
using System.Drawing;
using System.Net;
using Microsoft.VisualBasic.FileIO;
using System.Management;
using System.Security.Cryptography;
using System.Web;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;



namespace ScanNTagApplication
{
    class Utilities
    {
        /// <summary>
        /// A SHA-1 digest, as GetSignature returns, is 20 bytes long, and BinaryDateLength matches
        /// the four-byte date layout decoded below.
        /// </summary>
        public const int SignatureLength = 20;
        public const int BinaryDateLength = 4;
        public const int PackagesCountLength = 4;
        public const int EncryptedDateLength = 28;

        /// <summary>
        /// Maps a two-letter culture code to the English language name that is searched for inside
        /// input-language names. InitAvailableTagsLanguages fills it once and the tag-language
        /// helpers read it. English has no entry because it is the fallback.
        /// </summary>
        public static Dictionary<string, string> availableNonEnglishTagsLanguages = new Dictionary<string, string>();
        /// <summary>
        /// Prevents a second fill, which would throw on the duplicate keys passed to
        /// Dictionary.Add.
        /// </summary>
        private static bool initedAvailableNonEnglishTagsLanguages = false;

        #region static

        /// <summary>
        /// Looks up a localized string by its resource key through the resource manager singleton.
        /// </summary>
        public static string GRN(string name)
        {
            return ResourceMgrSingleton.Instance.GetString(name);
        }

        /// <summary>
        /// Shows a text-only OK box with an empty caption, mirrored when the UI culture is
        /// right-to-left.
        /// </summary>
        public static void ShowRtlMessageBox(string text)
        {
            MessageBox.Show(text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1,
                                 AddMessageBoxRtlOptions(0));
        }
        
        /// <summary>
        /// For left-to-right UI cultures mbo comes back unchanged. Otherwise RtlReading and
        /// RightAlign are added to it, so callers can pass 0 or their own options and keep them.
        /// </summary>
        public static System.Windows.Forms.MessageBoxOptions AddMessageBoxRtlOptions(System.Windows.Forms.MessageBoxOptions mbo)
        {
            // adding right to left alignment and reading order options for RTL languages
            if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                // The flags are combined as ints and cast back to the options type.
                int rtlOptions = (int)mbo | (int)System.Windows.Forms.MessageBoxOptions.RtlReading |
                    (int)System.Windows.Forms.MessageBoxOptions.RightAlign;
                return (MessageBoxOptions)rtlOptions;
            }
            else
                return mbo;
        }

        // converts a received entire command line into a string which can be processed normally
        public static string GetLine(string[] myParams)
        {
            // Every argument is followed by one space, so the result keeps a trailing space. For {
            // "a", "b" } it is "a b ", and an empty array gives an empty string.
            string args = "";
            foreach (string s in myParams)
            {
                args += s + " ";
            }

            return args;
        }

        // sends a query to windows for installed keyboard languages
        public static List<string> GetInstalledLanguages()
        {
            // Collects the English culture name of every installed keyboard input language, in the
            // order Windows reports them.
            List<string> rv = new List<string>();

            foreach (InputLanguage il in InputLanguage.InstalledInputLanguages)
            {
                rv.Add(il.Culture.EnglishName);
            }

            return rv;
        }

        // converts an input language to its culture in the application
        public static string UIInputLanguageToCulture(string inputLanguage)
        {
            // Matching is by substring of the English name, so regional names such as "German
            // (Switzerland)" still map to "de". The checks run in the order shown and the first
            // hit wins, and an unsupported language gives an empty string.
            if (inputLanguage.IndexOf("German") >= 0)
                return "de";
            if (inputLanguage.IndexOf("Spanish") >= 0)
                return "es";
            if (inputLanguage.IndexOf("French") >= 0)
                return "fr";
            if (inputLanguage.IndexOf("English") >= 0)
                return "en";

            return String.Empty;
        }

        // converts an input language to its culture in the application
        public static string TagsInputLanguageToCulture(string inputLanguage)
        {
            // Returns the code of the first entry, in dictionary enumeration order, whose language
            // name occurs in inputLanguage. It returns an empty string when nothing matches, and
            // also when the table has not been filled.
            foreach (KeyValuePair<string, string> lang in availableNonEnglishTagsLanguages)
                if (inputLanguage.IndexOf(lang.Value) >= 0)
                    return lang.Key;

            return String.Empty;
        }

        // determines startup language by windows default input language
        // returns English if impossible to determine
        public static string GetDefaultStartupCulture()
        {
            string rv;

            // The default input language is tried first, then each installed language in order,
            // and the first one that maps to a supported UI culture wins. If none maps, rv stays
            // empty and the method falls back to "en".
            rv = UIInputLanguageToCulture(InputLanguage.DefaultInputLanguage.Culture.EnglishName);
            if (rv != String.Empty)
                return rv;
            else
            {
                List<string> installedLanguages = GetInstalledLanguages();
                foreach (string il in installedLanguages)
                {
                    rv = UIInputLanguageToCulture(il);
                    if (rv != String.Empty)
                        break;
                }
            }
            if (rv != String.Empty)
                return rv;
            else
                return "en";
        }

        public static void InitAvailableTagsLanguages()
        {
            if (initedAvailableNonEnglishTagsLanguages)
                return;

            // Only these six non-English tag languages are offered. Lookup is by substring, so
            // each name must appear in the English culture names Windows reports.
            availableNonEnglishTagsLanguages.Add("he", "Hebrew");
            availableNonEnglishTagsLanguages.Add("es", "Spanish");
            availableNonEnglishTagsLanguages.Add("de", "German");
            availableNonEnglishTagsLanguages.Add("fr", "French");
            availableNonEnglishTagsLanguages.Add("no", "Norwegian");
            availableNonEnglishTagsLanguages.Add("da", "Danish");

            initedAvailableNonEnglishTagsLanguages = true;
        }

        // determines startup language by windows default input language
        // returns English if impossible to determine
        public static string GetDefaultTagsLanguage()
        {
            // Requires InitAvailableTagsLanguages to have run, and throws instead of scanning an
            // empty table.
            if (!initedAvailableNonEnglishTagsLanguages)
                throw new Exception("Didn't init availableNonEnglishTagsLanguages before using it");
            List<string> installedLanguages = GetInstalledLanguages();
            string ilCulture;
            // Unlike the UI culture, the default input language gets no priority here: installed
            // languages are scanned in order and the first with a tag culture wins. An unmatched
            // language yields an empty string, which ContainsKey rejects.
            foreach (string il in installedLanguages)
            {
                ilCulture = TagsInputLanguageToCulture(il);
                if (availableNonEnglishTagsLanguages.ContainsKey(ilCulture))
                    return ilCulture;
            }
            return "en";
        }
        #endregion

        #region file management commands

        private static void Recycle(string filePath)
        {
            // Sends the file to the Recycle Bin through the Visual Basic file system API. Only
            // error dialogs are shown, so no confirmation prompt appears.
            FileSystem.DeleteFile(filePath, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
        }

        public static void DeleteIfExists(string filePath, bool recycle)
        {
            // Does nothing when the file is missing. Otherwise recycle chooses between the Recycle
            // Bin and permanent deletion.
            if (File.Exists(filePath))
            {
                if (recycle)
                    Recycle(filePath);
                else
                    File.Delete(filePath);
            }
        }

        public static string FileSizeFormat(double size)
        {
            // Formats size with group separators and no decimals and appends " KB", so the caller
            // must pass kilobytes. A new NumberFormatInfo is culture-invariant, so the separator
            // is always a comma; for example, 1536.6 gives "1,537 KB".
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.NumberDecimalDigits = 0;

            return string.Format("{0} KB", size.ToString("N", nfi));
        }


        #endregion

        #region license related Utils funcs

        //IfNull(BinaryDate, 'No Value');
        public static string IfNullGetDefault(string input, string defaultOutput)
        {
            // Returns defaultOutput only for null; an empty string is passed through unchanged.
            if (input == null)
                return defaultOutput;
            else
                return input;
        }

        public static string GetVolumeSerial(string strDriveLetter)
        {
            // Converts the letter to upper case and falls back to drive C for null,
            // multi-character or non-letter input. For example, "d" becomes "D", while "D:"
            // becomes "C".
            strDriveLetter = strDriveLetter == null ? null : strDriveLetter.ToUpper();
            if (strDriveLetter == null || strDriveLetter.Length != 1
                || strDriveLetter[0] < 'A' || strDriveLetter[0] > 'Z')
                strDriveLetter = "C";

            // Binds to the Win32_LogicalDisk instance for that drive, and Get loads its properties
            // before the serial number is read.
            ManagementObject disk = new
               ManagementObject("win32_logicaldisk.deviceid=\"" +
               strDriveLetter + ":\"");
            disk.Get();

            return disk["VolumeSerialNumber"].ToString();
        }
        public static string GetMACAddress()
        {
            //create out management class object using the
            //Win32_NetworkAdapterConfiguration class to get the attributes
            //of the network adapter
            ManagementClass mgmt = new ManagementClass("Win32_NetworkAdapterConfiguration");
            //create our ManagementObjectCollection to get the attributes with
            ManagementObjectCollection adapterCollection = mgmt.GetInstances();
            // Stays empty when no adapter is IP-enabled, and in that case an empty string is
            // returned.
            string MAC = string.Empty;

            //loop through all the objects we find
            foreach (ManagementObject adapter in adapterCollection)
            {
                if (MAC == string.Empty) // get only the first netcard MAC address
                {
                    // The first IP-enabled adapter supplies the address. The later adapters are
                    // still enumerated so that each one gets disposed.
                    if ((bool)adapter["IPEnabled"] == true)
                        MAC = adapter["MacAddress"].ToString();
                }
                adapter.Dispose();
            }
            MAC = MAC.Replace(":",""); //remove the ":" from the address
            return MAC;
        }

        public static string GetCPUId()
        {
            // Returns the ProcessorId of the first processor that WMI lists, or an empty string if
            // it lists none.
            string sId = string.Empty;
            string cpuInfo = string.Empty;

            ManagementClass managClass = new ManagementClass("Win32_Processor");
            ManagementObjectCollection managCollec = managClass.GetInstances();

            foreach (ManagementObject managObj in managCollec)
            {
                if (sId == string.Empty)
                {
                    sId = managObj.Properties["ProcessorId"].Value.ToString();
                }
            }
            return sId;
        }

        /// <summary>
        /// In binary representation the date takes 4 bytes, as following
        /// +-------+-------+-------+=======+
        /// | Year (2 bytes)| Month |  Day  |
        /// +-------+-------+-------+=======+
        /// </summary>
        public static DateTime ConverBinaryDateTimeToDateTime(string hexDateTime)
        {
            // Expects exactly eight hex digits: four for the year and two each for the month and
            // day. The year is the high byte times 256 plus the low byte, so the digits "0123"
            // give 1*256+35 = 291. Non-hex digits make byte.Parse throw, and an invalid month or
            // day makes the DateTime constructor throw.
            if (hexDateTime.Length != 8)
                throw new Exception("ConverBinaryDateTimeToDateTime - problematic binary date!");
            byte[] bytes = HexStringToBytes(hexDateTime);
            int year = (bytes[0] << 8) + bytes[1];
            byte month = bytes[2];
            byte day = bytes[3];
            return new DateTime(year, month, day);
        }
       public static string ConverDateTimeToBinaryDateTime(DateTime dateToConvert)
        {
            int year = dateToConvert.Year;
            int month = dateToConvert.Month;
            int day = dateToConvert.Day;
            // This is the inverse of the decoder. X4 and X2 produce zero-padded upper-case hex, so
            // a year of 291 becomes "0123" and month 5 becomes "05". DateTime years never exceed
            // 0xFFFF, so the result is always eight characters long.
            string hexDateTime = year.ToString("X4") + month.ToString("X2") + day.ToString("X2");
            return hexDateTime;
        }
        public static byte[] GetSignature(byte[] message)
        {
            // Hashes the message bytes followed by 21 more bytes taken from a fixed hex key
            // string. The result is a 20-byte SHA-1 digest, which matches SignatureLength.
            SHA1 sha1Hash = new SHA1Managed();
            string magicKey = "0000000000000000000000000000000000000000000000000000000000000000";
            // The message is turned into hex so the key can be appended as text. Substring(6, 42)
            // takes 42 hex characters, or 21 bytes, and the combined text is decoded back into
            // bytes before hashing.
            string completeMessage = BytesToHexString(message) + magicKey.Substring(6, 42);

            byte[] hash = sha1Hash.ComputeHash(Utilities.HexStringToBytes(completeMessage));

            return hash;
        }
        public static string BytesToHexString(byte[] messageBytes)
        {
            StringBuilder sb = new StringBuilder();
            // Writes two upper-case hex digits per byte, so { 0x0A, 0xFF } gives "0AFF", and an
            // empty array gives an empty string.
            for (int i = 0; i < messageBytes.Length; i++)
            {
                sb.Append(messageBytes[i].ToString("X2"));
            }
            return sb.ToString();
        }
        public static byte[] HexStringToBytes(string hexMessage)
        {
            // Reads two characters per byte, and an odd trailing character is ignored, so "ABC"
            // gives the single byte 0xAB. Lower-case digits parse as well, and a non-hex pair
            // makes byte.Parse throw FormatException.
            byte[] returnedBytes = new byte[hexMessage.Length / 2];
            for (int i = 0; i < hexMessage.Length / 2; i++)
            {
                returnedBytes[i] = byte.Parse(hexMessage.Substring(i * 2, 2),
               System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            return returnedBytes;
        }

        public static string GetSignatureHexString(string hexMessage)
        {
            // Empty and odd-length input are rejected up front, because HexStringToBytes would
            // otherwise drop a final lone digit.
            if (hexMessage.Length == 0)
                throw new Exception("GetSignatureHexString cannot receive empty string");
            if (hexMessage.Length % 2 != 0)
                throw new Exception("GetSignatureHexString cannot receive odd length string");

            byte[] decodedMessage = Utilities.HexStringToBytes(hexMessage);

            byte[] signature = Utilities.GetSignature(decodedMessage);

            // The result is the 40-character upper-case hex form of the 20-byte digest.
            return Utilities.BytesToHexString(signature);
        }

        #endregion

        #region server communication related utils funcs

        public static void CheckForUpdates(byte[] receiveBuff, ref int returnedBytes)
        {
            // The server reply goes into receiveBuff and its length into returnedBytes. Any
            // failure, from building the query to reading the response, leaves returnedBytes at 0,
            // so callers see no reply. A reply longer than the buffer is cut at the buffer size.
            returnedBytes = 0;
            try
            {
                int ValidPackagesCount = OperationsMgrSingleton.Instance.Packages.GetValidPackagesCount();
                //Main server URL
                DateTime utcInstallationDateTime = OperationsMgrSingleton.Instance.Configuration.UTCInstallationDateTime;
                // The date parameters use the invariant culture so their separators don't depend
                // on the user's locale. Spaces are replaced with %20 by hand because these values
                // are not URL-encoded. The UTC value is written year-first and the local value
                // day-first.
                string utcInstallationDateTimeParam = utcInstallationDateTime.ToString("yyyy/MM/dd HH:mm:ss", Constants.InvariantCulture);
                utcInstallationDateTimeParam = utcInstallationDateTimeParam.Replace(" ", "%20");
                DateTime InstallationDateTimeLocal = OperationsMgrSingleton.Instance.Configuration.InstallationDateTime;
                string InstallationDateTimeLocalParam = InstallationDateTimeLocal.ToString("dd/MM/yyyy HH:mm:ss", Constants.InvariantCulture);
                InstallationDateTimeLocalParam = InstallationDateTimeLocalParam.Replace(" ", "%20");

                string url = "http://updates.example/app_comm/check_updates.php?ver=" + Application.ProductVersion;
                // The server only learns whether more than ten valid packages exist, sent as p=1
                // or p=0.
                if (ValidPackagesCount > 10)
                    url += "&p=1";
                else
                    url += "&p=0";

                url += "&installDT=" + utcInstallationDateTimeParam;
                url += "&installDTLocal=" + InstallationDateTimeLocalParam;
                // lic=1 is sent only for a full license.
                if (OperationsMgrSingleton.Instance.Packages.InstallationInfo.LicenseType == InstallationInfo.LicenseTypes.FullLicense)
                    url += "&lic=1";
                else
                    url += "&lic=0";

                // Referrer, keywords and ad id are sent only when a referrer was recorded, and
                // only the two text fields are URL-encoded.
                if (OperationsMgrSingleton.Instance.Configuration.ReachInfo.URLReferrer != string.Empty)
                {
                    url += "&urlref=" + HttpUtility.UrlEncode(OperationsMgrSingleton.Instance.Configuration.ReachInfo.URLReferrer) +
                        "&googk=" + HttpUtility.UrlEncode(OperationsMgrSingleton.Instance.Configuration.ReachInfo.googleKeywords) +
                        "&adid=" + OperationsMgrSingleton.Instance.Configuration.ReachInfo.adID.ToString();
                }

                // If a fixed marker file exists on drive C, dev=1 is added to the query.
                bool IsDeveloper = File.Exists("C:\\42developer81.pks");
                if (IsDeveloper)
                    url += "&dev=1";
                WebRequest req = WebRequest.Create(url);
                using (WebResponse response = req.GetResponse())
                {
                    Stream responseStream = response.GetResponseStream();
                    BinaryReader readStream = new BinaryReader(responseStream, System.Text.Encoding.ASCII);

                    // Reads into the space left in the buffer, starting at offset returnedBytes,
                    // until the stream ends or the buffer is full. With a 100-byte buffer and a
                    // first chunk of 60 bytes, the second read asks for at most 40, and the loop
                    // stops at 100.
                    int bytesRead = 0;
                    while ((bytesRead = readStream.Read(receiveBuff, returnedBytes,
                        receiveBuff.Length - returnedBytes)) > 0)
                    {
                        returnedBytes = returnedBytes + bytesRead;
                        if (returnedBytes == receiveBuff.Length)
                            break;
                    }
                
                    readStream.Close();
                    responseStream.Close();
                }
            }
            catch (Exception)
            {
                // Every exception is swallowed, and any bytes already counted are discarded, so
                // the caller gets either a complete reply or nothing.
                returnedBytes = 0;
            }
        }


        #endregion

        #region image files manipulation commands
        // gets a list of paths of TIFF files, combined them into single TIFF file
        public static bool MergeTiffFiles(List<string> files, string outFile)
        {
            // Returns true whenever it finishes; a problem opening or reading a source surfaces as
            // an exception.
            bool rv = true;

            // delete the destination file
            DeleteIfExists(outFile, false);

            // loop through the source file names adding them to the destinatino file
            TiffFile outTiff = new TiffFile();
            // Source streams are collected here and disposed only in the finally, after Save, so
            // every source stays open while the merged file is written. Pages keep the order of
            // the file list and, within each file, their original order.
            List<Stream> streams = new List<Stream>(files.Count);
            try
            {
                foreach (string srcFile in files)
                {
                    TiffFile srcTiff = new TiffFile();
                    Stream st=new FileStream(srcFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                    streams.Add(st);
                    srcTiff.Read(st);
                    foreach (TiffDirectory dir in srcTiff.Images)
                        outTiff.Images.Add(dir);
                }

                outTiff.Save(outFile);
            }
            finally
            {
                foreach (Stream st in streams)
                    st.Dispose();
            }

            streams.Clear();
            
            return rv;
        }

        // makes sure the temp directory is empty, if it isn't - goes over all files and deletes them
        public static void EnsureEmptyTempDirectories()
        {
            // Handles both temp folders, the package folder (true) and the other (false). An
            // existing folder has its files deleted and a missing one is created.
            if (Directory.Exists(Constants.GetApplicationTempFolder(true)))
                DeleteAllTempFiles(true);
            else
                Directory.CreateDirectory(Constants.GetApplicationTempFolder(true));

            if (Directory.Exists(Constants.GetApplicationTempFolder(false)))
                DeleteAllTempFiles(false);
            else
                Directory.CreateDirectory(Constants.GetApplicationTempFolder(false));
        }
        public static void DeleteAllTempFiles(bool isPackageTemp)
        {
            // Deletes only top-level files and leaves subfolders alone. A file still held open
            // elsewhere makes File.Delete throw, which stops the loop.
            if (Directory.Exists(Constants.GetApplicationTempFolder(isPackageTemp)))
            {
                string[] tempFiles = Directory.GetFiles(Constants.GetApplicationTempFolder(isPackageTemp));
                foreach (string file in tempFiles)
                {
                    File.Delete(file);
                }
            }
        }


        // deletes the requested pages from this TIFF file
        public static int DeleteTiffPages(string filePath, List<int> pages)
        {
            int rv = 0;
            // Returns the number of pages kept. The kept pages are written to a temp file, and the
            // source stream is closed in the finally. Only after that is the original deleted and
            // replaced by the temp file, because the open read stream blocks deleting it.
            string tempFilePathOut = Constants.GetApplicationTempFolder(true) + "\\LessPageTemp.tif";
            DeleteIfExists(tempFilePathOut, false);
            TiffFile sorceFile = new TiffFile();
            TiffFile destFile = new TiffFile();
            // open source file
            Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                sorceFile.Read(stream);

                // Page numbers are zero-based, and indexes outside the file have no effect. For a
                // five-page file and pages {1, 3}, pages 0, 2 and 4 are kept and 3 is returned.
                for (int i = 0; i < sorceFile.Images.Count; i++)
                {
                    if (pages.IndexOf(i) == -1)
                    {
                        destFile.Images.Add(sorceFile.Images[i]);
                        rv++;
                    }
                }

                destFile.Save(tempFilePathOut);
            }
            finally
            {
                stream.Dispose();
            }

            DeleteIfExists(filePath, false);
            File.Move(tempFilePathOut, filePath);

            return rv;
        }

        // deletes the requested page from this TIFF file
        public static int DeleteTiffPage(string filePath, int page)
        {
            List<int> lstPages = new List<int>();
            lstPages.Add(page);

            // Returns the page count that remains after the deletion.
            int rv = DeleteTiffPages(filePath, lstPages);

            return rv;
        }

        // removes the page from a tif, rebuilds the tif
        // puts the tif at the end of the existing tif if it's large enough, or creates a new tif otherwise
        public static int MergeTiffIntoTiff(string sourceTifPath, string destTifPath, int destPage, bool replaceExistingPage, bool deleteSource)
        {
            // Returns the number of pages inserted. Source pages go in at destPage in their
            // original order, each after the previous one, and with replaceExistingPage the page
            // at destPage is removed first. Destination pages A B C with destPage 1, replace on
            // and source X Y give A X Y C, and the method returns 2.
            int rv = 0;
            TiffFile srcFile = new TiffFile();
            TiffFile dstFile = new TiffFile();

            string tempFilePathOut = Constants.GetApplicationTempFolder(true) + "\\MergedTemp.tif";

            // must put it in a using so it will be properly freed
            using (Stream srcStream = new FileStream(sourceTifPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                srcFile.Read(srcStream);

                using (Stream dstStream = new FileStream(destTifPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    dstFile.Read(dstStream);

                    if (replaceExistingPage)
                        dstFile.Images.RemoveAt(destPage);
                    
                    // how many pages are added from the source
                    rv = srcFile.Images.Count;

                    // adding images from source to destination
                    foreach (TiffDirectory td in srcFile.Images)
                        dstFile.Images.Insert(destPage++, td);

                    // saving the destination file to a temporary location
                    dstFile.Save(tempFilePathOut);
                }
            }

            // Both streams are closed by their usings before the temp file is copied over the
            // destination, which was open for reading until then. The temp file is deleted
            // afterwards, and the source too when deleteSource is set.
            File.Copy(tempFilePathOut, destTifPath, true);

            DeleteIfExists(tempFilePathOut, false);

            if (deleteSource)
                DeleteIfExists(sourceTifPath, false);


            return rv;
        }

        // create a new file that containes intereset TIFFImages only.
        public static bool CreatePartialTiff(string sourcePath, List<int> requestedPages, string targetPath)
        {

            // Returns false without creating anything when the source is missing or has no pages.
            // Otherwise the target gets the requested zero-based pages in the order requestedPages
            // lists them.
            if (GetNumberOfTiffPages(sourcePath) == 0)
                return false;

            TiffFile sourceFile = new TiffFile();
            TiffFile targetFile = new TiffFile();

            Stream stream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            using (stream)
            {
                sourceFile.Read(stream);
                foreach (int reqPageID in requestedPages)
                {
                    targetFile.Images.Add(sourceFile.Images[reqPageID]);
                }
                    targetFile.Save(targetPath);
            }

            return true;
        }

        // this is for rearranging the pages in a tiff file based on the ordering provided at the newPagesOrder list
        // NOT TO BE COMFUSED with the GUI level calls for moving the TIF files - package viewer page commands or document brick tree level commands
        public static bool ReorderTiffPages(FileMetaData fileMD, List<int> newPagesOrder)
        {
            // there must be an order to apply (otherwise the call is meaningless)
            if (newPagesOrder.Count == 0)
                return false;

            // The file path is built from the owning package's folder and the extended file name
            // it gives for this file.
            PackageMetaData parentPackMetaData = OperationsMgrSingleton.Instance.Packages.PackagesList[fileMD.packageIndex];

            string filePath = parentPackMetaData.GetPath() + "\\" + parentPackMetaData.GetExtendedFileName(fileMD);
            
            // the numver of indexes from newPagesOrder must equal the number of pages in existing TIF - and not a different number
            if (GetNumberOfTiffPages(filePath) != newPagesOrder.Count)
                return false;

            // test if the new order doesn't already exist
            bool sameOrder = true;
            // An order that is already the identity, such as {0, 1, 2}, returns false and leaves
            // the file untouched, so true means both the file and its metadata changed.
            for (int i = 0; sameOrder && i < newPagesOrder.Count; i++)
            {
                if (i != newPagesOrder[i])
                    sameOrder = false;
            }
            if (sameOrder)
                return false;

            TiffFile sourceFile = new TiffFile();
            TiffFile destinationFile = new TiffFile();

            string tempFilePathOut = Constants.GetApplicationTempFolder(true) + "\\ReorderPagesTemp.tif";
            Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            using (stream)
            {
                sourceFile.Read(stream);
                // newPagesOrder[k] names the old page that becomes page k, so {2, 0, 1} moves the
                // old third page to the front.
                foreach (int i in newPagesOrder)
                {
                    destinationFile.Images.Add(sourceFile.Images[i]);
                }
                destinationFile.Save(tempFilePathOut);
            }

            File.Copy(tempFilePathOut, filePath, true);

            DeleteIfExists(tempFilePathOut, false);

            // The metadata is reordered only after the file has been rewritten and the temp copy
            // removed, which keeps the two in the same page order.
            fileMD.ReorderPages(newPagesOrder);

            return true;
        }

        public static void TiffRotategRight90Deg(string filePath, int count, int page)
        {
            // Loads only the given page, rotates it by 90 degrees per count (count 2 is 180
            // degrees), and writes it back over the same page through ReplacePageInTiffToImage.
            AtalaImage img = new AtalaImage(filePath, page);

            RotateCommand cmd = new RotateCommand(90 * count);
            ImageResults results = cmd.Apply(img);
            // The rotate command may return the source image itself. The original is disposed only
            // when a new image came back, so no image is disposed twice.
            if (!results.IsImageSourceImage)
                img.Dispose();

            ReplacePageInTiffToImage(results.Image, filePath, page);

            results.Image.Dispose(); // prevents a memory leak
        }
        
        // a method that extracts the extention of a file name & path (copy of an already existing function which for some reason didn't work)
        public static string GetExtension(string filePath)
        {
            // Returns the extension without its dot, so "scan.tif" gives "tif". Null input, a
            // missing extension and a trailing dot all give an empty string.
            if (filePath == null)
                return "";
            string rv = Path.GetExtension(filePath);
            if (rv.Length == 0)
                return "";
            else
                return rv.Substring(1);
        }

        // verifies - is a file is an image at all
        public static bool IsSupportedImageType(string filePath)
        {
            if (!File.Exists(filePath))
                return false;

            // Returns false for a missing file or one that cannot be opened. Otherwise the result
            // is true only when a registered decoder recognizes the stream. An ImageReadException
            // while probing counts as not an image, and the finally closes the stream in every
            // case.
            FileStream fLoad;
            try             
            {
                fLoad = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
           
            bool validImage = false;

            try
            {
                // Check if any registered decoder can load the file.
                if (RegisteredDecoders.GetDecoder(fLoad) != null)
                    validImage = true;
            }
            catch (ImageReadException)
            {
                // the file to load was an invalid image. real verification should go here if more ImageTypes will be supported.
            }
            finally
            {
                fLoad.Close();
            }

            return validImage;
        }

        //We only want to Display TIFF images from here
        public static bool IsTiffFile(string filePath)
        {
            // Uses the same probe as IsSupportedImageType but asks only the TIFF decoder whether
            // the format matches. Only IOException is caught on open, so an access denial
            // propagates to the caller.
            if (filePath == null)
                return false;

            if (!File.Exists(filePath))
                return false;

            FileStream fLoad;
            try
            {
                fLoad = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            }
            catch (IOException)
            {
                return false;
            }
            TiffDecoder dec = new TiffDecoder();
            bool validImage = dec.IsValidFormat(fLoad);
            fLoad.Close();
            return validImage;
        }

        public static int GetNumberOfTiffPages(string filePath)
        {
            // Returns 0 for a missing file; otherwise the page count comes from an Atalasoft file
            // image source over that single path.
            if (!File.Exists(filePath))
                return 0;

            FileSystemImageSource src = new FileSystemImageSource(new string[] { filePath }, true);

            return src.TotalImages;
        }

        // saves image to a file - the function decides what exact format to use based on available data;
        // the image stays the caller's, as the viewer's own image is saved too
        public static void SaveImageToFile(AtalaImage img, string filePath, bool append)
        {
            AtalaImage outImage;

            // An 8-bit indexed image is converted to an 8-bit grayscale copy before encoding. The
            // copy is disposed at the end, but img itself is never disposed here.
            if (img.PixelFormat == PixelFormat.Pixel8bppIndexed)
            {
                outImage = img.GetChangedPixelFormat(PixelFormat.Pixel8bppGrayscale);
            }
            else
                outImage = img;

            TiffEncoder encoder;
            // The scan settings choose LZW or JPEG compression, and JPEG uses the configured
            // quality. With append set the page is added to an existing file; otherwise a new file
            // is written.
            if (OperationsMgrSingleton.Instance.Configuration.ScanSettings.useLzwTifCompression)
            {
                encoder = new TiffEncoder(TiffCompression.Lzw, append);
                outImage.Save(filePath, encoder, null);
            }
            else
            {
                encoder = new TiffEncoder(TiffCompression.JpegCompression, append);
                encoder.JpegQuality = OperationsMgrSingleton.Instance.Configuration.ScanSettings.jpegQuality;
                outImage.Save(filePath, encoder, null);
            }
            if (outImage != img)
                outImage.Dispose();
        }

        // replaces an image inside a TIFF file
        public static void ReplacePageInTiffToImage(AtalaImage img, string tiffPath, int pageIndex)
        {
            // Saves the image as a one-page TIFF in a temp file. It then merges that file over the
            // page at pageIndex with replace and delete-source both set, so the temp file is
            // removed and the page count does not change.
            string tempFilePath = Constants.GetApplicationTempFolder(true) + "\\ChangePageTemp.tif";
            DeleteIfExists(tempFilePath, false);
            SaveImageToFile(img, tempFilePath, false);
            MergeTiffIntoTiff(tempFilePath, tiffPath, pageIndex, true, true);
        }
        public static void CreateEmptyFile(string filePath)
        {
            // FileMode.Create truncates an existing file, so the result is always an empty file.
            FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            stream.Close();
        }

        public static void ConvertTiffToPdf(string sourceTiff, string destPdf)
        {
            PdfImageCollection images = new PdfImageCollection();
            // The whole TIFF is added as one PDF image entry with JPEG compression.
            images.Add(new PdfImage(sourceTiff, -1, PdfCompressionType.Jpeg));
            
            FileStream stream = new FileStream(destPdf, FileMode.Create, FileAccess.Write);
            PdfEncoder encoder = new PdfEncoder();
            // JPEG quality comes from the scan settings, pages take their size from the images,
            // and the metadata uses the TIFF's file name and the current time.
            encoder.JpegQuality = OperationsMgrSingleton.Instance.Configuration.ScanSettings.jpegQuality;
            encoder.Metadata = new PdfMetadata(Path.GetFileNameWithoutExtension(sourceTiff), "dravaVex", "", "", "",
                Path.GetFileNameWithoutExtension(sourceTiff), DateTime.Now, DateTime.Now);
            encoder.SizeMode = PdfPageSizeMode.UsePageSize;

            // The destination stream is created before encoding and closed in the finally even
            // when Save throws.
            try
            {
                encoder.Save(stream, images, null);
            }
            finally
            {
                stream.Close();
            }

        }
        #endregion

        #region regular expression handling commands

        // receives a regular expression and a string, returns true if they match.
        public static bool SlowRegExpIsMatch(string regExp, string message)
        {
            // A new Regex is compiled on every call, so repeated use of the same pattern pays the
            // parsing cost each time. An invalid pattern makes the constructor throw
            // ArgumentException.
            Regex r = new Regex(regExp);
            return r.IsMatch(message);
        }

        #endregion
        // this function replaces the normal Process.Start(sourceURLString) with other tests such as :
        // falling back to the default browser
        // copying the URL to the clipboard
        public static void SafelyOpenURL(Form frmOwner, string URL)
        {
            // Tries Internet Explorer first, passing the quoted URL as one argument, then the
            // shell's default handler for the URL. If both fail, the URL is copied to the
            // clipboard and an error naming it is shown. If the clipboard throws as well, a
            // different localized message is shown instead.
            try
            {
                System.Diagnostics.Process.Start("iexplore.exe", "\"" + URL + "\"");
            }
            catch
            {
                try
                {
                    System.Diagnostics.Process.Start(URL);
                }
                catch
                {
                    string caption = ResourceMgrSingleton.Instance.GetString("MBError");
                    string message = string.Format(ResourceMgrSingleton.Instance.GetString("ProblemsOpeningURL"), URL);
                    try
                    {
                        Clipboard.GetText();
                        Clipboard.SetText(URL);
                        MessageBox.Show(frmOwner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                 AddMessageBoxRtlOptions(0));
                    }
                    catch
                    {
                        string message2 = string.Format(ResourceMgrSingleton.Instance.GetString("ProblemsOpenningURL2"), URL);
                        MessageBox.Show(frmOwner, message2, caption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                 AddMessageBoxRtlOptions(0));
                    }
                }
            }
        }

    }
}
