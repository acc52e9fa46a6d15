/*
 * Supplies virtual files to shell drag-and-drop or clipboard transfers: each SelectedItem gives
 * the name the receiver sees and the source file whose bytes are sent. A request for
 * FileGroupDescriptorW runs each item's PreProcessSelectedItem callback and builds a block of
 * names, write times and sizes. A request for FileContents reads the source file at the index last
 * recorded in m_lindex by the COM GetData. A request for Performed DropEffect runs the
 * PostProcessSelectedItem callbacks. The COM GetData allocates the native medium and passes
 * filling it to the inherited GetDataHere.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using IDataObject = System.Runtime.InteropServices.ComTypes.IDataObject;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace ScanNTagApplication
{
    /// <summary>
    /// Re-implementing the COM IDataObject lets this class's GetData replace the inherited one for
    /// COM callers; the other COM members still come from DataObject.
    /// </summary>
    public class DataObjectEx : DataObject, IDataObject
    {
        /// <summary>
        /// FileName is the name shown to the receiver and SourceFileName is the file read for
        /// bytes; FileSize sets how many bytes are read and reported, and WriteTime becomes the
        /// last-write time.
        /// </summary>
        public struct SelectedItem
        {
            public string FileName;
            public string SourceFileName;
            public DateTime WriteTime;
            public Int64 FileSize;
                        
            public ProcessSelectedItemDel PreProcessSelectedItem;
            public ProcessSelectedItemDel PostProcessSelectedItem;
            
            public delegate void ProcessSelectedItemDel(ref SelectedItem selectedItem);                
        };
                
        /// <summary>
        /// Sequential layout with CharSet.Auto marshals cFileName as Unicode on Windows, matching
        /// FD_UNICODE and the W descriptor format; the name field holds 260 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct FILEDESCRIPTOR
        {
            public uint dwFlags;
            public Guid clsid;
            public Size sizel;
            public Point pointl;
            public uint dwFileAttributes;
            public FILETIME ftCreationTime;
            public FILETIME ftLastAccessTime;
            public FILETIME ftLastWriteTime;
            public uint nFileSizeHigh;
            public uint nFileSizeLow;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string cFileName;
        }

        /// <summary>
        /// The COM HRESULT for a requested storage medium type that is not supported.
        /// </summary>
        private const int DV_E_TYMED = unchecked((int)0x80040069);

        private static readonly TYMED[] ALLOWED_TYMEDS = new TYMED[] { TYMED.TYMED_HGLOBAL, TYMED.TYMED_ISTREAM, TYMED.TYMED_ENHMF, TYMED.TYMED_MFPICT, TYMED.TYMED_GDI };	    

		private SelectedItem[] m_SelectedItems;
		/// <summary>
		/// The file index from the last COM FileContents request; it starts at 0.
		/// </summary>
		private int m_lindex;

        public DataObjectEx( SelectedItem[] selectedItems )
        {
            m_SelectedItems = selectedItems;
        }
                        
        public void PostProcess()
        {
            foreach( SelectedItem selectedItem in m_SelectedItems )
            {
                // The foreach variable cannot be passed by ref, so the callback gets a copy, and
                // changes it makes do not reach m_SelectedItems.
                SelectedItem selectedItemTemp = selectedItem;

                if( selectedItem.PostProcessSelectedItem != null )
                    selectedItem.PostProcessSelectedItem( ref selectedItemTemp );
            }
        }

        public override object GetData(string format, bool autoConvert)
        {
            // Each request rebuilds its data and stores it with SetData before base.GetData
            // returns it, so PreProcessSelectedItem runs again on every descriptor request.
            if (String.Compare(format, "FileGroupDescriptorW", StringComparison.OrdinalIgnoreCase) == 0
                && m_SelectedItems != null)
            {
                SetData("FileGroupDescriptorW", GetFileDescriptor(m_SelectedItems));
            }
            else if (String.Compare(format, "FileContents", StringComparison.OrdinalIgnoreCase) == 0)
            {
                SetData("FileContents", GetFileContents(m_SelectedItems, m_lindex));
            }
            else if (String.Compare(format, "Performed DropEffect", StringComparison.OrdinalIgnoreCase) == 0)
            {
				PostProcess();
            }

            return base.GetData(format, autoConvert);
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        void IDataObject.GetData(ref FORMATETC formatetc, out STGMEDIUM medium)
        {
            // Only FileContents requests carry a file index that matters, so only they update
            // m_lindex.
            if (formatetc.cfFormat == (short)DataFormats.GetFormat("FileContents").Id)
                m_lindex = formatetc.lindex;

            medium = new STGMEDIUM();

            if (GetTymedUseable(formatetc.tymed))
            {
                if ((formatetc.tymed & TYMED.TYMED_HGLOBAL) != 0)
                {
                    medium.tymed = TYMED.TYMED_HGLOBAL;
                    // the shell will free this handle when it's done
                    medium.unionmember = NativeMethods.GlobalAlloc(NativeMethods.GHND | NativeMethods.GMEM_DDESHARE, 1);
                    if (medium.unionmember == IntPtr.Zero)
                    {
                        throw new OutOfMemoryException();
                    }

                    try
                    {
                        ((IDataObject)this).GetDataHere(ref formatetc, ref medium);
                    }
                    catch (Exception)
                    {
                        // On failure the handle is freed and cleared so the caller is not left
                        // holding freed memory.
                        NativeMethods.GlobalFree(new HandleRef(medium, medium.unionmember));
                        medium.unionmember = IntPtr.Zero;
                        throw;
                    }
                }
                else
                {
                    medium.tymed = formatetc.tymed;
                    ((IDataObject)this).GetDataHere(ref formatetc, ref medium);
                }
            }
            else
            {
                // Throws a COMException carrying DV_E_TYMED.
                Marshal.ThrowExceptionForHR(DV_E_TYMED);
            }
        }

        private static bool GetTymedUseable(TYMED tymed)
        {
            // Any overlapping bit is enough: TYMED_HGLOBAL combined with TYMED_FILE passes because
            // of the HGLOBAL bit.
            for (int i = 0; i < ALLOWED_TYMEDS.Length; i++)
            {
                if ((tymed & ALLOWED_TYMEDS[i]) != 0)
                {
                    return true;
                }
            }
            return false;
        }

        private MemoryStream GetFileDescriptor(SelectedItem[] SelectedItems)
        {
            MemoryStream fileDescriptorStream = new MemoryStream();
            
            // The item count comes first as a 4-byte int, one descriptor per item follows; three
            // items start the block with 03 00 00 00 on a little-endian machine.
            fileDescriptorStream.Write(BitConverter.GetBytes(SelectedItems.Length), 0, 4);

            // One struct is reused for every item; fields never set, such as clsid or the creation
            // time, stay zero.
            FILEDESCRIPTOR fileDescriptor = new FILEDESCRIPTOR();

            for (int i = 0; i < SelectedItems.Length; i++)
            {
                // Every item must have PreProcessSelectedItem set, since it is called without a
                // null check. The descriptor is taken from the item as the callback left it.
                SelectedItems[ i ].PreProcessSelectedItem( ref SelectedItems[ i ] );
                SelectedItem selectedItem = SelectedItems[ i ];
                                				
                fileDescriptor.cFileName = selectedItem.FileName;

                // ToFileTimeUtc counts 100-nanosecond ticks since 1601 UTC, and the 64-bit count
                // is split into its high and low 32-bit halves.
                Int64 HundredNanoSecondsSince1601 = selectedItem.WriteTime.ToFileTimeUtc();
                fileDescriptor.ftLastWriteTime.dwHighDateTime = (Int32)(HundredNanoSecondsSince1601 >> 32);
                fileDescriptor.ftLastWriteTime.dwLowDateTime = (Int32)(HundredNanoSecondsSince1601 & 0xffffffff);
                
                // A 5 GB file, 0x140000000 bytes, gives high 1 and low 0x40000000.
                fileDescriptor.nFileSizeHigh = (UInt32)(selectedItem.FileSize >> 32);
                fileDescriptor.nFileSizeLow = (UInt32)(selectedItem.FileSize & 0xffffffff);
                
                const uint FD_WRITESTIME = 0x0020;
                const uint FD_FILESIZE = 0x0040;
                const uint FD_UNICODE = 0x4000;
                // The flags tell the receiver which fields to trust: write time, size, and a
                // Unicode name.
                fileDescriptor.dwFlags = FD_WRITESTIME | FD_FILESIZE | FD_UNICODE;

                int fdSize = Marshal.SizeOf(fileDescriptor);

                // The struct is marshalled into unmanaged memory and copied back out to get its
                // exact native bytes.
                IntPtr p = Marshal.AllocHGlobal(fdSize);
                Marshal.StructureToPtr(fileDescriptor, p, true);
                byte[] fdBytes = new byte[fdSize];
                Marshal.Copy(p, fdBytes, 0, fdSize);
                Marshal.FreeHGlobal(p);

                fileDescriptorStream.Write(fdBytes, 0, fdBytes.Length);
            }

            return fileDescriptorStream;
        }

        private MemoryStream GetFileContents(SelectedItem[] SelectedItems, int FileNumber)
        {
            // Stays null when the list is null or the index is past the end.
            MemoryStream fileContentstream = null;

            // Verify that there is data available for the specified file.
            if (SelectedItems != null &&
                FileNumber < SelectedItems.Length)
            {
                fileContentstream = new MemoryStream();

				SelectedItem selectedItem = SelectedItems[ FileNumber ];

				// The buffer length comes from the recorded FileSize, not from the file's current
				// length.
				byte[] buffer = new byte[ selectedItem.FileSize ];
				BinaryReader reader = new BinaryReader( File.OpenRead( selectedItem.SourceFileName ) );
				reader.Read( buffer, 0, ( int )selectedItem.FileSize );
				reader.Close();

				// An empty file is sent as a single zero byte, so the stream is never empty.
				if( buffer.Length == 0 )
					buffer = new byte[ 1 ];

				fileContentstream.Write( buffer, 0, buffer.Length );
            }

            return fileContentstream;
        }
    }
}
