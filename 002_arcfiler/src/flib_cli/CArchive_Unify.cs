/*
 * Managed wrapper over the native unified archiver. It allocates and constructs the native object
 * itself, forwards calls to it, and after Open keeps a ready flag that gates the per-file calls.
 * Before a successful Open, and after Close, GetFileCount returns 0, EnumFile returns null and
 * Extract returns 0 without reaching the native object. The archiver's properties are copied into
 * one readonly object that lives as long as the wrapper.
 */
using System;
using System.Runtime.InteropServices;
using flib_cli.NArchive;

namespace flib_cli
{
	/**
	 * \defgroup unify 統合ライブラリ
	 */
	public partial class CArchive_Unify : IDisposable
	{
		protected bool m_bReady;
		/// <summary>
		/// Kept as one instance and refilled by each successful Open, so code holding the
		/// stProperty reference sees the newest archiver's values.
		/// </summary>
		protected readonly ARCHIVE_PROPERTY m_stProperty;
		private unsafe flib.CArchive_Unify* m_pcArchive;

		// Constructor
		public unsafe CArchive_Unify()
		{
			this.m_stProperty = new ARCHIVE_PROPERTY();
			// The native object lives in AllocHGlobal memory. It is freed again if Construct
			// throws; otherwise it is owned until ReleaseArchive.
			flib.CArchive_Unify* pcArchive = (flib.CArchive_Unify*) Marshal.AllocHGlobal(sizeof(flib.CArchive_Unify));
			try
			{
				pcArchive->Construct(0u);
			}
			catch
			{
				Marshal.FreeHGlobal((IntPtr) pcArchive);
				throw;
			}
			this.m_pcArchive = pcArchive;
		}

		public unsafe void ClassInitialize()
		{
			this.m_pcArchive->ClassInitialize();
		}

		public unsafe bool EnumProperty(int nIndex, ref ARCHIVE_PROPERTY stProperty)
		{
			flib.NArchive.ARCHIVE_PROPERTY* pstProperty = this.m_pcArchive->EnumProperty(nIndex);
			if (pstProperty == null)
			{
				return false;
			}
			// Each call returns a new managed copy. An nIndex past the last archiver gives null,
			// and the method returns false.
			stProperty = new ARCHIVE_PROPERTY(pstProperty);
			return true;
		}

		/// <summary>
		/// Picks the archiver for the file and reads its entries; its property goes into
		/// m_stProperty.
		/// </summary>
		public unsafe bool Open(string strFilePath)
		{
			flib.NArchive.ARCHIVE_PROPERTY* pstProperty = this.m_pcArchive->Open(strFilePath);
			// A null property means no archiver accepted the file; m_stProperty then keeps its
			// previous values.
			this.m_bReady = pstProperty != null;
			if (this.m_bReady)
			{
				ARCHIVE_PROPERTY stProperty = new ARCHIVE_PROPERTY(pstProperty);
				this.m_stProperty.strProvider = stProperty.strProvider;
				this.m_stProperty.strName = stProperty.strName;
				this.m_stProperty.strType = stProperty.strType;
				this.m_stProperty.strExt = stProperty.strExt;
				this.m_stProperty.bFind = stProperty.bFind;
				this.m_stProperty.bCompress = stProperty.bCompress;
				this.m_stProperty.bExtract = stProperty.bExtract;
				this.m_stProperty.bUpdate = stProperty.bUpdate;
				this.m_stProperty.bRename = stProperty.bRename;
				this.m_stProperty.bDelete = stProperty.bDelete;
				this.m_stProperty.pcArchive = stProperty.pcArchive;
			}
			return this.m_bReady;
		}

		public ARCHIVE_PROPERTY stProperty
		{
			get { return this.m_stProperty; }
		}

		public unsafe int GetFileCount()
		{
			return this.m_bReady ? this.m_pcArchive->GetFileCount() : 0;
		}

		public unsafe flib.NArchive.ARCHIVE_FILE* EnumFile(int nIndex)
		{
			return this.m_bReady ? this.m_pcArchive->EnumFile(nIndex) : null;
		}

		/// <summary>
		/// Returns how many files were extracted.
		/// </summary>
		public unsafe int Extract(string[] strExtractFiles, string strDirectory, flib.NArchive.EXT_MODE eMode)
		{
			return this.m_bReady ? this.m_pcArchive->Extract(strExtractFiles, strDirectory, eMode) : 0;
		}

		public unsafe void Close()
		{
			// The flag is cleared first, so later per-file calls return empty results even if the
			// native Close throws.
			this.m_bReady = false;
			if (this.m_pcArchive != null)
			{
				this.m_pcArchive->Close();
			}
		}

		public unsafe void Uninitialize()
		{
			if (this.m_pcArchive != null)
			{
				this.m_pcArchive->Uninitialize();
			}
		}

		/// <summary>
		/// Frees the native object; later calls do nothing.
		/// </summary>
		protected unsafe void ReleaseArchive()
		{
			if (this.m_pcArchive != null)
			{
				// Destructs before the block is freed. The pointer is nulled so that Close,
				// Uninitialize and a second release skip it.
				this.m_pcArchive->Destruct();
				Marshal.FreeHGlobal((IntPtr) this.m_pcArchive);
				this.m_pcArchive = null;
			}
		}

		~CArchive_Unify()
		{
			this.Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			this.ReleaseArchive();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
