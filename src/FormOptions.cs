using System;
using System.Windows.Forms;

namespace ScanNTagApplication
{
    public partial class FormOptions : Form
    {
        bool autoCheckForUpdates;
        bool useJpegCompressedTifs;

        public FormOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The caller reads the boxes after OK, and they are saved with the configuration. On any
        /// other close they are put back as they were when the form opened.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                autoCheckForUpdates = chkAutoCheckForUpdates.Checked;
                useJpegCompressedTifs = chkUseJpegCompressedTifs.Checked;
            }
            else if (DialogResult == DialogResult.OK)
                OperationsMgrSingleton.Instance.ConfigurationChanged = true;
            else
            {
                chkAutoCheckForUpdates.Checked = autoCheckForUpdates;
                chkUseJpegCompressedTifs.Checked = useJpegCompressedTifs;
            }
        }

        private void chkUseJpegCompressedTifs_CheckedChanged(object sender, EventArgs e)
        {
            // frmMain also sets the box at start-up; only a check by the user is warned about.
            if (Visible && chkUseJpegCompressedTifs.Checked)
                MessageBox.Show(this, Utilities.GRN("JpegTiffWarning"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
        }
    }
}
