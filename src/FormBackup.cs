/*
 * Backup dialog. After the user picks a folder, everything is saved, then the Data and
 * Configuration folders of the data root are copied recursively into Data and Configuration
 * subfolders of the chosen folder. Any exception on the way shows an error box and leaves the
 * dialog open. Success shows a confirmation and closes with OK.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ScanNTagApplication
{
    public partial class FormBackup : Form
    {
        public FormBackup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the Data and Configuration folders of the data root into the given folder,
        /// overwriting older copies there. A folder inside the data root is refused.
        /// </summary>
        public static void BackupTo(string folder)
        {
            // Both paths end in exactly one slash and the comparison ignores case. A root of
            // C:\Store refuses C:\Store and C:\Store\Sub but allows C:\StoreCopy.
            if (FullPath(folder).StartsWith(FullPath(ConstantsSignleton.Instance.DataAndConfigurationRoot), StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException(folder);
            CopyFolder(ConstantsSignleton.Instance.DataPath, Path.Combine(folder, "Data"));
            CopyFolder(ConstantsSignleton.Instance.ConfigurationPath, Path.Combine(folder, "Configuration"));
        }

        private static string FullPath(string path)
        {
            return Path.GetFullPath(path).Replace('\\', '/').TrimEnd('/') + "/";
        }

        internal static void CopyFolder(string from, string to)
        {
            // A missing source folder is skipped without creating anything at the target.
            if (!Directory.Exists(from))
                return;
            Directory.CreateDirectory(to);
            // Files of the same name are overwritten. Files already in the target that the source
            // lacks are left in place.
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(from))
                CopyFolder(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        private void butBackup_Click(object sender, EventArgs e)
        {
            if (fbdBackup.ShowDialog(this) != DialogResult.OK)
                return;
            Cursor = Cursors.WaitCursor;
            try
            {
                // Saved first, so the copy holds the data as it is now.
                OperationsMgrSingleton.Instance.SaveAll();
                BackupTo(fbdBackup.SelectedPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Utilities.GRN("BackupHeader"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            MessageBox.Show(this, Utilities.GRN("Backup"), Utilities.GRN("BackupHeader"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
            DialogResult = DialogResult.OK;
        }
    }
}
