/*
 * Keeps the in-memory catalog of packages and their files. Load reads Packages.xml in two passes:
 * the first counts elements to size the lists, and the second builds the package, file and page
 * records. Sorted lookups then map package IDs, package names and file names to list indices. This
 * class only appends to packagesList and filesList; deleting a record sets activeRecord to false
 * and drops it from the lookups, so stored indices stay valid. UpdatePackage applies a
 * PackageTransaction in a fixed order, PackagesFreq picks each month's continuation folder, and
 * tag reference counts in Tags move with every package tag change.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ScanNTagApplication
{
    /// <summary>
    /// Transaction to be executed on a existing package. Can be applied in one atomic action.
    /// </summary>
    class PackageTransaction
    {
        // Update packages name if PackageName != null
        public string PackageName = null;
        
        // key = file.
        // value = new file name
        List<KeyValuePair<FileMetaData, string>> renamedFiles = new List<KeyValuePair<FileMetaData, string>>();
        /// <summary>
        /// Pairs of an existing file and its new name; RenameFiles rejects a new name that appears
        /// twice in this list or already belongs to a file in the package.
        /// </summary>
        public List<KeyValuePair<FileMetaData, string>> RenamedFiles
        {
            get { return renamedFiles; }
        }

        // Indices of the package tags within the tags list.
        // include old (unmodified) tags
        List<int> tagsIndices = new List<int>();
        /// <summary>
        /// UpdateTags makes this the package's entire tag set, so an empty list strips all tags;
        /// the list itself is sorted in place by UpdateTags.
        /// </summary>
        public List<int> TagsIndices
        {
            get { return tagsIndices; }
        }

        /// <summary>
        /// Source files that AddNewFiles copies into the package folder, optionally deleting each
        /// original afterwards.
        /// </summary>
        List<NewFilePath> newFilePaths = new List<NewFilePath>();
        public List<NewFilePath> NewFilePaths
        {
            get { return newFilePaths; }
        }

        /// <summary>
        /// Files that DeleteFiles removes from disk and from the package; each must still be in the
        /// file name lookup unless it is STScanned.tif.
        /// </summary>
        List<FileMetaData> deletedFiles = new List<FileMetaData>();
        public List<FileMetaData> DeletedFiles
        {
            get { return deletedFiles; }
        }
    }


    /// <summary>
    /// One slot per month from StartYearSupport onward: maxContIndex is the highest continuation
    /// folder seen for that month, numberOfFiles the file count in that highest folder only.
    /// </summary>
    class PackagesFreq
    {
        ushort[] maxContIndex = new ushort[Constants.MonthsInYear * Constants.MaxYearsSupport];
        ushort[] numberOfFiles = new ushort[Constants.MonthsInYear * Constants.MaxYearsSupport];

        private int GetPackagesFreqArrayIndex(PackageMetaData newPackage)
        {
            // Year offset times MonthsInYear plus zero-based month; if MonthsInYear is 12, March
            // two years after StartYearSupport gives 2*12+3-1 = 26. A date outside the supported
            // years gives an index outside the arrays, and the array access throws.
            int index = ((newPackage.date.Year - Constants.StartYearSupport) * Constants.MonthsInYear) + newPackage.date.Month - 1;

            return index;
        }

        // Creates the package directory if no files were counted yet for its month
        public void ForcePathToNewPackage(PackageMetaData newPackage)
        {
            // A zero count means either a month with no files yet or a folder that GetContIndex
            // just opened; Directory.CreateDirectory does nothing if the folder already exists.
            int arrayIndex = GetPackagesFreqArrayIndex(newPackage);
            int files = numberOfFiles[arrayIndex];
            if (files > 0)
                return;

            // Create new directory
            Directory.CreateDirectory(newPackage.GetPath());

            

        }

        /// <summary>
        /// Returns the current folder index while it holds fewer than MaxNumberOfFilesPerFolder
        /// files; otherwise it advances to the next index and resets the count, so
        /// ForcePathToNewPackage then creates that folder. The new package's files are counted
        /// later, through Update.
        /// </summary>
        public UInt16 GetContIndex(PackageMetaData newPackage)
        {
            // First take care of duplication directory path
            int packagesFreqArrayIndex = GetPackagesFreqArrayIndex(newPackage);
            if (numberOfFiles[packagesFreqArrayIndex] < Constants.MaxNumberOfFilesPerFolder)
                return maxContIndex[packagesFreqArrayIndex];
            else
            {
                maxContIndex[packagesFreqArrayIndex]++;
                numberOfFiles[packagesFreqArrayIndex] = 0;
                return maxContIndex[packagesFreqArrayIndex];
            }
        }

        /// <summary>
        /// Only the highest folder of a month is counted: deltas for lower contIndex values are
        /// ignored. A higher contIndex, met while loading, becomes the new maximum with its count
        /// reset before the delta is added; for example, max 2 holding 5 files plus a package at
        /// cont 3 with 4 files gives max 3 holding 4.
        /// </summary>
        public void Update(PackageMetaData existingPackage, int deltaFiles)
        {
            int packagesFreqArrayIndex = GetPackagesFreqArrayIndex(existingPackage);

            if (existingPackage.contIndex < maxContIndex[packagesFreqArrayIndex])
                return;

            if (existingPackage.contIndex > maxContIndex[packagesFreqArrayIndex])
            {
                // A package can only reach a new highest folder by adding files, so a negative
                // delta here means the counts are out of step.
                if (deltaFiles < 0)
                    throw new Exception("PackagesFreq.Invalid state! deltaFiles is negative!");
                maxContIndex[packagesFreqArrayIndex] = existingPackage.contIndex;
                // The delta is added below.
                numberOfFiles[packagesFreqArrayIndex] = 0;
            }

            if (numberOfFiles[packagesFreqArrayIndex] + deltaFiles < 0)
                throw new Exception("PackagesFreq.Invalid state! Reached less than zero numberOfFiles in packages freq!");
            numberOfFiles[packagesFreqArrayIndex] = (ushort)(numberOfFiles[packagesFreqArrayIndex] + deltaFiles);
        }
        
    }

    /// <summary>
    /// All packages metadata functionality
    /// </summary>
    class Packages :  ILoadable, ISaveable
    {
        // Global configuration version. 
        int configurationVersion = 1;
        /// <summary>
        /// Taken from the version attribute of Packages, or 1 when it is absent; Save writes
        /// Constants.ConfigurationVersion, not this value.
        /// </summary>
        public int ConfigurationVersion
        {
            get { return configurationVersion; }
        }

        // Installation Information
        InstallationInfo installationInfo = new InstallationInfo();
        /// <summary>
        /// Filled from an Installation element directly after Packages, written back by Save, and
        /// ProcessLicense is called on it at the end of Load.
        /// </summary>
        public InstallationInfo InstallationInfo
        {
            get { return installationInfo; }
        }


        // List of all packages
        List<PackageMetaData> packagesList = new List<PackageMetaData>();
        /// <summary>
        /// Position in this list is the package index used by the lookups and by
        /// FileMetaData.packageIndex; deleted packages remain with activeRecord false.
        /// </summary>
        public List<PackageMetaData> PackagesList
        {
            get { return packagesList; }
        }

        // List of all files
        List<FileMetaData> filesList = new List<FileMetaData>();
        /// <summary>
        /// Shared by all packages; PackageMetaData.files holds indices into this list.
        /// </summary>
        public List<FileMetaData> FilesList
        {
            get { return filesList; }
        }

        /// <summary>
        /// Filled with AddPrimaryData and SortPrimary on load, then kept current with AddData and
        /// DeleteKeyValue.
        /// </summary>
        DoubleList<int, int> packageIDToPackageIndexDL = new DoubleList<int, int>();
        public DoubleList<int, int> PackageIDToPackageIndexDL
        {
            get { return packageIDToPackageIndexDL; }
        }

        /// <summary>
        /// Package name to package index; UpdatePackageName changes the key in place, keeping the
        /// same index.
        /// </summary>
        DoubleStringList<int> packageNameToPackageIndexDSL = new DoubleStringList<int>();
        public DoubleStringList<int> PackageNameToPackageIndexDSL
        {
            get { return packageNameToPackageIndexDSL; }
        }

        /// <summary>
        /// Files named STScanned.tif are kept out of this lookup on load, add and delete; entries
        /// are removed by name together with index.
        /// </summary>
        DoubleStringList<int> fileNameToFileIndexDSL = new DoubleStringList<int>();
        public DoubleStringList<int> FileNameToFileIndexDSL
        {
            get { return fileNameToFileIndexDSL; }
        }

        /// <summary>
        /// Per-month folder bookkeeping, filled during the second load pass and adjusted on every
        /// file add and delete.
        /// </summary>
        PackagesFreq packagesFreq = new PackagesFreq();

        /// <summary>
        /// Counts Package and File elements only so that lists and lookups can be given capacity
        /// before PackagesSecondPass fills them; it also reads the version and installation info.
        /// </summary>
        private bool PackagesFirstPass()
        {
            string filePath = ConstantsSignleton.Instance.ConfigurationPath + "\\Packages.xml";

            XmlReader reader = XmlReader.Create(filePath, ConstantsSignleton.Instance.DefaultXmlReaderSettings); ;

            int numberOfPackages = 0;
            int numberOfFiles = 0;

            reader.ReadToDescendant("Packages");

            //<Packages version="2"
            if (reader["version"] == null)
                configurationVersion = 1;
            else
                configurationVersion = Convert.ToInt32(reader["version"]);
            // Steps to the node after the Packages start tag; installation info is read only if
            // that very node is an Installation element.
            reader.Read(); //<? 
            if (reader.Name == "Installation")
                installationInfo.Read(reader);

            // Count packages and files
            if (reader.ReadToFollowing("Package"))
            {
                do
                {
                    numberOfPackages++;

                    // Moves into the package's Files element and counts its File children;
                    // ReadToFollowing("Package") then skips the rest, including Tags.
                    reader.ReadToDescendant("Files");
                    if (reader.ReadToDescendant("File"))
                    {
                        do
                        {
                            numberOfFiles++;
                        }
                        while (reader.ReadToNextSibling("File"));
                    } // </Files>
                }
                while (reader.ReadToFollowing("Package"));
            } // </Packages>
            reader.Close();

            // Initialize lists
            packagesList.Capacity = Math.Max(numberOfPackages + Constants.PackagesMinimalCapacityDelta, Constants.PackagesMinimalCapacity);
            filesList.Capacity = Math.Max(numberOfFiles + Constants.FilesMinimalCapacityDelta, Constants.FilesMinimalCapacity);

            packageIDToPackageIndexDL.Capacity = packagesList.Capacity;
            packageNameToPackageIndexDSL.Capacity = packagesList.Capacity;

            fileNameToFileIndexDSL.Capacity = filesList.Capacity;

            return true;
        }

        /// <summary>
        /// Builds the records in document order. Each package is added to packagesList before its
        /// files, so Count - 1 is its index for newFile.packageIndex; each file is added before
        /// fileIndex is taken the same way.
        /// </summary>
        private bool PackagesSecondPass()
        {
            // Read all metadata. No deletion allowed
            string filePath = ConstantsSignleton.Instance.ConfigurationPath + "\\Packages.xml";

            XmlReader reader = XmlReader.Create(filePath, ConstantsSignleton.Instance.DefaultXmlReaderSettings); ;

            // Read Packages
            if (reader.ReadToDescendant("Package"))
            {
               
                do
                {
                    PackageMetaData newPackage = new PackageMetaData();
                    
                    packagesList.Add(newPackage);
                    newPackage.ID = Convert.ToInt32(reader["id"]);
                    newPackage.name = reader["name"];
                    // Exact dd/MM/yyyy with the invariant culture, the format Save writes; time of
                    // day is not stored, so a DateTime.Now from CommitPackage comes back as
                    // midnight after a reload.
                    newPackage.date = DateTime.ParseExact(reader["date"], "dd/MM/yyyy", Constants.InvariantCulture);
                    newPackage.defaultFileName = reader["defaultFileName"];
                    newPackage.contIndex = Convert.ToUInt16(reader["cont"]);

                    // Read Files
                    reader.ReadToDescendant("Files");
                    if (reader.ReadToDescendant("File"))
                    {
                        do
                        {
                            FileMetaData newFile = new FileMetaData();
                            filesList.Add(newFile);
                            newFile.name = reader["name"];
                            newFile.modifiedDate = DateTime.ParseExact(reader["date"], "dd/MM/yyyy", Constants.InvariantCulture);
                            newFile.size = Convert.ToInt32(reader["size"]);
                            // Save writes this attribute only when true; Convert.ToBoolean returns
                            // false for a null string, so a missing attribute reads as false.
                            newFile.oldPackageName = Convert.ToBoolean(reader["oldPackageName"]);
                            newFile.packageIndex = packagesList.Count - 1;
                            newFile.fileIndex = filesList.Count - 1;

                            // Page elements are children of File, each giving zoom and scroll
                            // offsets in document order.
                            if (reader.ReadToDescendant("Page"))
                            {
                                do
                                {
                                    PageMetaData newPage = new PageMetaData();

                                    newFile.Pages.Add(newPage);
                                    newPage.Zoom = Convert.ToByte(reader["zoom"]);
                                    newPage.ScrollX = Convert.ToInt16(reader["scrollX"]);
                                    newPage.ScrollY = Convert.ToInt16(reader["scrollY"]);
                                }
                                while (reader.ReadToNextSibling("Page"));
                            } // </Page>


                            newPackage.files.Add(newFile.fileIndex);
                        }
                        while (reader.ReadToNextSibling("File"));
                    } // </File>

                    // Moves from Files to its sibling Tags element.
                    reader.ReadToNextSibling("Tags");
                    if (reader.ReadToDescendant("Tag"))
                    {
                        do
                        {
                            int tagID = Convert.ToInt32(reader["id"]);
                            // Tag IDs are mapped to indices through the Tags lookup, so Tags must
                            // be loaded before this pass; each package that lists a tag adds one
                            // to its reference count.
                            int tagIndex = OperationsMgrSingleton.Instance.Tags.TagIDToTagIndexDL[tagID];
                            newPackage.tags.Add(tagIndex);
                            OperationsMgrSingleton.Instance.Tags.IncreaseRefCount(tagIndex);
                        }
                        while (reader.ReadToNextSibling("Tag"));
                    } // </Tag>
                    // Adds the package's files to its month's highest folder, or raises that
                    // folder if this contIndex is higher than any seen so far.
                    packagesFreq.Update(newPackage, newPackage.files.Count);
                }
                while (reader.ReadToFollowing("Package"));
            } // </Package>
            reader.Close();

            return true;
        }

        /// <summary>
        /// Adds every package's ID and name with its list index, then sorts each lookup once.
        /// </summary>
        private bool InitializePackagesIndices()
        {
            // Initialize indices
            for (int i = 0; i < packagesList.Count; i++)
            {
                packageIDToPackageIndexDL.AddPrimaryData(packagesList[i].ID, i);
                packageNameToPackageIndexDSL.AddPrimaryData(packagesList[i].name, i);
            }
            packageIDToPackageIndexDL.SortPrimary();
            packageNameToPackageIndexDSL.SortPrimary();

            return true;
        }

        private bool InitializeFilesIndices()
        {
            // Initialize indices
            for (int i = 0; i < filesList.Count; i++)
            {
                // STScanned.tif is skipped here, as in AddNewFiles and DeleteFiles.
                if (filesList[i].name == "STScanned.tif")
                    continue;
                fileNameToFileIndexDSL.AddPrimaryData(filesList[i].name, i);
            }
            fileNameToFileIndexDSL.SortPrimary();

            return true;
        }

        /// <summary>
        /// For example, "xml" gives ConfigurationPath\Packages.xml, the file Load reads.
        /// </summary>
        public string GetXMLFullPath(string xmlSuffix)
        {
            string strXMLFullPath = ConstantsSignleton.Instance.ConfigurationPath + "\\Packages." + xmlSuffix;

            return strXMLFullPath;
        }

        /// <summary>
        /// Order matters: the first pass sets capacities, the second fills the lists, and the
        /// indices are built from the filled lists. Boolean results are ignored; XML and parse
        /// errors propagate as exceptions.
        /// </summary>
        public bool Load()
        {
            PackagesFirstPass();
            PackagesSecondPass();

            InitializePackagesIndices();
            InitializeFilesIndices();
            this.InstallationInfo.ProcessLicense();

            return true;
        }

        /// <summary>
        /// Counts packages whose activeRecord is true, skipping deleted ones still held in the
        /// list.
        /// </summary>
        public int GetValidPackagesCount()
        {
            int validPackagesCount = 0;

            foreach (PackageMetaData package in PackagesList)
            {

                if (package.activeRecord == false)
                    continue;
                validPackagesCount++;
            }

            return validPackagesCount;
        }



        /// <summary>
        /// Writes active packages only. Files are reached through each package's files list, so
        /// files removed from a package are not written; tags are written by ID because tag indices
        /// change when Tags.Save drops inactive tags and the list is reloaded.
        /// </summary>
        public bool Save(string xmlSuffix)
        {
            string filePath = GetXMLFullPath(xmlSuffix);
            XmlWriter writer = XmlWriter.Create(filePath, ConstantsSignleton.Instance.DefaultXmlWriterSettings);

            // Save XML Document declaration
            writer.WriteStartDocument();

            writer.WriteComment("DO *NOT* CHANGE THIS FILE! Any change will cause malfunction and will invalidate license!");

            writer.WriteStartElement("Packages");
            // Always the current constant, whatever version was read.
            writer.WriteAttributeString("version", Constants.ConfigurationVersion.ToString());
            
            installationInfo.Write(writer);

            int fileIndex;
            FileMetaData file;
            Tag tag;

            foreach (PackageMetaData p in packagesList)
            {
                if (p.activeRecord == false)
                    continue;
                writer.WriteStartElement("Package");
                writer.WriteAttributeString("id", p.ID.ToString());
                writer.WriteAttributeString("name", p.name);
                writer.WriteAttributeString("date", p.date.ToString("dd/MM/yyyy", Constants.InvariantCulture));
                writer.WriteAttributeString("defaultFileName", p.defaultFileName);
                writer.WriteAttributeString("cont", p.contIndex.ToString());

                // Files
                writer.WriteStartElement("Files");
                foreach (int i in p.files)
                {
                    fileIndex = i;
                
                    file = filesList[fileIndex];

                    writer.WriteStartElement("File");
                    writer.WriteAttributeString("name", file.name);

                    writer.WriteAttributeString("date",  file.modifiedDate.ToString("dd/MM/yyyy", Constants.InvariantCulture));
                    writer.WriteAttributeString("size", file.size.ToString());

                    // Omitted when false; the second load pass reads a missing attribute as false.
                    if (file.oldPackageName == true)
                        writer.WriteAttributeString("oldPackageName", file.oldPackageName.ToString());

                    foreach (PageMetaData page in file.Pages)
                    {
                        writer.WriteStartElement("Page");
                        writer.WriteAttributeString("zoom", page.Zoom.ToString());
                        writer.WriteAttributeString("scrollX", page.ScrollX.ToString());
                        writer.WriteAttributeString("scrollY", page.ScrollY.ToString());
                        writer.WriteEndElement();
                    } // </Page>
                    writer.WriteEndElement();
                } // </File>
                writer.WriteEndElement();

                // Tags
                writer.WriteStartElement("Tags");

                foreach (int tagIndex in p.tags)
                {
                    // Converts the stored index back to the Tag to get its persistent ID.
                    tag = OperationsMgrSingleton.Instance.Tags.TagsList[tagIndex];

                    writer.WriteStartElement("Tag");
                    writer.WriteAttributeString("id", tag.ID.ToString());
                    writer.WriteEndElement();

                } // </Tag>
                
                writer.WriteEndElement();

                // Close package
                writer.WriteEndElement();
            } // </Package>

            // Close Packages
            writer.WriteEndElement();
            // Writes out and closes the file; nothing is on disk until this point.
            writer.Close();
            return true;
          
        }

        /// <summary>
        /// Returns the new package's index in packagesList. Duplicate file names, compared without
        /// case, throw before anything is created.
        /// </summary>
        public int CommitPackage(NewPackageMetaData newGUIPackage)
        {
            // Sanity check
            if (FilesContainDuplicates(newGUIPackage.filePaths))
                throw new System.Exception("Duplicate file names in one package!");

            PackageMetaData newPackage = new PackageMetaData();

            // The ID comes from General's counter.
            newPackage.ID = OperationsMgrSingleton.Instance.General.AdvanceNextPackageID();
            newPackage.name = newGUIPackage.name;
            newPackage.date = DateTime.Now;

            // Now, start adding files, filenames and tags to the folder.

            newPackage.contIndex = packagesFreq.GetContIndex(newPackage);

            packagesList.Add(newPackage);
            packagesFreq.ForcePathToNewPackage(newPackage); // Create the package directory if needed
            int newPackageIndex = packagesList.Count - 1;
            packageNameToPackageIndexDSL.AddData(newPackage.name, newPackageIndex);
            // The ID lookup must hold the package before AddNewFiles, which reads
            // packageIDToPackageIndexDL[ID].
            packageIDToPackageIndexDL.AddData(newPackage.ID, newPackageIndex);

            // Now, add all the files with names to hard drive
            AddNewFiles(newPackage, newGUIPackage.filePaths);
            

            // And finaly, the tags!
            foreach (int i in newGUIPackage.tags)
            {
                // The given values are used directly as tag indices, and each adds one reference.
                newPackage.tags.Add(i);
                OperationsMgrSingleton.Instance.Tags.IncreaseRefCount(i);
            }
            // Sorted order is required by the element comparison in UpdateTags and the
            // BinarySearch in RemoveTagFromAllPackages.
            newPackage.tags.Sort();


            // Signals that the configuration has unsaved changes.
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;

            return newPackageIndex;
        }

        // Delete files from hard drive and from list of files within the package
        // DOES NOT CHANGE INDICES INTEGRITY !!!!
        private bool DeleteFiles(PackageMetaData currentPackage, List<FileMetaData> deletedFiles)
        {
            // Returns false only for an empty list, so UpdatePackage sees no change; otherwise it
            // returns true even if every deletion failed.
            if (deletedFiles.Count == 0)
                return false;

            int numberOfDeletedFiles = 0;
            foreach (FileMetaData deletedFile in deletedFiles)
            {
                
                if (deletedFile.name != "STScanned.tif")
                {
                    // The name leaves the index here and comes back if deleting the file below
                    // fails; that file then stays active in the package.
                    if (fileNameToFileIndexDSL.DeleteKeyValue(deletedFile.name, deletedFile.fileIndex) == false)
                        throw new System.ArgumentException("file name : '" + deletedFile.name + "' (index: " + deletedFile.fileIndex +
                                                           ") doestn't exist!");

                }
               
                // A failed disk delete is swallowed and the file remains an active member of the
                // package.
                try
                {
                        Utilities.DeleteIfExists(currentPackage.GetPath() + "\\" +
                     currentPackage.GetExtendedFileName(deletedFile), true);
                }
                catch
                {
                    if (deletedFile.name != "STScanned.tif")
                        fileNameToFileIndexDSL.AddData(deletedFile.name, deletedFile.fileIndex);
                    continue;
                }
                // The record stays in filesList, flagged inactive, so no other file index shifts.
                deletedFile.activeRecord = false;
                currentPackage.RemoveFile(deletedFile.fileIndex);
                numberOfDeletedFiles++;

            }

            // Subtracts only the files actually deleted; three requested with one failing gives
            // -2.
            packagesFreq.Update(currentPackage, -numberOfDeletedFiles);





            return true;
        }

        /// <summary>
        /// Lowercases the bare file names, sorts them and compares neighbours; "A.pdf" and "a.PDF"
        /// both become "a.pdf" and sit side by side, so the result is true. Empty or single lists
        /// give false.
        /// </summary>
        private bool FilesContainDuplicates(List<NewFilePath> newFiles)
        {
            // Sanity Check
            List<string> fileNames = new List<string>();
            foreach (NewFilePath newFile in newFiles)
                fileNames.Add(Path.GetFileName(newFile.filePath).ToLower());

            fileNames.Sort();
            for (int i = 0; i < fileNames.Count - 1; i++)
            {
                 if (fileNames[i] == fileNames[i + 1])
                    return true;
            }
            return false;
        }

        // Add a list of files to the package
        private bool AddNewFiles(PackageMetaData currentPackage, List<NewFilePath> newFiles)
        {
            // An empty list returns false so UpdatePackage records no change.
            if (newFiles.Count == 0)
                return false;

            if (FilesContainDuplicates(newFiles))
                throw new System.Exception("Duplicate file names in one package!");


            foreach (NewFilePath newFilePath in newFiles)
            {

                // Checks against the package's current files; within UpdatePackage, files removed
                // by DeleteFiles are already gone, so their names can be added again.
                foreach (int i in currentPackage.files)
                {
                    FileMetaData file = filesList[i];
                    // Ignores case, like FilesContainDuplicates.
                    if (string.Compare(file.name, Path.GetFileName(newFilePath.filePath), true) == 0)
                        throw new System.Exception("File name '" + file.name + "' already exists in package!");
                }
            }


            // The package index comes from the ID lookup, so the package must already be
            // registered there.
            int packageIndex = packageIDToPackageIndexDL[currentPackage.ID];

            foreach (NewFilePath newFilePath in newFiles)
            {
                FileInfo fileInfo = new FileInfo(newFilePath.filePath);

                FileMetaData newFile = new FileMetaData();
                newFile.name = Path.GetFileName(newFilePath.filePath);
                currentPackage.DLfilePath = newFilePath.filePath;
                newFile.modifiedDate = fileInfo.LastWriteTime;
                // Size in kilobytes rounded up; if BytesInKilobyte is 1024, 1500 bytes gives 2,
                // and an empty file gives 0.
                newFile.size = (int)Math.Ceiling((double)fileInfo.Length / Constants.BytesInKilobyte);
                newFile.packageIndex = packageIndex;

                // Copy file; the record below is added only once the copy is there.
                string newFilePathName = currentPackage.GetPath() + "\\" + currentPackage.GetExtendedFileName(newFile);

                // Any file already at the destination is replaced.
                Utilities.DeleteIfExists(newFilePathName, true);
                // If the copy throws, the exception leaves the method, and files handled earlier
                // in the same call stay added.
                File.Copy(newFilePath.filePath, newFilePathName);

                filesList.Add(newFile);
                newFile.fileIndex = filesList.Count - 1;

                currentPackage.files.Add(newFile.fileIndex);

                // Add filename to list
                if (newFile.name != "STScanned.tif")
                    fileNameToFileIndexDSL.AddData(newFile.name, newFile.fileIndex);
                // Each added file counts toward the package's month folder.
                packagesFreq.Update(currentPackage, 1);

                // Delete file if checkbox for delete file is on
                if (newFilePath.deleteOriginal)
                {

                    // Failure to delete the original only shows a warning; the copied file stays
                    // in the package.
                    try
                    {

                        Utilities.DeleteIfExists(newFilePath.filePath, true);
                    }
                    catch
                    {
                        string strMessage = string.Format(ResourceMgrSingleton.Instance.GetString("FileIsOpen"), newFilePath.filePath);
                        MessageBox.Show(strMessage, ResourceMgrSingleton.Instance.GetString("Warning"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
                    }
                    
                }
            }

            return true;
        }

        // Update package name, if the name has changed
        private bool UpdatePackageName(PackageMetaData currentPackage, string newName)
        {
            // Rename only if name was changed
            if ((newName == null) || (newName == currentPackage.name))
                return false;

            // Changes the lookup key for this package's index only, keeping the same index.
            int packageIndex = packageIDToPackageIndexDL[currentPackage.ID];
            packageNameToPackageIndexDSL.ChangeKeyValue(currentPackage.name, packageIndex, newName);
            currentPackage.name = newName;

            return true;
        }

        // Rename files, if the names has changed
        private bool RenameFiles(PackageMetaData currentPackage, List<KeyValuePair<FileMetaData, string>> filesAndNewNames)
        {
            // Returns false for an empty list so UpdatePackage records no change.
            if (filesAndNewNames.Count == 0)
                return false;

            // Avoid duplicate when renaming
            for (int i = 0; i < filesAndNewNames.Count; i++)
            {
                // Compares every pair of new names with exact, case-sensitive equality.
                for (int j = 0; j < filesAndNewNames.Count; j++)
                {
                    if (i == j)
                        continue;
                    if (filesAndNewNames[i].Value == filesAndNewNames[j].Value)
                        throw new Exception("Invalid rename - New file name '" + filesAndNewNames[i].Value + "' appears more than once!");
                }
            }

            foreach (KeyValuePair<FileMetaData, string> pair in filesAndNewNames)
            {
                FileMetaData file = pair.Key;
                string newName = pair.Value;

                // Pairs whose name is unchanged are skipped both here and when applying.
                if (file.name == newName)
                    continue;

                // Avoid duplicate in new name
                foreach (int i in currentPackage.files)
                {
                    // Checks against all current names, including files in this same batch, so
                    // swapping two names (a to b, b to a) throws because b already exists.
                    FileMetaData pf = filesList[i];
                    if (pf.name == newName)
                        throw new Exception("Invalid rename - File name '" + file.name + "' already exists in package!");
                }
            }

            foreach (KeyValuePair<FileMetaData, string> pair in filesAndNewNames)
            {
                FileMetaData file = pair.Key;
                string newName = pair.Value;

                if (file.name == newName)
                    continue;


                // Built while file.name still holds the old name, since the extended file name is
                // derived from the file record.
                string oldFilePathName = currentPackage.GetPath() + "\\" +
                                        currentPackage.GetExtendedFileName(file);

                string origFileName = file.name;
                // The name is changed first so the new path can be built from the same record.
                file.name = newName;

                try
                {
                    string newFilePathName = currentPackage.GetPath() + "\\" + currentPackage.GetExtendedFileName(file);
                    Utilities.DeleteIfExists(newFilePathName, false);
                    File.Move(oldFilePathName, newFilePathName);
                }
                catch (Exception ex)
                {

                    // Restores the name and rethrows; renames already applied earlier in this loop
                    // stay in place.
                    file.name = origFileName;
                    throw ex;
                }


                // Modify DefaultFilename if in package
                if (currentPackage.defaultFileName == origFileName)
                    currentPackage.defaultFileName = newName;

                // The file name lookup changes the key for this file's index only.
                fileNameToFileIndexDSL.ChangeKeyValue(origFileName, file.fileIndex, newName);

            }
            return true;
        }

        // Compare tags, then increase ref count in all new tags and reduce ref count in all
        // old tags
        private bool UpdateTags(PackageMetaData currentPackage, List<int> updatedTagIndices)
        {
            // Returns whether the tag set differs; the caller's list is sorted in place.
            bool bTaggingChanged = false;

            updatedTagIndices.Sort();

            // Both lists are sorted, so equal length plus equal elements means the same set; [2,5]
            // against [2,6] differs at position 1.
            if (currentPackage.tags.Count == updatedTagIndices.Count)
            {
                for (int i = 0; (bTaggingChanged == false) && (i < updatedTagIndices.Count); i++)
                {
                    if (currentPackage.tags[i] != updatedTagIndices[i])
                        bTaggingChanged = true;
                }
            }
            else
                bTaggingChanged = true;

             //Add new tags
                foreach (int i in updatedTagIndices)
                {
                    // All new references are added before old ones are released, so a tag kept in
                    // both sets never falls to zero; a tag at count 1 goes to 2 and back to 1
                    // instead of being deleted by DecreaseRefCount.
                    OperationsMgrSingleton.Instance.Tags.IncreaseRefCount(i);
                }

            // Remove old tags from the package tags
                foreach (int i in currentPackage.tags)
                {
                    // A tag dropped from the package whose count reaches zero here is deleted by
                    // DecreaseRefCount.
                    OperationsMgrSingleton.Instance.Tags.DecreaseRefCount(i);
                }


            // The tag list is replaced as a whole and kept sorted.
            currentPackage.tags.Clear();
            currentPackage.tags.AddRange(updatedTagIndices);
            currentPackage.tags.Sort();
            


            

           
            return bTaggingChanged;
        }

        // Update metadata: package name, files to delete, file names to add, files to rename, tags
        public void UpdatePackage(PackageMetaData currentPackage, PackageTransaction transaction)
        {
            // Each step call sits to the left of ||, so every step runs even after an earlier one
            // reported a change. Deleting before adding lets a removed name be reused, and
            // renaming after adding checks against the new files. An exception stops the sequence,
            // and steps already applied remain.
            bool bChanged = false;

            bChanged = UpdatePackageName(currentPackage, transaction.PackageName) || bChanged;
            bChanged = DeleteFiles(currentPackage, transaction.DeletedFiles) || bChanged;
            bChanged = AddNewFiles(currentPackage, transaction.NewFilePaths) || bChanged;
            bChanged = RenameFiles(currentPackage, transaction.RenamedFiles) || bChanged;
            bChanged = UpdateTags(currentPackage, transaction.TagsIndices) || bChanged;

            if (bChanged)
                OperationsMgrSingleton.Instance.ConfigurationChanged = true;
        }

        // Delete package and all its files
        public void DeletePackage(PackageMetaData package)
        {
            // The transaction has no PackageName and empty TagsIndices, so UpdatePackage leaves
            // the name alone and strips all tags, deleting any tag that no other package uses.
            PackageTransaction transaction = new PackageTransaction();

            

            // Copies the file records into a separate list because DeleteFiles removes entries
            // from package.files while it runs.
            foreach(int i in package.files)
            {
                transaction.DeletedFiles.Add(filesList[i]);
            }
            UpdatePackage(package, transaction);

            // Lookups lose the package, but its list entry stays, flagged inactive, so other
            // package indices are unchanged.
            int packageIndex = packageIDToPackageIndexDL[package.ID];
            packageIDToPackageIndexDL.DeleteKeyValue(package.ID, packageIndex);
            packageNameToPackageIndexDSL.DeleteKeyValue(package.name, packageIndex);

            PackagesList[packageIndex].activeRecord = false;
            
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
        }

        // Remove given tag from any package
        public void RemoveTagFromAllPackages(int tagIndex)
        {
            // Inactive packages are scanned too; each package holding the tag drops one reference,
            // and the tag is deleted once the last goes.
            foreach (PackageMetaData p in packagesList)
            {
                // BinarySearch relies on each package's tags being kept sorted.
                int tagPosition = p.tags.BinarySearch(tagIndex);
                if (tagPosition < 0)
                    continue;
                p.tags.RemoveAt(tagPosition);
                OperationsMgrSingleton.Instance.Tags.DecreaseRefCount(tagIndex);
            }
        }
    }
}
