using System;
using System.Windows.Forms;

namespace ScanNTagApplication
{
    /// <summary>
    /// Asks for the name of a new tag button. The caller fills txtNewTag's auto-complete list with
    /// the tags not yet on a strip.
    /// </summary>
    public partial class FormNewTag : Form
    {
        public FormNewTag()
        {
            InitializeComponent();
            Text = Utilities.GRN("NewTagName");
            lblNewTag.Text = Utilities.GRN("ChooseTagName");
        }

        public string GetText()
        {
            return txtNewTag.Text;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            txtNewTag.Select();
        }
    }
}
