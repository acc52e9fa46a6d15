using System.Windows.Forms;

namespace ScanNTagApplication
{
    /// <summary>
    /// Modeless busy box, shown and hidden around long work on the UI thread.
    /// </summary>
    public partial class FormPleaseWait : Form
    {
        public FormPleaseWait()
        {
            InitializeComponent();
        }
    }
}
