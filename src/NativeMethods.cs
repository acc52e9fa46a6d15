using System;
using System.Runtime.InteropServices;

namespace ScanNTagApplication
{
    /// <summary>
    /// kernel32 global memory calls used by DataObjectEx for the HGLOBAL it hands to the shell,
    /// and the ole32 call that frees the storage medium of an attachment dropped from Outlook.
    /// </summary>
    internal static class NativeMethods
    {
        public const int GHND = 0x0042;
        public const int GMEM_DDESHARE = 0x2000;

        [DllImport("kernel32.dll", ExactSpelling = true)]
        public static extern IntPtr GlobalAlloc(int uFlags, int dwBytes);

        [DllImport("kernel32.dll", ExactSpelling = true)]
        public static extern IntPtr GlobalFree(HandleRef handle);

        [DllImport("ole32.dll")]
        public static extern void ReleaseStgMedium(ref System.Runtime.InteropServices.ComTypes.STGMEDIUM pmedium);
    }
}
