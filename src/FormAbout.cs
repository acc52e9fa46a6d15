/*
 * Shows the ApplicationName string and the running product version in a fixed About dialog.
 */
using System.Windows.Forms;

namespace ScanNTagApplication
{
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();
            lblName.Text = Utilities.GRN("ApplicationName");
            lblVersion.Text = Application.ProductVersion;
        }
    }
}
