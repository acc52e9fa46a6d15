/*
 * Activation dialog. The Activate button trims the serial, turns it into a challenge and posts
 * that with the product version to the activation server. Serial and reply are stored only when
 * the reply matches the response computed locally. The returned outcome key sets the message text,
 * its caption and its icon, and only success closes the dialog with OK.
 */
using System;
using System.Web;
using System.Windows.Forms;

namespace ScanNTagApplication
{
    public partial class FormActivateVersion : Form
    {
        public FormActivateVersion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sends the challenge of the serial to the activation server. Only a reply equal to the
        /// response the licence check expects is stored. Returns the strings key of the outcome:
        /// NoSerialNumber, BadSerial, ActivationCommunicationError or ActivationSucceeded.
        /// </summary>
        public static string Activate(string serial)
        {
            serial = serial.Trim();
            if (serial.Length == 0)
                return "NoSerialNumber";
            InstallationInfo info = OperationsMgrSingleton.Instance.Packages.InstallationInfo;
            // An empty challenge means the serial is refused locally, and no network call is made.
            string challenge = info.GetChallenge(serial);
            if (challenge.Length == 0)
                return "BadSerial";

            string reply = FormFeedback.Post(Constants.ActivationURI, "challenge=" + HttpUtility.UrlEncode(challenge)
                + "&ver=" + HttpUtility.UrlEncode(Application.ProductVersion));
            if (reply == null)
                return "ActivationCommunicationError";
            // The reply is trimmed because the comparison below is exact, so trailing whitespace
            // or a newline in the body would make a good reply fail.
            reply = reply.Trim();
            if (reply != info.GetHexChallengeResponse(challenge))
                return "BadSerial";

            // Dashes are dropped only from the stored serial; the challenge was built from the
            // trimmed serial with any dashes kept.
            info.Serial = serial.Replace("-", "");
            info.ChallengeResponse = reply;
            info.ProcessLicense();
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
            return "ActivationSucceeded";
        }

        private void butActivate_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            string result = Activate(txtSerial.Text);
            Cursor = Cursors.Default;
            string caption = "Activation";
            if (result == "BadSerial")
                caption = "BadSerialCaption";
            else if (result == "ActivationCommunicationError")
                caption = "ServerCannotBeReached";
            bool succeeded = result == "ActivationSucceeded";
            MessageBox.Show(this, Utilities.GRN(result), Utilities.GRN(caption), MessageBoxButtons.OK, succeeded ? MessageBoxIcon.Information : MessageBoxIcon.Error,
                MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0));
            if (succeeded)
                DialogResult = DialogResult.OK;
        }
    }
}
