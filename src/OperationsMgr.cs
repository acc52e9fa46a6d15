using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

using Microsoft.Win32;



namespace ScanNTagApplication
{
    #region <<<< OperationsMgr class >>>>

    internal class OperationsMgr
    {
        private General general = new General();
        private Configuration configuration = new Configuration();
        private Tags tags = new Tags();
        private Packages packages = new Packages();


        /// Contains resulting list of indices of packages satisfying the search query.
        private List<int> searchResultList = new List<int>(Constants.SearchResultInitialCapacity);



        public Tags Tags
        {
            get
            {
                return tags;
            }
        }
        public General General
        {
            get
            {
                return general;
            }
        }
        public Configuration Configuration
        {
            get
            {
                return configuration;
            }
        }
        public Packages Packages
        {
            get
            {
                return this.packages;
            }
        }

        public List<int> SearchResultList
        {
            get
            {
                return searchResultList;
            }
        }

        private bool configurationChanged = false;




        public bool ConfigurationChanged
        {
            get
            {
                return configurationChanged;
            }
            set
            {
                configurationChanged = value;
            }
        }





        public void Write42TagsXMLAtProgramFilesFolder( string DataAndConfigurationRoot )
        {
            // Since the application does not have privilegies to write under Windows program path we will use this
            // XML file:
            string savePath = Constants.ExePath + "\\dravaVex.xml";
            XmlWriter w = XmlWriter.Create( savePath , ConstantsSignleton.Instance.DefaultXmlWriterSettings );
            w.WriteStartDocument();
            w.WriteStartElement( "Globals" );

            w.WriteStartElement( "DataAndConfigurationRoot" );
            w.WriteAttributeString( "path" , DataAndConfigurationRoot );
            w.WriteEndElement();

            w.WriteEndElement();
            w.Close();
        }

        


        public bool CheckDataAndConfigurationRoot()
        {
            // If the data root has been set and is valid we can continue, else we'll prompt the user to select a path (no problem overriding the variable) and write it
            string checkedRoot = ConstantsSignleton.Instance.ConfigurationPath + "\\General.xml" ; //arbitrarily choosing the general.xml as a check since search has to run even if there are no files or tags
            if (File.Exists(checkedRoot))
                return true;
            else
            {
                FolderBrowserDialog setPathDlg = new FolderBrowserDialog();
                setPathDlg.Description = ResourceMgrSingleton.Instance.GetString("_dravaVexFolderDoesNotExists");
                setPathDlg.ShowNewFolderButton = false;
                // Asks again until the chosen folder holds General.xml. Cancel closes the
                // application.
                do
                {
                    if ( setPathDlg.ShowDialog() != DialogResult.OK)
                    {
                        Application.Exit();
                        return false;
                    }

                    // The paths are recalculated from the new root before the check, so that
                    // ConfigurationPath points inside the chosen folder.
                    ConstantsSignleton.Instance.DataAndConfigurationRoot = setPathDlg.SelectedPath ;
                    ConstantsSignleton.Instance.SetDataAndConfigurationPaths();

                    checkedRoot = ConstantsSignleton.Instance.ConfigurationPath + "\\General.xml";
                }
                while ( !File.Exists( checkedRoot ) );

                // The chosen root is written next to the executable so that it can be found on the
                // next start.
                Write42TagsXMLAtProgramFilesFolder( ConstantsSignleton.Instance.DataAndConfigurationRoot );
                return true;
            }
        }




        public bool Initialize()
        {
            StartupLoggerSignleton.Instance.WriteLine("<OperationsMgr.Initialize> Before Initializing");
            

            // Set paths based on what is written in dravaVex.xml
            if (!CheckDataAndConfigurationRoot())
                return false;

            StartupLoggerSignleton.Instance.WriteLine("<OperationsMgr.Initialize> Before InitDefaultTagsLanguageIfNeeded");
            // This must run before loading, so that the tags file exists when tags.Load reads it.
            InitDefaultTagsLanguageIfNeeded();




            StartupLoggerSignleton.Instance.WriteLine("<OperationsMgr.Initialize> Before RecoverXMLFilesIfNeeded");
            // Recovery must come before any Load, so that only complete files are read.
            RecoverXMLFilesIfNeeded();



            
            // Proceed to load everything
            StartupLoggerSignleton.Instance.WriteLine("<OperationsMgr.Initialize> Before general.Load");
            general.Load();
            StartupLoggerSignleton.Instance.WriteLine("<OperationsMgr.Initialize> Before tags and configuration Load");
            // Tags and configuration are loaded before packages, which depend on both.
            tags.Load();
            configuration.Load();
            StartupLoggerSignleton.Instance.WriteLine("<OperationsMgr.Initialize> Before packages Load");
            packages.Load();
            // must initialize packages only after tags are completely initialized and after the configuration data was loaded



            // Set untaggedTagIdx value
            untaggedTagIdx = this.tags.TagIDToTagIndexDL[Constants.NotTaggedID]; 


            StartupLoggerSignleton.Instance.WriteLine("<OperationsMgr.Initialize> After Initializing");

            // Before ending , check if XML version is a new one and application is not compatible, show an error in such a case
            if (general.ConfigurationVersion > Constants.ConfigurationVersion || tags.ConfigurationVersion > Constants.ConfigurationVersion || configuration.ConfigurationVersion > Constants.ConfigurationVersion || packages.ConfigurationVersion > Constants.ConfigurationVersion)
            {
                ResourceMgrSingleton.Instance.GetString("_dravaVexFolderDoesNotExists");
                MessageBox.Show(Utilities.GRN ("XmlTooNewForApplicationVersion"), Utilities.GRN ("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
                return false;
            }

            return true;
        }

        private static void InitDefaultTagsLanguageIfNeeded()
        {
            string pathToPreplace = Tags.GetTagsFilePath();

            // The language files are only handled on first run, when no tags file exists yet.
            if (File.Exists(pathToPreplace))
                return;

            Utilities.InitAvailableTagsLanguages();
            string defaultTagsLanguage = Utilities.GetDefaultTagsLanguage();

            // The default language file becomes the tags file. All language files, English
            // included, are then deleted, so this step runs only once.
            File.Copy(Tags.TagsLanguageFilePath(defaultTagsLanguage), pathToPreplace);

            foreach (KeyValuePair<string, string> lang in Utilities.availableNonEnglishTagsLanguages)
                File.Delete(Tags.TagsLanguageFilePath(lang.Key));

            File.Delete(Tags.TagsLanguageFilePath("en"));
        } // private static void InitDefaultTagsLanguageIfNeeded()

        public InstallationInfo.LicenseTypes GetLicensingType()
        {
            return packages.InstallationInfo.LicenseType;
        }


        /// Prior to loading the files, this method will make sure we aren't loading files that didn't save properly.
        /// The system ensures that configuration files are named after saving them with a .xml extension if they saved suffessfully.
        /// This function checks if "Finished.tmp" is found. If it is it means the previous save was a success, so it takes all
        /// of the  temporary .xmltmp files and renames them and deletes the .tmp file. Otherwise, if the save failed, it
        /// deletes the temporary files to ensure no corrupted file is loaded, by deleting "Finished.tmp" and all of the .xmltmp files
        public void RecoverXMLFilesIfNeeded()
        {
            // Finished.tmp is written by SaveAll only after all four .xmltmp files are complete,
            // and removed once they are renamed. If it still exists at startup, the .xmltmp files
            // are whole and the renames have to be finished here.
            string finishedPath = ConstantsSignleton.Instance.ConfigurationPath + "\\Finished.tmp";
            List<string> baseFiles = new List<string>();
            List<string> tmpFiles = new List<string>();
            
            // Add paths
            baseFiles.Add(configuration.GetXMLFullPath(""));
            baseFiles.Add(general.GetXMLFullPath(""));
            baseFiles.Add(tags.GetXMLFullPath(""));
            baseFiles.Add(packages.GetXMLFullPath(""));
            
            // Save successfully completed?
            if (!File.Exists(finishedPath))
            {
                // The save didn't complete, start by deleting temp files
                foreach (string baseFile in baseFiles)
                    Utilities.DeleteIfExists(baseFile + "tmp", false);
             
                return;
            }

            // Create paths for temporary files for each base file that has one
            foreach (string baseFile in baseFiles)
            {
                // Some renames may already have happened before the interruption, so only base
                // files that still have a .xmltmp are moved.
                if (File.Exists(baseFile + "tmp"))
                    tmpFiles.Add(baseFile);
            }


            // Name the temporary files such that there is no chance of having a corrupted xml file going into use
            foreach (string tmpFile in tmpFiles)
            {
                // File.Move throws if the target exists, so the old .xml is removed first.
                Utilities.DeleteIfExists(tmpFile + "xml", false);
                File.Move(tmpFile + "tmp", tmpFile + "xml");
            }


            // Delete finished file
            Utilities.DeleteIfExists(finishedPath, false);

        } //public void RecoverXMLFilesIfNeeded()




        /// Upon saving to file, we don't want to risk corrupting all XML files simultaneously. Therefore, we create XML in a temporary name,
        /// and only when all have successfully completed saving the ".tmp" extension will be removed. Later, on loading, RecoverXMLFilesIfNeeded()
        /// will check to see if they've been saved properly before loading.
        public void SaveAll()
        {
            // Prevent recursive executions
            if (InMiddleOfSaveAll)
                return;

            // The flag is cleared in finally, so a failed or cancelled save does not block later
            // saves.
            InMiddleOfSaveAll = true;


            try
            {
                bool saveCompleted = false;
                DialogResult result;
                

                // Repeats the whole sequence until it succeeds or the user picks Cancel. Each
                // retry rewrites all four temporary files from the start.
                while (!saveCompleted)
                {
                    // Defines successful save
                    string finishedTmpPath = ConstantsSignleton.Instance.ConfigurationPath + "\\Finished.tmp";
                    try
                    {
                        // A marker left by a failed earlier pass no longer vouches for the
                        // temporary files that this pass rewrites.
                        Utilities.DeleteIfExists(finishedTmpPath, false);

                        // Start writing to XML files. Write them to temporary files.
                        configuration.Save("tmp");
                        general.Save("tmp");
                        tags.Save("tmp");
                        packages.Save("tmp");


                        // This zero-length file is the commit point. It must exist before the
                        // first rename, so that a crash during the renames is completed by
                        // RecoverXMLFilesIfNeeded and not rolled back.
                        FileStream finished = new FileStream(finishedTmpPath, FileMode.Create, FileAccess.Write);
                        finished.Close();


                        // replace
                        Utilities.DeleteIfExists(configuration.GetXMLFullPath("xml"), false);
                        File.Move(configuration.GetXMLFullPath("tmp"), configuration.GetXMLFullPath("xml"));

                        Utilities.DeleteIfExists(general.GetXMLFullPath("xml"), false);
                        File.Move(general.GetXMLFullPath("tmp"), general.GetXMLFullPath("xml"));

                        Utilities.DeleteIfExists(tags.GetXMLFullPath("xml"), false);
                        File.Move(tags.GetXMLFullPath("tmp"), tags.GetXMLFullPath("xml"));

                        Utilities.DeleteIfExists(packages.GetXMLFullPath("xml"), false);
                        File.Move(packages.GetXMLFullPath("tmp"), packages.GetXMLFullPath("xml"));


                        // Mark successful save completion by removing finished file
                        Utilities.DeleteIfExists(finishedTmpPath, false);



                        // No exceptions? save completed
                        saveCompleted = true;
                        this.configurationChanged = false;
                    }
                    catch
                    {
                        // Any exception from writing or renaming ends up here. Retry starts again
                        // from the first Save call.
                        result = MessageBox.Show(Utilities.GRN("ErrorOnSavingData"), Utilities.GRN("MBError"), MessageBoxButtons.RetryCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
                        if (result == DialogResult.Retry)
                        {
                            // Restarts while
                            continue;
                        }
                        break;
                    }
                } // while
            }
            finally
            {
                // A cancelled save keeps the changed flag, so the data is saved again later.
                InMiddleOfSaveAll = false;
            }
        } //public void SaveAll


        /// Check if two sorted lists of int contain one same item at least
        private bool IsSortedListAIntersectsB(List<int> ListA, List<int> ListB)
        {
            int i = 0;
            int j = 0;

            // Merge-style walk over two ascending lists; each step advances the side holding the
            // smaller value, so it runs in at most A.Count + B.Count steps. Example: A = {2, 5}, B
            // = {1, 5} moves j to 1, then i to 1, then matches 5. Either list empty gives false.
            while (i < ListA.Count && j < ListB.Count)
            {
                if (ListA[i] == ListB[j])
                    return true;

                if (ListA[i] < ListB[j])
                    i++;
                else
                    j++;
            }

            return false;

        } // private bool IsSortedListAIntersectsB(List<int> ListA, List<int> ListB)


        /// Check if all items in sorted list ListA are contained in sorted list ListB
        private bool IsSortedListAContainedInB(List<int> ListA, List<int> ListB)
        {
            int i = 0;
            int j = 0;

            // Both lists must be ascending. j never moves back, so each item of ListB is passed at
            // most once. An empty ListA is always contained, so a query with no tags does not
            // filter any package.
            while (i < ListA.Count)
            {
                bool foundI = false;

                while (j < ListB.Count)
                {
                    if (ListA[i] == ListB[j])
                    {
                        j++;
                        foundI = true;
                        break;
                    }

                    // ListB is past the point where ListA[i] could appear, so ListA[i] is missing.
                    if (ListA[i] < ListB[j])
                    {
                        break;
                    }
                    j++;
                }

                if (!foundI)
                    return false;

                i++;
            }

            return true;

        } // private bool IsSortedListAContainedInB(List<int> ListA, List<int> ListB)



        /// Check if given PackageMetaData items satisfies the give constraints
        private bool IsPackageSatisfyConstraints(PackageMetaData package, DateFilter dateFilter, List<int> tagsIndices, List<int> packageIndices, List<complexRecord> complexItems)
        {
            // The checks run from cheapest to most expensive, and the first failed constraint
            // rejects the package.
            if (!dateFilter.IsPackageInRange( package )) // does not match date filter
                return false;


            // The package must be the one named in the query, if any

            if (packageIndices.Count > 0 && package.name != this.Packages.PackagesList[packageIndices[0]].name )
                return false;


            // Check for tags
            if (!IsSortedListAContainedInB( tagsIndices , package.tags ))
                return false;



            // Check complex constraints
            foreach (complexRecord record in complexItems)
            {
                // complex filter constraints stated in the query can be met by any of the way listed:
                // 1. package  name 
                // 2. any one of the tags
                // 3. file name


                // check constraint 1.
                if ( record.complexPhrase == package.name )
                    continue;


                // check constraint 2.
                if ( package.tags.BinarySearch( record.tag ) >= 0 )
                    continue;


                // check constraint 3.
                if ( IsSortedListAIntersectsB( record.files , package.files ) )
                    continue;


                // If all constraints failed, then return false
                return false;
            }

            // If all test passed, we have a match
            return true;

        } // private bool IsPackageSatisfyConstraints(PackageMetaData package, DateFilter dateFilter, List<int> tagsIndices, List<int> packageIndices , List <complexRecord> complexItems )




        /// Search in packages, perform search as defined by query.
        public List<int> Search( QueryDetails query )
        {
            // The same list instance is cleared and returned on every call, so callers that keep a
            // reference see it change with the next search.
            this.searchResultList.Clear();

            // Start search input string seperation
            string[] tokenedWords = query.QueryString.Split(new char[] { ',' });

            List<string> words = new List<string>();
            string currWord;

            foreach (string token in tokenedWords)
            {
                currWord = token;

                if (currWord.Trim() != string.Empty)
                    words.Add(currWord.Trim());
            }

            // sorting the query words
            words.Sort(Constants.insenstiveStringComparer);


            // remove duplicates from words
            int i = 0;
            // Neighbouring duplicates are removed after the sort, so each distinct word is looked
            // up once.
            while (i < words.Count - 1)
            {
                if (String.Compare(words[i], words[i + 1], true) == 0)
                    words.RemoveAt(i);
                else
                    i++;
            }

            // End search input string seperation now we have the words list......


            bool abortSearch = false;
            List<int> tags = new List<int>();
            List<int> files = new List<int>();
            List<int> packages = new List<int>();
            List<complexRecord> complexItems = new List<complexRecord>();


            // filling all of the list from the SearchData words list.
            foreach (string word in words)
            {
                currWord = word;


                List<int> tagsIndex = new List<int>() ;
                List<int> filesIndex = new List<int>() ;
                List<int> packagesIndex = new List<int>() ;
                


                this.tags.TagNameToTagIndexDL.GetKeyValues(currWord, tagsIndex);
                this.Packages.FileNameToFileIndexDSL.GetKeyValues(currWord,filesIndex );
                this.Packages.PackageNameToPackageIndexDSL.GetKeyValues(currWord, packagesIndex);



                bool isWordCorrespondsToTag = (tagsIndex.Count > 0);
                bool isWordCorrespondsToPackage = (packagesIndex.Count > 0);
                bool isWordCorrespondsToFile = (filesIndex.Count > 0);
                // One file name shared by several files, possibly in different packages, cannot be
                // handled as a plain file constraint and becomes a complex item.
                bool isFileCorrespondsToMultiplePackages = (isWordCorrespondsToFile && filesIndex.Count != 1);


                // A word that matches only one kind of name becomes a strict constraint of that
                // kind. A word with several possible meanings becomes a complex record instead.
                if (isWordCorrespondsToTag && !isWordCorrespondsToPackage && !isWordCorrespondsToFile)
                {
                    // add all matched tags
                    tags.AddRange(tagsIndex);
                    continue;
                }


                // check if word corresponds to package
                if ((isWordCorrespondsToTag == false) && isWordCorrespondsToPackage && !isWordCorrespondsToFile)
                {
                    // add all matched packages
                    packages.AddRange(packagesIndex);
                    continue;
                }


                // check file names
                if ((isWordCorrespondsToTag == false) && (isWordCorrespondsToPackage == false) && isWordCorrespondsToFile && !isFileCorrespondsToMultiplePackages )
                {
                    // add all matched files, if file is ambiguous with two or more packages, it is a complex query
                    files.AddRange(filesIndex);
                    continue;
                }


                // Check if there are no hits at all
                if ( !isWordCorrespondsToTag && !isWordCorrespondsToPackage && !isWordCorrespondsToFile )
                {
                    abortSearch = true;
                    break; // cancel search
                }


                // Change to complex
                complexRecord newComplexRecord = new complexRecord();
                newComplexRecord.complexPhrase = currWord;

                if (tagsIndex.Count > 0)    newComplexRecord.tag = tagsIndex[0];
                else                        newComplexRecord.tag = -1;


                newComplexRecord.files.AddRange(filesIndex);
                newComplexRecord.files.Sort();


                // add new matched complex
                complexItems.Add(newComplexRecord);
                continue;
            } //foreach (String word in words)
            


            if (abortSearch)
                return this.searchResultList;


            // ok, so lets sort the result sets ( files only if there is only one file)
            tags.Sort();
            packages.Sort();
            files.Sort();

            
            // test for multiple packages match by file
            i = 1;

            // Every named package must be the same entry as the first one. If they differ, the
            // query cannot be met and the result is empty.
            while (i < packages.Count)
            {
                if ( Packages.PackagesList[packages[i]] != Packages.PackagesList[packages[0]] )
                {
                    abortSearch = true;
                    break;
                }
                i++;
            }

            if (abortSearch)
                // search aborted
                return this.searchResultList; 





            bool bAreAllFilesMatchTheSamePackage;



            // check if corespond to packages
            // test only file names
            
            if (files.Count > 0)
            {
                // take package of first item
                FileMetaData fileItem = Packages.FilesList[files[0]];
                PackageMetaData package = Packages.PackagesList[fileItem.packageIndex];


                // check if files correspond to different packages or to the same one
                bAreAllFilesMatchTheSamePackage = true;
                i = 1;

                while (i < files.Count)
                {
                    FileMetaData nextFileItem = Packages.FilesList[files[i]];

                    if (nextFileItem.packageIndex != fileItem.packageIndex)
                        bAreAllFilesMatchTheSamePackage = false;

                    i++;
                }


                // if all searched file names match a single package
                if (bAreAllFilesMatchTheSamePackage == true)
                    // match then found

                    // check if package satisfies constarints - date, tags and complex items
                    if (IsPackageSatisfyConstraints(package, query.DateFilter, tags, packages, complexItems))
                        this.searchResultList.Add(fileItem.packageIndex);
            }


            else
            {
                // No files test all other packages
                // check all packages that are not deleted if they have metadata that matches these items
                i = 0;
                while (i < Packages.PackagesList.Count)
                {
                    PackageMetaData package = Packages.PackagesList[i];

                    if (package.activeRecord && IsPackageSatisfyConstraints(package, query.DateFilter, tags, packages, complexItems))
                        this.searchResultList.Add(i);

                    i++;
                }

            }

            return this.searchResultList;

        } // public List<int> Search( QueryDetails query )








        /// <summary>
        /// Stays -1 until Initialize has run.
        /// </summary>
        public static  int untaggedTagIdx= -1;

        bool InMiddleOfSaveAll = false;

    } // internal class OperationsMgr
    #endregion <<<< OperationsMgr class >>>>

    internal static class OperationsMgrSingleton
    {
        #region <<<<< Static Class Instances and methods >>>>>
        /// Holds the OperationsMgr instance
        private static OperationsMgr _OperationsMgr = null;
        

        // used by various classes
        public static OperationsMgr Instance
        {
            get
            {
                // The instance is created lazily on first access and is not synchronized between
                // threads.
                if (_OperationsMgr == null)
                {
                    _OperationsMgr = new OperationsMgr();
                }// if (_OperationsMgr==null)
                return _OperationsMgr;
            }
        }
        #endregion <<<<< Static Class Instances and methods >>>>>
    }
}
