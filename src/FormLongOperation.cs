using System.Windows.Forms;

namespace ScanNTagApplication
{
    /// <summary>
    /// Modal progress box of a worker thread. The worker sets ProgressValue (0-100) through Invoke
    /// and closes the box by setting DialogResult; the user cannot close it.
    /// </summary>
    public partial class FormLongOperation : Form
    {
        public FormLongOperation()
        {
            InitializeComponent();
        }

        public string Header
        {
            set { lblHeader.Text = value; }
        }

        public int ProgressValue
        {
            set { progressBar.Value = value; }
        }
    }
}
