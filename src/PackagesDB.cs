/*
 * Holds the in-memory records for stored packages and for a package still being put together. A
 * stored package can work out its storage folder from its date and continuation index. It also
 * keeps the sorted indices of its files and tags.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ScanNTagApplication
{
    class PackageMetaData : Record
    {
        public int ID = 0;
        public string name = null;
        public DateTime date = default(DateTime);
        public string defaultFileName = String.Empty;
        public UInt16 contIndex = 0;

        // Files are saved by creation-indices order..
        public List<int> files = new List<int>();
        public List<int> tags = new List<int>();

        /// <summary>
        /// Builds the name from the package that owns the file, looked up through file.packageIndex
        /// rather than this instance. For example, owner ID 12 and file a.pdf give COL12_a.pdf, or
        /// Pkg12_a.pdf when oldPackageName is set.
        /// </summary>
        public string GetExtendedFileName(FileMetaData file)
        {
            string fileNamePrefix = file.oldPackageName ? "Pkg" : "COL";

            string fileName = fileNamePrefix + OperationsMgrSingleton.Instance.Packages.PackagesList[file.packageIndex].ID.ToString() + "_" + file.name;

            return fileName;
        }

        /// <summary>
        /// Returns DataPath followed by the year and month folders of the package date. When
        /// contIndex is above zero it appends a Cont folder, such as \Cont2 for contIndex 2.
        /// </summary>
        public string GetPath()
        {
            string res = ConstantsSignleton.Instance.DataPath + "\\" +
                string.Format("{0:yyyy}", date) + "\\" +
                string.Format("{0:MM}", date);

            if (contIndex > 0)
                res += "\\Cont" + contIndex.ToString();

            return res;
        }

        /// <summary>
        /// Path the package's last attached file was copied from.
        /// </summary>
        public string DLfilePath = null;

        /// <summary>
        /// The binary search only works while files stays in ascending order. An index that is not
        /// present throws ArgumentException.
        /// </summary>
        public void RemoveFile(int fileIndex )
        {
            int index = files.BinarySearch(fileIndex);
            if (index < 0)
                throw new ArgumentException("File index: " + fileIndex.ToString() + " doesn't exist at package (name : '" + name + "') !");
            
            files.RemoveAt(index);
        }
    }

    class NewFilePath
    {
        public string filePath = null;
        public bool deleteOriginal = false;

        public NewFilePath() { }
        public NewFilePath(string filePath, bool deleteOriginal)
        {
            this.filePath = filePath;
            this.deleteOriginal = deleteOriginal;
        }

        private int CompareTo(NewFilePath newFilePath)
        {
            return this.filePath.CompareTo(newFilePath.filePath);
        }
    }

    /// <summary>
    /// Collects the data for a package before it is stored: source file paths, name, tag indices
    /// and scanned pages.
    /// </summary>
    class NewPackageMetaData
    {
        public List<NewFilePath> filePaths = new List<NewFilePath>();

        public string name = null;

        public string temporaryTagsTextFromTextbox = null;
        public List<int> tags = new List<int>();

        public List<ScannedPage> scannedPages = new List<ScannedPage>();
    }
}
