/*
 * Drives the running filer window through its menus, tree, list and mouse events against small
 * archives built in a folder given by Ui.Run, then checks the tree, list, status bar, extracted
 * files and viewer hand-off that result. A few tests call CArchive_Driver directly for the folder
 * tree, row colours and extract arguments, and one reaches the private IsPathInDirectory by
 * reflection. The archive from Ui.MakeZip is expected to hold a.txt, docs/c.txt and
 * docs/sub/b.txt, each containing "data of " plus its own path.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SharpCompress.Common;
using Xunit;
using ARCHIVE_FILE = flib_cli.NArchive.ARCHIVE_FILE;

namespace arcfiler.Tests
{
	/// <summary>
	/// Opening, browsing, extracting and viewing archives in the running arcfiler, and the rules
	/// below them.
	/// </summary>
	public class ArchiveTests
	{
		/// <summary>
		/// Reads an extracted file back so its text can be compared with the "data of " plus entry
		/// path that each archive entry holds.
		/// </summary>
		private static string Text(string strFile)
		{
			return File.ReadAllText(strFile);
		}

		[Fact]
		public void Open_from_the_file_menu_fills_tree_title_status_and_commands()
		{
			Ui.Run(dir =>
			{
				string strZip = Ui.MakeZip(dir);
				Form_FilerMain form = Ui.StartFiler();

				// Clicks File > Open and answers its dialog: the first combo box lists one filter
				// per archive format in table order plus all files, and the second takes the file
				// name.
				Ui.Answer(Ui.Menu(form, "frmMenu_File", "frmMenu_File_Open").PerformClick, dialog =>
				{
					ComboBox[] boxes = dialog.Controls.OfType<ComboBox>().ToArray();
					Assert.Equal(new[] { "ZIP(*.zip)", "7-ZIP(*.7z)", "RAR(*.rar)", "TAR(*.tar)", "TAR(gzip, bzip2)(*.tgz)", "全てのファイル(*.*)" },
						boxes[0].Items.Cast<string>());
					boxes[1].Text = strZip;
					dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
				});
				// The open finishes after the click returns, so the test waits until the title
				// names the archive and the menu bar, off while opening, is enabled again.
				Ui.WaitFor(() => form.Text == "t.zip - 書庫ふぁいら" && form.MainMenuStrip.Enabled, "the open");

				TreeView tree = Ui.Find<TreeView>(form, "frmTreeView");
				// The tree has two top nodes, all files and the root; folder nodes are keyed by
				// full path ("/docs/sub/") and show only their last name ("sub").
				Assert.Equal(new[] { "[全てのファイル]", "[ルート]" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
				Assert.Equal("/docs/sub/", tree.Nodes[1].Nodes["/docs/"].Nodes[0].Name);
				Assert.Equal("sub", tree.Nodes[1].Nodes["/docs/"].Nodes[0].Text);
				Assert.StartsWith("圧縮後/圧縮前 ", Ui.Status(form, 2).Text);
				// 53 bytes is the original size of all three entries: 13 for a.txt, 18 for
				// docs/c.txt and 22 for docs/sub/b.txt.
				Assert.Contains(" / 53 byte, 圧縮率 ", Ui.Status(form, 2).Text);
				Assert.True(Ui.Menu(form, "frmMenu_Edit", "frmMenu_Edit_Arc_Thaw").Enabled);
				Assert.True(Ui.Menu(form, "frmMenu_Edit", "frmMenu_Edit_Select_Thaw").Enabled);
				Assert.True(Ui.Menu(form, "frmMenu_Edit", "frmMenu_Edit_Select_Open").Enabled);
			});
		}

		[Fact]
		public void A_dropped_file_that_no_archiver_takes_is_refused()
		{
			Ui.Run(dir =>
			{
				string strText = Path.Combine(dir, "note.txt");
				File.WriteAllText(strText, "not an archive");
				Form_FilerMain form = Ui.StartFiler();

				// A plain text file matches no format, so the open ends in a message box; the menu
				// bar going off first shows that the open has begun.
				Ui.Drop(form, strText);
				Ui.WaitFor(() => !form.MainMenuStrip.Enabled, "the open");

				Assert.Equal("このファイルは開くことが出来ません", Ui.CloseMessageBox());
				// Once the box is closed the window is as it was with no archive: empty tree, bare
				// title and extract-all off.
				Ui.WaitFor(() => form.MainMenuStrip.Enabled, "the open to end");
				Assert.Empty(Ui.Find<TreeView>(form, "frmTreeView").Nodes);
				Assert.Equal("書庫ふぁいら", form.Text);
				Assert.False(Ui.Menu(form, "frmMenu_Edit", "frmMenu_Edit_Arc_Thaw").Enabled);
			});
		}

		[Fact]
		public void Browsing_lists_a_folder_or_all_files_and_selecting_counts_them()
		{
			Ui.Run(dir =>
			{
				Form_FilerMain form = Ui.StartFilerWith(Ui.MakeZip(dir));
				ListView list = Ui.Find<ListView>(form, "frmListView");

				// Selecting /docs/ lists only its own file, not the one in /docs/sub/, and the
				// status gives that folder's count and size.
				Ui.Select(form, "/docs/");
				ListViewItem item = list.Items.Cast<ListViewItem>().Single();
				Assert.Equal("選択フォルダ  /docs/", Ui.Find<Label>(form, "frmLabel_CurrentDirectory").Text);
				Assert.Equal("フォルダ 1 file, 18 byte", Ui.Status(form, 1).Text);
				Assert.Equal("/docs/c.txt", item.Name);
				string[] strColumns = item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
				// Columns are name, type from the extension, original size, one left unchecked,
				// the ratio ending in " %", the entry's time and its folder.
				Assert.Equal(new[] { "c.txt", "txt ファイル", "18" }, strColumns.Take(3));
				Assert.EndsWith(" %", strColumns[4]);
				Assert.Equal(new[] { "2020/01/02 03:04:06", "/docs/" }, strColumns.Skip(5));
				// Each row's Tag carries the entry itself, so later commands can get back to its
				// full path.
				Assert.Equal("/docs/c.txt", ((ARCHIVE_FILE) item.Tag).strFullPath);

				// The "*" key selects the all-files node, which lists every file of every folder
				// in path order.
				Ui.Select(form, "*");
				Assert.Equal("選択フォルダ  [全てのファイル]", Ui.Find<Label>(form, "frmLabel_CurrentDirectory").Text);
				Assert.Equal(new[] { "/a.txt", "/docs/c.txt", "/docs/sub/b.txt" }, list.Items.Cast<ListViewItem>().Select(i => i.Name));
				// Nothing is selected yet; Select All then adds up all three files to 53 bytes.
				Assert.Equal("選択 0 file, 0 byte", Ui.Status(form, 0).Text);

				Ui.Menu(form, "frmMenu_Edit", "frmMenu_Edit_SelectAll").PerformClick();
				Assert.Equal("選択 3 file, 53 byte", Ui.Status(form, 0).Text);
			});
		}

		[Fact]
		public void Extract_all_goes_into_a_folder_named_after_the_archive_or_straight_into_the_chosen_one()
		{
			Ui.Run(dir =>
			{
				Form_FilerMain form = Ui.StartFilerWith(Ui.MakeZip(dir));
				ToolStripItem extractAll = Ui.Menu(form, "frmMenu_Edit", "frmMenu_Edit_Arc_Thaw");

				// By default extract-all writes into a folder named after the archive ("t.zip")
				// under the chosen folder, keeping the archive's own folders below it.
				Ui.ExtractTo(form, extractAll.PerformClick, Path.Combine(dir, "out1"));
				Assert.Equal("data of docs/sub/b.txt", Text(Path.Combine(dir, "out1", "t.zip", "docs", "sub", "b.txt")));
				Assert.Equal("data of a.txt", Text(Path.Combine(dir, "out1", "t.zip", "a.txt")));

				// Turning bExtractAllFilesCreateFolder off drops that extra folder and puts docs
				// and a.txt straight into the chosen one.
				Ui.Config(form).pcExtract.bExtractAllFilesCreateFolder = false;
				Ui.ExtractTo(form, extractAll.PerformClick, Path.Combine(dir, "out2"));
				Assert.Equal("data of docs/sub/b.txt", Text(Path.Combine(dir, "out2", "docs", "sub", "b.txt")));
				Assert.Equal("data of a.txt", Text(Path.Combine(dir, "out2", "a.txt")));
			});
		}

		[Fact]
		public void Extract_selected_puts_the_files_flat_and_needs_a_selection()
		{
			Ui.Run(dir =>
			{
				Form_FilerMain form = Ui.StartFilerWith(Ui.MakeZip(dir));
				ToolStripItem extract = Ui.Menu(form, "frmMenu_Edit", "frmMenu_Edit_Select_Thaw");
				Ui.Select(form, "*");

				string strMessage = null;
				// With no row selected the command stops at a message box instead of asking for a
				// folder.
				Ui.Answer(extract.PerformClick, box =>
				{
					strMessage = Ui.MessageText(box);
					box.Close();
				});
				Assert.Equal("ファイルが選択されていません", strMessage);

				ListView list = Ui.Find<ListView>(form, "frmListView");
				// In the all-files list rows 1 and 2 are /docs/c.txt and /docs/sub/b.txt; they
				// come out side by side with no folders.
				list.Items[1].Selected = true;
				list.Items[2].Selected = true;
				string strOut = Path.Combine(dir, "out");
				Ui.ExtractTo(form, extract.PerformClick, strOut);
				Assert.Equal(new[] { "b.txt", "c.txt" }, Directory.GetFileSystemEntries(strOut).Select(Path.GetFileName).OrderBy(s => s));
				Assert.Equal("data of docs/sub/b.txt", Text(Path.Combine(strOut, "b.txt")));
			});
		}

		[Fact]
		public void The_tree_menu_extracts_a_folder_with_or_without_its_subfolders()
		{
			Ui.Run(dir =>
			{
				Form_FilerMain form = Ui.StartFilerWith(Ui.MakeZip(dir));
				ContextMenuStrip menu = Ui.Find<TreeView>(form, "frmTreeView").ContextMenuStrip;
				Ui.Select(form, "/docs/");

				// Both commands keep the chosen folder's name as a folder in the output; including
				// subfolders also brings docs/sub/b.txt, while the current-folder-only command
				// leaves sub out.
				Ui.ExtractTo(form, menu.Items["frmTreeView_Menu_Select_Thaw_Include_SubFolder"].PerformClick, Path.Combine(dir, "out1"));
				Assert.Equal("data of docs/c.txt", Text(Path.Combine(dir, "out1", "docs", "c.txt")));
				Assert.Equal("data of docs/sub/b.txt", Text(Path.Combine(dir, "out1", "docs", "sub", "b.txt")));

				Ui.ExtractTo(form, menu.Items["frmTreeView_Menu_Select_Thaw_Only_CurrentFolder"].PerformClick, Path.Combine(dir, "out2"));
				Assert.Equal("data of docs/c.txt", Text(Path.Combine(dir, "out2", "docs", "c.txt")));
				Assert.False(Directory.Exists(Path.Combine(dir, "out2", "docs", "sub")));
			});
		}

		[Fact]
		public void Double_click_hands_the_extracted_file_to_the_first_viewer()
		{
			Ui.Run(dir =>
			{
				string strSeen = Path.Combine(dir, "seen");
				string strViewer = Path.Combine(dir, "view.sh");
				// The viewer is a shell script that writes its first argument to seen; printf with
				// no newline keeps the path exact.
				File.WriteAllText(strViewer, "#!/bin/sh\nprintf '%s' \"$1\" > " + strSeen + "\n");
				System.Diagnostics.Process.Start("chmod", "+x " + strViewer).WaitForExit();
				Ui.Settings("<Config><Open><ViewerApplications><ViewerApplication><Name>view</Name><FilePath>" + strViewer +
					"</FilePath></ViewerApplication></ViewerApplications></Open></Config>");
				// The entry name holds a space, which checks that the whole extracted path arrives
				// as the script's single first argument.
				Form_FilerMain form = Ui.StartFilerWith(Ui.MakeArchive(dir, "t.zip", ArchiveType.Zip, CompressionType.Deflate, "a b.txt"));
				ListView list = Ui.Find<ListView>(form, "frmListView");
				list.Items[0].Selected = true;

				Ui.Raise(list, typeof(Control), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));

				// The file can exist before printf has written to it, so the wait also needs text
				// in it; that path must then name an extracted copy holding the entry's data.
				Ui.WaitFor(() => File.Exists(strSeen) && Text(strSeen).Length > 0, "the viewer");
				Assert.EndsWith("a b.txt", Text(strSeen));
				Assert.Equal("data of a b.txt", Text(Text(strSeen)));
			});
		}

		/// <summary>
		/// Opens an archive through the driver without the window; the worker allows progress
		/// reports, and a failed open stops the test at once.
		/// </summary>
		private static CArchive_Driver OpenDriver(string strArchive)
		{
			CArchive_Driver driver = new CArchive_Driver();
			Assert.True(driver.Open(strArchive, new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true }));
			return driver;
		}

		[Fact]
		public void Folders_come_from_nested_paths_and_listed_rows_alternate_in_colour()
		{
			Ui.Run(dir =>
			{
				// The tar holds two files and the folder entry "z/"; /a/, /a/b/ and /a/b/c/ come
				// from file paths and /z/ from that entry, four folders, while nFileCount counts
				// only the two files.
				CArchive_Driver driver = OpenDriver(Ui.MakeArchive(dir, "n.tgz", ArchiveType.Tar, CompressionType.GZip,
					"a/b/c/x.txt", "a/y.txt", "z/"));
				TreeNode root = null;

				Assert.Equal(4, driver.Get_DirectoryTree(ref root));
				Assert.Equal(new[] { "/a/", "/z/" }, root.Nodes.Cast<TreeNode>().Select(n => n.Name));
				Assert.Equal("c", root.Nodes[0].Nodes["/a/b/"].Nodes["/a/b/c/"].Text);
				string[] strFiles = null;
				driver.Get_DirectoryFiles("/a/", ref strFiles, false);
				Assert.Equal(new[] { "/a/y.txt" }, strFiles);
				driver.Get_DirectoryFiles("/a/", ref strFiles, true);
				Assert.Equal(new[] { "/a/b/c/x.txt", "/a/y.txt" }, strFiles);
				Assert.Equal(2, driver.nFileCount);

				driver.bListViewRowsPluralColor = true;
				ListViewItem[] items = null;
				ImageList images = null;
				int nCount = 0;
				long nSize = 0, nSizeAll = 0;
				// For /a/ one file of 15 bytes ("data of a/y.txt") is listed, while nSizeAll
				// covers every file: 15 plus 19 for a/b/c/x.txt gives 34.
				driver.Get_FileListViewItems("/a/", ref items, ref images, ref nCount, ref nSize, ref nSizeAll);
				Assert.Equal(1, nCount);
				Assert.Equal(15, nSize);
				Assert.Equal(34, nSizeAll);
				driver.Get_FileListViewItems("*", ref items, ref images, ref nCount, ref nSize, ref nSizeAll);
				// With bListViewRowsPluralColor set the rows alternate, Azure first and White
				// second.
				Assert.Equal(new[] { System.Drawing.Color.Azure, System.Drawing.Color.White }, items.Select(i => i.BackColor));

				// Dispose, Close and Dispose again must all run without throwing.
				driver.Dispose();
				driver.Close();
				driver.Dispose();
			});
		}

		[Fact]
		public void Extract_flags_flatten_folders_and_keep_newer_files_unless_overwriting()
		{
			Ui.Run(dir =>
			{
				CArchive_Driver driver = OpenDriver(Ui.MakeArchive(dir, "n.tar.bz2", ArchiveType.Tar, CompressionType.BZip2, "a/y.txt"));
				string strOut = Path.Combine(dir, "out") + Path.DirectorySeparatorChar;

				// The third argument true writes the file, and the fourth false puts it without
				// its folder straight into out.
				Assert.Equal(1, driver.Extract(new[] { "/a/y.txt" }, strOut, true, false));
				Assert.Equal("data of a/y.txt", Text(strOut + "y.txt"));

				// The file on disk is now newer than the entry, so with the third argument false
				// nothing is written and 0 comes back; with true it is replaced and takes the
				// entry's time as its last write time.
				File.WriteAllText(strOut + "y.txt", "newer");
				Assert.Equal(0, driver.Extract(new[] { "/a/y.txt" }, strOut, false, false));
				Assert.Equal("newer", Text(strOut + "y.txt"));
				Assert.Equal(1, driver.Extract(new[] { "/a/y.txt" }, strOut, true, false));
				Assert.Equal("data of a/y.txt", Text(strOut + "y.txt"));
				Assert.Equal(Ui.EntryTime, File.GetLastWriteTime(strOut + "y.txt"));

				// The fourth argument true keeps the archive's folder, giving out/a/y.txt.
				Assert.Equal(1, driver.Extract(new[] { "/a/y.txt" }, strOut, true, true));
				Assert.Equal("data of a/y.txt", Text(Path.Combine(strOut, "a", "y.txt")));
			});
		}

		[Fact]
		public void Only_paths_inside_the_folder_pass()
		{
			// IsPathInDirectory is private and static, so it is reached by reflection.
			MethodInfo isPathInDirectory = typeof(CForm_FilerMain_Driver).GetMethod("IsPathInDirectory", BindingFlags.NonPublic | BindingFlags.Static);
			System.Func<string, string, bool> inside = (strPath, strDir) => (bool) isPathInDirectory.Invoke(null, new object[] { strPath, strDir });

			// A path passes when it is the folder itself or lies under it, with either separator;
			// a sibling whose name only begins the same ("abc" against "ab") fails, and so does a
			// path climbing out with "..".
			Assert.True(inside("/t/ab/x/y.txt", "/t/ab/"));
			Assert.True(inside("/t/ab", "/t/ab/"));
			Assert.True(inside("/t/ab\\x.txt", "/t/ab\\"));
			Assert.False(inside("/t/abc/x.txt", "/t/ab"));
			Assert.False(inside("/t/ab/../x.txt", "/t/ab/"));
		}
	}
}
