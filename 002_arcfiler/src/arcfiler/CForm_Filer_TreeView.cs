/*
 * Rebuilds the folder tree's top level from up to three prepared nodes. frmAll is always first,
 * followed by frmAbsRoot and frmSolRoot when they are not null. When exactly one of those two
 * exists, its text becomes "[ルート]". The ref parameters are never reassigned, so the only change a
 * caller sees is that text.
 */
using System;
using System.Resources;
using System.Windows.Forms;

using flib_cli;


namespace arcfiler
{
	public class CForm_Filer_TreeView : IDisposable
	{
		// コンストラクタ
		public CForm_Filer_TreeView(TreeView frmTreeView)
		{
			m_frmTreeView = frmTreeView;
		}

		// アンマネージ リソースの解放処理
		~CForm_Filer_TreeView()
		{
			Dispose(false);
		}

		//--------------------------------------------------------------------------

		public void Update( TreeNode frmAll, ref TreeNode frmAbsRoot, ref TreeNode frmSolRoot )
		{
			TreeNodeCollection			frmTreeNodes	= m_frmTreeView.Nodes;

			// Clearing first means each call replaces the whole top level instead of adding to it.
			frmTreeNodes.Clear();

			frmTreeNodes.Add( frmAll );
			// Example: frmAbsRoot set and frmSolRoot null gives frmAll and then frmAbsRoot
			// relabelled; with both set, both keep their text.
			if( frmAbsRoot != null )
			{
				if( frmSolRoot == null )
				{
					frmAbsRoot.Text = "[ルート]";
				}
				frmTreeNodes.Add( frmAbsRoot );
			}

			if( frmSolRoot != null )
			{
				if( frmAbsRoot == null )
				{
					frmSolRoot.Text = "[ルート]";
				}
				frmTreeNodes.Add( frmSolRoot );
			}
		}

		//--------------------------------------------------------------------------
		// プロパティ

		public TreeView frmTreeView
		{
			get
			{
				return m_frmTreeView;
			}
		}

		//--------------------------------------------------------------------------
		// プライベートフィールド

		private TreeView	m_frmTreeView;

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
