// Stand-in for the native flib library's archivers: flib::CArchive (one per format) and
// flib::CArchive_Unify, which enumerates them, picks the one whose format a file's content shows,
// lists its entries and extracts them. Reading and extracting are handed on to SharpCompress:
// ZIP, 7-ZIP, RAR, TAR and compressed TAR (gzip or bzip2). LZH and CAB are not offered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SharpCompress.Archives;
using SharpCompress.Common;
using SharpCompress.Readers;
using flib.NArchive;

namespace flib
{
	public struct CArchive
	{
		internal int m_nFormat;		// index into CArchive_Reader's formats
	}

	/// <summary>
	/// Blittable; its managed state is kept behind a GCHandle.
	/// </summary>
	public unsafe struct CArchive_Unify
	{
		private IntPtr m_hState;

		private class State
		{
			public readonly List<IntPtr> pstPropertys = new List<IntPtr>();
			public readonly List<IntPtr> pstFiles = new List<IntPtr>();
			public string strFilePath;
			public int nFormat = -1;
		}

		private State state
		{
			get { return (State) GCHandle.FromIntPtr(this.m_hState).Target; }
		}

		public void Construct(uint nFlags)
		{
			this.m_hState = GCHandle.ToIntPtr(GCHandle.Alloc(new State()));
		}

		public void Destruct()
		{
			this.Uninitialize();
			foreach (IntPtr p in this.state.pstPropertys)
			{
				ARCHIVE_PROPERTY* pstProperty = (ARCHIVE_PROPERTY*) p;
				pstProperty->strProvider.clear();
				pstProperty->strName.clear();
				pstProperty->strType.clear();
				pstProperty->strExt.clear();
				Marshal.FreeHGlobal((IntPtr) pstProperty->pcArchive);
				Marshal.FreeHGlobal(p);
			}
			GCHandle.FromIntPtr(this.m_hState).Free();
			this.m_hState = IntPtr.Zero;
		}

		/// <summary>
		/// Makes one archiver and its property per format, once.
		/// </summary>
		public void ClassInitialize()
		{
			State stState = this.state;
			for (int i = stState.pstPropertys.Count; i < CArchive_Reader.strFormats.GetLength(0); i++)
			{
				ARCHIVE_PROPERTY* pstProperty = (ARCHIVE_PROPERTY*) Marshal.AllocHGlobal(sizeof(ARCHIVE_PROPERTY));
				*pstProperty = new ARCHIVE_PROPERTY();
				pstProperty->strProvider.assign("SharpCompress");
				pstProperty->strName.assign(CArchive_Reader.strFormats[i, 0]);
				pstProperty->strType.assign(CArchive_Reader.strFormats[i, 1]);
				pstProperty->strExt.assign(CArchive_Reader.strFormats[i, 2]);
				pstProperty->bFind = 1;
				pstProperty->bExtract = 1;
				pstProperty->pcArchive = (CArchive*) Marshal.AllocHGlobal(sizeof(CArchive));
				pstProperty->pcArchive->m_nFormat = i;
				stState.pstPropertys.Add((IntPtr) pstProperty);
			}
		}

		public ARCHIVE_PROPERTY* EnumProperty(int nIndex)
		{
			List<IntPtr> pstPropertys = this.state.pstPropertys;
			return (0 <= nIndex && nIndex < pstPropertys.Count) ? (ARCHIVE_PROPERTY*) pstPropertys[nIndex] : null;
		}

		/// <summary>
		/// Picks the archiver whose format the file's content shows and reads its entries; null
		/// when no archiver takes the file or its entries cannot be read.
		/// </summary>
		public ARCHIVE_PROPERTY* Open(string strFilePath)
		{
			this.Close();
			this.Uninitialize();
			State stState = this.state;
			int nFormat = CArchive_Reader.GetFormat(strFilePath);
			foreach (IntPtr p in stState.pstPropertys)
			{
				if (((ARCHIVE_PROPERTY*) p)->pcArchive->m_nFormat != nFormat)
				{
					continue;
				}
				try
				{
					CArchive_Reader.ForEachEntry(nFormat, strFilePath, (strFullPath, stEntry, pfnOpen) =>
						stState.pstFiles.Add(NewFile(strFullPath, stEntry)));
				}
				catch (Exception)
				{
					this.Uninitialize();
					return null;
				}
				stState.strFilePath = strFilePath;
				stState.nFormat = nFormat;
				return (ARCHIVE_PROPERTY*) p;
			}
			return null;
		}

		private static IntPtr NewFile(string strFullPath, IEntry stEntry)
		{
			ARCHIVE_FILE* pstFile = (ARCHIVE_FILE*) Marshal.AllocHGlobal(sizeof(ARCHIVE_FILE));
			*pstFile = new ARCHIVE_FILE();
			pstFile->nOriginalSize = stEntry.Size;
			pstFile->nCompressedSize = stEntry.CompressedSize;
			pstFile->dRatio = (stEntry.Size > 0) ? (double) stEntry.CompressedSize / stEntry.Size : 0.0;
			pstFile->nUpdateTime = (stEntry.LastModifiedTime ?? DateTime.MinValue).Ticks;
			pstFile->strFullPath.assign(strFullPath);
			return (IntPtr) pstFile;
		}

		public int GetFileCount()
		{
			return this.state.pstFiles.Count;
		}

		public ARCHIVE_FILE* EnumFile(int nIndex)
		{
			List<IntPtr> pstFiles = this.state.pstFiles;
			return (0 <= nIndex && nIndex < pstFiles.Count) ? (ARCHIVE_FILE*) pstFiles[nIndex] : null;
		}

		/// <summary>
		/// Extracts the named entries ("/folder/name") into strDirectory as eMode says; returns how
		/// many files were written.
		/// </summary>
		public int Extract(string[] strExtractFiles, string strDirectory, EXT_MODE eMode)
		{
			State stState = this.state;
			HashSet<string> strWanted = new HashSet<string>(strExtractFiles);
			int nCount = 0;
			CArchive_Reader.ForEachEntry(stState.nFormat, stState.strFilePath, (strFullPath, stEntry, pfnOpen) =>
			{
				if (!strWanted.Contains(strFullPath))
				{
					return;
				}
				string strName = ((eMode & EXT_MODE.EXT_MODE_NODIRPATH) != 0) ? Path.GetFileName(strFullPath) : strFullPath.Substring(1);
				string strDstPath = Path.Combine(strDirectory, strName.Replace('/', Path.DirectorySeparatorChar));
				DateTime dtUpdateTime = stEntry.LastModifiedTime ?? DateTime.Now;
				if (File.Exists(strDstPath))
				{
					if ((eMode & EXT_MODE.EXT_MODE_OLDFILES) != 0 && File.GetLastWriteTime(strDstPath) >= dtUpdateTime)
					{
						return;
					}
					if ((eMode & EXT_MODE.EXT_MODE_PROMPTOVERWRITE) != 0 &&
						MessageBox.Show(strDstPath + "\n\n上書きしますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					{
						return;
					}
				}
				Directory.CreateDirectory(Path.GetDirectoryName(strDstPath));
				using (Stream stOut = File.Create(strDstPath))
				using (Stream stIn = pfnOpen())
				{
					stIn.CopyTo(stOut);
				}
				File.SetLastWriteTime(strDstPath, dtUpdateTime);
				nCount++;
			});
			return nCount;
		}

		public void Close()
		{
			this.state.strFilePath = null;
			this.state.nFormat = -1;
		}

		public void Uninitialize()
		{
			foreach (IntPtr p in this.state.pstFiles)
			{
				((ARCHIVE_FILE*) p)->strFullPath.clear();
				Marshal.FreeHGlobal(p);
			}
			this.state.pstFiles.Clear();
		}
	}

	/// <summary>
	/// The formats and the SharpCompress calls behind them.
	/// </summary>
	internal static class CArchive_Reader
	{
		// name, type, extension; the row is the format's number
		public static readonly string[,] strFormats = {
			{ "ZIP", "ZIP書庫", ".zip" },
			{ "7-ZIP", "7-ZIP書庫", ".7z" },
			{ "RAR", "RAR書庫", ".rar" },
			{ "TAR", "TAR書庫", ".tar" },
			{ "TAR(gzip, bzip2)", "TAR書庫", ".tgz" },
		};
		private static readonly ArchiveType[] s_eTypes = { ArchiveType.Zip, ArchiveType.SevenZip, ArchiveType.Rar, ArchiveType.Tar };
		private const int FORMAT_COMPRESSED_TAR = 4;

		/// <summary>
		/// The format the content shows, or -1.
		/// </summary>
		public static int GetFormat(string strFilePath)
		{
			try
			{
				ArchiveType? eType;
				if (ArchiveFactory.IsArchive(strFilePath, out eType, 65536) && Array.IndexOf(s_eTypes, eType.Value) >= 0)
				{
					return Array.IndexOf(s_eTypes, eType.Value);
				}
				using (Stream stStream = File.OpenRead(strFilePath))
				using (IReader pcReader = ReaderFactory.Open(stStream, new ReaderOptions()))
				{
					if (pcReader.ArchiveType == ArchiveType.Tar)
					{
						return FORMAT_COMPRESSED_TAR;
					}
				}
			}
			catch (Exception)
			{
			}
			return -1;
		}

		/// <summary>
		/// Calls pfnEntry for each entry with its path in the form "/folder/name" (folders end in
		/// '/') and a way to open its data.
		/// </summary>
		public static void ForEachEntry(int nFormat, string strFilePath, Action<string, IEntry, Func<Stream>> pfnEntry)
		{
			if (nFormat == FORMAT_COMPRESSED_TAR)
			{
				using (Stream stStream = File.OpenRead(strFilePath))
				using (IReader pcReader = ReaderFactory.Open(stStream, new ReaderOptions()))
				{
					while (pcReader.MoveToNextEntry())
					{
						Call(pfnEntry, pcReader.Entry, pcReader.OpenEntryStream);
					}
				}
				return;
			}
			using (IArchive pcArchive = ArchiveFactory.Open(strFilePath, new ReaderOptions()))
			{
				foreach (IArchiveEntry stEntry in pcArchive.Entries)
				{
					Call(pfnEntry, stEntry, stEntry.OpenEntryStream);
				}
			}
		}

		private static void Call(Action<string, IEntry, Func<Stream>> pfnEntry, IEntry stEntry, Func<Stream> pfnOpen)
		{
			string strKey = stEntry.Key.Replace('\\', '/');
			while (strKey.StartsWith("./"))
			{
				strKey = strKey.Substring(2);
			}
			strKey = "/" + strKey.TrimStart('/');
			if (stEntry.IsDirectory && !strKey.EndsWith("/"))
			{
				strKey += "/";
			}
			if (strKey != "/")
			{
				pfnEntry(strKey, stEntry, pfnOpen);
			}
		}
	}
}
