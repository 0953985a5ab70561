/*
 * Drag-and-drop data object whose data is produced only after the drop has happened. Every GetData
 * call first checks the mouse buttons, and the first call made while no button is down runs
 * OnRender once. Subclasses override OnRender to create the data that base.GetData then returns;
 * the base version only shows a message box.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace flib_cli
{
	/**
	 * 遅延レンダリングを行うデータオブジェクト
	 */
	public class DataObject_DelayRender : DataObject, IDisposable
	{
		/// <summary>
		/// Windows virtual-key codes of the five mouse buttons that ButtonCheck tests.
		/// </summary>
		private const int VK_LBUTTON = 0x01;
		private const int VK_RBUTTON = 0x02;
		private const int VK_MBUTTON = 0x04;
		private const int VK_XBUTTON1 = 0x05;
		private const int VK_XBUTTON2 = 0x06;

		[DllImport( "user32.dll" )]
		private static extern short GetAsyncKeyState( int vKey );

		/// <summary>
		/// Set once OnRender has run and stays true, so rendering happens once per object unless
		/// Initialize is called again.
		/// </summary>
		protected bool m_bComplete;

		/**
		 * コンストラクタ
		 */
		public DataObject_DelayRender( string format, object data ) : base( format, data )
		{
			this.Initialize();
		}

		public DataObject_DelayRender( object data ) : base( data )
		{
			this.Initialize();
		}

		public DataObject_DelayRender() : base()
		{
			this.Initialize();
		}

		/**
		 * オーバーライド：DataObject
		 */
		public override object GetData( string format, bool autoConvert )
		{
			this.ButtonCheck();

			return base.GetData( format, autoConvert );
		}

		public override object GetData( Type format )
		{
			this.ButtonCheck();

			return base.GetData( format );
		}

		public override object GetData( string format )
		{
			this.ButtonCheck();

			return base.GetData( format );
		}

		/**
		 * IDisposable: the drag's starter disposes the object once the drag is over.
		 */
		public virtual void Dispose()
		{
		}

		/**
		 * 実装
		 */
		protected virtual void OnRender()
		{
			MessageBox.Show( "On Drop : DataObject_DelayRender" );
		}

		protected virtual void Initialize()
		{
			this.m_bComplete = false;
		}

		protected virtual void ButtonCheck()
		{
			// GetAsyncKeyState is nonzero while a button is down or if it was pressed since the
			// last query, so any such state keeps deferring. Calls from the drop target while a
			// button is still held during the drag therefore do not render.
			if( this.m_bComplete == false )
			{
				// 左ボタンが押されていない
				if( GetAsyncKeyState( VK_LBUTTON ) == 0 )
				{
					// 右ボタンが押されていない
					if( GetAsyncKeyState( VK_RBUTTON ) == 0 )
					{
						// 中ボタンが押されていない
						if( GetAsyncKeyState( VK_MBUTTON ) == 0 )
						{
							// X1ボタンが押されていない
							if( GetAsyncKeyState( VK_XBUTTON1 ) == 0 )
							{
								// X2ボタンが押されていない
								if( GetAsyncKeyState( VK_XBUTTON2 ) == 0 )
								{
									this.m_bComplete = true;
									this.OnRender();
								}
							}
						}
					}
				}
			}
		}
	}
}
