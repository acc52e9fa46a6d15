using System;
using System.Windows.Forms;
using Atalasoft.Imaging.WinControls;
using System.Resources;

namespace ScanNTagApplication
{
    partial class Constants
    {
        

        public static String GetApplicationTempFolder(bool isPackageTemp)
        {
            // returns something like F:\dravaVex4\ScannedPages\Temp
            if (isPackageTemp)
                return Application.StartupPath + Constants.PACKAGE_TEMP_PATH;
            else
                return Application.StartupPath + Constants.FILE_TEMP_PATH;
        }
        public static String GetScanTempPath()
        {
            // returns something like F:\dravaVex4\ScannedPages\SingleTiffs
            return Application.StartupPath + Constants.SCAN_TEMP_PATH;
        }
        public static string GetAppRoot()
        {
            // returns something like F:\dravaVex4     - no slashes in the end of string
            return Application.StartupPath;
        }
    }
}
