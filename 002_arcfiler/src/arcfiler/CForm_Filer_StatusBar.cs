/*
 * Drives the filer's status strip. It holds three text panes for selection, folder and archive
 * figures, and a progress bar that takes their place during long work.
 * Update_ChangeProgressBarMode swaps which parts are visible and records the mode, and
 * Update_ItemWidth reads that mode to share out the strip's width. The text and width methods
 * address Items 0–3 by position, while the constructor finds the labels by name, so both assume
 * the order select, directory, archive, progress bar.
 */
using System;
using System.Resources;
using System.Windows.Forms;

using flib_cli;


namespace arcfiler
{
	public class CForm_Filer_StatusBar : IDisposable
	{
		// コンストラクタ
		public CForm_Filer_StatusBar(StatusStrip frmStatusStrip)
		{
			m_frmStatusStrip			= frmStatusStrip;
			// A missing name gives null here, and the failure only shows up later when Visible is
			// set.
			m_frmStatusLabel_Select		= (ToolStripStatusLabel)frmStatusStrip.Items[ "frmStatus_Select" ];
			m_frmStatusLabel_Directory	= (ToolStripStatusLabel)frmStatusStrip.Items[ "frmStatus_Directory" ];
			m_frmStatusLabel_Archive	= (ToolStripStatusLabel)frmStatusStrip.Items[ "frmStatus_Archive" ];
			m_frmStatusProgressBar		= (ToolStripProgressBar)frmStatusStrip.Items[ "frmStatus_ProgressBar" ];
			m_bProgressBarMode			= false;
		}

		// アンマネージ リソースの解放処理
		~CForm_Filer_StatusBar()
		{
			Dispose(false);
		}

		//--------------------------------------------------------------------------

		public void Update_ChangeProgressBarMode( bool bProgressBarMode )
		{
			if( bProgressBarMode == true )
			{
				m_frmStatusLabel_Select.Visible		= false;
				m_frmStatusLabel_Directory.Visible	= false;
				m_frmStatusLabel_Archive.Visible	= false;
				m_frmStatusProgressBar.Visible		= true;
				// Entering progress mode always starts the bar from zero.
				m_frmStatusProgressBar.Value		= 0;
			}
			else
			{
				m_frmStatusProgressBar.Visible		= false;
				m_frmStatusLabel_Archive.Visible	= true;
				m_frmStatusLabel_Directory.Visible	= true;
				m_frmStatusLabel_Select.Visible		= true;
			}
			// Only the flag is stored here; widths change only when Update_ItemWidth is called
			// next.
			m_bProgressBarMode = bProgressBarMode;
		}

		public void Update_ItemWidth()
		{
			int nWidth;

			// A 20-pixel margin is kept. Example: a strip 510 wide gives nWidth 490 and panes of
			// 127, 137 and 225. Integer division drops remainders, so the total comes to 489.
			nWidth	= m_frmStatusStrip.Width - 20;

			if( m_bProgressBarMode == true )
			{
				// In progress mode the three labels collapse to zero width and the bar takes the
				// whole span.
				m_frmStatusStrip.Items[ 0 ].Width		= 0;
				m_frmStatusStrip.Items[ 1 ].Width		= 0;
				m_frmStatusStrip.Items[ 2 ].Width		= 0;
				m_frmStatusStrip.Items[ 3 ].Width		= nWidth;
			}
			else
			{
				m_frmStatusStrip.Items[ 0 ].Width		= nWidth * 26 / 100;
				m_frmStatusStrip.Items[ 1 ].Width		= nWidth * 28 / 100;
				m_frmStatusStrip.Items[ 2 ].Width		= nWidth * 46 / 100;
				m_frmStatusStrip.Items[ 3 ].Width		= 0;
			}
		}

		public void Update_SelectFiles( int nFiles, long llSizes )
		{
			// "n0" adds group separators and no decimals, e.g. 1234567 shows as "1,234,567" under
			// a comma-grouping culture.
			m_frmStatusStrip.Items[ 0 ].Text	= String.Format( "選択 {0:n0} 個, {1:n0} byte", nFiles, llSizes );
		}

		public void Update_DirectoryFiles( int nFiles, long llSizes )
		{
			m_frmStatusStrip.Items[ 1 ].Text	= String.Format( "フォルダ {0:n0} 個, {1:n0} byte", nFiles, llSizes );
		}

		public void Update_ArchiveFileStatus( long llOriginalSize, long llCompressSize, double dRatio )
		{
			string		strRate;
			string		strComp;
			string		strOrgi;

			// A compressed size of zero or less shows placeholders instead of a ratio. Otherwise
			// dRatio is a fraction, e.g. 0.4567 shows as "45.67".
			if( llCompressSize > 0 )
			{
				strComp = String.Format( "{0:n0}", llCompressSize );
				strRate = String.Format( "{0:n2}", dRatio * 100.0 );
			}
			else
			{
				strComp = "-,---,---";
				strRate = "---.-";
			}

			strOrgi = String.Format( "{0:n0}", llOriginalSize );

			m_frmStatusStrip.Items[ 2 ].Text	= "圧縮後/圧縮前 " + strComp + " / " + strOrgi + " byte, 圧縮率 " + strRate + " %";
		}

		public void Update_ProgressBarValue( int nValue )
		{
			// Clamps to 0–1000, e.g. 1500 becomes 1000 and -5 becomes 0. Setting Value outside the
			// bar's Minimum..Maximum throws, so the bar's range must cover this span.
			if( nValue > 1000 )
			{
				nValue	= 1000;
			}
			else
			if( nValue < 0 )
			{
				nValue	= 0;
			}
			m_frmStatusProgressBar.Value		= nValue;
		}

		//--------------------------------------------------------------------------
		// プライベートフィールド

		private StatusStrip				m_frmStatusStrip;
		private ToolStripStatusLabel	m_frmStatusLabel_Select;
		private ToolStripStatusLabel	m_frmStatusLabel_Directory;
		private ToolStripStatusLabel	m_frmStatusLabel_Archive;
		private ToolStripProgressBar	m_frmStatusProgressBar;
		/// <summary>
		/// Set by Update_ChangeProgressBarMode and read by Update_ItemWidth.
		/// </summary>
		private bool					m_bProgressBarMode;


		//--------------------------------------------------------------------------
		// IDisposableインターフェイスの実装

		protected virtual void Dispose( bool disposing )
		{
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}
	}
}
