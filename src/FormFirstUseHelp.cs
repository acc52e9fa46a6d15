/*
 * Each call looks up the named help box's flag by reference, clears it and marks the configuration
 * changed. It then lays the dialog out around the height of the help text and shows it modally.
 * The disable-all checkbox is read only after the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace ScanNTagApplication
{
    /// <summary>
    /// Shows each first-use help box once, as the FirstUseHelp flags of the configuration record,
    /// and none once the user has turned them all off.
    /// </summary>
    public partial class FormFirstUseHelp : Form
    {
        public FormFirstUseHelp()
        {
            InitializeComponent();
        }

        public void CheckNeedForFirstUseHelp(string name)
        {
            FirstUseHelp help = OperationsMgrSingleton.Instance.Configuration.FirstUseHelp;
            // The ref local lets the assignment below write straight into the selected field of
            // help. An unknown name throws ArgumentException before anything changes.
            ref bool first = ref Flag(help, name);
            if (help.disableAllFirstUseHelp || !first)
                return;

            // The flag is cleared before ShowDialog, so the box counts as shown however the dialog
            // is closed.
            first = false;
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
            Text = Utilities.GRN(name + "Header");
            lblHelp.Text = Utilities.GRN(name);
            // The height is measured at the fixed label width with unlimited height. The checkbox,
            // the button and the client bottom are then stacked below it with 12-pixel gaps.
            lblHelp.Height = lblHelp.GetPreferredSize(new System.Drawing.Size(lblHelp.Width, 0)).Height;
            chkDisableAll.Checked = false;
            chkDisableAll.Top = lblHelp.Bottom + 12;
            btnOK.Top = chkDisableAll.Bottom + 12;
            ClientSize = new System.Drawing.Size(ClientSize.Width, btnOK.Bottom + 12);
            ShowDialog();
            if (chkDisableAll.Checked)
                help.disableAllFirstUseHelp = true;
        }

        /// <summary>
        /// The "still to show" flag of each help box (true until it is shown).
        /// </summary>
        private static ref bool Flag(FirstUseHelp help, string name)
        {
            // Names must match exactly; FirstUseTags and FirstUsePackage map to fields whose names
            // differ from the key.
            switch (name)
            {
                case "FirstUseOpen": return ref help.firstOpen;
                case "FirstUseScan": return ref help.firstScan;
                case "FirstUseAttach": return ref help.firstAttach;
                case "FirstUseTagPackage": return ref help.firstTagPackage;
                case "FirstUseTagSearch": return ref help.firstTagSearch;
                case "FirstUseExport": return ref help.firstExport;
                case "FirstUseSend": return ref help.firstSend;
                case "FirstUseLocate": return ref help.firstLocate;
                case "FirstUseSearchTab": return ref help.firstSearchTab;
                case "FirstUseTags": return ref help.firstExtraTags;
                case "FirstUsePackage": return ref help.firstPackageNaming;
                default: throw new ArgumentException(name);
            }
        }
    }
}
