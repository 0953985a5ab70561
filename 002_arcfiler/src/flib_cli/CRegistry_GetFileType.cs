/*
 * Looks up an extension's display type name and DefaultIcon value in HKEY_CLASSES_ROOT for the
 * file list. GetFileType runs three lookups in turn, each writing both fields of a scratch object,
 * and from each keeps only the fields still missing. GetDefaultFileType builds a name when the
 * registry gives none. All the work is static; the instance members do nothing.
 */
using System;
using Microsoft.Win32;

namespace flib_cli
{
	public class CRegistry_GetFileType : IDisposable
	{
		public class STFileType {
			public string strFileType;
			public string strIconFilePath;

			public STFileType() {
			}
		}

		public CRegistry_GetFileType() {
		}

		/**
		 *	@brief  拡張子に関連付けられている、登録情報を取得する。
		 *
		 *	@par 
		 *	既存のエクスプローラと同等のアプリケーションに関連する情報を取得するには、<br>
		 *	HKEY_CLASSES_ROOT\.<拡張子> HKEY_PROGRAM_ID_KEY<br>		// .aaa
		 *	HKEY_CLASSES_ROOT\SystemFileAssociations\.<拡張子>\	<br>	// .aaa
		 *	HKEY_CLASSES_ROOT\SystemFileAssociations\<PerceivedType>	// \document
		 *	の順番に参照する。<br>
		 *	\param strFileExt 拡張子
		 *	\param pstFileType 取得してきた情報を保持しておくところ
		 *	\note pstFileTypeは、呼び出し元で初期化しておく必要はない。
		 */
		public static bool GetFileType( string strFileExt, STFileType pstFileType )
		{
			string strFileType = null;
			string strIconFilePath = null;
			STFileType stFileType = new STFileType();

			// Both locals start null, so the first lookup always runs; the later ones run only
			// while a field is still null.
			if( strFileType == null || strIconFilePath == null )
			{
				if( GetFileType_ProgIdKey( strFileExt, stFileType ) )
				{
					if( strFileType == null )
						strFileType = stFileType.strFileType;
					if( strIconFilePath == null )
						strIconFilePath = stFileType.strIconFilePath;
				}
			}
			if( strFileType == null || strIconFilePath == null )
			{
				// If the ProgID lookup gave a type but no icon, this lookup may supply the icon
				// while the earlier type is kept.
				if( GetFileType_SystemFileAssociationsKey( strFileExt, stFileType ) )
				{
					if( strFileType == null )
						strFileType = stFileType.strFileType;
					if( strIconFilePath == null )
						strIconFilePath = stFileType.strIconFilePath;
				}
			}
			if( strFileType == null || strIconFilePath == null )
			{
				if( GetFileType_SystemFileAssociationPerceivedTypeKey( strFileExt, stFileType ) )
				{
					if( strFileType == null )
						strFileType = stFileType.strFileType;
					if( strIconFilePath == null )
						strIconFilePath = stFileType.strIconFilePath;
				}
			}

			// The caller's object is always overwritten, with nulls when nothing was found. The
			// method returns false only when both fields are null.
			pstFileType.strFileType = strFileType;
			pstFileType.strIconFilePath = strIconFilePath;
			return !( strFileType == null && strIconFilePath == null );
		}

		public static string GetDefaultFileType( string strFileExt )
		{
			// ".zip" gives the extension without its dot plus a fixed suffix; the bare "." from an
			// extensionless name gives the fixed word alone.
			if( string.Compare( strFileExt, "." ) != 0 )
				return strFileExt.Substring( 1 ) + " ファイル";
			return "ファイル";
		}

		/**
		 *	@brief	ファイルタイプ情報を取得をする。
		 *		HKEY_CLASSES_ROOT .xxx	ファイルの種類情報
		 *
		 *	\param	strFileExt		拡張子
		 *	\param	pstFileType		ファイルタイプ情報
		 *
		 *	\retval true	エラー無し
		 *	\retval false	エラー有り
		 */
		protected static bool GetFileType_ProgIdKey( string strFileExt, STFileType pstFileType )
		{
			string strFileType = null;
			string strIconFilePath = null;
			string strProgId = null;
			string strCurVer = null;
			string strValue;

			// The extension key's default value names the ProgID; an empty value is treated as
			// missing.
			RegistryKey key = Registry.ClassesRoot.OpenSubKey( strFileExt );
			if( key != null )
			{
				strValue = (string)key.GetValue( "" );
				if( strValue != null && strValue.CompareTo( "" ) != 0 )
					strProgId = strValue;
			}

			if( strProgId != null )
			{
				key = Registry.ClassesRoot.OpenSubKey( strProgId );
				if( key != null )
				{
					// A non-empty CurVer default names another ProgID, such as abcfile pointing to
					// abcfile.2. The type and icon are then read from that key further down, not
					// from this one.
					RegistryKey curVerKey = key.OpenSubKey( "CurVer" );
					if( curVerKey != null )
					{
						strValue = (string)curVerKey.GetValue( "" );
						if( strValue != null && strValue.CompareTo( "" ) != 0 )
							strCurVer = strValue;
					}
					if( strCurVer == null )
					{
						// GetValue with a "" default makes an existing ProgID key yield "" rather
						// than null. The type then counts as found, and later lookups do not
						// replace it; GetExtInfo treats "" as missing.
						strValue = (string)key.GetValue( "", "" );
						if( strValue != null )
							strFileType = strValue;
						RegistryKey iconKey = key.OpenSubKey( "DefaultIcon" );
						if( iconKey != null )
						{
							strValue = (string)iconKey.GetValue( "" );
							if( strValue != null )
								strIconFilePath = strValue;
						}
					}
				}
			}

			// If the key named by CurVer does not exist, both fields stay null.
			if( strCurVer != null )
			{
				key = Registry.ClassesRoot.OpenSubKey( strCurVer );
				if( key != null )
				{
					strValue = (string)key.GetValue( "", "" );
					if( strValue != null )
						strFileType = strValue;
					RegistryKey iconKey = key.OpenSubKey( "DefaultIcon" );
					if( iconKey != null )
					{
						strValue = (string)iconKey.GetValue( "" );
						if( strValue != null )
							strIconFilePath = strValue;
					}
				}
			}

			pstFileType.strFileType = strFileType;
			pstFileType.strIconFilePath = strIconFilePath;
			return !( strFileType == null && strIconFilePath == null );
		}

		/**
		 *	@brief	ファイルタイプ情報を取得をする。
		 *		HKEY_CLASSES_ROOT\SystemFileAssociations\.xxx	アイコン情報
		 *
		 *	\param	strFileExt		拡張子
		 *	\param	pstFileType		ファイルタイプ情報
		 *
		 *	\retval true	エラー無し
		 *	\retval false	エラー有り
		 */
		protected static bool GetFileType_SystemFileAssociationsKey( string strFileExt, STFileType pstFileType )
		{
			string strFileType = null;
			string strIconFilePath = null;

			// Per-extension entry under SystemFileAssociations. Its default value, or "" when that
			// is absent, becomes the type.
			RegistryKey key = Registry.ClassesRoot.OpenSubKey( "SystemFileAssociations\\" + strFileExt );
			if( key != null )
			{
				string strValue = (string)key.GetValue( "", "" );
				if( strValue != null )
					strFileType = strValue;
				RegistryKey iconKey = key.OpenSubKey( "DefaultIcon" );
				if( iconKey != null )
				{
					strValue = (string)iconKey.GetValue( "" );
					if( strValue != null )
						strIconFilePath = strValue;
				}
			}

			pstFileType.strFileType = strFileType;
			pstFileType.strIconFilePath = strIconFilePath;
			return !( strFileType == null && strIconFilePath == null );
		}

		/**
		 *	@brief	ファイルタイプ情報を取得をする。
		 *		HKEY_CLASSES_ROOT\SystemFileAssociations\<PerceivedType> アイコン情報を取得する。
		 *
		 *	\param	strFileExt		拡張子
		 *	\param	pstFileType		ファイルタイプ情報
		 *
		 *	\retval true	エラー無し
		 *	\retval false	エラー有り
		 */
		protected static bool GetFileType_SystemFileAssociationPerceivedTypeKey( string strFileExt, STFileType pstFileType )
		{
			string strFileType = null;
			string strIconFilePath = null;
			string strPerceivedType = null;

			RegistryKey key = Registry.ClassesRoot.OpenSubKey( strFileExt );
			if( key != null )
			{
				// PerceivedType is a class name stored on the extension key, such as "text", which
				// selects SystemFileAssociations\text.
				string strValue = (string)key.GetValue( "PerceivedType" );
				if( strValue != null )
					strPerceivedType = strValue;
			}

			if( strPerceivedType != null )
			{
				key = Registry.ClassesRoot.OpenSubKey( "SystemFileAssociations\\" + strPerceivedType );
				if( key != null )
				{
					RegistryKey iconKey = key.OpenSubKey( "DefaultIcon" );
					if( iconKey != null )
					{
						string strValue = (string)iconKey.GetValue( "" );
						if( strValue != null )
							strIconFilePath = strValue;
					}
				}
			}

			// Only an icon can come from this lookup; the type is always null.
			pstFileType.strFileType = strFileType;
			pstFileType.strIconFilePath = strIconFilePath;
			return !( strFileType == null && strIconFilePath == null );
		}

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
