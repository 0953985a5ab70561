// Stand-in for the native flib library's archive structures (flib::NArchive): blittable structs
// that flib_cli reads through pointers, with strings kept in unmanaged memory behind tstring.
using System;
using System.Runtime.InteropServices;

namespace flib
{
	/// <summary>
	/// Stand-in for the library's string: the text lives in unmanaged memory as UTF-16.
	/// </summary>
	public unsafe struct tstring
	{
		private IntPtr m_pszText;

		public char* c_str()
		{
			return (char*) this.m_pszText;
		}

		public void assign(string strText)
		{
			this.clear();
			this.m_pszText = Marshal.StringToHGlobalUni(strText);
		}

		public void clear()
		{
			Marshal.FreeHGlobal(this.m_pszText);
			this.m_pszText = IntPtr.Zero;
		}
	}
}

namespace flib.NArchive
{
	/// <summary>
	/// Extract flags; one of each pair is given.
	/// </summary>
	[Flags]
	public enum EXT_MODE : uint
	{
		EXT_MODE_ALLFILES = 0x0001,			// every file
		EXT_MODE_OLDFILES = 0x0002,			// only where the file on disk is missing or older
		EXT_MODE_DIRPATH = 0x0010,			// keep the folders of the archive
		EXT_MODE_NODIRPATH = 0x0020,		// every file straight into the folder
		EXT_MODE_OVERWRITE = 0x0100,		// replace existing files
		EXT_MODE_PROMPTOVERWRITE = 0x0200	// ask before replacing a file
	}

	public struct ARCHIVE_PROPERTY
	{
		public tstring strProvider;
		public tstring strName;
		public tstring strType;
		public tstring strExt;
		public int bFind;
		public int bCompress;
		public int bExtract;
		public int bUpdate;
		public int bRename;
		public int bDelete;
		public unsafe CArchive* pcArchive;
	}

	public struct ARCHIVE_FILE
	{
		public long nOriginalSize;
		public long nCompressedSize;
		public double dRatio;
		public tstring strFullPath;			// "/folder/name"; folders end in '/'
		public long nUpdateTime;			// DateTime ticks of the entry's time

		public void Assign(ARCHIVE_FILE stFile)
		{
			this.nOriginalSize = stFile.nOriginalSize;
			this.nCompressedSize = stFile.nCompressedSize;
			this.dRatio = stFile.dRatio;
			this.nUpdateTime = stFile.nUpdateTime;
			unsafe
			{
				this.strFullPath.assign(new string(stFile.strFullPath.c_str()));
			}
		}
	}

	public struct ARCHIVEFILETREE_NODE
	{
		public ARCHIVE_FILE stFile;
		public tstring strFileName;
	}
}
