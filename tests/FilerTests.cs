/*
 * Starts the filer through Ui.StartFiler, which waits for the host's first argument to be refused
 * and closes that message, and then drives menus and modal dialogs through Ui.Answer. Settings
 * tests write the config file before the start with Ui.Settings and read the loaded configuration
 * back with Ui.Config. Each test runs inside Ui.Run, so the per-user folder begins empty and no
 * settings file exists unless the test writes one. The last test starts the installer form on its
 * own.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace arcfiler.Tests
{
	/// <summary>
	/// Start, settings, window placement and the about box of arcfiler; start of the installer.
	/// </summary>
	public class FilerTests
	{
		/// <summary>
		/// Reads the texts of the viewer submenu under Edit. Each viewer appears as its name plus
		/// an accelerator equal to its index, as in "メモ帳(&amp;1)" for index 1.
		/// </summary>
		private static string[] ViewerMenu(Form form)
		{
			return ((ToolStripMenuItem) Ui.Menu(form, "frmMenu_Edit", "frmMenu_Edit_Select_Open")).DropDownItems
				.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
		}

		[Fact]
		public void Starts_with_nothing_open_and_the_default_viewers()
		{
			Ui.Run(dir =>
			{
				Form_FilerMain form = Ui.StartFiler();

				Assert.True(form.Visible);
				Assert.Equal("書庫ふぁいら", form.Text);
				Assert.NotNull(form.Icon);
				// With no archive open, the extract and open commands start disabled.
				Assert.False(Ui.Menu(form, "frmMenu_Edit", "frmMenu_Edit_Arc_Thaw").Enabled);
				Assert.False(Ui.Menu(form, "frmMenu_Edit", "frmMenu_Edit_Select_Thaw").Enabled);
				Assert.False(Ui.Menu(form, "frmMenu_Edit", "frmMenu_Edit_Select_Open").Enabled);
				Assert.Equal(new[] { "関連づけ(&0)", "メモ帳(&1)" }, ViewerMenu(form));
				Assert.True(Directory.Exists(Module1.Get_UserDirectory()));
			});
		}

		[Fact]
		public void Options_ok_stores_saves_and_applies_a_new_viewer_and_cancel_leaves_them()
		{
			Ui.Run(dir =>
			{
				Form_FilerMain form = Ui.StartFiler();
				string strConfigFile = Module1.Get_UserDirectory() + "arcfiler.config.xml";
				ToolStripItem option = Ui.Menu(form, "MainMenu_Option", "frmMenu_Option_Option");
				// Shared by both passes: it selects the viewer page, adds a row, fills the name
				// and path, and applies them with Update.
				System.Action<Form> addViewer = dialog =>
				{
					Assert.IsType<Form_Config>(dialog);
					TreeView pages = Ui.Find<TreeView>(dialog, "frmTreeView");
					pages.SelectedNode = pages.Nodes.Find("Open_Viewer", true).Single();
					Ui.Find<Button>(dialog, "frmAdd").PerformClick();
					Ui.Find<TextBox>(dialog, "frmName").Text = "ビューア";
					Ui.Find<TextBox>(dialog, "frmFilePath").Text = "/usr/bin/viewer";
					Ui.Find<Button>(dialog, "frmUpdate").PerformClick();
				};

				// The cancel pass must leave the menu at the two defaults and write no settings
				// file. Run gave a fresh folder, so the file cannot predate the test.
				Ui.Answer(option.PerformClick, dialog =>
				{
					addViewer(dialog);
					Ui.Find<Button>(dialog, "frmButton_Cancel").PerformClick();
				});
				Assert.Equal(2, ViewerMenu(form).Length);
				Assert.False(File.Exists(strConfigFile));

				Ui.Answer(option.PerformClick, dialog =>
				{
					addViewer(dialog);
					Ui.Find<Button>(dialog, "frmButton_OK").PerformClick();
				});
				// The added viewer becomes the third item, so it gets index 2 and the accelerator
				// "&2".
				Assert.Equal("ビューア(&2)", ViewerMenu(form)[2]);
				Assert.Equal("/usr/bin/viewer", Ui.Config(form).pcOpen.stViewerApplications[2].strFilePath);
				// The same value must appear in memory and in the saved XML.
				Assert.Contains("<FilePath>/usr/bin/viewer</FilePath>", File.ReadAllText(strConfigFile));
			});
		}

		[Fact]
		public void The_viewer_page_keeps_the_associated_marker_and_updates_only_a_selected_row()
		{
			Ui.Run(dir =>
			{
				Form_FilerMain form = Ui.StartFiler();

				Ui.Answer(Ui.Menu(form, "MainMenu_Option", "frmMenu_Option_Option").PerformClick, dialog =>
				{
					TreeView pages = Ui.Find<TreeView>(dialog, "frmTreeView");
					pages.SelectedNode = pages.Nodes.Find("Open_Viewer", true).Single();
					ListView list = Ui.Find<ListView>(dialog, "frmViewerApplications");
					Button update = Ui.Find<Button>(dialog, "frmUpdate");
					Ui.Find<Button>(dialog, "frmAdd").PerformClick();
					// The marker typed as a path is stored as is (checked at the end) but shown as
					// a display label once the row is selected again.
					Ui.Find<TextBox>(dialog, "frmFilePath").Text = "RELATE:";
					update.PerformClick();
					list.Items[0].Selected = true;
					list.Items[2].Selected = true;
					Assert.Equal("<関連づけられたアプリケーション>", Ui.Find<TextBox>(dialog, "frmFilePath").Text);
					// Only the name changes here. The stored path must stay the marker, which the
					// last assertion checks.
					Ui.Find<TextBox>(dialog, "frmName").Text = "関連";
					update.PerformClick();

					// With the added row removed nothing is selected, and Update changes nothing.
					Ui.Find<Button>(dialog, "frmAdd").PerformClick();
					Ui.Find<Button>(dialog, "frmRemove").PerformClick();
					update.PerformClick();
					// Two default rows plus the one added by the first Add. The second Add's row
					// was removed, and the Update with nothing selected must not add one back.
					Assert.Equal(3, list.Items.Count);
					Ui.Find<Button>(dialog, "frmButton_OK").PerformClick();
				});

				Assert.Equal("関連(&2)", ViewerMenu(form)[2]);
				Assert.Equal("RELATE:", Ui.Config(form).pcOpen.stViewerApplications[2].strFilePath);
			});
		}

		[Fact]
		public void A_broken_settings_file_gives_the_defaults()
		{
			Ui.Run(dir =>
			{
				// Truncated XML must not stop the start: the viewers and the extract option fall
				// back to their defaults.
				Ui.Settings("<Config><Open>");
				Form_FilerMain form = Ui.StartFiler();

				Assert.Equal(new[] { "関連づけ(&0)", "メモ帳(&1)" }, ViewerMenu(form));
				Assert.True(Ui.Config(form).pcExtract.bExtractAllFilesCreateFolder);
			});
		}

		[Fact]
		public void A_settings_file_that_another_program_is_reading_is_still_read()
		{
			Ui.Run(dir =>
			{
				Ui.Settings("<Config><Open><ViewerApplications><ViewerApplication><Name>view</Name><FilePath>/usr/bin/view</FilePath>" +
					"</ViewerApplication></ViewerApplications></Open></Config>");
				// Holds the file open for reading with only read sharing, so the start fails
				// unless the filer opens it read-only and allows other readers.
				using (new FileStream(Module1.Get_UserDirectory() + "arcfiler.config.xml", FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					Form_FilerMain form = Ui.StartFiler();

					// A file listing one viewer replaces both defaults, so that viewer alone takes
					// index 0.
					Assert.Equal(new[] { "view(&0)" }, ViewerMenu(form));
				}
			});
		}

		/// <summary>
		/// A window closed maximized keeps its normal rectangle in WindowRestoreBounds.
		/// </summary>
		[Theory]
		[InlineData("<WindowBounds><X>40</X><Y>50</Y><Width>640</Width><Height>400</Height></WindowBounds>")]
		[InlineData("<WindowState>Maximized</WindowState><WindowBounds><X>-8</X><Y>-8</Y><Width>1296</Width><Height>1040</Height></WindowBounds>" +
			"<WindowRestoreBounds><X>40</X><Y>50</Y><Width>640</Width><Height>400</Height></WindowRestoreBounds>")]
		public void The_window_comes_back_with_the_saved_bounds(string strWindow)
		{
			Ui.Run(dir =>
			{
				Ui.Settings("<Config><View><Window RestoreWindowPosition=\"true\" RestoreWindowSize=\"true\">" + strWindow +
					"</Window></View></Config>");
				// Not StartFiler: the bounds must be read right after Show, before the refused
				// first argument is waited for.
				Form_FilerMain form = new Form_FilerMain();
				form.Show();
				// Read as Show returns: Mono may still hand the window a stale size from the X server.
				Rectangle stBounds = form.Bounds;
				Ui.WaitFor(() => !form.MainMenuStrip.Enabled, "the open of the first argument");
				Ui.CloseMessageBox();

				// Both cases must give the same normal rectangle; for the maximized case it comes
				// from WindowRestoreBounds.
				Assert.Equal(new Rectangle(40, 50, 640, 400), stBounds);
			});
		}

		[Fact]
		public void About_shows_the_icon_and_version()
		{
			Ui.Run(dir =>
			{
				Form_FilerMain form = Ui.StartFiler();

				Ui.Answer(Ui.Menu(form, "MainMenu_Help", "frmMenu_Help_About").PerformClick, dialog =>
				{
					Assert.IsType<Form_About>(dialog);
					Assert.NotNull(Ui.Find<PictureBox>(dialog, "frmIcon").Image);
					Assert.Equal("書庫ふぁいら Ver.0.06", Ui.Find<Label>(dialog, "frmApplicationName").Text);
					Ui.Find<Button>(dialog, "frmClose").PerformClick();
				});
			});
		}

		[Fact]
		public void The_installer_starts_with_a_checkbox_per_type()
		{
			Ui.Run(dir =>
			{
				// The installer is shown directly, with no first argument to refuse. The short
				// pump lets it lay out before visibility is checked.
				arcfiler_extension.Form_Main form = new arcfiler_extension.Form_Main();
				form.Show();
				Ui.Pump(100);

				Assert.Equal("書庫ふぁいら拡張機能インストーラ", form.Text);
				Assert.NotNull(form.Icon);
				foreach (string strName in new[] { "frmLHA", "frmZIP", "frmCAB", "frm7ZIP", "frmRAR", "frmTAR" })
				{
					Assert.True(Ui.Find<CheckBox>(form, strName).Visible);
				}
			});
		}
	}
}
