/*
 * Feedback dialog. Send checks the text and e-mail, posts them with the product version to the
 * feedback server and reports the outcome by strings key. The e-mail box starts with the
 * DefaultEmail placeholder, which is cleared when the box is entered and counts as empty. Post
 * also serves activation as a shared form-POST helper.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace ScanNTagApplication
{
    public partial class FormFeedback : Form
    {
        public FormFeedback()
        {
            InitializeComponent();
            txtEmail.Text = Utilities.GRN("DefaultEmail");
        }

        /// <summary>
        /// Posts url-encoded form fields and returns the reply body, or null when the server
        /// cannot be reached or answers other than 200 OK.
        /// </summary>
        internal static string Post(string uri, string fields)
        {
            // Any exception becomes null, such as an unreachable host or an error status that
            // GetResponse throws. Callers therefore only need to test for null.
            try
            {
                WebRequest req = WebRequest.Create(uri);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                byte[] body = Encoding.UTF8.GetBytes(fields);
                using (Stream stream = req.GetRequestStream())
                    stream.Write(body, 0, body.Length);
                // A success status other than 200, such as 204, also yields null.
                using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    return response.StatusCode == HttpStatusCode.OK ? reader.ReadToEnd() : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Checks and sends one feedback. Returns the strings key of the outcome: EmptyFeedback,
        /// EmptyEmailOnFeedback, ErrorSendingFeedback or Thanks.
        /// </summary>
        public static string Send(string text, string email)
        {
            text = text.Trim();
            email = email.Trim();
            if (text.Length == 0)
                return "EmptyFeedback";
            // An untouched placeholder counts as no address, since the box starts out holding that
            // text.
            if (email.Length == 0 || email == Utilities.GRN("DefaultEmail"))
                return "EmptyEmailOnFeedback";

            string reply = Post(Constants.SendFeedbackURI, "text=" + HttpUtility.UrlEncode(text) + "&email=" + HttpUtility.UrlEncode(email)
                + "&ver=" + HttpUtility.UrlEncode(Application.ProductVersion));
            // Success needs a body that begins with OK; any other reply, an empty one included,
            // counts as a send error.
            return reply != null && reply.StartsWith("OK") ? "Thanks" : "ErrorSendingFeedback";
        }

        private void txtEmail_Enter(object sender, EventArgs e)
        {
            if (txtEmail.Text == Utilities.GRN("DefaultEmail"))
                txtEmail.ResetText();
        }

        private void butSend_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            string result = Send(txtFeedback.Text, txtEmail.Text);
            Cursor = Cursors.Default;
            MessageBox.Show(this, Utilities.GRN(result), Text, MessageBoxButtons.OK, result == "Thanks" ? MessageBoxIcon.Information : MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
            if (result == "Thanks")
            {
                // The text is cleared only on success, so a failed send keeps it for another try.
                txtFeedback.ResetText();
                DialogResult = DialogResult.OK;
            }
        }
    }
}
