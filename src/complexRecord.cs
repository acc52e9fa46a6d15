using System.Collections.Generic;

namespace ScanNTagApplication
{
    /// <summary>
    /// A search word that is not only a tag: a package matches it by its name, by the tag
    /// (-1 when the word names no tag) or by any of the files.
    /// </summary>
    class complexRecord
    {
        public string complexPhrase = null;
        public int tag = -1;
        public List<int> files = new List<int>();
    }
}
