/*
 * Lazily creates one ResourceManager over the assembly's "ScanNTagApplication.Resources.strings"
 * resources and looks up named strings through it. GRN is a static shortcut to GetString.
 */
using System.Resources;

namespace ScanNTagApplication
{
    internal class ResourceMgrSingleton
    {
        private static ResourceMgrSingleton instance;
        private ResourceManager manager;

        private ResourceMgrSingleton()
        {
            manager = new ResourceManager("ScanNTagApplication.Resources.strings", this.GetType().Assembly);
        }

        public static string GRN(string name)
        {
            return Instance.GetString(name);
        }

        public static ResourceMgrSingleton Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ResourceMgrSingleton();
                }
                return instance;
            }
        }

        public ResourceManager Manager
        {
            get { return manager; }
        }
        public string GetString(string name)
        {
            try
            {
                // A name missing from an existing resource set returns null rather than throwing,
                // so callers can receive null.
                string echoString = manager.GetString(name);
                return echoString;
            }
            catch 
            {
                // Any exception instead yields the name wrapped in dollar signs, e.g.
                // "ApplicationName" gives "$ApplicationName$".
                return "$" + name + "$";
            }
        }
    }
}
