/*
 * Wraps the main form to set its title and put back saved bounds and window state. It also exposes
 * the tool strip container and split container that the constructor finds by name. Set_Bounds
 * splits a rectangle into location and size and calls Set_Position, then Set_Size. Each uses the
 * live values when the state is Normal and the restore values otherwise. Set_Size applies
 * WindowState only after the bounds are set.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using flib_cli;


namespace arcfiler
{
	public class CForm_Filer_Window : IDisposable
	{
		// コンストラクタ
		public CForm_Filer_Window(Form frmWindow)
		{
			m_frmWindow				= frmWindow;

			// The container must be a direct child of the form under this name, and the split
			// container a direct child of its content panel.
			m_frmToolStripContainer	= (ToolStripContainer)frmWindow.Controls[ "frmToolStripContainer" ];

			m_frmSplitContainer		= (SplitContainer)( m_frmToolStripContainer.ContentPanel.Controls[ "frmSplitContainer" ] );
		}

		// アンマネージ リソースの解放処理
		~CForm_Filer_Window()
		{
			Dispose(false);
		}

		//--------------------------------------------------------------------------

		public void Set_Title( string strFileName, string strSubText )
		{
			string			strTitle;

			// Example: ("a.zip", null) gives "a.zip - 書庫ふぁいら", and ("a.zip", "x") gives "a.zip x -
			// 書庫ふぁいら". A null file name shows only the application name and ignores strSubText.
			if( strFileName != null )
			{
				strTitle	= strFileName;
				if( strSubText != null )
				{
					strTitle = strFileName + " " + strSubText;
				}
				strTitle	= strTitle + " - " + "書庫ふぁいら";
			}
			else
			{
				strTitle	= "書庫ふぁいら";
			}

			m_frmWindow.Text	= strTitle;
		}

		public void Set_Bounds( Rectangle stBounds, Rectangle stRestoreBounds, FormWindowState eWindowState )
		{
			Point		stPoint;
			Point		stRestorePoint;
			Size		stSize;
			Size		stRestoreSize;

			stPoint				= stBounds.Location;
			stRestorePoint		= stRestoreBounds.Location;

			// Position is applied before size, and Set_Size also sets the window state.
			Set_Position( stPoint, stRestorePoint, eWindowState );

			stSize				= stBounds.Size;
			stRestoreSize		= stRestoreBounds.Size;

			Set_Size( stSize, stRestoreSize, eWindowState );
		}

		public void Set_Position( Point stPoint, Point stRestorePoint, FormWindowState eWindowState )
		{
			if( eWindowState == FormWindowState.Normal )
			{
				// BoundsSpecified.Location makes SetBounds ignore the zero width and height.
				m_frmWindow.SetBounds( stPoint.X, stPoint.Y, 0, 0, BoundsSpecified.Location );
			}
			else
			{
				// For a maximized or minimized state, the restore location is used, so the form's
				// normal placement is what gets set.
				m_frmWindow.SetBounds( stRestorePoint.X, stRestorePoint.Y, 0, 0, BoundsSpecified.Location );
			}
		}

		public void Set_Size( Size stSize, Size stRestoreSize, FormWindowState eWindowState )
		{
			if( eWindowState == FormWindowState.Normal )
			{
				// BoundsSpecified.Size makes SetBounds ignore the zero x and y, so the position
				// set just before is kept.
				m_frmWindow.SetBounds( 0, 0, stSize.Width, stSize.Height, BoundsSpecified.Size );
			}
			else
			{
				m_frmWindow.SetBounds( 0, 0, stRestoreSize.Width, stRestoreSize.Height, BoundsSpecified.Size );
			}
			// The state is applied after the normal-size bounds, so a maximized window has those
			// bounds to return to.
			m_frmWindow.WindowState = eWindowState;
		}

		//--------------------------------------------------------------------------
		// プロパティ

		public Form frmWindow
		{
			get
			{
				return m_frmWindow;
			}
		}

		public ToolStripContainer frmToolStripContainer
		{
			get
			{
				return m_frmToolStripContainer;
			}
		}

		public SplitContainer frmSplitContainer
		{
			get
			{
				return m_frmSplitContainer;
			}
		}

		//--------------------------------------------------------------------------
		// プライベートフィールド

		private Form					m_frmWindow;
		private ToolStripContainer		m_frmToolStripContainer;
		private SplitContainer			m_frmSplitContainer;

		//--------------------------------------------------------------------------
		// CForm_Filer_Window.IDisposableインターフェイスの実装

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
