// Stands in for the mail program (Outlook) and its object model, which cannot be had here.
// Written from the program's calls only. Display hands the composed mail over as an .eml file in the outbox
// folder named by the environment variable MAIL_OUTBOX (default: "dravaVex Outbox" in the temp folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Outlook
{
    public enum OlItemType
    {
        olMailItem = 0
    }

    public enum OlAttachmentType
    {
        olByValue = 1
    }

    public interface Attachment
    {
    }

    public interface Attachments
    {
        Attachment Add(object Source, object Type, object Position, object DisplayName);
    }

    public interface _MailItem
    {
        string To { get; set; }

        string Subject { get; set; }

        string Body { get; set; }

        Attachments Attachments { get; }

        void Display(object Modal);
    }

    public interface _NameSpace
    {
        void Logon(object Profile, object Password, object ShowDialog, object NewSession);
    }

    public interface _Application
    {
        _NameSpace GetNamespace(string Type);

        object CreateItem(OlItemType ItemType);
    }

    public interface Application : _Application
    {
    }

    public class ApplicationClass : Application, _NameSpace
    {
        public _NameSpace GetNamespace(string Type)
        {
            return this;
        }

        /// <summary>
        /// Does nothing, where Outlook logs on to the given profile.
        /// </summary>
        void _NameSpace.Logon(object Profile, object Password, object ShowDialog, object NewSession)
        {
        }

        public object CreateItem(OlItemType ItemType)
        {
            return new MailItem();
        }
    }

    class MailItem : _MailItem, Attachments, Attachment
    {
        private List<string> files = new List<string>();

        public string To { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        public Attachments Attachments { get { return this; } }

        /// <summary>
        /// Only the path is kept and the file is read when Display runs; Outlook copies the content
        /// in at Add. Type, Position and DisplayName are ignored.
        /// </summary>
        public Attachment Add(object Source, object Type, object Position, object DisplayName)
        {
            string path = (string)Source;
            if (Path.DirectorySeparatorChar == '/')
                path = path.Replace('\\', '/');
            files.Add(path);
            return this;
        }

        /// <summary>
        /// Modal is ignored and no window opens; Outlook shows the mail for editing, modally when
        /// Modal is true.
        /// </summary>
        public void Display(object Modal)
        {
            string outbox = Environment.GetEnvironmentVariable("MAIL_OUTBOX");
            if (string.IsNullOrEmpty(outbox))
                outbox = Path.Combine(Path.GetTempPath(), "dravaVex Outbox");
            Directory.CreateDirectory(outbox);

            const string boundary = "=_outbox_part";
            StringBuilder mail = new StringBuilder();
            mail.Append("To: " + To + "\r\nSubject: " + Encoded(Subject) + "\r\nDate: " + DateTime.UtcNow.ToString("r", CultureInfo.InvariantCulture));
            mail.Append("\r\nMIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"" + boundary + "\"\r\n\r\n");
            mail.Append("--" + boundary + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: 8bit\r\n\r\n");
            mail.Append((Body ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n") + "\r\n");
            foreach (string file in files)
            {
                string name = Encoded(Path.GetFileName(file));
                mail.Append("--" + boundary + "\r\nContent-Type: application/octet-stream; name=\"" + name + "\"\r\nContent-Transfer-Encoding: base64\r\n");
                mail.Append("Content-Disposition: attachment; filename=\"" + name + "\"\r\n\r\n");
                mail.Append(Convert.ToBase64String(File.ReadAllBytes(file), Base64FormattingOptions.InsertLineBreaks) + "\r\n");
            }
            mail.Append("--" + boundary + "--\r\n");
            File.WriteAllText(Path.Combine(outbox, DateTime.Now.ToString("yyyyMMdd-HHmmss-fffffff", CultureInfo.InvariantCulture) + ".eml"), mail.ToString(), new UTF8Encoding(false));
        }

        private static string Encoded(string text)
        {
            text = text ?? "";
            foreach (char c in text)
                if (c > 126)
                    return "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "?=";
            return text;
        }
    }
}
