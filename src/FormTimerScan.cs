using System;
using System.Windows.Forms;

namespace ScanNTagApplication
{
    public partial class FormTimerScan : Form
    {
        public frmMain mainFrm = null;
        public bool settingsLinkWasClicked = false;
        int scannedPages = 0;

        public FormTimerScan()
        {
            InitializeComponent();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
                return;
            ScanSettings settings = OperationsMgrSingleton.Instance.Configuration.ScanSettings;
            nudDelay.Value = FormSettings.Fit(nudDelay, settings.delaySecsBetweenScans);
            nudMaxPages.Value = FormSettings.Fit(nudMaxPages, settings.timedScanMaxPages);
            chkEachPageNewPackage.Checked = settings.eachPageNewPackage;
            settingsLinkWasClicked = false;
            lblStatus.Text = "";
            SetRunning(false);
        }

        private void SetRunning(bool running)
        {
            nudDelay.Enabled = !running;
            nudMaxPages.Enabled = !running;
            chkEachPageNewPackage.Enabled = !running;
            butStart.Enabled = !running;
            butStop.Enabled = running;
            timerScan.Enabled = running;
        }

        private void butStart_Click(object sender, EventArgs e)
        {
            ScanSettings settings = OperationsMgrSingleton.Instance.Configuration.ScanSettings;
            settings.delaySecsBetweenScans = (int)nudDelay.Value;
            settings.timedScanMaxPages = (int)nudMaxPages.Value;
            settings.eachPageNewPackage = chkEachPageNewPackage.Checked;
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
            scannedPages = 0;
            timerScan.Interval = 1; // the first page at once
            SetRunning(true);
        }

        private void timerScan_Tick(object sender, EventArgs e)
        {
            timerScan.Enabled = false;
            ScanSettings settings = OperationsMgrSingleton.Instance.Configuration.ScanSettings;
            if (settings.eachPageNewPackage)
                mainFrm.NewPackage();
            bool scanned = mainFrm.ScanPage(this, e);
            if (scanned)
                scannedPages++;
            lblStatus.Text = scannedPages + " / " + settings.timedScanMaxPages;
            // Stop pressed during the scan has already ended the run.
            if (!butStop.Enabled)
                return;
            if (!scanned || scannedPages >= settings.timedScanMaxPages)
            {
                SetRunning(false);
                return;
            }
            timerScan.Interval = Math.Max(1, settings.delaySecsBetweenScans * 1000);
            timerScan.Enabled = true;
        }

        private void butStop_Click(object sender, EventArgs e)
        {
            SetRunning(false);
        }

        private void lnkSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            settingsLinkWasClicked = true;
            DialogResult = DialogResult.Cancel;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            SetRunning(false);
            base.OnFormClosing(e);
        }
    }
}
