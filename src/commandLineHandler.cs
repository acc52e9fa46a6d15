using System;
using System.Windows.Forms;
using Atalasoft.Imaging;

namespace ScanNTagApplication
{
    class CommandLineHandler
    {
        #region consts
        European42TagsForm CurrentForm;
        #endregion
        #region private data members

        #endregion
        #region private methods

        // adds a new page to an EMPTY manila envelope
        // simpler algorithm, sets the person fields and date
        private void addPageFirstTimeGroup(AtalaImage img, string filePath, String orginalFileName)
        {

            MessageBox.Show("addPageFirstTimeGroup  addPageFirstTimeGroup  addPageFirstTimeGroup");
            // add the page to the file as it's the first time it is added
            Utilities.SaveImageToFile(img, filePath, false);


            FileMetaData fileMD;
            fileMD = OperationsMgrSingleton.Instance.Packages.AddScannedFile(filePath, true, orginalFileName, FileSourceTypes.ScanGroup);
            if (fileMD == null)
            {
                MessageBox.Show("Scanned file is not in the current work zone");
                return;
            }
            CurrentForm.LoadFile(OperationsMgrSingleton.Instance.Packages.SelectedPackageIndex, OperationsMgrSingleton.Instance.Packages.SelectedSingleFileIndex, 0);
        }

        // adds pages to a manila envelope
        private int addPageNotFirstTimeGroup(AtalaImage img, string filePath, bool appendPage)
        {

            Utilities.SaveImageToFile(img, filePath, true);
            return (Utilities.GetNumberOfTiffPages(filePath) - 1);

        }
        #endregion
    }
}
