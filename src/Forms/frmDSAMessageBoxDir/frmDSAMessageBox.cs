using System.Windows.Forms;

namespace ScanNTagApplication.Forms.frmDSAMessageBoxDir
{
    /// <summary>
    /// Message box with a "don't show again" check box; DSAMessageBox records the choice.
    /// </summary>
    public partial class frmDSAMessageBox : Form
    {
        public frmDSAMessageBox()
        {
            InitializeComponent();
            Text = Utilities.GRN("MBWarning");
        }

        public bool DontShowChecked
        {
            get { return chkDontShow.Checked; }
        }

        public DialogResult ShowDialog(string message, MessageBoxButtons buttons)
        {
            lblMessage.Text = message;
            lblMessage.Height = lblMessage.GetPreferredSize(new System.Drawing.Size(lblMessage.Width, 0)).Height;
            chkDontShow.Checked = false;
            btnCancel.Visible = buttons == MessageBoxButtons.OKCancel;
            chkDontShow.Top = lblMessage.Bottom + 12;
            btnOK.Top = btnCancel.Top = chkDontShow.Bottom + 12;
            ClientSize = new System.Drawing.Size(ClientSize.Width, btnOK.Bottom + 12);
            return ShowDialog();
        }
    }
}
