/*
 * Keeps the filer's menu bar, toolbar and two context menus in step with what the open archive
 * allows, and fills their "open with viewer" submenus. Update_Enable turns both strips back on
 * and, when archive properties are given, sets each command from its extract, add, delete or check
 * flag. Update_Disable switches the strips and every listed item off, rename items included.
 * Update_ViewerApplications rebuilds three parallel dropdowns from one viewer list. Every item is
 * found by its name string, so those names must match the ones the form defines.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using flib_cli;
using flib_misc;


namespace arcfiler
{
	/// <summary>
	/// Holds references to controls owned by the form; Dispose releases nothing and leaves them to
	/// their form.
	/// </summary>
	public class CForm_Filer_Menu : IDisposable
	{
		// コンストラクタ
		public CForm_Filer_Menu( MenuStrip frmMenuStrip, ToolStrip frmToolStrip, ContextMenuStrip frmTreeView_ContextMenuStrip, ContextMenuStrip frmListView_ContextMenuStrip )
		{
			// Only references are stored here, so a misspelled item name is not noticed until an
			// Update method indexes it and gets null back.
			m_frmMenuStrip					= frmMenuStrip;
			m_frmToolStrip					= frmToolStrip;
			m_frmTreeView_ContextMenuStrip	= frmTreeView_ContextMenuStrip;
			m_frmListView_ContextMenuStrip	= frmListView_ContextMenuStrip;
		}

		// アンマネージ リソースの解放処理
		~CForm_Filer_Menu()
		{
			// The finalizer path ends in the empty Dispose(bool), so it has no work to do.
			Dispose(false);
		}

		//--------------------------------------------------------------------------

		public void Update_Enable( NArchive.ARCHIVE_PROPERTY pstProperty )							// UIの使用可否設定
		{
			// Both strips are re-enabled even when pstProperty is null, which undoes the
			// strip-level part of Update_Disable but leaves each item's own state as it was.
			m_frmToolStrip.Enabled					= true;
			m_frmMenuStrip.Enabled					= true;

			// A null property set means no per-command flags are known, so individual items keep
			// whatever state an earlier call gave them.
			if( pstProperty != null )
			{
				// Whole-archive extract follows bExtract on both the toolbar and the Edit menu.
				m_frmToolStrip.Items[				 "frmToolBar_Edit_Arc_Extract"				].Enabled = pstProperty.bExtract;
				( (ToolStripMenuItem)m_frmMenuStrip.Items[ "frmMenu_Edit"					] ).DropDownItems[ "frmMenu_Edit_Arc_Extract"				].Enabled = pstProperty.bExtract;

				// Adding files to the archive follows bAdd in the same two places.
				m_frmToolStrip.Items[				 "frmToolBar_Edit_Arc_Add"					].Enabled = pstProperty.bAdd;
				( (ToolStripMenuItem)m_frmMenuStrip.Items[ "frmMenu_Edit"					] ).DropDownItems[ "frmMenu_Edit_Arc_Add"					].Enabled = pstProperty.bAdd;

				( (ToolStripMenuItem)m_frmMenuStrip.Items[ "frmMenu_Edit"					] ).DropDownItems[ "frmMenu_Edit_SelectAll"					].Enabled = true;

				// The toolbar item "frmToolBar_Edit_Select_Thaw" pairs with the menu's
				// "frmMenu_Edit_Select_Extract"; both take bExtract.
				m_frmToolStrip.Items[				 "frmToolBar_Edit_Select_Thaw"				].Enabled = pstProperty.bExtract;
				( (ToolStripMenuItem)m_frmMenuStrip.Items[ "frmMenu_Edit"					] ).DropDownItems[ "frmMenu_Edit_Select_Extract"			].Enabled = pstProperty.bExtract;
				// Both tree-view extract variants share the one bExtract flag.
				m_frmTreeView_ContextMenuStrip.Items[	 "frmTreeView_Menu_Select_Extract_Include_SubFolder"	].Enabled = pstProperty.bExtract;
				m_frmTreeView_ContextMenuStrip.Items[	 "frmTreeView_Menu_Select_Extract_Only_CurrentFolder"	].Enabled = pstProperty.bExtract;
				m_frmListView_ContextMenuStrip.Items[	 "frmListView_Menu_Select_Extract"						].Enabled = pstProperty.bExtract;

				// Open items are tied to bExtract as well, not to a flag of their own.
				m_frmToolStrip.Items[				 "frmToolBar_Edit_Select_Open"				].Enabled = pstProperty.bExtract;
				( (ToolStripMenuItem)m_frmMenuStrip.Items[ "frmMenu_Edit"					] ).DropDownItems[ "frmMenu_Edit_Select_Open"				].Enabled = pstProperty.bExtract;
				m_frmListView_ContextMenuStrip.Items[	 "frmListView_Menu_Select_Open"			].Enabled = pstProperty.bExtract;

				// Delete follows bDelete in all four places it appears.
				m_frmToolStrip.Items[				 "frmToolBar_Edit_Select_Delete"			].Enabled = pstProperty.bDelete;
				( (ToolStripMenuItem)m_frmMenuStrip.Items[ "frmMenu_Edit"					] ).DropDownItems[ "frmMenu_Edit_Select_Delete"				].Enabled = pstProperty.bDelete;
				m_frmTreeView_ContextMenuStrip.Items[	 "frmTreeView_Menu_Select_Delete"		].Enabled = pstProperty.bDelete;
				m_frmListView_ContextMenuStrip.Items[	 "frmListView_Menu_Select_Delete"		].Enabled = pstProperty.bDelete;

				// Check follows bCheck. Rename items are not set in this method, so after
				// Update_Disable they stay false.
				m_frmToolStrip.Items[				 "frmToolBar_Edit_Arc_Check"				].Enabled = pstProperty.bCheck;
				( (ToolStripMenuItem)m_frmMenuStrip.Items[ "frmMenu_Edit"					] ).DropDownItems[ "frmMenu_Edit_Arc_Check"					].Enabled = pstProperty.bCheck;
			}
		}

		/// <summary>
		/// Disables the strips and then each item one by one, so items stay off individually even
		/// after a later Update_Enable(null) turns the strips back on.
		/// </summary>
		public void Update_Disable()																// UIの使用不可設定
		{
			m_frmMenuStrip.Enabled					= false;
			m_frmToolStrip.Enabled					= false;

			m_frmToolStrip.Items[				 "frmToolBar_Edit_Arc_Extract"				].Enabled = false;
			( (ToolStripMenuItem)m_frmMenuStrip.Items[ "frmMenu_Edit"					] ).DropDownItems[ "frmMenu_Edit_Arc_Extract"				].Enabled = false;

			m_frmToolStrip.Items[				 "frmToolBar_Edit_Arc_Add"					].Enabled = false;
			( (ToolStripMenuItem)m_frmMenuStrip.Items[ "frmMenu_Edit"					] ).DropDownItems[ "frmMenu_Edit_Arc_Add"					].Enabled = false;

			( (ToolStripMenuItem)m_frmMenuStrip.Items[ "frmMenu_Edit"					] ).DropDownItems[ "frmMenu_Edit_SelectAll"					].Enabled = false;

			m_frmToolStrip.Items[				 "frmToolBar_Edit_Select_Thaw"				].Enabled = false;
			( (ToolStripMenuItem)m_frmMenuStrip.Items[ "frmMenu_Edit"					] ).DropDownItems[ "frmMenu_Edit_Select_Extract"			].Enabled = false;
			m_frmTreeView_ContextMenuStrip.Items[	 "frmTreeView_Menu_Select_Extract_Include_SubFolder"	].Enabled = false;
			m_frmTreeView_ContextMenuStrip.Items[	 "frmTreeView_Menu_Select_Extract_Only_CurrentFolder"	].Enabled = false;
			m_frmListView_ContextMenuStrip.Items[	 "frmListView_Menu_Select_Extract"						].Enabled = false;

			m_frmToolStrip.Items[				 "frmToolBar_Edit_Select_Open"				].Enabled = false;
			( (ToolStripMenuItem)m_frmMenuStrip.Items[ "frmMenu_Edit"					] ).DropDownItems[ "frmMenu_Edit_Select_Open"				].Enabled = false;
			m_frmListView_ContextMenuStrip.Items[	 "frmListView_Menu_Select_Open"			].Enabled = false;

			// Rename items appear only in this method, so nothing shown here enables them again.
			m_frmToolStrip.Items[				 "frmToolBar_Edit_Select_Rename"			].Enabled = false;
			( (ToolStripMenuItem)m_frmMenuStrip.Items[ "frmMenu_Edit"					] ).DropDownItems[ "frmMenu_Edit_Select_Rename"				].Enabled = false;
			m_frmTreeView_ContextMenuStrip.Items[	 "frmTreeView_Menu_Select_Rename"		].Enabled = false;
			m_frmListView_ContextMenuStrip.Items[	 "frmListView_Menu_Select_Rename"		].Enabled = false;

			m_frmToolStrip.Items[				 "frmToolBar_Edit_Select_Delete"			].Enabled = false;
			( (ToolStripMenuItem)m_frmMenuStrip.Items[ "frmMenu_Edit"					] ).DropDownItems[ "frmMenu_Edit_Select_Delete"				].Enabled = false;
			m_frmTreeView_ContextMenuStrip.Items[	 "frmTreeView_Menu_Select_Delete"		].Enabled = false;
			m_frmListView_ContextMenuStrip.Items[	 "frmListView_Menu_Select_Delete"		].Enabled = false;

			m_frmToolStrip.Items[				 "frmToolBar_Edit_Arc_Check"				].Enabled = false;
			( (ToolStripMenuItem)m_frmMenuStrip.Items[ "frmMenu_Edit"					] ).DropDownItems[ "frmMenu_Edit_Arc_Check"					].Enabled = false;
		}

		/// <summary>
		/// Rebuilds the three open-with dropdowns from scratch on each call. Every viewer gets
		/// three items that share the same text, image, Tag and the given click handler.
		/// </summary>
		public void Update_ViewerApplications( STConfig.STOpen.VIEWERAPPLICATION[] pstViewerApplications, EventHandler dgClick_EventHandler )
		{
			// Serves as the success value for ExtractIcon, so the icon branch runs only when
			// ExtractIcon returns true.
			bool						bRet	= true;

			ToolStripMenuItem			frmMenuItem;
			ToolStripMenuItem			frmMenuItem_Menu;
			ToolStripMenuItem			frmMenuItem_Tool;
			STConfig.STOpen.VIEWERAPPLICATION		stViewerApplication;
			Int32						i;
			// Declared outside the loop and shared by all three items of one viewer; each
			// iteration assigns it again.
			Image						frmImage	= null;
			CIcon						cIcon;
			string						strIndex;
			string						strName;
			ToolStripMenuItem			frmMenu_Select_Open;
			ToolStripSplitButton		frmToolBar_Select_Open;
			ToolStripMenuItem			frmListView_Menu_Select_Open;
			ResourceManager				frmRM;
			Assembly					frmAssembly;
			System.Drawing.Icon			frmIcon;

			//------

			frmMenu_Select_Open = (ToolStripMenuItem)( (ToolStripMenuItem)m_frmMenuStrip.Items[ "frmMenu_Edit" ] ).DropDownItems[ "frmMenu_Edit_Select_Open" ];
			// Clearing first keeps repeated calls from piling up entries; the same is done for the
			// other two dropdowns.
			frmMenu_Select_Open.DropDownItems.Clear();

			// The toolbar item must really be a ToolStripSplitButton, or this cast throws
			// InvalidCastException.
			frmToolBar_Select_Open = (ToolStripSplitButton)m_frmToolStrip.Items[ "frmToolBar_Edit_Select_Open" ];
			frmToolBar_Select_Open.DropDownItems.Clear();

			frmListView_Menu_Select_Open = (ToolStripMenuItem)m_frmListView_ContextMenuStrip.Items[ "frmListView_Menu_Select_Open" ];
			frmListView_Menu_Select_Open.DropDownItems.Clear();

			//------

			for( i = 0; i < pstViewerApplications.Length; ++ i )
			{
				// An empty viewer array leaves all three dropdowns empty.
				stViewerApplication = pstViewerApplications[ i ];

				// Index suffix for item names, e.g. viewer 2 under "frmMenu_Edit_Select_Open"
				// becomes "frmMenu_Edit_Select_Open_2".
				strIndex = "_" + i.ToString();

				// The "&" makes the index the access key, e.g. "Viewer" at index 2 shows as
				// "Viewer(2)" with 2 underlined. From index 10 on, only the first digit is the
				// key.
				strName = stViewerApplication.strName + "(&" + i.ToString() + ")";

				// The "RELATE:" marker takes the image from the program's own embedded resources
				// instead of from a file's icon.
				if( stViewerApplication.strFilePath.CompareTo( "RELATE:" ) == 0 )
				{
					frmAssembly	= Assembly.GetExecutingAssembly();

					// The resource set is looked up under the assembly's simple name plus
					// ".Resource", loaded from this assembly.
					frmRM		= new ResourceManager( frmAssembly.GetName().Name + ".Resource", frmAssembly );
					frmImage	= (Image)frmRM.GetObject( "Edit_Select_Open_Relate.png" );
				}
				else
				{
					cIcon	= new CIcon();
					// Index 0 asks for the first icon in the viewer's file.
					if( cIcon.ExtractIcon( stViewerApplication.strFilePath, 0 ) == bRet )
					{
						frmIcon = cIcon.SmallIcon;
						frmImage = null;
						if( frmIcon != null )
						{
							// The bitmap is made before DestroyIcon runs, while the icon is still
							// live.
							frmImage = frmIcon.ToBitmap();
						}
						cIcon.DestroyIcon();
					}
					else
					{
						// This reset matters because frmImage lives outside the loop. Without it a
						// failed extraction would reuse the previous viewer's image; the same holds
						// for an extraction that gives no small icon.
						frmImage = null;
					}
					// CIcon is disposed on both the success and failure paths.
					cIcon.Dispose();
				}

				// Three separate items are created because a ToolStripItem belongs to only one
				// collection at a time; adding one item to a second dropdown would move it out of
				// the first.
				frmMenuItem				= new ToolStripMenuItem();
				frmMenuItem.Name		= frmMenu_Select_Open.Name + strIndex;
				frmMenuItem.Text		= strName;
				frmMenuItem.Image		= frmImage;
				frmMenuItem.Click		+= dgClick_EventHandler;
				// The viewer record travels in Tag, so the one shared handler can tell which
				// viewer was clicked from the sender's Tag.
				frmMenuItem.Tag			= stViewerApplication;
				frmMenu_Select_Open.DropDownItems.Add( frmMenuItem );

				frmMenuItem_Tool		= new ToolStripMenuItem();
				frmMenuItem_Tool.Name	= frmToolBar_Select_Open.Name + strIndex;
				frmMenuItem_Tool.Text	= strName;
				frmMenuItem_Tool.Image	= frmImage;
				frmMenuItem_Tool.Tag	= stViewerApplication;
				frmMenuItem_Tool.Click	+= dgClick_EventHandler;
				frmToolBar_Select_Open.DropDownItems.Add( frmMenuItem_Tool );

				frmMenuItem_Menu		= new ToolStripMenuItem();
				frmMenuItem_Menu.Name	= frmListView_Menu_Select_Open.Name + strIndex;
				frmMenuItem_Menu.Text	= strName;
				frmMenuItem_Menu.Image	= frmImage;
				frmMenuItem_Menu.Tag	= stViewerApplication;
				frmMenuItem_Menu.Click	+= dgClick_EventHandler;
				frmListView_Menu_Select_Open.DropDownItems.Add( frmMenuItem_Menu );
			}
		}

		//--------------------------------------------------------------------------
		// プロパティ

		public ToolStrip frmToolStrip
		{
			get
			{
				return m_frmToolStrip;
			}
		}

		//--------------------------------------------------------------------------
		// プライベートフィールド

		private MenuStrip			m_frmMenuStrip;
		private ToolStrip			m_frmToolStrip;
		private ContextMenuStrip	m_frmTreeView_ContextMenuStrip;
		private ContextMenuStrip	m_frmListView_ContextMenuStrip;

		//--------------------------------------------------------------------------
		// IDisposableインターフェイスの実装

		protected virtual void Dispose( bool disposing )
		{
		}

		public void Dispose()
		{
			// Dispose(true) is empty here, and SuppressFinalize stops the finalizer from running
			// afterwards.
			Dispose( true );
			GC.SuppressFinalize( this );
		}
	}
}
