/*
 * Keeps a ListView of archive entries sorted by one column at a time and labels it with the
 * selected folder. Update replaces all rows and sorts the new array first, using the stored key
 * and direction. Column_Click re-sorts the rows already shown. Both get their comparer from
 * GetListViewComparer, which also records the key and direction in m_eSortKey and m_eSortOrder.
 * Column_SetSortOrderImage then marks the sorted header, and Items_RowsPluralColor repaints the
 * alternating rows that sorting has moved.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using flib_cli;

namespace arcfiler 
{
	public class CForm_Filer_ListView: IDisposable
	{
		private	ListView					m_frmListView;
		private ListView.ColumnHeaderCollection			m_frmColumnHeader;
		private	Label						m_frmDirectoryLabel;
		/// <summary>
		/// Current sort column and direction. Only GetListViewComparer changes them, and it does so
		/// on every call, even when it finds no comparer.
		/// </summary>
		private	ListViewItemComparer.E_SortKey			m_eSortKey;
		private ListViewItemComparer_Unify.E_SortOrder	m_eSortOrder;

		// ソート表示でヘッダーコラムのテキストを書き換えるので、元のテキストをここに記録させておきます
		private StringDictionary		m_strColumnTexts;

		/// <summary>
		/// Every column of frmListView must have a Name equal to one of the seven names SK_FileName
		/// through SK_Directroy. The key lookup below returns null for a missing name, and reading
		/// .Text from it then throws.
		/// </summary>
		public	CForm_Filer_ListView
		(
			ListView		frmListView,
			ImageList		frmColumn_ImageList,
			Label			frmDirectoryLabel
		)
		{
			m_frmListView				= frmListView;
			m_frmColumnHeader			= frmListView.Columns;
			m_strColumnTexts			= new StringDictionary();

			// Texts are saved under the enum names, which are also the column Names, so
			// Column_SetSortOrderImage can restore a header from its Name alone.
			m_strColumnTexts[ListViewItemComparer.E_SortKey.SK_FileName.ToString()]		= m_frmColumnHeader[ListViewItemComparer.E_SortKey.SK_FileName.ToString()].Text;
			m_strColumnTexts[ListViewItemComparer.E_SortKey.SK_FileType.ToString()]		= m_frmColumnHeader[ListViewItemComparer.E_SortKey.SK_FileType.ToString()].Text;
			m_strColumnTexts[ListViewItemComparer.E_SortKey.SK_OrgSize.ToString()]		= m_frmColumnHeader[ListViewItemComparer.E_SortKey.SK_OrgSize.ToString()].Text;
			m_strColumnTexts[ListViewItemComparer.E_SortKey.SK_CompSize.ToString()]		= m_frmColumnHeader[ListViewItemComparer.E_SortKey.SK_CompSize.ToString()].Text;
			m_strColumnTexts[ListViewItemComparer.E_SortKey.SK_Ratio.ToString()]		= m_frmColumnHeader[ListViewItemComparer.E_SortKey.SK_Ratio.ToString()].Text;
			m_strColumnTexts[ListViewItemComparer.E_SortKey.SK_UpdateTime.ToString()]	= m_frmColumnHeader[ListViewItemComparer.E_SortKey.SK_UpdateTime.ToString()].Text;
			m_strColumnTexts[ListViewItemComparer.E_SortKey.SK_Directroy.ToString()]	= m_frmColumnHeader[ListViewItemComparer.E_SortKey.SK_Directroy.ToString()].Text;
			m_frmDirectoryLabel			= frmDirectoryLabel;
			// Starting state is file name ascending, which is what the first Update sorts by.
			m_eSortKey					= ListViewItemComparer.E_SortKey.SK_FileName;
			m_eSortOrder				= ListViewItemComparer_Unify.E_SortOrder.SO_Ascending;
		}

		public void
			Update
		(
			string					strDirectory,
			ListViewItem[]			frmListViewItems,
			ImageList				clrImageList,
			[MarshalAs(UnmanagedType.U1)]
			bool					bRowsPluralColor
		)
		{
			ListViewItemComparer	clrComp;
			// Passing bFlip as false keeps the stored direction, so a refresh does not reverse the
			// last choice. If the stored key is SK_Unkown, this returns null and the array is
			// added unsorted.
			clrComp = this.GetListViewComparer( this.m_eSortKey, false );
			if( clrComp != null ){

				// Sorting the array before AddRange puts the rows in order without a ListView
				// sort. Array.Sort is not stable, so rows that compare equal may come out in any
				// order.
				System.Array.Sort( frmListViewItems, clrComp );
				this.Column_SetSortOrderImage( this.m_frmColumnHeader[ this.m_eSortKey.ToString() ],  this.m_eSortOrder );
			}

			this.m_frmListView.SmallImageList	= clrImageList;
			this.m_frmListView.Items.Clear();
       		this.m_frmListView.Items.AddRange( frmListViewItems );
			// Stripes are applied after AddRange because they are set by row position in the list
			// view, not by position in the array.
			this.Items_RowsPluralColor( bRowsPluralColor );

			// "*" means rows from every folder and an empty string means the archive root; any
			// other value is shown as given.
			if( string.Compare( strDirectory, "*" ) == 0 ){

				this.m_frmDirectoryLabel.Text	= "選択フォルダ  " + "[全てのファイル]";
			}
			else if( string.Compare( strDirectory, "" ) == 0 ){

				this.m_frmDirectoryLabel.Text	= "選択フォルダ  " + "[ルート]";
			}
			else{

				this.m_frmDirectoryLabel.Text	= "選択フォルダ  " + strDirectory;
			}
		}

		public void
			Items_RowsPluralColor
		(
			[MarshalAs(UnmanagedType.U1)]
			bool					bRowsPluralColor
		)
		{
			// With false nothing is reset, so rows keep whatever BackColor they had, including
			// stripes from an earlier call.
			if( bRowsPluralColor == true ){

				Color		clrList;
				for( int i = 0, n = this.m_frmListView.Items.Count; i < n; i++ ){

					// Even indexes get Azure and odd ones White, so rows 0, 1, 2 come out Azure,
					// White, Azure, counted from the current top of the list.
					if( (i & 0x01) == (0x00) ){

						clrList		= Color.Azure;
					}
					else{

						clrList		= Color.White;
					}

					this.m_frmListView.Items[i].BackColor = clrList;
				}
			}
		}

		public void
			Column_Click
		(
			ColumnHeader			frmColumnHeader,
			[MarshalAs(UnmanagedType.U1)]
			bool					bRowsPluralColor
		)
		{
			// A header whose Name matches no member leaves SK_Unkown. GetListViewComparer then
			// returns null, so nothing is sorted, yet SK_Unkown still becomes the stored key.
			ListViewItemComparer.E_SortKey
						eSortKey = ListViewItemComparer.E_SortKey.SK_Unkown;

			foreach( ListViewItemComparer.E_SortKey eSortKeyInside in System.Enum.GetValues( typeof( ListViewItemComparer.E_SortKey ) ) ){

				// The match uses the column's Name, not its Text, because the Text may carry an
				// arrow marker.
				if( frmColumnHeader.Name.CompareTo( eSortKeyInside.ToString() ) == 0 ){

					eSortKey = eSortKeyInside;
					break;
				}
			}

			ListViewItemComparer	clrComp;
			// With bFlip true, clicking the sorted column again reverses it, and clicking a
			// different column starts ascending.
			clrComp = this.GetListViewComparer( eSortKey, true );

			if( clrComp != null ){

				this.m_frmListView.ListViewItemSorter = clrComp;
				this.m_frmListView.Sort();
				this.Column_SetSortOrderImage( frmColumnHeader, this.m_eSortOrder );
			}

			// This runs whether or not a sort happened, since sorting carries each row's stripe
			// colour to its new position.
			this.Items_RowsPluralColor( bRowsPluralColor );
		}

		/// <summary>
		/// Picks a new comparer for eSortKey and stores the key and chosen direction as the current
		/// state before returning, even when the result is null.
		/// </summary>
		public ListViewItemComparer
			GetListViewComparer
		(
			ListViewItemComparer.E_SortKey			eSortKey,
			[MarshalAs(UnmanagedType.U1)]
			bool					bFlip
		)
		{
			ListViewItemComparer_Unify.E_SortOrder
						eSortOrder;

			// Example: with FileName Ascending stored, (SK_FileName, true) gives Descending,
			// (SK_FileName, false) keeps Ascending, and SK_OrgSize with either flag gives
			// Ascending.
			if( eSortKey == this.m_eSortKey ){

				if( bFlip == true ){

					ListViewItemComparer_Unify.E_SortOrder
								E_SO_XOR =
								(this.m_eSortOrder == ListViewItemComparer_Unify.E_SortOrder.SO_Ascending ?
								ListViewItemComparer_Unify.E_SortOrder.SO_Descending : ListViewItemComparer_Unify.E_SortOrder.SO_Ascending);
					eSortOrder = E_SO_XOR;
				}
				else{

					eSortOrder = this.m_eSortOrder;
				}
			}
			else{

				eSortOrder = ListViewItemComparer_Unify.E_SortOrder.SO_Ascending;
			}

			ListViewItemComparer	clrComp = null;
			// Each key maps to a separate Ascend or Descend class. SK_Unkown matches no case, so
			// clrComp stays null.
			switch( eSortKey )
			{
				case ListViewItemComparer.E_SortKey.SK_FileName:
					switch( eSortOrder )
					{
						case ListViewItemComparer_Unify.E_SortOrder.SO_Ascending:
							clrComp		= new ListViewItemComparer_FileName_Ascend();
							break;

						case ListViewItemComparer_Unify.E_SortOrder.SO_Descending:
							clrComp		= new ListViewItemComparer_FileName_Descend();
							break;
					}
					break;

				case ListViewItemComparer.E_SortKey.SK_OrgSize:
					switch( eSortOrder )
					{
						case ListViewItemComparer_Unify.E_SortOrder.SO_Ascending:
							clrComp		= new ListViewItemComparer_OrgSize_Ascend();
							break;

						case ListViewItemComparer_Unify.E_SortOrder.SO_Descending:
							clrComp		= new ListViewItemComparer_OrgSize_Descend();
							break;
					}
					break;

				case ListViewItemComparer.E_SortKey.SK_CompSize:
					switch( eSortOrder )
					{
						case ListViewItemComparer_Unify.E_SortOrder.SO_Ascending:
							clrComp		= new ListViewItemComparer_CompSize_Ascend();
							break;

						case ListViewItemComparer_Unify.E_SortOrder.SO_Descending:
							clrComp		= new ListViewItemComparer_CompSize_Descend();
							break;
					}
					break;

				case ListViewItemComparer.E_SortKey.SK_Ratio:
					switch( eSortOrder )
					{
						case ListViewItemComparer_Unify.E_SortOrder.SO_Ascending:
							clrComp		= new ListViewItemComparer_Ratio_Ascend();
							break;

						case ListViewItemComparer_Unify.E_SortOrder.SO_Descending:
							clrComp		= new ListViewItemComparer_Ratio_Descend();
							break;
					}
					break;

				case ListViewItemComparer.E_SortKey.SK_FileType:
					switch( eSortOrder )
					{
						case ListViewItemComparer_Unify.E_SortOrder.SO_Ascending:
							clrComp		= new ListViewItemComparer_FileType_Ascend();
							break;

						case ListViewItemComparer_Unify.E_SortOrder.SO_Descending:
							clrComp		= new ListViewItemComparer_FileType_Descend();
							break;
					}
					break;

				case ListViewItemComparer.E_SortKey.SK_UpdateTime:
					switch( eSortOrder )
					{
						case ListViewItemComparer_Unify.E_SortOrder.SO_Ascending:
							clrComp		= new ListViewItemComparer_UpdateTime_Ascend();
							break;

						case ListViewItemComparer_Unify.E_SortOrder.SO_Descending:
							clrComp		= new ListViewItemComparer_UpdateTime_Descend();
							break;
					}
					break;

				case ListViewItemComparer.E_SortKey.SK_Directroy:
					switch( eSortOrder )
					{
						case ListViewItemComparer_Unify.E_SortOrder.SO_Ascending:
							clrComp		= new ListViewItemComparer_Directory_Ascend();
							break;

						case ListViewItemComparer_Unify.E_SortOrder.SO_Descending:
							clrComp		= new ListViewItemComparer_Directory_Descend();
							break;
					}
					break;
			}

			this.m_eSortOrder	= eSortOrder;
			this.m_eSortKey		= eSortKey;

			return	clrComp;
		}

		// 列ヘッダの上下のイメージをソートの昇順/降順を表示する
		// SmallImageListはアイテムテキストに関連付けられてしまっているのでテキストで替わりを代行する
		public void
			Column_SetSortOrderImage
		(
			ColumnHeader			frmColumnHeader,
			ListViewItemComparer_Unify.E_SortOrder	eSortOrder
		)
		{
			// Every header is first restored to its saved text, so afterwards only the header
			// passed in carries a marker.
			foreach( ColumnHeader _frmColumnHeader in this.m_frmColumnHeader ){

				_frmColumnHeader.Text	= this.m_strColumnTexts[ _frmColumnHeader.Name ];
			}

			// SO_None adds no marker, leaving all headers plain.
			switch( eSortOrder )
			{
				case ListViewItemComparer_Unify.E_SortOrder.SO_Ascending:
					frmColumnHeader.Text	= m_strColumnTexts[ frmColumnHeader.Name ] + " △";
					break;

				case ListViewItemComparer_Unify.E_SortOrder.SO_Descending:
					frmColumnHeader.Text	= m_strColumnTexts[ frmColumnHeader.Name ] + " ▽";
					break;
			}
		}

		public ListView
			frmListView
		{
			get
			{
				return	this.m_frmListView;
			}
		}

		/// <summary>
		/// Holds nothing to release; it gives derived classes a place to free their own resources
		/// when Dispose() calls it with true.
		/// </summary>
		protected virtual
		void	Dispose( [MarshalAs(UnmanagedType.U1)] bool bThisObject )
		{
		}

		public void
			Dispose()
		{
			this.Dispose( true );
			GC.SuppressFinalize( this );
		}
	}
}
