/*
 * Keeps the filer window's tree view, list view, menus, status bar and title in step with the open
 * archive, and saves and restores the window layout through the configuration object. Opening an
 * archive is bracketed by Begin_FileOpenMode and End_FileOpenMode: the first locks drops, menus
 * and label editing, and the second clears the tree and, on success, rebuilds the tree and caption
 * before re-enabling the menus with the archive's properties. FileList fills the list view for a
 * chosen tree node and resets the selection totals, which SelectListViewItemStatus then adds to
 * and subtracts from. CaptureWindow writes bounds, tool strip positions and splitter distance into
 * the configuration, and RestoreWindow reads them back, each part only when its flag is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using flib;
using flib_cli;
using flib_cli.NArchive;

using libArcNemesis;

using NSTF = flib.NStandardFunction;

namespace arcfiler
{
	/// <summary>アプリケーションウィンドウに関する情報の更新</summary>
	public class CForm_Filer_Update : IDisposable
	{
		/// <summary>
		/// Collaborators handed in by the constructor; this class calls into them and does not
		/// create any of them.
		/// </summary>
		private CConfig m_pcConfig;
		private CArchive_Driver m_pcArchive;
		private CForm_Filer_Window m_pcWindow;
		private CForm_Filer_Menu m_pcMenu;
		private CForm_Filer_TreeView m_pcTreeView;
		private CForm_Filer_ListView m_pcListView;
		private CForm_Filer_StatusBar m_pcStatusBar;
		/// <summary>
		/// True between Begin_FileOpenMode and End_FileOpenMode; passed to the status bar to switch
		/// its progress-bar mode.
		/// </summary>
		private bool m_bFileOpenMode;
		/// <summary>
		/// Directory path shown in the list view, taken from the selected tree node's Name, where
		/// "*" is the all-files root; read back through Get_SelectDirectory.
		/// </summary>
		private string m_strSelectDirectory;
		/// <summary>
		/// Running count and original-size total of the selected list items; FileList zeroes both,
		/// and SelectListViewItemStatus adjusts them on each selection event.
		/// </summary>
		private int m_nSelectedItemCount;
		private long m_llSelectedItemFileSize;

		/* コンストラクタ
		 * 
		 * 2007/01/22	TreeViewのソート選択追加
		 */
		public CForm_Filer_Update(CConfig pcConfig,
								  CArchive_Driver pcArchive,
								  CForm_Filer_Window pcWindow,
								  CForm_Filer_Menu pcMenu,
								  CForm_Filer_TreeView pcTreeView,
								  CForm_Filer_ListView pcListView,
								  CForm_Filer_StatusBar pcStatusBar)
		{
			this.m_pcConfig               = pcConfig;
			this.m_pcArchive              = pcArchive;
			this.m_pcWindow               = pcWindow;
			this.m_pcMenu                 = pcMenu;
			this.m_pcTreeView             = pcTreeView;
			this.m_pcListView             = pcListView;
			this.m_pcStatusBar            = pcStatusBar;
			// Starts outside file-open mode, with no directory shown and nothing selected.
			this.m_bFileOpenMode          = false;
			this.m_strSelectDirectory     = "";
			this.m_nSelectedItemCount     = 0;
			this.m_llSelectedItemFileSize = 0;

			return;
		}

		/* アーカイブ操作用 -------------------------------------------------------------------------- */

		private void IStartProgress_Callback()
		{
			return;
		}

		private void IStopProgress_Callback()
		{
			return;
		}
		
		/* ファイルを開いているかどうかのモードを切り替え
		 */
		public void Begin_FileOpenMode()
		{
			// Drops onto either view are refused while an archive is being opened.
			m_bFileOpenMode                    = true;
			m_pcTreeView.frmTreeView.AllowDrop = false;
			m_pcListView.frmListView.AllowDrop = false;

			// 各メニューが使用できないように
			m_pcMenu.Update_Disable();

			// エディットモードを解除
			m_pcTreeView.frmTreeView.LabelEdit = false;
			m_pcListView.frmListView.LabelEdit = false;

			// ステータスバー情報更新
			m_pcStatusBar.Update_ChangeProgressBarMode(m_bFileOpenMode);
			m_pcStatusBar.Update_ItemWidth();

			return;
		}

		/* ファイルを開いているかどうかのモードを切り替え
		 */
		public void End_FileOpenMode([MarshalAs(UnmanagedType.U1)] bool bFileOpenSuccess)
		{
			ARCHIVE_PROPERTY pstProperty = null;

			m_bFileOpenMode                    = false;
			// The old tree is cleared in both outcomes, so a failed open leaves the tree empty.
			m_pcTreeView.frmTreeView.Nodes.Clear();

			/* ディレクトリ情報再構築 */
			if (bFileOpenSuccess == true)
			{
				// On success the tree is rebuilt, then the caption is set, and the archive's
				// properties go to the menus; on failure pstProperty stays null and Update_Enable
				// receives null.
				this.DirectoryTree();
				this.Change_WindowCaption();	// ウィンドウキャプション表示

				/* Update Menu */
				pstProperty = this.m_pcArchive.pstProperty;
			}

			// 各メニューを使用可能に
			m_pcMenu.Update_Enable(pstProperty);

			// ステータスバー情報を更新
			m_pcStatusBar.Update_ChangeProgressBarMode(m_bFileOpenMode);
			m_pcStatusBar.Update_ItemWidth();

			return;
		}

		/* TreeViewに現在開いてるアーカイブのディレクトリツリーを構築
		 */
		public void DirectoryTree()
		{
			bool bTrue = true;
			/* Create TreeNode */
			TreeNode pcTreeNode_Root = new TreeNode();
			// Filled by Get_DirectoryTree; either may come back null, which decides which node is
			// selected below.
			TreeNode pcTreeNode_MainDirectory  = null;
			TreeNode pcTreeNode_AnotherDirectory  = null;

			/* Only all files folder -> New TreeNode() */
			pcTreeNode_Root.Text = "[全てのファイル]";
			// The all-files root carries "*" as its Name; FileList uses a node's Name as the
			// directory path and handles "*" separately when deciding on drops.
			pcTreeNode_Root.Name = "*";


			/* Regist Folders */
			m_pcArchive.Get_DirectoryTree(ref pcTreeNode_MainDirectory, ref pcTreeNode_AnotherDirectory);

			/* 作ったツリー元にTreeViewに登録&拡張 */

			m_pcTreeView.Update(pcTreeNode_Root, ref pcTreeNode_MainDirectory, ref pcTreeNode_AnotherDirectory);
			// Expands every node when the option is set. The selected node is then the root when
			// bFirstFolderOfAllFiles is set; otherwise it is the main directory, then the other
			// directory, and the root only when both are null.
			if(m_pcConfig.pcGeneral.bExpandTreeNode == bTrue)
			    m_pcTreeView.frmTreeView.ExpandAll();
            // フォルダ→全てのファイルの順に変更した場合は TreeView 指す位置の変更
            if (m_pcConfig.pcGeneral.bFirstFolderOfAllFiles == bTrue)   m_pcTreeView.frmTreeView.SelectedNode = pcTreeNode_Root;
			else if(pcTreeNode_MainDirectory != null)                   m_pcTreeView.frmTreeView.SelectedNode = pcTreeNode_MainDirectory;
			else if(pcTreeNode_AnotherDirectory != null)                m_pcTreeView.frmTreeView.SelectedNode = pcTreeNode_AnotherDirectory;
			else                                                        m_pcTreeView.frmTreeView.SelectedNode = pcTreeNode_Root;

			return;
		}

		/* ファイルリスト表示
		 */
		public void FileList(TreeNode frmSelectNode)
		{
			string      strArchiveFileCurrentPath;	// アーカイブファイル相対パス
			ListViewItem[]  pcListViewItem = null;
			ImageList   pcImageList        = null;
			CArchive_Driver pcArchive;

			// Out values filled by Get_FileListViewItems together with the items and their image
			// list.
			int 			nDirectoryFileCount = 0;
			long 			lDirectoryFileSize  = 0;
			long 			lFolderFileSize     = 0;

			/* TreeView の通常選択から変更するのでfalseにしてみる */
			m_pcListView.frmListView.AllowDrop = false;

			// 選択したディレクトリパス取得
			strArchiveFileCurrentPath = frmSelectNode.Name;

			// The selected node's Name, including the root's "*", is passed as the
			// archive-relative directory path.
			m_pcArchive.Get_FileListViewItems(strArchiveFileCurrentPath, ref pcListViewItem, ref pcImageList, ref nDirectoryFileCount, ref lDirectoryFileSize, ref lFolderFileSize);

			//フォルダ情報の更新
			m_pcListView.Update(strArchiveFileCurrentPath, pcListViewItem, pcImageList, m_pcConfig.pcView.bListView_RowsPluralColor);

			/* Status を更新 */
			/* status bar--------------------------------------------------------------------------------------------- */

			m_strSelectDirectory     = strArchiveFileCurrentPath;
			// The list was just rebuilt, so the running selection totals restart from zero.
			m_nSelectedItemCount     = 0;
			m_llSelectedItemFileSize = 0;

			/* 選択しているファイル数をクリア */
			m_pcStatusBar.Update_SelectFiles(0, 0);

			// 選択したディレクトリのファイル総数表示
			m_pcStatusBar.Update_DirectoryFiles(nDirectoryFileCount, lDirectoryFileSize);

			/* アーカイブ全体のファイルサイズ、圧縮サイズ、平均圧縮率表示 */
			pcArchive = m_pcArchive;
			// The whole-archive extracted size, compressed size and average ratio are redisplayed
			// on every directory change.
			m_pcStatusBar.Update_ArchiveFileStatus(pcArchive.llExtractFileSize, pcArchive.llCompressFileSize, pcArchive.dAvgRatio);

			/* 全てのファイル以外で、追加可能な書庫ならドロップを許可 */
			if (String.Compare(strArchiveFileCurrentPath, "*") != 0)
			{
				// Drop was switched off at the top of this method; it is turned back on only for a
				// real directory (not "*") in an archive whose property allows adding.
				if (m_pcArchive.pstProperty.bAdd == true)
				{
				    m_pcListView.frmListView.AllowDrop = true;
				}
			}

			return;
		}

		/* ファイルを開いているかどうかのモードをステータスバーに反映
		 */
		public void Change_FileOpenMode_StatusBar()
		{
			// Reapplies the current mode to the status bar without changing it.
			m_pcStatusBar.Update_ChangeProgressBarMode(m_bFileOpenMode);
			m_pcStatusBar.Update_ItemWidth();

			return;
		}

		/* 選択ディレクトリ取得
		 */
		public string Get_SelectDirectory()
		{
			return this.m_strSelectDirectory;
		}

		/* ウインドウのキャプションを作る
		 */
		public void Change_WindowCaption()
		{
			bool bTrue = true;
			CArchive_Driver pcArchive;
			string strCaption;
			// With a null file name no archive name is shown, and the caption extra also stays
			// null.
			string strArchiveName = m_pcArchive.Get_FileName();
			strCaption = null;

			/* check */
			if (strArchiveName != null)
			{
				if (m_pcConfig.pcGeneral.bTypeTextOnCaption == bTrue)
				{	// 書庫の種類をウィンドウタイトルに表示する場合
					pcArchive = m_pcArchive;

					// With the option set, the extra has the form "【 " + type name + " " +
					// provider + " 】", taken from the archive's property strings.
					strCaption = "【 " + pcArchive.pstProperty.strName + " " + pcArchive.pstProperty.strProvider + " 】";
				}
			}

			// タイトルの変更
			m_pcWindow.Set_Title(strArchiveName, strCaption);

			return;
		}

		/* リストビューのカラムクリック時にカラムをソート(コールバック用)
		 */
		public void ListView_Column_Click(ColumnHeader frmColumnHeader)
	    {
			// The list view sorts on the clicked column and also receives the
			// alternating-row-colour setting, as Update does in FileList.
			bool bListViewPlural = m_pcConfig.pcView.bListView_RowsPluralColor;
	        m_pcListView.Column_Click(frmColumnHeader, bListViewPlural);

	        return;
	    }

		/* ウインドウサイズ変更時にステータスバーの項目幅を更新
		 */
		public void Change_WindowSize()
		{
			// Within this class, only the status bar item widths are updated when the window size
			// changes.
			this.m_pcStatusBar.Update_ItemWidth();

			return;
		}

		/* リスト表示アイテム選択時の選択ファイル数の表示
		 */
		public void SelectListViewItemStatus(ListViewItem frmListViewItem,
			                                 [MarshalAs(UnmanagedType.U1)] bool bIsSelected)
		{
			bool bTrue = true;
			// Each list item's Tag holds its archive tree node, and the item's original size is
			// read from that node.
			ARCHIVEFILETREE_NODE pstTreeNode = (ARCHIVEFILETREE_NODE)frmListViewItem.Tag;

			if(bIsSelected == bTrue)
			{
				// Example: selecting items of sizes 100 and 250 gives a count of 2 and a total of
				// 350; deselecting the first then gives 1 and 250.
				this.m_nSelectedItemCount  = this.m_nSelectedItemCount + 1;
				this.m_llSelectedItemFileSize = pstTreeNode.stFile.nOriginalSize + this.m_llSelectedItemFileSize;
			}
			else
			{ 
				this.m_nSelectedItemCount     = this.m_nSelectedItemCount - 1;
				this.m_llSelectedItemFileSize = this.m_llSelectedItemFileSize - pstTreeNode.stFile.nOriginalSize;
			}

			/* ステータスバーに表示 */
			m_pcStatusBar.Update_SelectFiles(m_nSelectedItemCount, m_llSelectedItemFileSize);

			return;
		}

		/* ウインドウ位置、ウインドウサイズ、ツールストリップ位置、スプリッター位置記録
		 */ 
		public void CaptureWindow()
		{
			// 位置とサイズ
			m_pcConfig.pcView.pcRestoreBound.pcWindow.stBounds
				= m_pcWindow.frmWindow.Bounds;
			// RestoreBounds holds the normal-state rectangle while the window is maximized or
			// minimized, so both rectangles are saved together with the state.
			m_pcConfig.pcView.pcRestoreBound.pcWindow.stRestoreBounds
				= m_pcWindow.frmWindow.RestoreBounds;
			// 状態
			m_pcConfig.pcView.pcRestoreBound.pcWindow.eWindowState
				= m_pcWindow.frmWindow.WindowState;

			// ToolStripContainer の ToolStrip の位置
			List<STConfig.STView.STRestoreBound.
					STToolStripContainer.
						STToolStripItem> pstItems = new List<STConfig.STView.STRestoreBound.
                                                                STToolStripContainer.
                                                                   STToolStripItem>();
			// Each tool strip is recorded with its panel name as a string, and RestoreWindow
			// compares against these exact strings.
			pstItems.Clear();

			{
				foreach (Control pcControl
					in m_pcWindow.frmToolStripContainer.TopToolStripPanel.Controls)
				{
					System.Drawing.Point stLocation = pcControl.Location;
					pstItems.Add(new STConfig.STView.STRestoreBound.STToolStripContainer.STToolStripItem(
						pcControl.Name, "TopToolStripPanel", ref stLocation));
				}
			}
			{
				foreach (Control pcControl
					in m_pcWindow.frmToolStripContainer.BottomToolStripPanel.Controls)
				{
					System.Drawing.Point stLocation = pcControl.Location;
					pstItems.Add(new STConfig.STView.STRestoreBound.STToolStripContainer.STToolStripItem(
						pcControl.Name, "BottomToolStripPanel", ref stLocation));
				}
			}
			{
				foreach (Control pcControl
					in m_pcWindow.frmToolStripContainer.LeftToolStripPanel.Controls)
				{
					System.Drawing.Point stLocation = pcControl.Location;
					pstItems.Add(new STConfig.STView.STRestoreBound.STToolStripContainer.STToolStripItem(
						pcControl.Name, "LeftToolStripPanel", ref stLocation));
				}
			}
			{
				foreach (Control pcControl
					in m_pcWindow.frmToolStripContainer.RightToolStripPanel.Controls)
				{
					System.Drawing.Point stLocation = pcControl.Location;
					pstItems.Add(new STConfig.STView.STRestoreBound.STToolStripContainer.STToolStripItem(
						pcControl.Name, "RightToolStripPanel", ref stLocation));
				}
			}

			// The new list replaces the stored one, so entries for strips no longer in any panel
			// are dropped.
			m_pcConfig.pcView.pcRestoreBound.pcToolStripContainer.pstItems = pstItems;

			// スプリッタの位置
			m_pcConfig.pcView.pcRestoreBound.pcSplitContainer.nWidth
				= m_pcWindow.frmSplitContainer.SplitterDistance;

			return;
		}

		/* 記録したウインドウ位置、サイズ、ツールストリップ位置、スプリッター位置の復元
		 */
		public void RestoreWindow()
		{
			CConfig pcConfig   = m_pcConfig;
			bool bTrue         = true;

			/* Form_Filer */
			//ウインドウの配置
			if (pcConfig.pcView.pcRestoreBound.pcWindow.bPosition == bTrue)
			{
				// Both the normal and the restore location go to Set_Position together with the
				// saved state, and it picks between them.
				System.Drawing.Point pRestore
					= pcConfig.pcView.pcRestoreBound.pcWindow.stRestoreBounds.Location;
				System.Drawing.Point pNormal
					= m_pcConfig.pcView.pcRestoreBound.pcWindow.stBounds.Location;

				m_pcWindow.Set_Position(pNormal,
					                    pRestore,
					                    m_pcConfig.pcView.pcRestoreBound.pcWindow.eWindowState);
			}

			/* ウインドウのサイズ */
			if (pcConfig.pcView.pcRestoreBound.pcWindow.bSize == bTrue)
			{
				// Size is restored in the same way as position, separately and under its own flag.
				System.Drawing.Size sRestore
					= pcConfig.pcView.pcRestoreBound.pcWindow.stRestoreBounds.Size;
				System.Drawing.Size sNormal
					= m_pcConfig.pcView.pcRestoreBound.pcWindow.stBounds.Size;

				m_pcWindow.Set_Size(sNormal,
					                sRestore,
					                m_pcConfig.pcView.pcRestoreBound.pcWindow.eWindowState);
			}

			/* ToolStripContainer */
			if (pcConfig.pcView.pcRestoreBound.pcToolStripContainer.bPosition == bTrue)
			{
				// Each saved entry is matched to a panel by its stored string; entries with any
				// other panel name are ignored.
				foreach (STConfig.STView.STRestoreBound.
						STToolStripContainer.
							STToolStripItem pstToolStrip
					in pcConfig.pcView.pcRestoreBound.pcToolStripContainer.pstItems)
				{
					if(0 == pstToolStrip.strPanel.CompareTo("TopToolStripPanel"))
					{
						ToolStrip pcControl
							= m_pcWindow.frmToolStripContainer.TopToolStripPanel.Controls[pstToolStrip.strName] as ToolStrip;
						// Join places the strip in the panel at the saved location; a name that is
						// missing or is not a ToolStrip is skipped.
						if(pcControl != null)
							m_pcWindow.frmToolStripContainer.TopToolStripPanel.Join(pcControl, pstToolStrip.stPosition);
					}
					else if (0 == pstToolStrip.strPanel.CompareTo("BottomToolStripPanel"))
					{
						ToolStrip pcControl
							= m_pcWindow.frmToolStripContainer.TopToolStripPanel.Controls[pstToolStrip.strName] as ToolStrip;
						if(pcControl != null)
							m_pcWindow.frmToolStripContainer.BottomToolStripPanel.Join(pcControl, pstToolStrip.stPosition);
					}
					else if (0 == pstToolStrip.strPanel.CompareTo("LeftToolStripPanel"))
					{
						ToolStrip pcControl
							= m_pcWindow.frmToolStripContainer.TopToolStripPanel.Controls[pstToolStrip.strName] as ToolStrip;
						if(pcControl != null)
							m_pcWindow.frmToolStripContainer.LeftToolStripPanel.Join(pcControl, pstToolStrip.stPosition);
					}
					else if (0 == pstToolStrip.strPanel.CompareTo("RightToolStripPanel"))
					{
						ToolStrip pcControl
							= m_pcWindow.frmToolStripContainer.TopToolStripPanel.Controls[pstToolStrip.strName] as ToolStrip;
						if(pcControl != null)
							m_pcWindow.frmToolStripContainer.RightToolStripPanel.Join(pcControl, pstToolStrip.stPosition);
					}
				}
			}

			/* SplitContainer */
			if (pcConfig.pcView.pcRestoreBound.pcSplitContainer.bSplitterDistance == bTrue)
			{
				// Set from the value that CaptureWindow stored as nWidth.
				m_pcWindow.frmSplitContainer.SplitterDistance = pcConfig.pcView.pcRestoreBound.pcSplitContainer.nWidth;
			}

			// Item widths are recomputed last, after the size and layout may have changed.
			this.m_pcStatusBar.Update_ItemWidth();

			return;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
		{
			return;
		}

		/// <summary>
		/// Calls the overridable Dispose(true) and suppresses finalization, following the usual
		/// IDisposable pattern.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
