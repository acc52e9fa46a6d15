/*
 * Dialog that reports the licence state and offers activation or purchase. Each time it becomes
 * visible it shows or hides the two refusal labels according to ShowActionRefusedLabel, then
 * rebuilds the state text and buttons through ShowState, which runs again once the activation
 * dialog closes.
 */
using System;
using System.Windows.Forms;

namespace ScanNTagApplication
{
    public partial class FormLicense : Form
    {
        /// <summary>
        /// Set by the caller before showing the form; it is read only when the form becomes
        /// visible.
        /// </summary>
        public bool ShowActionRefusedLabel = false;

        public FormLicense()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text of the licence state. NoLicense is told as an ended trial once 30 days have
        /// passed since installation, otherwise as no licence.
        /// </summary>
        public static string GetLicenseText()
        {
            InstallationInfo info = OperationsMgrSingleton.Instance.Packages.InstallationInfo;
            if (info.LicenseType == InstallationInfo.LicenseTypes.FullLicense)
                return Utilities.GRN("FullLicense");
            if (info.LicenseType == InstallationInfo.LicenseTypes.TrialLicense)
                return Utilities.GRN("Trial") + Environment.NewLine + string.Format(Utilities.GRN("TrialDaysLeft"), info.TrialLeftDays);
            // TimeSpan.Days counts whole days only, so 29 days and 23 hours gives 29 and still
            // reads as no licence.
            if ((DateTime.Now - OperationsMgrSingleton.Instance.Configuration.InstallationDateTime).Days >= 30)
                return Utilities.GRN("TrialEnded");
            return Utilities.GRN("NoLicense");
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                lblActionRefused1.Visible = ShowActionRefusedLabel;
                lblActionRefused2.Visible = ShowActionRefusedLabel;
                // Runs on every showing, so a reused form always reflects the current licence.
                ShowState();
            }
            else
                ShowActionRefusedLabel = false; // set again by each caller that refuses an action
        }

        private void ShowState()
        {
            lblLicense.Text = GetLicenseText();
            bool full = OperationsMgrSingleton.Instance.Packages.InstallationInfo.LicenseType == InstallationInfo.LicenseTypes.FullLicense;
            // Activate and Buy are hidden only for a full licence.
            butActivate.Visible = !full;
            butBuy.Visible = !full;
        }

        private void butActivate_Click(object sender, EventArgs e)
        {
            using (FormActivateVersion frm = new FormActivateVersion())
                frm.ShowDialog(this);
            // Refreshes after activation so a new licence updates the text and buttons without
            // reopening the form.
            ShowState();
        }

        private void butBuy_Click(object sender, EventArgs e)
        {
            Utilities.SafelyOpenURL(this, Constants.OrderURI);
        }
    }
}
