/*
 * Static helpers act on the package store of the shared operations manager: one returns true, the
 * other collects indices stored under a package name and deletes the package at position 8.
 */
using System.Collections.Generic;
using ScanNTagApplication;

namespace ScanNTagApplication
{
    internal class Tests
    {
        #region Methods

        public static bool TestDoubleList()
        {
            return true;
        }

        public static void UpdatePackageTest()
        {
            List<int> indices = new List<int>();
            OperationsMgrSingleton.Instance.Packages.PackageNameToPackageIndexDSL.GetKeyValues("Sample Package",indices);
            PackageMetaData pmd1 = OperationsMgrSingleton.Instance.Packages.PackagesList[8];
            OperationsMgrSingleton.Instance.Packages.DeletePackage(pmd1);
        }
        #endregion
    }
}
