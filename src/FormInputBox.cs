using System;
using System.Windows.Forms;

namespace ScanNTagApplication
{
    /// <summary>
    /// Asks for one line of text. The caller sets the headers, clears txtInput when needed and
    /// reads GetText() after OK.
    /// </summary>
    public partial class FormInputBox : Form
    {
        public FormInputBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The prompt may take several lines; the box and buttons move below it.
        /// </summary>
        public void SetHeaders(string caption, string prompt)
        {
            Text = caption;
            lblPrompt.Text = prompt;
            lblPrompt.Height = lblPrompt.GetPreferredSize(new System.Drawing.Size(lblPrompt.Width, 0)).Height;
            txtInput.Top = lblPrompt.Bottom + 8;
            btnOK.Top = btnCancel.Top = txtInput.Bottom + 12;
            ClientSize = new System.Drawing.Size(ClientSize.Width, btnOK.Bottom + 12);
        }

        public string GetText()
        {
            return txtInput.Text;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            txtInput.Select();
        }
    }
}
