/*
 * Trial reminder dialog. Each time it becomes visible, it refreshes the days-left text from the
 * installation info. Buy opens the order page, and the button's OK result then closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace ScanNTagApplication
{
    public partial class FormBuyNow : Form
    {
        public FormBuyNow()
        {
            InitializeComponent();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
                lblDaysLeft.Text = string.Format(Utilities.GRN("TrialDaysLeft"), OperationsMgrSingleton.Instance.Packages.InstallationInfo.TrialLeftDays);
        }

        private void butBuy_Click(object sender, EventArgs e)
        {
            Utilities.SafelyOpenURL(this, Constants.OrderURI);
        }
    }
}
