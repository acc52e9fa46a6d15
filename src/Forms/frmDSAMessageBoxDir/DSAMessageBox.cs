/*
 * Shows a confirmation dialog for a numeric message ID, loading its text from a resource name, and
 * skips the dialog for IDs the user has opted out of. Opted-out IDs are kept in the
 * configuration's MessagesNotToShow list, and a skipped dialog reports OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ScanNTagApplication.Forms.frmDSAMessageBoxDir
{
    /// <summary>
    /// Message IDs by kind: QUESTION is the confirmation before cutting files (CutFilesWarning).
    /// </summary>
    enum DSATypes
    {
        QUESTION = 2
    }

    class DSAMessageBox
    {
        /// <summary>
        /// Message ID of the warning before cutting pages (CutWarning).
        /// </summary>
        public int CutPages
        {
            get { return 1; }
        }

        private Dictionary<int, string> messagesDictionary;
        private frmDSAMessageBox DSAMessageBoxForm;

        public DSAMessageBox()
        {
			DSAMessageBoxForm = new frmDSAMessageBox();

			messagesDictionary = new Dictionary<int, string>();
			messagesDictionary.Add( 1, "CutWarning" );
			messagesDictionary.Add( 2, "CutFilesWarning" );
		}

        public DialogResult ShowDialog(int messageID, MessageBoxButtons buttons)
        {
            if (!OperationsMgrSingleton.Instance.Configuration.MessagesNotToShow.MessageIDs.Contains(messageID))
            {
                // Only IDs 1 and 2 are registered; any other ID throws KeyNotFoundException.
                string message = Utilities.GRN(messagesDictionary[messageID]);

                DialogResult result = DSAMessageBoxForm.ShowDialog(message, buttons);

                // The ID is added only after the dialog closes, so it shows this time. It cannot
                // be added twice, because it was absent when checked.
                if (DSAMessageBoxForm.DontShowChecked)
                    OperationsMgrSingleton.Instance.Configuration.MessagesNotToShow.MessageIDs.Add(messageID);

                return result;
            }
            else
                return DialogResult.OK;
        }

        /// <summary>
        /// Casts the enum to its number, so QUESTION shows message 2.
        /// </summary>
        public DialogResult ShowDialog(DSATypes type, MessageBoxButtons buttons)
        {
            return ShowDialog((int)type, buttons);
        }
    }
}
