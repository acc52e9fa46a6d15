/*
 * Dialog for editing the scan settings held in Configuration.ScanSettings. LoadSettings fills the
 * controls each time the form becomes visible, pulling stored numbers into each box's range
 * through Fit. OK runs SaveSettings, which writes the controls back, flags the configuration as
 * changed and switches the TWAIN device only when the chosen source differs from the stored one.
 */
using System;
using System.Windows.Forms;

namespace ScanNTagApplication
{
    public partial class FormSettings : Form
    {
        public FormSettings()
        {
            InitializeComponent();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
                LoadSettings();
        }

        /// <summary>
        /// Clamps into the box's range, since NumericUpDown.Value throws outside Minimum..Maximum;
        /// a stored DPI of 2400 becomes 1200, and 20 becomes 50.
        /// </summary>
        internal static decimal Fit(NumericUpDown nud, int value)
        {
            return Math.Max(nud.Minimum, Math.Min(nud.Maximum, value));
        }

        /// <summary>
        /// Fills the boxes from Configuration.ScanSettings. The sources are the TWAIN devices, if
        /// TWAIN is initialized; an unset DPI shows Constants.ScanDefaultDPI.
        /// </summary>
        public void LoadSettings()
        {
            ScanSettings settings = OperationsMgrSingleton.Instance.Configuration.ScanSettings;
            TWAINMgr twain = TWAINMgrSingleton.Instance;
            // Without TWAIN acquisition the list stays empty.
            cboSource.Items.Clear();
            if (twain.acquisition != null)
                for (int i = 0; i < twain.acquisition.Devices.Count; i++)
                    cboSource.Items.Add(twain.acquisition.Devices[i].ToString());
            // IndexOf gives -1 when the stored source is not listed, leaving no selection; the
            // current device is then tried instead.
            cboSource.SelectedIndex = cboSource.Items.IndexOf(settings.source);
            if (cboSource.SelectedIndex < 0 && twain.device != null)
                cboSource.SelectedIndex = cboSource.Items.IndexOf(twain.device.ToString());

            // The enum value is used as the item index, so its order must match the three items.
            cboColor.SelectedIndex = (int)settings.scanColor;
            // A DPI of zero or less counts as unset and shows the default.
            nudDPI.Value = Fit(nudDPI, settings.DPI > 0 ? settings.DPI : Constants.ScanDefaultDPI);
            nudJpegQuality.Value = Fit(nudJpegQuality, settings.jpegQuality);
            nudThreshold.Value = Fit(nudThreshold, settings.bwThreshold);
            chkShowTwainGUI.Checked = settings.showTwainGUI;
            chkADF.Checked = settings.ADF;
            chkShowOnNextScan.Checked = settings.showOnNextScan;
        }

        /// <summary>
        /// Writes the boxes to Configuration.ScanSettings; a new source becomes the TWAIN device.
        /// </summary>
        public void SaveSettings()
        {
            ScanSettings settings = OperationsMgrSingleton.Instance.Configuration.ScanSettings;
            // Kept to detect a source change after the fields are overwritten.
            string source = settings.source;
            // With no selection the stored source stays unchanged.
            if (cboSource.SelectedIndex >= 0)
                settings.source = (string)cboSource.SelectedItem;
            settings.scanColor = (ScanSettings.ScanColor)cboColor.SelectedIndex;
            settings.DPI = (int)nudDPI.Value;
            settings.jpegQuality = (int)nudJpegQuality.Value;
            settings.bwThreshold = (int)nudThreshold.Value;
            settings.showTwainGUI = chkShowTwainGUI.Checked;
            settings.ADF = chkADF.Checked;
            settings.showOnNextScan = chkShowOnNextScan.Checked;
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;

            TWAINMgr twain = TWAINMgrSingleton.Instance;
            if (settings.source != source && twain.acquisition != null)
            {
                // The device is replaced before its parameters are updated.
                twain.device = twain.GetTwainDeviceByName(settings.source);
                twain.UpdateDeviceParameters();
            }
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }
    }
}
