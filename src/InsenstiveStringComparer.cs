/*
 * Compares strings ignoring case, using String.Compare with ignoreCase set, which follows the
 * current culture's rules.
 */
using System;
using System.Collections.Generic;

namespace ScanNTagApplication
{
    class InsenstiveStringComparer : IComparer<string>
    {
        int IComparer<string>.Compare(string x, string y)
        {
            return String.Compare(x, y, true);
        }
    }
}
