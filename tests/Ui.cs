using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SharpCompress.Common;
using SharpCompress.Writers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace arcfiler.Tests
{
	/// <summary>
	/// Runs each test's windows on the one UI thread with a settings folder of the test's own, and
	/// answers the dialogs they show.
	/// </summary>
	static class Ui
	{
		public static readonly DateTime EntryTime = new DateTime(2020, 1, 2, 3, 4, 6, DateTimeKind.Local);

		// Mono's WinForms marshals to the first thread that used it, so every test's windows
		// live on this one thread.
		private static readonly BlockingCollection<Action> s_work = new BlockingCollection<Action>();

		static Ui()
		{
			Thread thread = new Thread(() =>
			{
				// As Application.Run does, so that the open's worker reports back to this thread.
				SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
				foreach (Action work in s_work.GetConsumingEnumerable())
				{
					work();
				}
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		/// <summary>
		/// body gets a new empty folder; the per-user folder (XDG_CONFIG_HOME) lies inside it.
		/// </summary>
		public static void Run(Action<string> body)
		{
			string strDir = Path.Combine(Path.GetTempPath(), "arcfiler.Tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(strDir);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(strDir, "config"));
			Exception error = null;
			using (ManualResetEvent done = new ManualResetEvent(false))
			{
				s_work.Add(() =>
				{
					try
					{
						body(strDir);
					}
					catch (Exception e)
					{
						error = e;
					}
					foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
					{
						form.Close();
					}
					done.Set();
				});
				done.WaitOne();
			}
			try
			{
				Directory.Delete(strDir, true);
			}
			catch (IOException)
			{
			}
			if (error != null)
			{
				ExceptionDispatchInfo.Capture(error).Throw();
			}
		}

		public static void WaitFor(Func<bool> done, string what)
		{
			DateTime deadline = DateTime.Now.AddSeconds(30);
			while (!done())
			{
				Assert.True(DateTime.Now < deadline, "timed out waiting for " + what);
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		public static void Pump(int nMilliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(nMilliseconds);
			WaitFor(() => DateTime.Now > end, "time");
		}

		/// <summary>
		/// Runs action; a dialog it shows on this thread is handed to answer, which closes it.
		/// </summary>
		public static void Answer(Action action, Action<Form> answer)
		{
			bool bAnswered = false;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
				if (dialog != null && !bAnswered)
				{
					bAnswered = true;
					timer.Stop();
					answer(dialog);
				}
			};
			timer.Start();
			action();
			timer.Dispose();
			Assert.True(bAnswered, "no dialog was shown");
		}

		/// <summary>
		/// Waits for the message box that the open's worker thread shows and closes it. This
		/// thread does not pump meanwhile: Mono's X11 code is not safe with two threads at it.
		/// </summary>
		public static string CloseMessageBox()
		{
			Form box = null;
			DateTime deadline = DateTime.Now.AddSeconds(30);
			while ((box = Application.OpenForms.Cast<Form>().FirstOrDefault(IsMessageBox)) == null || !box.IsHandleCreated)
			{
				Assert.True(DateTime.Now < deadline, "timed out waiting for a message box");
				Thread.Sleep(10);
			}
			string strText = MessageText(box);
			box.BeginInvoke((Action) box.Close);
			while (Application.OpenForms.Cast<Form>().Any(IsMessageBox))
			{
				Thread.Sleep(10);
			}
			Thread.Sleep(200);
			return strText;
		}

		public static string MessageText(Form box)
		{
			return (string) box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
		}

		private static bool IsMessageBox(Form form)
		{
			return form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm";
		}

		/// <summary>
		/// Starts the main window as Main does. The test host's first argument ("--port") is
		/// opened like any first argument and refused.
		/// </summary>
		public static Form_FilerMain StartFiler()
		{
			Form_FilerMain form = new Form_FilerMain();
			form.Show();
			WaitFor(() => !form.MainMenuStrip.Enabled, "the open of the first argument");
			Assert.Equal("このファイルは開くことが出来ません", CloseMessageBox());
			WaitFor(() => form.MainMenuStrip.Enabled, "the refused open to end");
			return form;
		}

		/// <summary>
		/// Drops files on the window, as from a file manager.
		/// </summary>
		public static void Drop(Form_FilerMain form, params string[] strFiles)
		{
			DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, strFiles), 0, 0, 0, DragDropEffects.All, DragDropEffects.Move);
			Raise(form, typeof(Control), "OnDragDrop", e);
		}

		public static Form_FilerMain StartFilerWith(string strArchive)
		{
			Form_FilerMain form = StartFiler();
			Drop(form, strArchive);
			WaitFor(() => form.Text != "書庫ふぁいら" && form.MainMenuStrip.Enabled, "the archive to open");
			return form;
		}

		public static void Raise(object target, Type type, string strMethod, EventArgs e)
		{
			type.GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { e });
		}

		public static T Find<T>(Control parent, string strName) where T : Control
		{
			return (T) parent.Controls.Find(strName, true).Single();
		}

		public static ToolStripItem Menu(Form form, string strMenu, string strItem)
		{
			return ((ToolStripMenuItem) form.MainMenuStrip.Items[strMenu]).DropDownItems[strItem];
		}

		public static ToolStripItem Status(Form form, int nIndex)
		{
			return Find<StatusStrip>(form, "frmStatusBar").Items[nIndex];
		}

		public static void Select(Form form, string strNodeName)
		{
			TreeView tree = Find<TreeView>(form, "frmTreeView");
			tree.SelectedNode = tree.Nodes.Find(strNodeName, true).Single();
		}

		public static CConfig Config(Form_FilerMain form)
		{
			object driver = typeof(Form_FilerMain).GetField("m_pForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			return (CConfig) typeof(CForm_FilerMain_Driver).GetField("m_pcConfig", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(driver);
		}

		/// <summary>
		/// Runs an extract command; its folder dialog opens at strFolder (the remembered folder)
		/// and is answered with OK.
		/// </summary>
		public static void ExtractTo(Form_FilerMain form, Action extract, string strFolder)
		{
			Directory.CreateDirectory(strFolder);
			Config(form).pcExtract.bSaveSelectDirectory = true;
			Config(form).pcExtract.strSelectDirectory = strFolder;
			Answer(extract, dialog => dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick());
		}

		/// <summary>
		/// An archive whose entry "x/y.txt" holds the text "data of x/y.txt"; an entry ending in
		/// '/' is an empty folder.
		/// </summary>
		public static string MakeArchive(string strDir, string strName, ArchiveType eType, CompressionType eCompression, params string[] strEntries)
		{
			string strPath = Path.Combine(strDir, strName);
			using (Stream stream = File.Create(strPath))
			using (IWriter writer = WriterFactory.Open(stream, eType, new WriterOptions(eCompression)))
			{
				foreach (string strEntry in strEntries)
				{
					if (strEntry.EndsWith("/"))
					{
						writer.WriteDirectory(strEntry, EntryTime);
					}
					else
					{
						writer.Write(strEntry, new MemoryStream(Encoding.UTF8.GetBytes("data of " + strEntry)), EntryTime);
					}
				}
			}
			return strPath;
		}

		public static string MakeZip(string strDir)
		{
			return MakeArchive(strDir, "t.zip", ArchiveType.Zip, CompressionType.Deflate, "a.txt", "docs/c.txt", "docs/sub/b.txt");
		}

		/// <summary>
		/// Writes the settings file that the next start reads.
		/// </summary>
		public static void Settings(string strXml)
		{
			Directory.CreateDirectory(Module1.Get_UserDirectory());
			File.WriteAllText(Module1.Get_UserDirectory() + "arcfiler.config.xml", strXml);
		}
	}
}
