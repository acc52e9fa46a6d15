namespace ScanNTagApplication
{
    internal static class ResourceMgrSingleton
    {
        /// <summary>
        /// Returns the string for the current UI culture.
        /// </summary>
        public static string GRN(string name)
        {
            return Instance.GetString(name);
        }

        public static System.Resources.ResourceManager Instance
        {
            get
            {
                // Created on first use and then reused for all later lookups.
                if (rm == null)
                    rm = new System.Resources.ResourceManager("ScanNTagApplication.Resources.strings", typeof(ResourceMgrSingleton).Assembly);

                return rm;

             }
        }

        private static System.Resources.ResourceManager rm = null;
    }
}
