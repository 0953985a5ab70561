/*
 * Drags files from the list and a folder from the tree of an open archive onto a second window,
 * and checks that what is dropped are paths on disk holding the entries' data. DragOut builds the
 * target and ends the drag on it, while each test starts the drag by raising the control's
 * item-drag event.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace arcfiler.Tests
{
	/// <summary>
	/// Dragging files and folders out of an open archive onto another window.
	/// </summary>
	public class DragTests
	{
		/// <summary>
		/// Drags from source onto a window that, on the drop, asks for the files while no mouse
		/// button is down (the user let go); returns the paths it got.
		/// </summary>
		private static string[] DragOut(Form_FilerMain form, Control source, System.Action startDrag)
		{
			string[] strDropped = null;
			// The filer and the target are placed apart on the screen and the cursor is put over
			// the target, so the drop lands there and not on the filer.
			form.Bounds = new Rectangle(0, 0, 320, 240);
			Form target = new Form { AllowDrop = true, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(400, 300, 200, 150) };
			target.DragEnter += (s, e) => e.Effect = DragDropEffects.Copy;
			target.DragDrop += (s, e) => strDropped = (string[]) e.Data.GetData(DataFormats.FileDrop);
			target.Show();
			Cursor.Position = new Point(490, 370);
			// Messages are pumped between the two cursor moves so the target is shown and sees the
			// pointer move onto it.
			Ui.Pump(200);
			Cursor.Position = new Point(500, 380);
			// Answering Drop at the first query ends the drag at once where the cursor is; the
			// handler is taken off afterwards so later drags are left alone.
			QueryContinueDragEventHandler letGo = (s, e) => e.Action = DragAction.Drop;
			source.QueryContinueDrag += letGo;
			startDrag();
			source.QueryContinueDrag -= letGo;
			target.Close();
			// Null here means the target never got a drop.
			Assert.NotNull(strDropped);
			return strDropped;
		}

		[Fact]
		public void Files_dragged_from_the_list_are_extracted_when_dropped()
		{
			Ui.Run(dir =>
			{
				Form_FilerMain form = Ui.StartFilerWith(Ui.MakeZip(dir));
				Ui.Select(form, "*");
				ListView list = Ui.Find<ListView>(form, "frmListView");
				// Rows 0 and 2 of the all-files list are a.txt and docs/sub/b.txt; both come back
				// as extracted files in that order.
				list.Items[0].Selected = true;
				list.Items[2].Selected = true;

				string[] strFiles = DragOut(form, list, () =>
					Ui.Raise(list, typeof(ListView), "OnItemDrag", new ItemDragEventArgs(MouseButtons.Left, list.Items[0])));

				Assert.Equal(2, strFiles.Length);
				Assert.Equal("data of a.txt", File.ReadAllText(strFiles[0]));
				Assert.Equal("data of docs/sub/b.txt", File.ReadAllText(strFiles[1]));
			});
		}

		[Fact]
		public void A_folder_dragged_from_the_tree_is_extracted_with_its_subfolders_when_dropped()
		{
			Ui.Run(dir =>
			{
				Form_FilerMain form = Ui.StartFilerWith(Ui.MakeZip(dir));
				TreeView tree = Ui.Find<TreeView>(form, "frmTreeView");
				TreeNode docs = tree.Nodes.Find("/docs/", true)[0];

				string[] strFolders = DragOut(form, tree, () =>
					Ui.Raise(tree, typeof(TreeView), "OnItemDrag", new ItemDragEventArgs(MouseButtons.Left, docs)));

				// The dropped path is a folder named docs that keeps its sub folder inside.
				Assert.Equal("docs", Path.GetFileName(Path.GetFullPath(strFolders[0])));
				Assert.Equal("data of docs/c.txt", File.ReadAllText(Path.Combine(strFolders[0], "c.txt")));
				Assert.Equal("data of docs/sub/b.txt", File.ReadAllText(Path.Combine(strFolders[0], "sub", "b.txt")));
			});
		}
	}
}
