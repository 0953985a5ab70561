/*
 * Loads a file's icon into managed Icon objects at 16 and 32 pixels, and owns them until
 * DestroyIcon or disposal. The one-argument overload splits a registry-style "path,index" value,
 * quoted or not, and passes the path to the two-argument overload, which does the loading. Each
 * load starts by destroying the previous icons.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace flib_cli
{
public partial class CIcon : IDisposable
{
        protected Icon m_hSmallIcon;
        protected Icon m_hLargeIcon;

		// Constructor
		public CIcon()
		{
			this.m_hSmallIcon = null;
			this.m_hLargeIcon = null;
		}

		~CIcon()
		{
			this.Dispose(false);
		}

		public bool ExtractIcon(string strFilePath)
		{
			string strIconIndex = null;
			string strIconPath = strFilePath;
			int nIconIndex = 0;

			// In the quoted form, such as "C:\x.dll",-3, the text after the last comma becomes the
			// index ("-3"). The quotes are then removed, leaving the path C:\x.dll.
			if (strFilePath[0] == '"')
			{
				int nQuote = strFilePath.LastIndexOf('"');
				if (nQuote + 1 < strFilePath.Length && strFilePath.LastIndexOf(',', nQuote + 1) > 0)
				{
					int nComma = strFilePath.LastIndexOf(',');
					strIconIndex = strFilePath.Substring(nComma + 1);
					strIconPath = strFilePath.Substring(0, nComma);
				}
				strIconPath = strIconPath.Replace("\"", "");
			}
			else
			{
				try
				{
					// In the unquoted form, a comma counts as the index separator only inside the
					// file-name part: "C:\x.dll,2" splits into C:\x.dll and "2", but a comma in a
					// folder name does not split. If GetFileName throws, the whole string is kept
					// as the path.
					if (Path.GetFileName(strFilePath).LastIndexOf(',') > 0)
					{
						int nComma = strFilePath.LastIndexOf(',');
						strIconIndex = strFilePath.Substring(nComma + 1);
						strIconPath = strFilePath.Substring(0, nComma);
					}
				}
				catch (Exception)
				{
				}
			}

			// Only an optional minus sign followed by digits is parsed; anything else leaves the
			// index at 0.
			if (strIconIndex != null && new Regex("^-?[0-9]+$").Match(strIconIndex).Success)
			{
				nIconIndex = int.Parse(strIconIndex);
			}
			return this.ExtractIcon(strIconPath, nIconIndex);
		}

		/// <summary>
		/// Fills both sizes from an .ico file (16 and 32 px), or from the icon associated with any
		/// other file. False, and no icon, when the file is missing or gives none; the index into
		/// a file's icon resources is not read.
		/// </summary>
		public bool ExtractIcon(string strFilePath, int nIconIndex)
		{
			// Old icons are released first, so after a failure both properties are null.
			this.DestroyIcon();
			try
			{
				// The extension check ignores case, so a .ICO file is also loaded directly at both
				// sizes.
				if (string.Compare(Path.GetExtension(strFilePath), ".ico", true) == 0)
				{
					this.m_hSmallIcon = new Icon(strFilePath, 16, 16);
					this.m_hLargeIcon = new Icon(strFilePath, 32, 32);
				}
				else
				{
					// The associated icon is only the source for the two resized copies, and it is
					// disposed at the end of the using block.
					using (Icon icon = Icon.ExtractAssociatedIcon(strFilePath))
					{
						this.m_hSmallIcon = new Icon(icon, 16, 16);
						this.m_hLargeIcon = new Icon(icon, 32, 32);
					}
				}
			}
			catch (Exception)
			{
				this.DestroyIcon();
				return false;
			}
			return true;
		}

		public bool ExtractAssociatedIconW(string strFileExt)
		{
			return false;
		}

		public void DestroyIcon()
		{
			// Disposes and nulls both icons; repeated calls do nothing more.
			if (this.m_hSmallIcon != null)
			{
				this.m_hSmallIcon.Dispose();
			}
			this.m_hSmallIcon = null;
			if (this.m_hLargeIcon != null)
			{
				this.m_hLargeIcon.Dispose();
			}
			this.m_hLargeIcon = null;
		}

		public Icon SmallIcon
		{
			get { return this.m_hSmallIcon; }
		}

		public Icon LargeIcon
		{
			get { return this.m_hLargeIcon; }
		}

		protected unsafe bool CopyToManaged(HICON__* hSmallIcon, HICON__* hLargeIcon)
		{
			// Each native handle is cloned into a managed Icon and then destroyed, since an Icon
			// from FromHandle does not own its handle. When only one size exists, the other
			// becomes a clone of it; false means neither handle was given.
			if (hSmallIcon != null)
			{
				Icon icon = Icon.FromHandle((IntPtr) hSmallIcon);
				this.m_hSmallIcon = (Icon) icon.Clone();
				User32.DestroyIcon((IntPtr) hSmallIcon);
			}
			if (hLargeIcon != null)
			{
				Icon icon = Icon.FromHandle((IntPtr) hLargeIcon);
				this.m_hLargeIcon = (Icon) icon.Clone();
				User32.DestroyIcon((IntPtr) hLargeIcon);
			}
			if (this.m_hSmallIcon == null && this.m_hLargeIcon == null)
			{
				return false;
			}
			if (this.m_hSmallIcon == null)
			{
				this.m_hSmallIcon = (Icon) this.m_hLargeIcon.Clone();
			}
			if (this.m_hLargeIcon == null)
			{
				this.m_hLargeIcon = (Icon) this.m_hSmallIcon.Clone();
			}
			return true;
		}

		protected virtual void Dispose(bool disposing)
		{
			this.DestroyIcon();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private static class User32
		{
			[DllImport("user32.dll")]
			public static extern bool DestroyIcon(IntPtr hIcon);
		}
}
}
