using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ScanNTagApplication
{
    /// <summary>
    /// Simple MAPI: hands a mail with attachments to the default mail program, which shows it for the user
    /// to finish and send.
    /// </summary>
    class MAPIUtils
    {
        const int MAPI_LOGON_UI = 0x1;
        const int MAPI_DIALOG = 0x8;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        class MapiMessage
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        class MapiFileDesc
        {
            public int reserved;
            public int flags;
            public int position;
            public string pathName;
            public string fileName;
            public IntPtr fileType;
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        static extern int MAPISendMail(IntPtr session, IntPtr uiParam, MapiMessage message, int flags, int reserved);

        List<string> attachments = new List<string>();

        public void AddAttachment(string path)
        {
            attachments.Add(path);
        }

        /// <summary>
        /// Returns the MAPI result code: 0 when the mail was handed over, 1 when the user cancelled it.
        /// </summary>
        public int SendMailPopup(string subject, string body)
        {
            MapiMessage message = new MapiMessage();
            message.subject = subject;
            message.noteText = body;

            // Position -1 puts no attachment into the note text; the mail program names each file.
            int size = Marshal.SizeOf(typeof(MapiFileDesc));
            IntPtr files = Marshal.AllocHGlobal(size * Math.Max(attachments.Count, 1));
            for (int i = 0; i < attachments.Count; i++)
            {
                MapiFileDesc file = new MapiFileDesc();
                file.position = -1;
                file.pathName = attachments[i];
                Marshal.StructureToPtr(file, files + i * size, false);
            }
            message.fileCount = attachments.Count;
            message.files = files;
            try
            {
                return MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_LOGON_UI | MAPI_DIALOG, 0);
            }
            finally
            {
                for (int i = 0; i < attachments.Count; i++)
                    Marshal.DestroyStructure(files + i * size, typeof(MapiFileDesc));
                Marshal.FreeHGlobal(files);
            }
        }
    }
}
