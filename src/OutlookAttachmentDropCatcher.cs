using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ScanNTagApplication
{
	/// <summary>
	/// Summary description for OutlookAttachmentDropCatcher.
	/// designed to extract attachments that are dropped onto a form from a message in the Outlook Preview Pane
	/// </summary>
	public class OutlookAttachmentDropCatcher
	{
		//	these are the formatnames that Outlook uses to store the groups of attachments, found by enumerating the formats in the DataObject
		//	and by using the GetDataPresent method on the DataObject to find the formats that it contains
		public const string GroupIdentifier = "FileGroupDescriptor";

		//	the dropdata is exposed as a public field in case you need to access it directly, why not ?
		public readonly DataObject DropData;

		//	this stores the headers that give the attachnment names for the 
		//	multiple attachments in one file versions of the getdata methods
		private FILEGROUPDESCRIPTOR descriptor;

		//	this method returns the attachment(s) as an array of strings containing the full path names of the files that were 
		//	put into the temporary folder -  this is the one you should do all the work with ! - its a very simple wrapper
		public static string[] GetFiles(DragEventArgs e)
		{
			return new OutlookAttachmentDropCatcher(e).GetFiles();
		}

		public OutlookAttachmentDropCatcher(DragEventArgs e)
			:
			this((DataObject)e.Data)
		{
		}
		private DataFormats.Format ContentsIdentifier = DataFormats.GetFormat("FileContents");
        /// <summary>
        /// Paths are built by plain concatenation, so the folder must end with a backslash. The
        /// TempFolder setter keeps that rule.
        /// </summary>
        private string tempfolder = Constants.GetApplicationTempFolder(true) + "\\";
		private bool alwaysoverwrite = true;

		public OutlookAttachmentDropCatcher(DataObject Data)
		{
			this.DropData = Data;
            // The group header must be present as a MemoryStream. It is read in full and closed
            // before any attachment data is requested.
            MemoryStream ms = (MemoryStream)Data.GetData(GroupIdentifier);
			ReadHeaders(ms);
			ms.Close();
		}

		//read the headers so we can determine the names later and
		//find out which attachment is which index
		private void ReadHeaders(MemoryStream s)
		{
			descriptor = new FILEGROUPDESCRIPTOR(s);
		}

		//allows you to change the location of the temporary folder
		private string TempFolder
		{
			get
			{
				return this.tempfolder;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				this.tempfolder = value;
				if (!tempfolder.EndsWith("\\"))
					tempfolder += "\\";
			}
		}


		//gets the stream for a particular attachment
		public MemoryStream GetStream(string Name)
		{
			return GetStream(IndexOf(Name));
		}

		//finds the index of an attachment, given its name
		public int IndexOf(string AttachmentName)
		{
			// Returns -1 when no attachment has that name.
			return Array.IndexOf(descriptor.Names, AttachmentName);
		}

		//gets the stream for the first attachment - makes sense for single attachments that have no name
		public MemoryStream GetStream()
		{
			return GetStream(0);
		}

		//get the stream for an attachment, given the name and the index
		public MemoryStream GetStream(int Index)
		{
			//	special case for single files
			if (Index == 0)
			{
				return (MemoryStream)DropData.GetData(ContentsIdentifier.Name);
			}
			else
				//	otherwise get the stream for the file at the specific index
				return GetHigherAttachment(Index);
		}

		//makes an attempt to read the data from the given index from the IDataObject
		private MemoryStream GetHigherAttachment(int Index)
		{
			System.Runtime.InteropServices.ComTypes.IDataObject idata = DropData;
			
			System.Runtime.InteropServices.ComTypes.STGMEDIUM medium;

			// get the number of formats in the data dropped onto this application
			System.Runtime.InteropServices.ComTypes.IEnumFORMATETC enumForm = idata.EnumFormatEtc(System.Runtime.InteropServices.ComTypes.DATADIR.DATADIR_GET);
			int formatCount = DropData.GetFormats().Length;
			System.Runtime.InteropServices.ComTypes.FORMATETC[] formatCollection = new System.Runtime.InteropServices.ComTypes.FORMATETC[formatCount];
			int[] fetched = new int[formatCount];
			
			enumForm.Next(formatCount, formatCollection, fetched);

			//	get the actual index of the format we want within the dataobject
			int iFormat = System.Array.IndexOf(DropData.GetFormats(), ContentsIdentifier.Name);

			//	get a copy of the FORMATETC at the right index
			System.Runtime.InteropServices.ComTypes.FORMATETC formatetc = formatCollection[iFormat];
			//	change the frindex field appropriately
			formatetc.lindex = Index;
			//	request the data from the IDataObject based
			//	on the FORMATETC with our lindex alteration
			idata.GetData(ref formatetc, out medium);

			//	file attachments dropped from Outlook will return an IStream
			System.Runtime.InteropServices.ComTypes.IStream istream = (System.Runtime.InteropServices.ComTypes.IStream)Marshal.GetObjectForIUnknown(medium.unionmember);

			//	since Runtime.InteropServices.ComTypes.IStream lacks a Read method, this allows us
			//	to copy to write out the attachment
			MemoryStream attachmentStream = new MemoryStream();
         
			byte[] buffer = new byte[1024];
         
			ulong zero = 0;
			//	so that we can pass a pointer to our long var we have to allocate
			//	space in unmanaged memory for it, so here we give it the size of a long - 8, or 64 bits
			IntPtr ip = System.Runtime.InteropServices.Marshal.AllocHGlobal(8);

			//	copy the zero value into the memory allocated to ip
			Marshal.StructureToPtr(zero, ip, true);

			try
			{
				//	copy blocks of data from the IStream, until we have
				//	all the data we're looking for. 
				while (true)
				{
					/*	Read method info
						-------------------------		
						(From COM "Foundations")
						IMPORTANT: "Callers should not depend on the "
						"return value to determine the number of "
						"bytes actually read; instead, callers must"
						"use the value returned in pcbRead."
						--
						This changes how we write the file
						because pcbRead indicates the amount
						of data that was actually read, not the
						the remaining amount of data, so writing
						complete chunks of data by knowing beforehand
						a byte count doesn't help us.
					*/
					istream.Read( buffer, 1024, ip );

					//	workaround the lack of a pointer-property in C#
					uint pcbRead = (uint)Marshal.PtrToStructure(ip,typeof(uint));

					//  if nothing is returned, finish the loop, else process the bytes
					if ( pcbRead == 0 )
						break;

					attachmentStream.Write(buffer, 0, (int)pcbRead);
				}
			}
			finally
			{
				//	free the unmanaged memory that we allocated for the VT_I8 value
				Marshal.FreeHGlobal(ip);
				//	release the stream and the storage medium that GetData handed over
				Marshal.ReleaseComObject(istream);
				NativeMethods.ReleaseStgMedium(ref medium);
			}
			return attachmentStream;
		}

		//gets the number of attachments (including multiple attachments as one attachment)
		public int AttachmentCount
		{
			get
			{
				// Counts descriptor entries from the group header, not streams actually read.
				return descriptor.Names.Length;
			}
		}

		//returns an array of the attachment names
		public string[] GetNames ()
		{
			return descriptor.Names;
		}

		//gets a particular attachment as a file and returns the name of the file
		public string GetFile(string Name)
		{
			return GetFile(IndexOf(Name));
		}

		//gets the first attachment as a file and returns the name
		public string GetFile()
		{
			return GetFile(0);
		}

		//gets a particular attachment as a file and returns the name
		public string GetFile (int Index)
		{
			string FileName = descriptor.Names[Index];
			//	generate a filename to put the attachment into, in the Temporary Folder
			string tempfile = tempfolder + System.IO.Path.GetFileName(FileName);
			return SaveAttachment(FileName,tempfile);
		}

		//	this property allows the caller to set whether existing files will be overwritten
		//	can also be overridden in the SaveAttachment method by specifying the boolean parameter
		public bool AlwaysOverWrite
		{
			get
			{
				return alwaysoverwrite;
			}
			set
			{
				alwaysoverwrite = value;
			}
		}

		//	saves the attachment to the specified path - uses AlwaysOverWrite property value to
		//	determine whether to overwrite existing files
		public string SaveAttachment (string AttachmentName, string Path)
		{
			return SaveAttachment(AttachmentName,Path,alwaysoverwrite);
		}

		//	saves the attachment to the specified path - uses AlwaysOverWrite property value to
		//	determine whether to overwrite existing files
		public string SaveAttachment (int AttachmentIndex, string Path)
		{
			return SaveAttachment(AttachmentIndex,Path,alwaysoverwrite);
		}


		//	saves the attachment to the specified path - optionally overrides AlwaysOverWrite method
		//	to determine whether to overwrite existing files
		public string SaveAttachment(string AttachmentName, string Path, bool AlwaysOverWrite)
		{
			return SaveAttachment(IndexOf(AttachmentName),Path,AlwaysOverWrite);
		}

		//	saves the attachment to the specified path - optionally overrides AlwaysOverWrite method
		//	to determine whether to overwrite existing files
		public string SaveAttachment (int AttachmentIndex, string Path, bool AlwaysOverWrite)
		{
			// The prompt appears only when overwriting is off, and alwaysoverwrite starts as true.
			// No keeps the existing file and returns its path, Cancel returns null, and Yes falls
			// through and overwrites. GetFiles can therefore hold nulls.
			if (!AlwaysOverWrite && File.Exists(Path))
			{
				switch (MessageBox.Show("Temporary file for "+descriptor.Names[AttachmentIndex]+" allready exists. Overwrite?","file exists",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, Utilities.AddMessageBoxRtlOptions(0)))
				{
					//	user wants to use the existing temporary file
					//	so we return this name
					case DialogResult.No:	
						return Path;
					//	user wants to cancel the operation so we return null
					case DialogResult.Cancel:
						return null;
				}
			}
			//get stream for attachment and then write the data out
			File.WriteAllBytes(Path,GetStream(AttachmentIndex).ToArray());
			return Path;
		}


		//	it may seem unusual to include a method for handling multi-file versions of the getdata
		//	methods since it seems unlikely that you will have multiple files in a single attachment.
		//	however i think it may be worthwhile to include this method for completeness

		//	saves all the attachment to the temporary path - uses AlwaysOverWrite property value to
		//	determine whether to overwrite existing files
		public string[] GetFiles()
		{
			string[] TheFiles = new string[descriptor.Names.Length];
			int Index = 0;
			// Each file is looked up by name, so attachments with the same name all resolve to the
			// index of the first one.
			foreach (string FileName in descriptor.Names)
				TheFiles[Index++] = GetFile(FileName);
			return TheFiles;
		}

		#region the contents of file group descriptor and helper structures
		//	see shlobj.h for information on these structures

		//	described in shlobj.h
		private struct FILETIME
		{
			private int dwLowDateTime;
			private int dwHighDateTime;
			public FILETIME(BinaryReader br)
			{
				dwLowDateTime = br.ReadInt32();
				dwHighDateTime = br.ReadInt32();
			}
		}

		//	described in shlobj.h
		private struct CLSID
		{
			byte[] ID;
			public CLSID(BinaryReader br)
			{
				ID = br.ReadBytes(16);
			}
		}

		//	described in shlobj.h
		private struct SizeL 
		{
			public int X;
			public int Y;
			public SizeL(BinaryReader br)
			{
				this.X = br.ReadInt32();
				this.Y= br.ReadInt32();
			}
		}

		//	described in shlobj.h
		private struct FILEDESCRIPTOR
		{
			private int dwFlags;
			private CLSID clsid;
			private SizeL sizel;
			private SizeL pointl;
			private int dwFileAttributes;
			private FILETIME ftCreationTime;
			private FILETIME ftLastAccessTime;
			private FILETIME ftLastWriteTime;
			private int nFileSizeHigh;
			private int nFileSizeLow;
			public string FileName;

			//	this constructor reads in the data from the byte reader
			//	which is assumed to be ordered in the way outlook has 
			//	arranged its fields of the Tagged Storage Medium stream 
			public FILEDESCRIPTOR(BinaryReader br)
			{
				// Fields are read in stream order and each read moves the reader on, so reordering
				// these lines shifts every later field.
				dwFlags = br.ReadInt32();
				clsid = new CLSID(br);
				sizel = new SizeL(br);
				pointl = new SizeL(br);
				dwFileAttributes = br.ReadInt32();
				ftCreationTime = new FILETIME(br);
				ftLastAccessTime = new FILETIME(br);
				ftLastWriteTime= new FILETIME(br);
				nFileSizeHigh= br.ReadInt32();
				nFileSizeLow= br.ReadInt32();
				// Name bytes stop at the first zero or at 256, whichever comes first, and are
				// decoded with the system's default ANSI code page.
				byte[] chars = br.ReadBytes(256);
				//	convert the actual name bytes to a string
				int MaxLen = 0;
				while (MaxLen < 256 && chars[MaxLen] != 0)
					MaxLen++;
				FileName = System.Text.Encoding.Default.GetString(chars,0,MaxLen);
				// These 4 bytes finish the fixed name field, so each descriptor takes 72 + 256 + 4
				// = 332 bytes and the next one starts at the right offset. A name longer than 256
				// bytes is cut there.
				br.ReadInt32();
			}
		}

		//	described in shlobj.h
		private struct FILEGROUPDESCRIPTOR
		{
			private uint cItems;
			private FILEDESCRIPTOR[] fgd;
			public readonly string[] Names;

			//	this constructor reads in the data from the MemoryStream
			//	which is assumed to be ordered in the way outlook has 
			//	arranged its fields of the Tagged Storage Medium stream 
			public FILEGROUPDESCRIPTOR(MemoryStream s)
			{
				BinaryReader br = new BinaryReader(s);
				// cItems sizes both arrays. A count of zero gives empty Names, so GetFiles returns
				// an empty array.
				cItems = br.ReadUInt32();
				this.fgd = new FILEDESCRIPTOR[cItems];
				//	used for attachment retrieval
				Names = new string[cItems];
				for (int i = 0 ; i < cItems; i++)
				{
					fgd[i] = new FILEDESCRIPTOR(br);
					Names[i] = fgd[i].FileName;
				}
			}
		}
		#endregion
	}
}
