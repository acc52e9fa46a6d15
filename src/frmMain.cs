/*
 * Renames each file of every active package from its old-style name to its new-style name. Both
 * names come from GetExtendedFileName, with the file's oldPackageName flag toggled. Progress goes
 * to frmLongOperation as a whole percentage, and the dialog is closed with OK at the end. All UI
 * updates go through Invoke.
 */
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace ScanNTagApplication
{
    public partial class frmMain
    {
        public void ConvertFilePrefixesFromPkgToCol()
        {

            frmMain.SetLongOperationProgressValueDelegate setLongOperationProgressValueDelegate = delegate(int newValue)
            {
                frmLongOperation.ProgressValue = newValue;
            };
            // Holds the lock on the operations singleton for the whole pass, including the final
            // UI call, so other code that locks the same object waits until the renaming is done.
            lock (OperationsMgrSingleton.Instance)
            {
                int totalFiles = OperationsMgrSingleton.Instance.Packages.FilesList.Count;
                int processedFiles = 0;
                int oldPercentFinished = 0;

                foreach (PackageMetaData packageMetaData in OperationsMgrSingleton.Instance.Packages.PackagesList)
                {
                    if (packageMetaData.activeRecord == false)
                        continue;

                    foreach (int index in packageMetaData.files)
                    {
                        FileMetaData fileMetaData = OperationsMgrSingleton.Instance.Packages.FilesList[index];
                        // The same metadata yields both paths: the old name with the flag set, the
                        // new name with it cleared. The flag stays cleared when the rename
                        // succeeds.
                        fileMetaData.oldPackageName = true;
                        string oldNamefilePathName = packageMetaData.GetPath() + "\\" + packageMetaData.GetExtendedFileName(fileMetaData);
                        fileMetaData.oldPackageName = false;
                        string newNamefilePathName = packageMetaData.GetPath() + "\\" + packageMetaData.GetExtendedFileName(fileMetaData);

                        bool oldNamefileExists = File.Exists(oldNamefilePathName);
                        bool newNamefileExists = File.Exists(newNamefilePathName);
                        // When both names exist, the new-named copy is deleted so the move below
                        // does not fail on an existing target. The old-named file wins; a copy that
                        // cannot be deleted makes the move fail, and the file keeps its old name.
                        if (oldNamefileExists && newNamefileExists)
                        {
                            try
                            {
                                File.Delete(newNamefilePathName);
                            }
                            catch
                            {
                            }
                            newNamefileExists = false;
                        }

                        if (oldNamefileExists)
                        {
                            try
                            {
                                File.Move(oldNamefilePathName, newNamefilePathName);
                            }
                            catch
                            {
                                // When the move fails, the flag goes back to true, so the metadata
                                // keeps describing the file under the name it still has.
                                fileMetaData.oldPackageName = true;
                            }
                        }

                        processedFiles++;
                        // Integer percent; for example, 3 of 8 files gives 37. The dialog is only
                        // updated when the value changes.
                        int newPercentFinished = 100 * processedFiles / totalFiles;
                        if (newPercentFinished != oldPercentFinished)
                        {
                            this.Invoke(setLongOperationProgressValueDelegate, new object[] { newPercentFinished });
                            oldPercentFinished = newPercentFinished;
                        }                                    
                    }                  
                }
                System.Threading.Thread.Sleep(1000);
                frmMain.SetLongOperationFinishedDelegate setLongOperationFinishedDelegate = delegate()
                {
                    frmLongOperation.DialogResult = DialogResult.OK;
                };
                // Setting DialogResult on the modal frmLongOperation, on the UI thread, closes it
                // with OK.
                this.Invoke(setLongOperationFinishedDelegate);
            }
        }

    }
}
