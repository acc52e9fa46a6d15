/*
 * Writes text lines to a log file in the executable's folder. The constructor opens the writer and
 * writes a start line. If the file already exists while disableIfExists is set, or opening or
 * writing that line fails, the logger becomes inactive and WriteLine silently drops messages.
 */
namespace ScanNTagApplication
{
    using System;
    using System.IO;
    class SimpleLogger
    {
        
        public SimpleLogger(string logFileName, bool disableIfExists, bool append, bool autoFlush)
        {
            this.autoFlush = autoFlush;

            filePath = Constants.ExePath;
            fileName = logFileName;

            try
            {
                if (disableIfExists && System.IO.File.Exists(GetLogFullPath())) {
                    active = false;
                    return;
                }

                sw = new StreamWriter(GetLogFullPath(), append);
                sw.WriteLine("Started logging at : " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " Version:" + System.Windows.Forms.Application.ProductVersion);
                sw.Flush();
            }
            catch
            {
                active = false;
            }
        }


        private StreamWriter sw;
        private string filePath;
        private string fileName;
        /// <summary>
        /// Null when the file was skipped or could not be opened.
        /// </summary>
        public StreamWriter  Writer {
            get { return sw; }
        }

        public string GetLogFullPath()
        {
            return filePath + @"\" + fileName;
        }

        private bool autoFlush = false;
        private bool active = true;
        /// <summary>
        /// With autoFlush, each line reaches the file as soon as it is written.
        /// </summary>
        public void WriteLine(string msgLine) { if (active) { sw.WriteLine(msgLine); if (autoFlush) sw.Flush();  } }

    }
}
