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
		protected readonly ARCHIVE_PROPERTY m_stProperty;
		private unsafe flib.CArchive_Unify* m_pcArchive;

		// Constructor
		public unsafe CArchive_Unify()
		{
			this.m_stProperty = new ARCHIVE_PROPERTY();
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
