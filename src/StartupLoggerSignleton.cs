/*
 * Creates one shared logger on first access. It overwrites dravaVex_StartupLog.txt and flushes
 * every line.
 */
namespace  ScanNTagApplication
{
    static class StartupLoggerSignleton
    {
        private static SimpleLogger logger = null;
        public static SimpleLogger Instance
        {
            get
            {
                if ( logger == null)
                {
                    logger = new SimpleLogger("dravaVex_StartupLog.txt", false, false, true);
                }
                return logger;
            }
        }
    }
}
