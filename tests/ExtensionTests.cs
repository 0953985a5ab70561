/*
 * Drives the association installer form through its type checkboxes and checks what the filer then
 * reads back from the classes root of the registry. Install shows a new installer, sets every box
 * and presses OK or cancel. KeepingRegistry wraps each test: it records the boxes ticked and each
 * extension's default value beforehand, runs the body, and then reinstalls and rewrites those
 * values. The tests check associations through Is_Related and GetFileType, and the type column and
 * icon in the filer's list.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using arcfiler_extension;
using flib_cli;
using Microsoft.Win32;
using SharpCompress.Common;
using Xunit;

namespace arcfiler.Tests
{
	/// <summary>
	/// The installer's associations in the (on Mono, emulated) registry, and arcfiler reading them.
	/// </summary>
	public class ExtensionTests
	{
		/// <summary>
		/// The order matters: the Where at the end of the first test keeps this order, so its
		/// expected names must follow it.
		/// </summary>
		private static readonly string[] s_strBoxes = { "frmLHA", "frmZIP", "frmCAB", "frm7ZIP", "frmRAR", "frmTAR" };
		/// <summary>
		/// Index i here pairs with index i of the saved values in KeepingRegistry, and the order
		/// fixes the expected arrays in the first test.
		/// </summary>
		private static readonly string[] s_strExts = { ".lzh", ".zip", ".cab", ".7z", ".rar", ".tar", ".tgz", ".gz", ".bz2" };

		/// <summary>
		/// Shows the installer, ticks the named boxes only and presses OK or キャンセル.
		/// </summary>
		private static void Install(bool bOk, params string[] strTicked)
		{
			Form_Main form = new Form_Main();
			form.Show();
			foreach (string strBox in s_strBoxes)
			{
				// Every box is set, not only the ticked ones, because a new installer starts with
				// the current associations ticked.
				Ui.Find<CheckBox>(form, strBox).Checked = strTicked.Contains(strBox);
			}
			// Both buttons are expected to hide the form, which the next line asserts.
			Ui.Find<Button>(form, bOk ? "frmButton_OK" : "frmButton_Cancel").PerformClick();
			Assert.False(form.Visible);
		}

		private static string ExtensionValue(string strExt)
		{
			using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(strExt))
			{
				// An empty name reads the key's default value. A missing key gives null.
				return (key == null) ? null : (string) key.GetValue("");
			}
		}

		/// <summary>
		/// Runs body, then puts back the boxes the installer ticked before and any other
		/// program's extension values.
		/// </summary>
		private static void KeepingRegistry(Action body)
		{
			string[] strTicked;
			// The form is never shown and is disposed at once. Constructing it is enough to read
			// which boxes start ticked.
			using (Form_Main form = new Form_Main())
			{
				strTicked = s_strBoxes.Where(strBox => Ui.Find<CheckBox>(form, strBox).Checked).ToArray();
			}
			string[] strValues = s_strExts.Select(ExtensionValue).ToArray();
			try
			{
				body();
			}
			finally
			{
				// This runs in finally, so a failed assertion still leaves the associations as
				// they were for the next test.
				Install(true, strTicked);
				for (int i = 0; i < s_strExts.Length; i++)
				{
					// Only values that existed before and now differ are rewritten. An extension
					// with no key before stays as the body left it, and no key is deleted.
					if (strValues[i] != null && ExtensionValue(s_strExts[i]) != strValues[i])
					{
						using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(s_strExts[i]))
						{
							key.SetValue("", strValues[i]);
						}
					}
				}
			}
		}

		[Fact]
		public void Ok_associates_the_ticked_types_and_removes_the_unticked_ones_and_cancel_changes_nothing()
		{
			Ui.Run(dir => KeepingRegistry(() =>
			{
				Install(true, "frmZIP", "frmTAR");

				// Ticking only the TAR box is expected to claim four extensions: .tar, .tgz, .gz
				// and .bz2.
				Assert.Equal(new[] { ".zip", ".tar", ".tgz", ".gz", ".bz2" }, s_strExts.Where(arcfiler_extension.Module1.Is_Related));
				CRegistry_GetFileType.STFileType stFileType = new CRegistry_GetFileType.STFileType();
				Assert.True(CRegistry_GetFileType.GetFileType(".zip", stFileType));
				Assert.Equal("ZIP書庫", stFileType.strFileType);
				Assert.Equal(Path.Combine(Path.GetDirectoryName(typeof(Form_Main).Assembly.Location), "resource", "Ext_Zip.ico"), stFileType.strIconFilePath);
				Assert.True(File.Exists(stFileType.strIconFilePath));
				using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"arcfiler.tgz\shell\open\command"))
				{
					Assert.Equal("\"" + Path.Combine(Path.GetDirectoryName(typeof(Form_Main).Assembly.Location), "arcfiler.exe") + "\" \"%1\"", key.GetValue(""));
				}
				using (Form_Main form = new Form_Main())
				{
					Assert.Equal(new[] { "frmZIP", "frmTAR" }, s_strBoxes.Where(strBox => Ui.Find<CheckBox>(form, strBox).Checked));
				}

				// A different tick followed by cancel must leave the five associations untouched.
				Install(false, "frmLHA");
				Assert.Equal(new[] { ".zip", ".tar", ".tgz", ".gz", ".bz2" }, s_strExts.Where(arcfiler_extension.Module1.Is_Related));

				// With no names, every box is unticked, so OK removes all associations and the
				// next line checks that the type key is gone.
				Install(true);
				Assert.Empty(s_strExts.Where(arcfiler_extension.Module1.Is_Related));
				Assert.Null(Registry.ClassesRoot.OpenSubKey("arcfiler.zip"));
			}));
		}

		[Fact]
		public void A_listed_zip_shows_the_associated_type_and_icon()
		{
			Ui.Run(dir => KeepingRegistry(() =>
			{
				Install(true, "frmZIP");
				// The zip sits inside a tar, so its type and icon come from the association rather
				// than from opening it.
				Form_FilerMain form = Ui.StartFilerWith(Ui.MakeArchive(dir, "outer.tar", ArchiveType.Tar, CompressionType.None, "inner.zip", "note.txt"));
				ListView list = Ui.Find<ListView>(form, "frmListView");
				ListViewItem zip = list.Items["/inner.zip"];

				Assert.Equal("ZIP書庫", zip.SubItems[1].Text);
				Assert.Equal("txt ファイル", list.Items["/note.txt"].SubItems[1].Text);
				// The associated icon is expected to be the last image in the small list.
				Assert.Equal(list.SmallImageList.Images.Count - 1, zip.ImageIndex);
				Assert.Equal(new System.Drawing.Size(16, 16), list.SmallImageList.Images[zip.ImageIndex].Size);
			}));
		}
	}
}
