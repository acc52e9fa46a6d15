using System.Text;
using System.Resources;

namespace ScanNTagApplication
{
    class ResourceMgrSingleton
    {
        private static ResourceMgrSingleton instance;
        private ResourceManager manager;


        private ResourceMgrSingleton()
        {
         manager =new ResourceManager("OperationsMgr.Languages.Localization",
                                                         
                                                          this.GetType().Assembly); 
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
                string echoString = manager.GetString(name);
                return echoString;
            }
            catch 
            {
                return "$" + name + "$";
            }
        }
    }
}
