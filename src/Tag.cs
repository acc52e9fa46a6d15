/*
 * A tag record with its ID, its name and a reference count.
 */
using System.Windows.Forms;

namespace ScanNTagApplication
{
    class Tag : Record
    {
        public int ID = 0;
        public string name = null;

        public int referenceCount = 0;
    }
}
