/*
 * Shows a caught exception and lets the user mail a report about it through Outlook. SetException
 * must run before the form is shown, because both the Shown handler and the report writer read the
 * stored exception. The compose button writes an XML report to a temp file, then attaches it to a
 * new Outlook mail and displays that mail. If any step throws, the temp file is deleted and the
 * error is swallowed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Diagnostics;
using Outlook;

namespace ScanNTagApplication {
	public partial class frmException : Form {
		Exception exceptionOccured;

		public frmException() {
			InitializeComponent();
		}

		public void SetException( Exception e ) {
			exceptionOccured = e;
		}	
	
		/// <summary>
		/// Writes the message, version and email-back choice as attributes, and the stack trace and
		/// user text as CDATA children; the finally closes the file even after a failed write.
		/// </summary>
		private void GenerateReportXML( string filePath ) {	
			XmlWriter writer = XmlWriter.Create( filePath, ConstantsSignleton.Instance.DefaultXmlWriterSettings );		
			try {
				writer.WriteStartDocument();
				writer.WriteStartElement( "Exception" );

				writer.WriteAttributeString( "ApplicationVersion", System.Windows.Forms.Application.ProductVersion );
				writer.WriteAttributeString( "Message", exceptionOccured.Message );

				writer.WriteAttributeString( "EmailBack", chkSendMeEmail.Checked.ToString() );

				writer.WriteStartElement( "StackTrace" );
					writer.WriteCData( exceptionOccured.StackTrace );
				writer.WriteEndElement();

				writer.WriteStartElement( "Description" );
					writer.WriteCData( richDescription.Text );
				writer.WriteEndElement();			
			
				writer.WriteEndElement();
			} finally {
				writer.Close();
			}
		}

		private void butComposeMail_Click( object sender, EventArgs e ) {
			string tempFileLocation = Constants.GetApplicationTempFolder( true ) + "\\ErrorReport.xml";
			try {
				GenerateReportXML( tempFileLocation );

				Outlook.Application outlook = new Outlook.ApplicationClass();

				_NameSpace ns = outlook.GetNamespace( "MAPI" );
				ns.Logon( null, null, false, true );

				_MailItem mail = ( _MailItem ) outlook.CreateItem( OlItemType.olMailItem );

				string sDisplayName = Path.GetFileNameWithoutExtension( tempFileLocation );
				int iPosition = 1;
				int iAttachType = (int) OlAttachmentType.olByValue;
				//Now attached the file
				mail.Attachments.Add( tempFileLocation, iAttachType, iPosition, sDisplayName );
							
				mail.To = "support@helpdesk.example";
				mail.Subject = "dravaVex Error report (Exception occured)!";
				mail.Body = "Error report attached.";

				// Passing false opens the mail non-modally, leaving the user to review and send
				// it.
				mail.Display( false );
			} catch {
				Utilities.DeleteIfExists( tempFileLocation, false );
			}
		}

		private void frmException_Shown( object sender, EventArgs e ) {
			// Filled on Shown, since SetException runs after construction.
			richStackTrace.Text = exceptionOccured.Message + "\n\n" + exceptionOccured.StackTrace;
		}
	}
}
