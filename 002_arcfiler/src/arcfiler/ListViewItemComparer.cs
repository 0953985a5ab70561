/*
 * Defines the IComparer classes that order ListView rows by fields of the ARCHIVEFILETREE_NODE
 * held in each item's Tag: name, type, folder path, original size, compressed size and ratio.
 * There are two families. The _Ascend and _Descend classes fix the direction in their type; these
 * are the ones CForm_Filer_ListView creates. The classes built on ListViewItemComparer_Unify
 * compare one field each and read the direction from m_eSortOrder on every call. In both families
 * the descending result is the ascending result negated, so reversing the direction needs no
 * second comparison.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using flib_cli;
using flib_cli.NArchive;

namespace arcfiler 
{
	// よく使用される基底クラス

	public class ListViewItemComparer: IComparer
	{
		/// <summary>
		/// Member names double as column Names, because CForm_Filer_ListView finds headers by the
		/// ToString() of these values. Renaming a member, SK_Directroy included, breaks that
		/// lookup.
		/// </summary>
		public enum					E_SortKey
		{
			/// <summary>
			/// This is what a header with no matching name maps to; no comparer class exists for
			/// it.
			/// </summary>
			SK_Unkown								= -1,
			SK_FileName								= 0,
			SK_OrgSize								= 1,
			SK_CompSize								= 2,
			SK_Ratio								= 3,
			SK_FileType								= 4,
			SK_UpdateTime							= 5,
			SK_Directroy							= 6,
		};

		/// <summary>
		/// Reports every pair as equal; each class below overrides it.
		/// </summary>
		public virtual	int			Compare( Object a, Object b )
		{
			return	0;
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-統合系
	// 昇順・降順の共通部分を取り出して手を加えるための基礎

	public class ListViewItemComparer_Unify: ListViewItemComparer,IDisposable
	{
		/// <summary>
		/// Set through eSortOrder. Left at SO_None, the Compare overrides in the derived classes
		/// return 0 for every pair.
		/// </summary>
		protected	ListViewItemComparer_Unify.E_SortOrder	m_eSortOrder;

		/// <summary>
		/// SO_None has the value 0, which m_eSortOrder holds until eSortOrder is set.
		/// </summary>
		public enum							E_SortOrder
		{
			SO_None								= 0,
			SO_Ascending						= 1,
			SO_Descending						= 2,
		};

		/// <summary>
		/// Nothing checks the value. A number outside the enum matches no case in the derived
		/// Compare methods, so it acts like SO_None and every pair returns 0.
		/// </summary>
		public		ListViewItemComparer_Unify.E_SortOrder	eSortOrder
		{
			get
			{
				return	this.m_eSortOrder;
			}
			set
			{
				this.m_eSortOrder	= value;
			}
		}

		/// <summary>
		/// With no field to compare, the shared base also treats all rows as equal.
		/// </summary>
		public override int
			Compare( Object a, Object b )
		{
			return	0;
		}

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

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-ファイル名
	// ListViewItemComparerを昇順/降順を統合した改訂バージョンです
	// このクラスはデータ型と昇順/降順の操作/データ比較だけを受け持ちます

	public class ListViewItemComparer_FileName: ListViewItemComparer_Unify
	{
		/// <summary>
		/// The direction is read on every call, so changing eSortOrder during a sort would mix two
		/// orders and leave the result inconsistent.
		/// </summary>
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			// Both items must be ListViewItems whose Tag holds an ARCHIVEFILETREE_NODE. Anything
			// else, including a null Tag, throws from the cast or the field read.
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			string	strA, strB;
			strA = stA.strFileName;
			strB = stB.strFileName;

			int	nComp = 0;
			switch( this.m_eSortOrder )
			{
				case ListViewItemComparer_Unify.E_SortOrder.SO_None:
					nComp	= 0;
					break;

				case ListViewItemComparer_Unify.E_SortOrder.SO_Ascending:
					// String.CompareTo uses the current culture's rules rather than code points. A
					// null strA throws, while a null strB makes strA compare greater.
					nComp	=  strA.CompareTo( strB );
					break;

				case ListViewItemComparer_Unify.E_SortOrder.SO_Descending:
					nComp	= -strA.CompareTo( strB );
					break;
			}

			return		nComp;
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-ファイル名　昇順

	public class ListViewItemComparer_FileName_Ascend: ListViewItemComparer
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			string	strA, strB;
			strA = stA.strFileName;
			strB = stB.strFileName;

			return  strA.CompareTo( strB );
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-ファイル名　降順

	public class ListViewItemComparer_FileName_Descend: ListViewItemComparer
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			string	strA, strB;
			strA = stA.strFileName;
			strB = stB.strFileName;

			// Negating reverses the order: "a.txt" against "b.txt" gives -1 ascending and 1 here,
			// so b.txt comes first. Equal names still give 0.
			return -strA.CompareTo( strB );
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-ファイルタイプ

	public class ListViewItemComparer_FileType: ListViewItemComparer_Unify
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			string	strA, strB;
			strA = stA.strFileType;
			strB = stB.strFileType;

			int	nComp = 0;
			switch( this.m_eSortOrder )
			{
				case ListViewItemComparer_Unify.E_SortOrder.SO_None:
					nComp	= 0;
					break;

				case ListViewItemComparer_Unify.E_SortOrder.SO_Ascending:
					nComp	=  strA.CompareTo( strB );
					break;

				case ListViewItemComparer_Unify.E_SortOrder.SO_Descending:
					nComp	= -strA.CompareTo( strB );
					break;
			}

			return		nComp;
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-ファイルタイプ　昇順

	public class ListViewItemComparer_FileType_Ascend: ListViewItemComparer
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			string	strA, strB;
			strA = stA.strFileType;
			strB = stB.strFileType;

			return  strA.CompareTo( strB );
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-ファイルタイプ　降順

	public class ListViewItemComparer_FileType_Descend: ListViewItemComparer
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			string	strA, strB;
			strA = stA.strFileType;
			strB = stB.strFileType;

			return -strA.CompareTo( strB );
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-ファイルサイズ(元サイズ)

	public class ListViewItemComparer_OrgSize: ListViewItemComparer_Unify
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			long	nA, nB;
			// Sizes are compared as long numbers, so 900 sorts before 1000 even though the text
			// "900" would sort after "1000".
			nA = stA.stFile.nOriginalSize;
			nB = stB.stFile.nOriginalSize;

			int	nComp = 0;
			switch( this.m_eSortOrder )
			{
				case ListViewItemComparer_Unify.E_SortOrder.SO_None:
					nComp	= 0;
					break;

				case ListViewItemComparer_Unify.E_SortOrder.SO_Ascending:
					nComp	=  nA.CompareTo( nB );
					break;

				case ListViewItemComparer_Unify.E_SortOrder.SO_Descending:
					nComp	= -nA.CompareTo( nB );
					break;
			}

			return		nComp;
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-ファイルサイズ(元サイズ)　昇順

	public class ListViewItemComparer_OrgSize_Ascend: ListViewItemComparer
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			return  stA.stFile.nOriginalSize.CompareTo( stB.stFile.nOriginalSize );
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-ファイルサイズ(元サイズ)　降順

	public class ListViewItemComparer_OrgSize_Descend: ListViewItemComparer
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			// Largest original size first; equal sizes stay at 0.
			return -stA.stFile.nOriginalSize.CompareTo( stB.stFile.nOriginalSize );
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-ファイルサイズ(圧縮サイズ)

	public class ListViewItemComparer_CompSize: ListViewItemComparer_Unify
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			long	nA, nB;
			nA = stA.stFile.nCompressedSize;
			nB = stB.stFile.nCompressedSize;

			int	nComp = 0;
			switch( this.m_eSortOrder )
			{
				case ListViewItemComparer_Unify.E_SortOrder.SO_None:
					nComp	= 0;
					break;

				case ListViewItemComparer_Unify.E_SortOrder.SO_Ascending:
					nComp	=  nA.CompareTo( nB );
					break;

				case ListViewItemComparer_Unify.E_SortOrder.SO_Descending:
					nComp	= -nA.CompareTo( nB );
					break;
			}

			return		nComp;
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-ファイルサイズ(圧縮サイズ)　昇順

	public class ListViewItemComparer_CompSize_Ascend: ListViewItemComparer
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			// Compressed size orders independently of original size, so a large file that packed
			// well can sort before a small one.
			return  stA.stFile.nCompressedSize.CompareTo( stB.stFile.nCompressedSize );
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-ファイルサイズ(圧縮サイズ)　降順

	public class ListViewItemComparer_CompSize_Descend: ListViewItemComparer
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			return -stA.stFile.nCompressedSize.CompareTo( stB.stFile.nCompressedSize );
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-圧縮率

	public class ListViewItemComparer_Ratio: ListViewItemComparer_Unify
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			double	nA, nB;
			// Double.CompareTo ranks NaN below every number and equal to itself, so a NaN ratio
			// sorts first ascending and last descending.
			nA = stA.stFile.dRatio;
			nB = stB.stFile.dRatio;

			int	nComp = 0;
			switch( this.m_eSortOrder )
			{
				case ListViewItemComparer_Unify.E_SortOrder.SO_None:
					nComp	= 0;
					break;

				case ListViewItemComparer_Unify.E_SortOrder.SO_Ascending:
					// Example: ratios 0.25 and 0.5 give -1 here and 1 in the descending case.
					nComp	=  nA.CompareTo( nB );
					break;

				case ListViewItemComparer_Unify.E_SortOrder.SO_Descending:
					nComp	= -nA.CompareTo( nB );
					break;
			}

			return		nComp;
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-圧縮率　昇順

	public class ListViewItemComparer_Ratio_Ascend: ListViewItemComparer
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			return  stA.stFile.dRatio.CompareTo( stB.stFile.dRatio );
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-圧縮率　降順

	public class ListViewItemComparer_Ratio_Descend: ListViewItemComparer
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			return -stA.stFile.dRatio.CompareTo( stB.stFile.dRatio );
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-（ディレクトリではなく）フォルダ

	public class ListViewItemComparer_Directory: ListViewItemComparer_Unify
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			string	strA, strB;
			// Ordering by strPath rather than strFileName puts files of the same folder next to
			// each other. Their order within a folder is whatever the sort leaves.
			strA = stA.strPath;
			strB = stB.strPath;

			int	nComp = 0;
			switch( this.m_eSortOrder )
			{
				case ListViewItemComparer_Unify.E_SortOrder.SO_None:
					nComp	= 0;
					break;

				case ListViewItemComparer_Unify.E_SortOrder.SO_Ascending:
					nComp	=  strA.CompareTo( strB );
					break;

				case ListViewItemComparer_Unify.E_SortOrder.SO_Descending:
					nComp	= -strA.CompareTo( strB );
					break;
			}

			return		nComp;
		}
	}

	// フォーム-クラスファイラー-リストビュー-アイテムコンペア-（ディレクトリではなく）フォルダ　昇順

	public class ListViewItemComparer_Directory_Ascend: ListViewItemComparer
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			string	strA, strB;
			strA = stA.strPath;
			strB = stB.strPath;

			return  strA.CompareTo( strB );
		}
	}

	// フォーム-クラスファイラー-リストビュー-（ディレクトリではなく）フォルダ　降順

	public class ListViewItemComparer_Directory_Descend: ListViewItemComparer
	{
		public override int
			Compare( Object a, Object b )
		{
			ARCHIVEFILETREE_NODE	stA, stB;
			stA = ((ARCHIVEFILETREE_NODE)((ListViewItem)a).Tag);
			stB = ((ARCHIVEFILETREE_NODE)((ListViewItem)b).Tag);

			string	strA, strB;
			strA = stA.strPath;
			strB = stB.strPath;

			// Paths come out in reverse culture order, and files sharing a path still compare
			// equal.
			return -strA.CompareTo( strB );
		}
	}
}
