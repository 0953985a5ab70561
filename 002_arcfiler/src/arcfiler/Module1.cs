using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace arcfiler
{
	/// <summary>
	/// The main window's pictures and the per-user folder of the settings.
	/// </summary>
	public static class Module1
	{
		/// <summary>
		/// Gives a menu or toolbar item its picture.
		/// </summary>
		public static void Set_Image(ToolStripItem frmItem, string strImageDir, ResourceManager rm, string strName)
		{
			frmItem.Image = LoadImage(strImageDir, rm, strName);
		}

		/// <summary>
		/// Adds the picture to the image list under the key strName.
		/// </summary>
		public static void Set_Image(ImageList frmImageList, string strImageDir, ResourceManager rm, string strName)
		{
			frmImageList.Images.Add(strName, LoadImage(strImageDir, rm, strName));
		}

		/// <summary>
		/// The file strImageDir + strName where it exists, else the resource of that name. The file
		/// is read through a stream and copied, so it is not kept open.
		/// </summary>
		private static Image LoadImage(string strImageDir, ResourceManager rm, string strName)
		{
			string strFilePath = strImageDir + strName;
			if (File.Exists(strFilePath))
			{
				using (FileStream stStream = File.OpenRead(strFilePath))
				using (Image pcImage = Image.FromStream(stStream))
				{
					return new Bitmap(pcImage);
				}
			}
			return (Image) rm.GetObject(strName);
		}

		/// <summary>
		/// The per-user folder of arcfiler, ending in a separator.
		/// </summary>
		public static string Get_UserDirectory()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "arcfiler") + Path.DirectorySeparatorChar;
		}
	}
}
