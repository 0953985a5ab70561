/*
 * Builds and runs the main window: a folder tree on the left, a detail list on the right, a menu,
 * a toolbar, a status bar with a progress bar, and context menus for both panes. The constructor
 * lays out the controls, attaches icons, and then hands every control to one
 * CForm_FilerMain_Driver, which does the work. Almost every event handler forwards to that driver,
 * and toolbar and context-menu handlers reuse the matching main-menu handler. The form's lifecycle
 * drives the driver in a fixed order: Load restores the window, Shown opens files given on the
 * command line, and Closed closes the current file. Two flags shared by the handlers stop the
 * form's own list or tree items from being dropped back onto it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Resources;

namespace arcfiler
{
	/// <summary>
	/// Form_FilerMain の概要の説明です。
	/// </summary>
	public class Form_FilerMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Split button, unlike the other toolbar items, so its handler is wired to ButtonClick
		/// rather than Click.
		/// </summary>
		private System.Windows.Forms.ToolStripSplitButton frmToolBar_Edit_Select_Open;
		private System.Windows.Forms.ContextMenuStrip frmListView_ContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem frmListView_Menu_Select_Thaw;
		private System.Windows.Forms.ToolStripMenuItem frmListView_Menu_Select_Open;
		private System.Windows.Forms.ToolStripMenuItem frmListView_Menu_Select_Rename;
		private System.Windows.Forms.ToolStripMenuItem frmListView_Menu_Select_Delete;
		private System.Windows.Forms.ContextMenuStrip frmTreeView_ContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem frmTreeView_Menu_Select_Thaw_Include_SubFolder;
		private System.Windows.Forms.ToolStripMenuItem frmTreeView_Menu_Select_Rename;
		private System.Windows.Forms.ToolStripMenuItem frmTreeView_Menu_Select_Delete;
		/// <summary>
		/// Compression-ratio column, placed fifth in the list between the two size columns and the
		/// update-time column.
		/// </summary>
		private System.Windows.Forms.ColumnHeader Column_Ratio;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_Edit_SelectAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem frmTreeView_Menu_Select_Thaw_Only_CurrentFolder;

		private System.Windows.Forms.MenuStrip frmMenu;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_File;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_File_New;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_File_Open;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_File_Save;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_File_SaveAs;
		private System.Windows.Forms.ToolStripSeparator frmMenu_File_Separator0;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_File_Exit;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_Edit;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_Edit_Arc_Thaw;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_Edit_Arc_Add;
		private System.Windows.Forms.ToolStripSeparator MainMenu_Edit_Separator0;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_Edit_Select_Thaw;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_Edit_Select_Open;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_Edit_Select_Rename;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_Edit_Select_Delete;
		private System.Windows.Forms.ToolStripSeparator MainMenu_Edit_Separator1;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_Edit_Arc_Check;
		private System.Windows.Forms.ToolStripMenuItem MainMenu_Option;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_Option_Option;
		private System.Windows.Forms.ToolStripMenuItem frmMenu_Help_About;
		private System.Windows.Forms.ToolStripMenuItem MainMenu_Help;

		private System.Windows.Forms.ToolStripContainer MainToolStripContainer;
		private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
		private System.Windows.Forms.ToolStripPanel TopToolStripPanel;
		private System.Windows.Forms.ToolStripPanel RightToolStripPanel;
		private System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
		private System.Windows.Forms.ToolStripContentPanel ContentPanel;
		private System.Windows.Forms.ToolStrip frmToolBar;
		private System.Windows.Forms.ToolStripButton frmToolBar_File_New;
		private System.Windows.Forms.ToolStripButton frmToolBar_File_Open;
		private System.Windows.Forms.ToolStripButton frmToolBar_File_Save;
		private System.Windows.Forms.ToolStripSeparator MainToolBar_Separator0;
		private System.Windows.Forms.ToolStripButton frmToolBar_Edit_Arc_Thaw;
		private System.Windows.Forms.ToolStripButton frmToolBar_Edit_Arc_Add;
		private System.Windows.Forms.ToolStripSeparator MainToolBar_Separator1;
		private System.Windows.Forms.ToolStripButton frmToolBar_Edit_Select_Thaw;
		private System.Windows.Forms.ToolStripButton frmToolBar_Edit_Select_Rename;
		private System.Windows.Forms.ToolStripButton frmToolBar_Edit_Select_Delete;
		private System.Windows.Forms.ToolStripSeparator MainToolBar_Separator2;
		private System.Windows.Forms.ToolStripButton frmToolBar_Edit_Arc_Check;
		private System.Windows.Forms.ToolStripSeparator MainToolBar_Separator3;
		private System.Windows.Forms.ToolStripButton frmToolBar_Option_Option;
		private System.Windows.Forms.SplitContainer MainSplitContainer;
		private System.Windows.Forms.Label frmLabel_CurrentDirectory;
		private System.Windows.Forms.ListView frmListView;
		private System.Windows.Forms.ColumnHeader Column_FileName;
		private System.Windows.Forms.ColumnHeader Column_FileType;
		private System.Windows.Forms.ColumnHeader Column_OrgSize;
		private System.Windows.Forms.ColumnHeader Column_CmpSize;
		private System.Windows.Forms.ColumnHeader Column_Update;
		private System.Windows.Forms.ColumnHeader Column_Directory;
		private System.Windows.Forms.Label TreeLabel;
		private System.Windows.Forms.TreeView frmTreeView;
		private System.Windows.Forms.ImageList frmTreeView_ImageList;

		private System.Windows.Forms.StatusStrip frmStatusBar;
		private System.Windows.Forms.ToolStripStatusLabel frmStatus_Select;
		private System.Windows.Forms.ToolStripStatusLabel frmStatus_Directory;
		private System.Windows.Forms.ToolStripStatusLabel frmStatus_Archive;
		private System.Windows.Forms.ToolStripProgressBar frmStatus_ProgressBar;

		/// <summary>
		/// 設計ツールの関数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Driver that owns the window's behaviour; it is created once in the constructor, and
		/// every forwarding handler assumes it is non-null.
		/// </summary>
		protected CForm_FilerMain_Driver m_pForm;
		/// <summary>
		/// True only while a drag that started from the list is running, so the drop handlers can
		/// refuse that list's own items.
		/// </summary>
		protected bool m_bListViewDrag;
		/// <summary>
		/// Same guard for drags that start from the tree.
		/// </summary>
		protected bool m_bTreeViewDrag;
		/// <summary>
		/// Reset to None at the start of each list or tree drag.
		/// </summary>
		protected DragDropEffects m_DragFinalEffect;

		public Form_FilerMain()
		{

			// 従来の必要なコンストラクタ
			bool bCreate = false;
			try
			{
				// Must run first, because everything below uses the controls it creates.
				InitializeComponent();

				this.Text = "書庫ふぁいら";

				ResourceManager rm;
				Assembly a = Assembly.GetExecutingAssembly();
				// The resource base name is the assembly's simple name plus ".Resource", so
				// renaming the assembly changes where the icon and images are looked up.
				rm = new ResourceManager(a.GetName().Name + ".Resource", a);
				// GetObject returns an object that the cast turns into an Icon; a resource of
				// another type would throw here and leave bCreate false.
				this.Icon = (Icon)rm.GetObject("Application.ico");
				// Closing is subscribed here, while every other form event is subscribed in
				// InitializeComponent.
				this.Closing += new CancelEventHandler(this.frmMain_Closing);

				// Image folder is the "resource" subfolder beside the running executable; it is
				// passed to Set_Image together with the resource manager for each image below.
				string sImageDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)+@"\resource\";
				// Menu items, toolbar buttons and context-menu items that do the same thing get
				// the same file name, so each action looks the same in every place it appears.
				Module1.Set_Image(this.frmMenu_File_New, sImageDir, rm, "File_New.png");
				Module1.Set_Image(this.frmMenu_File_Open, sImageDir, rm, "File_Open.png");
				Module1.Set_Image(this.frmMenu_File_Save, sImageDir, rm, "File_Save.png");
				Module1.Set_Image(this.frmMenu_Edit_Arc_Thaw, sImageDir, rm, "Edit_Arc_Thaw.png");
				Module1.Set_Image(this.frmMenu_Edit_Arc_Add, sImageDir, rm, "Edit_Arc_Add.png");
				Module1.Set_Image(this.frmMenu_Edit_Select_Thaw, sImageDir, rm, "Edit_Select_Thaw.png");
				Module1.Set_Image(this.frmMenu_Edit_Select_Open, sImageDir, rm, "Edit_Select_Open.png");
				Module1.Set_Image(this.frmMenu_Edit_Select_Rename, sImageDir, rm, "Edit_Select_Rename.png");
				Module1.Set_Image(this.frmMenu_Edit_Select_Delete, sImageDir, rm, "Edit_Select_Delete.png");
				Module1.Set_Image(this.frmMenu_Edit_Arc_Check, sImageDir, rm, "Edit_Arc_Check.png");
				Module1.Set_Image(this.frmMenu_Option_Option, sImageDir, rm, "Option_Option.png");

				Module1.Set_Image(this.frmToolBar_File_New, sImageDir, rm, "File_New.png");
				Module1.Set_Image(this.frmToolBar_File_Open, sImageDir, rm, "File_Open.png");
				Module1.Set_Image(this.frmToolBar_File_Save, sImageDir, rm, "File_Save.png");
				Module1.Set_Image(this.frmToolBar_Edit_Arc_Thaw, sImageDir, rm, "Edit_Arc_Thaw.png");
				Module1.Set_Image(this.frmToolBar_Edit_Arc_Add, sImageDir, rm, "Edit_Arc_Add.png");
				Module1.Set_Image(this.frmToolBar_Edit_Select_Thaw, sImageDir, rm, "Edit_Select_Thaw.png");
				Module1.Set_Image(this.frmToolBar_Edit_Select_Open, sImageDir, rm, "Edit_Select_Open.png");
				Module1.Set_Image(this.frmToolBar_Edit_Select_Rename, sImageDir, rm, "Edit_Select_Rename.png");
				Module1.Set_Image(this.frmToolBar_Edit_Select_Delete, sImageDir, rm, "Edit_Select_Delete.png");
				Module1.Set_Image(this.frmToolBar_Edit_Arc_Check, sImageDir, rm, "Edit_Arc_Check.png");
				Module1.Set_Image(this.frmToolBar_Option_Option, sImageDir, rm, "Option_Option.png");

				Module1.Set_Image(this.frmTreeView_Menu_Select_Thaw_Include_SubFolder, sImageDir, rm, "Edit_Select_Thaw.png");
				Module1.Set_Image(this.frmTreeView_Menu_Select_Thaw_Only_CurrentFolder, sImageDir, rm, "Edit_Select_Thaw.png");
				Module1.Set_Image(this.frmTreeView_Menu_Select_Rename, sImageDir, rm, "Edit_Select_Rename.png");
				Module1.Set_Image(this.frmTreeView_Menu_Select_Delete, sImageDir, rm, "Edit_Select_Delete.png");
				Module1.Set_Image(this.frmListView_Menu_Select_Thaw, sImageDir, rm, "Edit_Select_Thaw.png");
				Module1.Set_Image(this.frmListView_Menu_Select_Open, sImageDir, rm, "Edit_Select_Open.png");
				Module1.Set_Image(this.frmListView_Menu_Select_Rename, sImageDir, rm, "Edit_Select_Rename.png");
				Module1.Set_Image(this.frmListView_Menu_Select_Delete, sImageDir, rm, "Edit_Select_Delete.png");

				// Two images go into the tree's image list under these file names, and the keys
				// set just below use the same names.
				Module1.Set_Image(this.frmTreeView_ImageList, sImageDir, rm, "Tree_Close.png");
				Module1.Set_Image(this.frmTreeView_ImageList, sImageDir, rm, "Tree_Open.png");
				// Nodes that are not selected show the closed image, and the selected node shows
				// the open one.
				this.frmTreeView.ImageKey = "Tree_Close.png";
				this.frmTreeView.SelectedImageKey = "Tree_Open.png";

				// Built last so that it receives fully set-up controls; the Load, Shown and other
				// handlers dereference m_pForm, so it has to exist before the form is shown.
				m_pForm = new CForm_FilerMain_Driver(
										this,
										this.frmTreeView,
										this.frmListView,
										this.frmLabel_CurrentDirectory,
										this.frmMenu,
										this.frmToolBar,
										this.frmStatusBar,
										this.frmStatus_Select,
										this.frmStatus_Directory,
										this.frmStatus_Archive,
										this.frmStatus_ProgressBar,
										this.frmTreeView_ContextMenuStrip,
										this.frmListView_ContextMenuStrip);
				// Reached only when every step above succeeded; any exception leaves it false and
				// triggers the disposal in finally, after which the exception still propagates to
				// the caller.
				bCreate = true;
			}
			finally
			{
				if (bCreate == false) 
				{
					// The form's own Dispose runs, so DisposeComponents also releases the image list
					// and menus of a constructor that failed.
					this.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Form_FilerMain.Load 時発生
		/// </summary>
		protected void Form_FilerMain_Load(object sender, System.EventArgs e)
		{
			// Load fires before the window first appears, so the saved window state is applied
			// first and the status-bar widths are then computed for that size.
			m_pForm.RestoreWindow();
			m_pForm.UI_Update_StatusBar_ItemWidth();
		}

		/// <summary>
		/// Form_FilerMain.Closed 時発生
		/// </summary>
		protected void frmMain_Closed(object sender, System.EventArgs e)
		{
			// Closed fires after closing can no longer be cancelled, so the driver's file is
			// closed exactly when the window goes away.
			m_pForm.File_Close();
		}

		/// <summary>
		/// Form_FilerMain.Closing 時発生
		/// </summary>
		protected void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		/// <summary>
		/// Form_FilerMain.Shown 時発生
		/// </summary>
		protected void frmMain_Shown(object sender, System.EventArgs e)
		{
			// Files from the command line are opened only after the window is visible, so any
			// dialogs or progress appear over a drawn window.
			m_pForm.File_Open_CommandArgs();
		}

		/// <summary>
		/// Form_FilerMain.SizeChanged 時発生
		/// </summary>
		protected void frmMain_SizeChanged(object sender, System.EventArgs e)
		{
			// Status-bar item widths are set by the driver, not AutoSize, so they are recomputed
			// on every resize.
			m_pForm.UI_Update_StatusBar_ItemWidth();
		}

		/// <summary>
		/// Form_FilerMain.DragOver 時発生
		/// </summary>
		protected void frmMain_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;
			// Drops are refused while one of the form's own list or tree drags is in progress;
			// only file lists from outside are accepted, as Move.
			if ((!m_bListViewDrag)&&(!m_bTreeViewDrag)){
				if(e.Data.GetDataPresent(DataFormats.FileDrop)){
					e.Effect = DragDropEffects.Move;
				}
			}

		}

		/// <summary>
		/// Form_FilerMain.DragDrop 時発生
		/// </summary>
		protected void frmMain_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Effect here is the last value chosen in DragOver, so only an accepted external file
			// list gets opened.
			if (e.Effect == DragDropEffects.Move)
			{
				// Each dropped path is passed on to the driver as an array.
				m_pForm.File_Open_NewWindows((string[])e.Data.GetData(DataFormats.FileDrop, false));
			}
		}

#region "MainMenu"

		/// <summary>
		/// frmMenu_File_New.Click 時発生
		/// </summary>
        protected void frmMenu_File_New_Click(object sender, System.EventArgs e)
        {
			// Null and false are passed to the driver for a new, empty window.
			m_pForm.File_Open_NewWindow(null,false);
		}

		/// <summary>
		/// frmMenu_File_Open.Click 時発生
		/// </summary>
        protected void frmMenu_File_Open_Click(object sender, System.EventArgs e)
        {
			m_pForm.File_Open_OpenDialog();
		}

		/// <summary>
		/// frmMenu_File_Save.Click 時発生
		/// </summary>
        protected void frmMenu_File_Save_Click(object sender, System.EventArgs e)
        {

		}

		/// <summary>
		/// frmMenu_File_Exit.Click 時発生
		/// </summary>
        protected void frmMenu_File_Exit_Click(object sender, System.EventArgs e)
        {
			// Close raises Closing and then Closed, and Closed runs File_Close.
			this.Close();
		}

		/// <summary>
		/// frmMenu_Edit_Arc_Thaw.Click 時発生
		/// </summary>
        protected void frmMenu_Edit_Arc_Thaw_Click(object sender, System.EventArgs e)
        {
			m_pForm.Edit_Extract_All();
		}

		/// <summary>
		/// frmMenu_Edit_SelectAll.Click 時発生
		/// </summary>
        protected void frmMenu_Edit_SelectAll_Click(object sender, System.EventArgs e)
        {
				// Each item whose selection state changes raises ItemSelectionChanged, so the
				// status bar is updated once per newly selected item; for example, with 3 of 10
				// items already selected, 7 updates follow.
				foreach(ListViewItem Item in frmListView.Items)
				{
					Item.Selected = true;
				}

        }


		/// <summary>
		/// frmMenu_Edit_Select_Thaw.Click 時発生
		/// </summary>
        protected void frmMenu_Edit_Select_Thaw_Click(object sender, System.EventArgs e)
        {
			// Extraction of the list's selected items is left to the driver.
			m_pForm.Edit_Extract_ListView();
		}

		/// <summary>
		/// frmMenu_Option_Option.Click 時発生
		/// </summary>
        protected void frmMenu_Option_Option_Click(object sender, System.EventArgs e)
        {
			m_pForm.ShowDialog_Config();
		}

		/// <summary>
		/// frmMenu_Help_About.Click 時発生
		/// </summary>
        protected void frmMenu_Help_About_Click(object sender, System.EventArgs e)
        {
			m_pForm.ShowDialog_About();
		}

#endregion

#region "ToolBar"

		/// <summary>
		/// frmToolBar_File_New.Click 時発生
		/// </summary>
        protected void frmToolBar_File_New_Click(object sender, System.EventArgs e)
        {
			// Toolbar buttons forward to the menu handlers, so each action has a single code path.
			frmMenu_File_New_Click(sender,e);
		}

		/// <summary>
		/// frmToolBar_File_Open.Click 時発生
		/// </summary>
        protected void frmToolBar_File_Open_Click(object sender, System.EventArgs e)
        {
			frmMenu_File_Open_Click(sender,e);
		}

		/// <summary>
		/// frmToolBar_File_Save.Click 時発生
		/// </summary>
        protected void frmToolBar_File_Save_Click(object sender, System.EventArgs e)
        {

		}

		/// <summary>
		/// frmToolBar_Edit_Arc_Thaw.Click 時発生
		/// </summary>
        protected void frmToolBar_Edit_Arc_Thaw_Click(object sender, System.EventArgs e)
        {
			frmMenu_Edit_Arc_Thaw_Click(sender,e);
		}

		/// <summary>
		/// frmToolBar_Edit_Select_Thaw.Click 時発生
		/// </summary>
        protected void frmToolBar_Edit_Select_Thaw_Click(object sender, System.EventArgs e)
        {
			frmMenu_Edit_Select_Thaw_Click(sender,e);
		}

		/// <summary>
		/// frmToolBar_Edit_Select_Open.ButtonClick 時発生
		/// </summary>
        protected void frmToolBar_Edit_Select_Open_ButtonClick(object sender, System.EventArgs e)
        {
			// Same driver handler as a double-click in the list, so both gestures open the
			// selection in the same way.
			m_pForm.Edit_Open_Click_EventHandler(sender,e);
		}

		/// <summary>
		/// frmToolBar_Option_Option.Click 時発生
		/// </summary>
        protected void frmToolBar_Option_Option_Click(object sender, System.EventArgs e)
        {
			frmMenu_Option_Option_Click(sender,e);
		}

#endregion
#region "frmListView"

		/// <summary>
		/// frmListView.DragEnter 時発生
		/// </summary>
        protected void frmListView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
			// Entering the list reuses DragOver, so the cursor shows the right effect from the
			// first moment.
			frmListView_DragOver(sender,e);
		}

		/// <summary>
		/// frmListView.DragOver 時発生
		/// </summary>
        protected void frmListView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
			// Starts from None so that every rejected case ends with no drop allowed.
			e.Effect = DragDropEffects.None;
			if ((!m_bListViewDrag)&&(!m_bTreeViewDrag)){
				if(e.Data.GetDataPresent(DataFormats.FileDrop)){
					e.Effect = DragDropEffects.Move;
					// Holding Ctrl turns Move into Copy, and the drop handler branches on these
					// two values.
					if((e.KeyState&8) != 0){	//Ctrl キー
						e.Effect = DragDropEffects.Copy;
					}
				}
			}
		}

		/// <summary>
		/// frmListView.DragDrop 時発生
		/// </summary>
        protected void frmListView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
			// Move treats the dropped files like files dropped on the window and opens them.
			if (e.Effect == DragDropEffects.Move)
			{
				m_pForm.File_Open_NewWindows((string[])e.Data.GetData(DataFormats.FileDrop, false));
			}
			else if (e.Effect == DragDropEffects.Copy)
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
				MessageBox.Show("copy");
			}
		}

		/// <summary>
		/// frmListView.ItemDrag 時発生
		/// </summary>
        protected void frmListView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
			m_DragFinalEffect = DragDropEffects.None;
			// While the driver's drag call runs, the DragOver handlers of the form and the list
			// see this flag and refuse the drop; the flag is cleared as soon as the call returns.
			m_bListViewDrag = true;		//ドラッグ中除外フラグ
			m_pForm.DoDragDrop_ListView(sender);
			m_bListViewDrag = false;	
		}

		/// <summary>
		/// frmListView.QueryContinueDrag 時発生
		/// </summary>
        protected void frmListView_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
			// Passes the form rather than the list as the source.
			m_pForm.DoDragDrop_QueryContinueDrag(this, e);
		}

		/// <summary>
		/// frmListView.GiveFeedback 時発生
		/// </summary>
        protected void frmListView_GiveFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
        {

		}

		/// <summary>
		/// frmListView.AfterLabelEdit 時発生
		/// </summary>
        protected void frmListView_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
			// Any label edit in the list is discarded, so item text only changes through the
			// driver.
			e.CancelEdit = true;
		}

		/// <summary>
		/// frmListView.ItemSelectionChanged 時発生
		/// </summary>
        protected void frmListView_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
        {
			// Gets one call per item whose state changes, with the new state, so the status bar
			// can be updated item by item.
			m_pForm.UI_Update_SelectItemStatus(e.Item,e.IsSelected);
		}

		/// <summary>
		/// frmListView_ContextMenuStrip.Opening 時発生
		/// </summary>
        protected void frmListView_ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
			// SelectedItems.Count is never negative, so this cancels the menu exactly when nothing
			// is selected.
			if( frmListView.SelectedItems.Count <= 0) {
				e.Cancel = true;
			}
		}

		/// <summary>
		/// frmListView_Menu_Select_Thaw.Click 時発生
		/// </summary>
        protected void frmListView_Menu_Select_Thaw_Click(object sender, System.EventArgs e)
        {
			frmMenu_Edit_Select_Thaw_Click(sender,e);
		}

		/// <summary>
		/// frmListView.MouseDoubleClick 時発生
		/// </summary>
        protected void frmListView_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
			m_pForm.Edit_Open_Click_EventHandler(sender,e);
		}

#endregion
#region "frmTreeView"

		/// <summary>
		/// frmTreeView_ContextMenuStrip.Opening 時発生
		/// </summary>
        protected void frmTreeView_ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
			// Opening carries no mouse position, so the cursor's screen position is converted to
			// tree coordinates to find the node under it.
			System.Drawing.Point p_cur = System.Windows.Forms.Cursor.Position;
			System.Drawing.Point p_tview = this.frmTreeView.PointToClient(p_cur);

			//クリック位置から、Nodeを取り出す。フォルダーノードに対してのみメニューを出す。
			TreeNode node = this.frmTreeView.GetNodeAt(p_tview);
			// Right-click on empty tree space: no menu.
			if( node == null ) {
				e.Cancel = true;
				return;
			}
			// Compares only the first character of the node name with "/", so a name such as
			// "/docs" opens the menu and "readme.txt" cancels it.
			if( 0 != string.CompareOrdinal(node.Name, 0, "/", 0, 1)) {
				e.Cancel = true;
				return;
			}

			// Makes the right-clicked folder the selected node, so the extract items that follow
			// act on it; setting it also raises AfterSelect, which refreshes the list.
			this.frmTreeView.SelectedNode = node;
		}

		/// <summary>
		/// frmTreeView.DragEnter 時発生
		/// </summary>
        protected void frmTreeView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
			// Entering the tree reuses DragOver, so the effect is set at once.
			frmTreeView_DragOver(sender,e);
		}

		/// <summary>
		/// frmTreeView.DragOver 時発生
		/// </summary>
        protected void frmTreeView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
			// Only the tree's own flag is checked here, so a drag that starts in the list is still
			// judged by its data below.
			if(m_bTreeViewDrag){
				e.Effect=DragDropEffects.None;
				return;
			}
			if(e.Data.GetDataPresent(DataFormats.FileDrop)){
				// File lists are offered every effect, and the drop source picks which one
				// applies.
				e.Effect = DragDropEffects.All;

			} else {
				e.Effect=DragDropEffects.None;
				return;
			}
		}

		/// <summary>
		/// frmTreeView.DragDrop 時発生
		/// </summary>
        protected void frmTreeView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
			String[] files = (String[])e.Data.GetData(DataFormats.FileDrop, false);
		}

		/// <summary>
		/// frmTreeView.ItemDrag 時発生
		/// </summary>
        protected void frmTreeView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
			m_DragFinalEffect = DragDropEffects.None;
			m_bTreeViewDrag = true;		//ドラッグ中除外フラグ
			// The dragged tree item is passed on to the driver as a TreeNode.
			m_pForm.DoDragDrop_TreeView(sender, (System.Windows.Forms.TreeNode)e.Item);
			m_bTreeViewDrag = false;
		}

		/// <summary>
		/// frmTreeView.QueryContinueDrag 時発生
		/// </summary>
        protected void frmTreeView_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
			m_pForm.DoDragDrop_QueryContinueDrag(this, e);
		}

		/// <summary>
		/// frmTreeView.AfterSelect 時発生
		/// </summary>
        protected void frmTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
			// Every change of tree selection, including the one made by the context menu, reloads
			// the list for the new folder.
			this.m_pForm.UI_Update_FolderList(e);
		}

		/// <summary>
		/// frmTreeView.AfterLabelEdit 時発生
		/// </summary>
        protected void frmTreeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
			// Edits are always rolled back, so node text never changes here, whatever
			// BeforeLabelEdit allows.
			e.CancelEdit = true;
		}

		/// <summary>
		/// frmTreeView.BeforeLabelEdit 時発生
		/// </summary>
        protected void frmTreeView_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
			// Names of one character or less, such as the root "/", cannot even enter edit mode.
			if( e.Node.Name.Length <= 1 ) {
				e.CancelEdit = true;
			}
		}

		/// <summary>
		/// frmTreeView.NodeMouseClick 時発生
		/// </summary>
		protected void frmTreeView_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
		}

		/// <summary>
		/// frmTreeView_Menu_Select_Thaw_Include_SubFolder.Click 時発生
		/// </summary>
		protected void frmTreeView_Menu_Select_Thaw_Include_SubFolder_Click(object sender, System.EventArgs e)
		{
			// True extracts the selected folder together with its subfolders.
			this.m_pForm.Edit_Extract_TreeView(true);
		}

		/// <summary>
		/// frmTreeView_Menu_Select_Thaw_Only_CurrentFolder.Click 時発生
		/// </summary>
		protected void frmTreeView_Menu_Select_Thaw_Only_CurrentFolder_Click(object sender, System.EventArgs e)
		{
			// False extracts only the files directly in the selected folder.
			this.m_pForm.Edit_Extract_TreeView(false);
		}

#endregion

		#region デザイナでコード作成された箇所
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		private void DisposeComponents() 
		{
			// Checks for null in case disposal happens before InitializeComponent has assigned the
			// container.
			if(components != null)  
			{
				components.Dispose();
			}
		}

		#region Windows フォーム デザイナ生成コード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.frmToolBar_File_Open = new System.Windows.Forms.ToolStripButton();
			this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
			this.frmStatusBar = new System.Windows.Forms.StatusStrip();
			this.frmStatus_Select = new System.Windows.Forms.ToolStripStatusLabel();
			this.frmStatus_Directory = new System.Windows.Forms.ToolStripStatusLabel();
			this.frmStatus_Archive = new System.Windows.Forms.ToolStripStatusLabel();
			this.frmStatus_ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
			this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
			this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
			this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
			this.frmMenu_File = new System.Windows.Forms.ToolStripMenuItem();
			this.frmMenu_File_New = new System.Windows.Forms.ToolStripMenuItem();
			this.frmMenu_File_Open = new System.Windows.Forms.ToolStripMenuItem();
			this.frmMenu_File_Save = new System.Windows.Forms.ToolStripMenuItem();
			this.frmMenu_File_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.frmMenu_File_Separator0 = new System.Windows.Forms.ToolStripSeparator();
			this.frmMenu_File_Exit = new System.Windows.Forms.ToolStripMenuItem();
			this.frmMenu_Edit = new System.Windows.Forms.ToolStripMenuItem();
			this.frmMenu_Edit_Arc_Thaw = new System.Windows.Forms.ToolStripMenuItem();
			this.frmMenu_Edit_Arc_Add = new System.Windows.Forms.ToolStripMenuItem();
			this.MainMenu_Edit_Separator0 = new System.Windows.Forms.ToolStripSeparator();
			this.frmMenu_Edit_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.frmMenu_Edit_Select_Thaw = new System.Windows.Forms.ToolStripMenuItem();
			this.frmMenu_Edit_Select_Open = new System.Windows.Forms.ToolStripMenuItem();
			this.frmMenu_Edit_Select_Rename = new System.Windows.Forms.ToolStripMenuItem();
			this.frmMenu_Edit_Select_Delete = new System.Windows.Forms.ToolStripMenuItem();
			this.MainMenu_Edit_Separator1 = new System.Windows.Forms.ToolStripSeparator();
			this.frmMenu_Edit_Arc_Check = new System.Windows.Forms.ToolStripMenuItem();
			this.MainMenu_Option = new System.Windows.Forms.ToolStripMenuItem();
			this.frmMenu_Option_Option = new System.Windows.Forms.ToolStripMenuItem();
			this.MainMenu_Help = new System.Windows.Forms.ToolStripMenuItem();
			this.frmMenu_Help_About = new System.Windows.Forms.ToolStripMenuItem();
			this.frmMenu = new System.Windows.Forms.MenuStrip();
			this.frmLabel_CurrentDirectory = new System.Windows.Forms.Label();
			this.frmListView = new System.Windows.Forms.ListView();
			this.Column_FileName = new System.Windows.Forms.ColumnHeader();
			this.Column_FileType = new System.Windows.Forms.ColumnHeader();
			this.Column_OrgSize = new System.Windows.Forms.ColumnHeader();
			this.Column_CmpSize = new System.Windows.Forms.ColumnHeader();
			this.Column_Ratio = new System.Windows.Forms.ColumnHeader();
			this.Column_Update = new System.Windows.Forms.ColumnHeader();
			this.Column_Directory = new System.Windows.Forms.ColumnHeader();
			this.frmListView_ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.frmListView_Menu_Select_Thaw = new System.Windows.Forms.ToolStripMenuItem();
			this.frmListView_Menu_Select_Open = new System.Windows.Forms.ToolStripMenuItem();
			this.frmListView_Menu_Select_Rename = new System.Windows.Forms.ToolStripMenuItem();
			this.frmListView_Menu_Select_Delete = new System.Windows.Forms.ToolStripMenuItem();
			this.TreeLabel = new System.Windows.Forms.Label();
			this.frmTreeView = new System.Windows.Forms.TreeView();
			this.frmTreeView_ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.frmTreeView_Menu_Select_Thaw_Include_SubFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.frmTreeView_Menu_Select_Thaw_Only_CurrentFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.frmTreeView_Menu_Select_Rename = new System.Windows.Forms.ToolStripMenuItem();
			this.frmTreeView_Menu_Select_Delete = new System.Windows.Forms.ToolStripMenuItem();
			this.frmTreeView_ImageList = new System.Windows.Forms.ImageList(this.components);
			this.MainSplitContainer = new System.Windows.Forms.SplitContainer();
			this.frmToolBar = new System.Windows.Forms.ToolStrip();
			this.frmToolBar_File_New = new System.Windows.Forms.ToolStripButton();
			this.frmToolBar_File_Save = new System.Windows.Forms.ToolStripButton();
			this.MainToolBar_Separator0 = new System.Windows.Forms.ToolStripSeparator();
			this.frmToolBar_Edit_Arc_Thaw = new System.Windows.Forms.ToolStripButton();
			this.frmToolBar_Edit_Arc_Add = new System.Windows.Forms.ToolStripButton();
			this.MainToolBar_Separator1 = new System.Windows.Forms.ToolStripSeparator();
			this.frmToolBar_Edit_Select_Thaw = new System.Windows.Forms.ToolStripButton();
			this.frmToolBar_Edit_Select_Open = new System.Windows.Forms.ToolStripSplitButton();
			this.frmToolBar_Edit_Select_Rename = new System.Windows.Forms.ToolStripButton();
			this.frmToolBar_Edit_Select_Delete = new System.Windows.Forms.ToolStripButton();
			this.MainToolBar_Separator2 = new System.Windows.Forms.ToolStripSeparator();
			this.frmToolBar_Edit_Arc_Check = new System.Windows.Forms.ToolStripButton();
			this.MainToolBar_Separator3 = new System.Windows.Forms.ToolStripSeparator();
			this.frmToolBar_Option_Option = new System.Windows.Forms.ToolStripButton();
			this.MainToolStripContainer = new System.Windows.Forms.ToolStripContainer();
			this.frmStatusBar.SuspendLayout();
			this.frmMenu.SuspendLayout();
			this.frmListView_ContextMenuStrip.SuspendLayout();
			this.frmTreeView_ContextMenuStrip.SuspendLayout();
			this.MainSplitContainer.Panel1.SuspendLayout();
			this.MainSplitContainer.Panel2.SuspendLayout();
			this.MainSplitContainer.SuspendLayout();
			this.frmToolBar.SuspendLayout();
			this.MainToolStripContainer.ContentPanel.SuspendLayout();
			this.MainToolStripContainer.TopToolStripPanel.SuspendLayout();
			this.MainToolStripContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// frmToolBar_File_Open
			// 
			this.frmToolBar_File_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.frmToolBar_File_Open.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.frmToolBar_File_Open.Name = "frmToolBar_File_Open";
			this.frmToolBar_File_Open.Size = new System.Drawing.Size(23, 22);
			this.frmToolBar_File_Open.Text = "開く";
			this.frmToolBar_File_Open.Click += new System.EventHandler(this.frmToolBar_File_Open_Click);
			// 
			// BottomToolStripPanel
			// 
			this.BottomToolStripPanel.Location = new System.Drawing.Point(0, 0);
			this.BottomToolStripPanel.Name = "BottomToolStripPanel";
			this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.BottomToolStripPanel.Size = new System.Drawing.Size(0, 0);
			// 
			// frmStatusBar
			// 
			this.frmStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.frmStatus_Select,
            this.frmStatus_Directory,
            this.frmStatus_Archive,
            this.frmStatus_ProgressBar});
			this.frmStatusBar.Location = new System.Drawing.Point(0, 431);
			this.frmStatusBar.Name = "frmStatusBar";
			this.frmStatusBar.Size = new System.Drawing.Size(792, 22);
			this.frmStatusBar.TabIndex = 2;
			this.frmStatusBar.Text = "statusStrip1";
			// 
			// frmStatus_Select
			// 
			this.frmStatus_Select.AutoSize = false;
			this.frmStatus_Select.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.frmStatus_Select.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.frmStatus_Select.Name = "frmStatus_Select";
			this.frmStatus_Select.Size = new System.Drawing.Size(112, 17);
			this.frmStatus_Select.Text = "選択ファイル情報";
			this.frmStatus_Select.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// frmStatus_Directory
			// 
			this.frmStatus_Directory.AutoSize = false;
			this.frmStatus_Directory.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.frmStatus_Directory.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.frmStatus_Directory.Name = "frmStatus_Directory";
			this.frmStatus_Directory.Size = new System.Drawing.Size(127, 17);
			this.frmStatus_Directory.Text = "選択フォルダ情報";
			this.frmStatus_Directory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// frmStatus_Archive
			// 
			this.frmStatus_Archive.AutoSize = false;
			this.frmStatus_Archive.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.frmStatus_Archive.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.frmStatus_Archive.Name = "frmStatus_Archive";
			this.frmStatus_Archive.Size = new System.Drawing.Size(127, 17);
			this.frmStatus_Archive.Text = "書庫情報";
			this.frmStatus_Archive.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// frmStatus_ProgressBar
			// 
			this.frmStatus_ProgressBar.AutoSize = false;
			this.frmStatus_ProgressBar.Maximum = 1000;
			this.frmStatus_ProgressBar.Name = "frmStatus_ProgressBar";
			this.frmStatus_ProgressBar.Size = new System.Drawing.Size(256, 16);
			// 
			// TopToolStripPanel
			// 
			this.TopToolStripPanel.Location = new System.Drawing.Point(0, 0);
			this.TopToolStripPanel.Name = "TopToolStripPanel";
			this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.TopToolStripPanel.Size = new System.Drawing.Size(0, 0);
			// 
			// RightToolStripPanel
			// 
			this.RightToolStripPanel.Location = new System.Drawing.Point(0, 0);
			this.RightToolStripPanel.Name = "RightToolStripPanel";
			this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.RightToolStripPanel.Size = new System.Drawing.Size(0, 0);
			// 
			// LeftToolStripPanel
			// 
			this.LeftToolStripPanel.Location = new System.Drawing.Point(0, 0);
			this.LeftToolStripPanel.Name = "LeftToolStripPanel";
			this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.LeftToolStripPanel.Size = new System.Drawing.Size(0, 0);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Size = new System.Drawing.Size(807, 376);
			// 
			// frmMenu_File
			// 
			this.frmMenu_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.frmMenu_File_New,
            this.frmMenu_File_Open,
            this.frmMenu_File_Save,
            this.frmMenu_File_SaveAs,
            this.frmMenu_File_Separator0,
            this.frmMenu_File_Exit});
			this.frmMenu_File.Name = "frmMenu_File";
			this.frmMenu_File.Size = new System.Drawing.Size(66, 20);
			this.frmMenu_File.Text = "ファイル(&F)";
			// 
			// frmMenu_File_New
			// 
			this.frmMenu_File_New.Name = "frmMenu_File_New";
			this.frmMenu_File_New.ShortcutKeyDisplayString = "Ctrl + N";
			this.frmMenu_File_New.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
			this.frmMenu_File_New.Size = new System.Drawing.Size(187, 22);
			this.frmMenu_File_New.Text = "新規作成(&N)";
			this.frmMenu_File_New.Click += new System.EventHandler(this.frmMenu_File_New_Click);
			// 
			// frmMenu_File_Open
			// 
			this.frmMenu_File_Open.Name = "frmMenu_File_Open";
			this.frmMenu_File_Open.ShortcutKeyDisplayString = "Ctrl + O";
			this.frmMenu_File_Open.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
			this.frmMenu_File_Open.Size = new System.Drawing.Size(187, 22);
			this.frmMenu_File_Open.Text = "開く(&O)";
			this.frmMenu_File_Open.Click += new System.EventHandler(this.frmMenu_File_Open_Click);
			// 
			// frmMenu_File_Save
			// 
			this.frmMenu_File_Save.Enabled = false;
			this.frmMenu_File_Save.Name = "frmMenu_File_Save";
			this.frmMenu_File_Save.ShortcutKeyDisplayString = "Ctrl + S";
			this.frmMenu_File_Save.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
			this.frmMenu_File_Save.Size = new System.Drawing.Size(187, 22);
			this.frmMenu_File_Save.Text = "上書き保存(&S)";
			this.frmMenu_File_Save.Visible = false;
			this.frmMenu_File_Save.Click += new System.EventHandler(this.frmMenu_File_Save_Click);
			// 
			// frmMenu_File_SaveAs
			// 
			this.frmMenu_File_SaveAs.Enabled = false;
			this.frmMenu_File_SaveAs.Name = "frmMenu_File_SaveAs";
			this.frmMenu_File_SaveAs.Size = new System.Drawing.Size(187, 22);
			this.frmMenu_File_SaveAs.Text = "名前を付けて保存(&A)";
			this.frmMenu_File_SaveAs.Visible = false;
			// 
			// frmMenu_File_Separator0
			// 
			this.frmMenu_File_Separator0.Name = "frmMenu_File_Separator0";
			this.frmMenu_File_Separator0.Size = new System.Drawing.Size(184, 6);
			// 
			// frmMenu_File_Exit
			// 
			this.frmMenu_File_Exit.Name = "frmMenu_File_Exit";
			this.frmMenu_File_Exit.ShortcutKeyDisplayString = "Alt + F4";
			this.frmMenu_File_Exit.Size = new System.Drawing.Size(187, 22);
			this.frmMenu_File_Exit.Text = "終了(&X)";
			this.frmMenu_File_Exit.Click += new System.EventHandler(this.frmMenu_File_Exit_Click);
			// 
			// frmMenu_Edit
			// 
			this.frmMenu_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.frmMenu_Edit_Arc_Thaw,
            this.frmMenu_Edit_Arc_Add,
            this.MainMenu_Edit_Separator0,
            this.frmMenu_Edit_SelectAll,
            this.toolStripSeparator1,
            this.frmMenu_Edit_Select_Thaw,
            this.frmMenu_Edit_Select_Open,
            this.frmMenu_Edit_Select_Rename,
            this.frmMenu_Edit_Select_Delete,
            this.MainMenu_Edit_Separator1,
            this.frmMenu_Edit_Arc_Check});
			this.frmMenu_Edit.Name = "frmMenu_Edit";
			this.frmMenu_Edit.Size = new System.Drawing.Size(56, 20);
			this.frmMenu_Edit.Text = "編集(&E)";
			// 
			// frmMenu_Edit_Arc_Thaw
			// 
			this.frmMenu_Edit_Arc_Thaw.Enabled = false;
			this.frmMenu_Edit_Arc_Thaw.Name = "frmMenu_Edit_Arc_Thaw";
			this.frmMenu_Edit_Arc_Thaw.Size = new System.Drawing.Size(201, 22);
			this.frmMenu_Edit_Arc_Thaw.Text = "書庫を解凍(&K)";
			this.frmMenu_Edit_Arc_Thaw.Click += new System.EventHandler(this.frmMenu_Edit_Arc_Thaw_Click);
			// 
			// frmMenu_Edit_Arc_Add
			// 
			this.frmMenu_Edit_Arc_Add.Enabled = false;
			this.frmMenu_Edit_Arc_Add.Name = "frmMenu_Edit_Arc_Add";
			this.frmMenu_Edit_Arc_Add.Size = new System.Drawing.Size(201, 22);
			this.frmMenu_Edit_Arc_Add.Text = "書庫にファイルを追加(&A)";
			this.frmMenu_Edit_Arc_Add.Visible = false;
			// 
			// MainMenu_Edit_Separator0
			// 
			this.MainMenu_Edit_Separator0.Name = "MainMenu_Edit_Separator0";
			this.MainMenu_Edit_Separator0.Size = new System.Drawing.Size(198, 6);
			// 
			// frmMenu_Edit_SelectAll
			// 
			this.frmMenu_Edit_SelectAll.Enabled = false;
			this.frmMenu_Edit_SelectAll.Name = "frmMenu_Edit_SelectAll";
			this.frmMenu_Edit_SelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
			this.frmMenu_Edit_SelectAll.Size = new System.Drawing.Size(201, 22);
			this.frmMenu_Edit_SelectAll.Text = "全て選択(&S)";
			this.frmMenu_Edit_SelectAll.Click += new System.EventHandler(this.frmMenu_Edit_SelectAll_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(198, 6);
			// 
			// frmMenu_Edit_Select_Thaw
			// 
			this.frmMenu_Edit_Select_Thaw.Enabled = false;
			this.frmMenu_Edit_Select_Thaw.Name = "frmMenu_Edit_Select_Thaw";
			this.frmMenu_Edit_Select_Thaw.Size = new System.Drawing.Size(201, 22);
			this.frmMenu_Edit_Select_Thaw.Text = "選択ファイルを解凍(&T)";
			this.frmMenu_Edit_Select_Thaw.Click += new System.EventHandler(this.frmMenu_Edit_Select_Thaw_Click);
			// 
			// frmMenu_Edit_Select_Open
			// 
			this.frmMenu_Edit_Select_Open.Enabled = false;
			this.frmMenu_Edit_Select_Open.Name = "frmMenu_Edit_Select_Open";
			this.frmMenu_Edit_Select_Open.Size = new System.Drawing.Size(201, 22);
			this.frmMenu_Edit_Select_Open.Text = "選択ファイルを開く(&O)";
			// 
			// frmMenu_Edit_Select_Rename
			// 
			this.frmMenu_Edit_Select_Rename.Enabled = false;
			this.frmMenu_Edit_Select_Rename.Name = "frmMenu_Edit_Select_Rename";
			this.frmMenu_Edit_Select_Rename.Size = new System.Drawing.Size(201, 22);
			this.frmMenu_Edit_Select_Rename.Text = "選択ファイルを名前変更(&R)";
			this.frmMenu_Edit_Select_Rename.Visible = false;
			// 
			// frmMenu_Edit_Select_Delete
			// 
			this.frmMenu_Edit_Select_Delete.Enabled = false;
			this.frmMenu_Edit_Select_Delete.Name = "frmMenu_Edit_Select_Delete";
			this.frmMenu_Edit_Select_Delete.Size = new System.Drawing.Size(201, 22);
			this.frmMenu_Edit_Select_Delete.Text = "選択ファイルを削除(&D)";
			this.frmMenu_Edit_Select_Delete.Visible = false;
			// 
			// MainMenu_Edit_Separator1
			// 
			this.MainMenu_Edit_Separator1.Name = "MainMenu_Edit_Separator1";
			this.MainMenu_Edit_Separator1.Size = new System.Drawing.Size(198, 6);
			// 
			// frmMenu_Edit_Arc_Check
			// 
			this.frmMenu_Edit_Arc_Check.Enabled = false;
			this.frmMenu_Edit_Arc_Check.Name = "frmMenu_Edit_Arc_Check";
			this.frmMenu_Edit_Arc_Check.Size = new System.Drawing.Size(201, 22);
			this.frmMenu_Edit_Arc_Check.Text = "書庫を検査(&C)";
			// 
			// MainMenu_Option
			// 
			this.MainMenu_Option.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.frmMenu_Option_Option});
			this.MainMenu_Option.Name = "MainMenu_Option";
			this.MainMenu_Option.Size = new System.Drawing.Size(57, 20);
			this.MainMenu_Option.Text = "設定(&O)";
			// 
			// frmMenu_Option_Option
			// 
			this.frmMenu_Option_Option.Name = "frmMenu_Option_Option";
			this.frmMenu_Option_Option.Size = new System.Drawing.Size(153, 22);
			this.frmMenu_Option_Option.Text = "オプション設定(&O)";
			this.frmMenu_Option_Option.Click += new System.EventHandler(this.frmMenu_Option_Option_Click);
			// 
			// MainMenu_Help
			// 
			this.MainMenu_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.frmMenu_Help_About});
			this.MainMenu_Help.Name = "MainMenu_Help";
			this.MainMenu_Help.Size = new System.Drawing.Size(62, 20);
			this.MainMenu_Help.Text = "ヘルプ(&H)";
			// 
			// frmMenu_Help_About
			// 
			this.frmMenu_Help_About.Name = "frmMenu_Help_About";
			this.frmMenu_Help_About.Size = new System.Drawing.Size(155, 22);
			this.frmMenu_Help_About.Text = "バージョン情報(&A)";
			this.frmMenu_Help_About.Click += new System.EventHandler(this.frmMenu_Help_About_Click);
			// 
			// frmMenu
			// 
			this.frmMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.frmMenu_File,
            this.frmMenu_Edit,
            this.MainMenu_Option,
            this.MainMenu_Help});
			this.frmMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.frmMenu.Location = new System.Drawing.Point(0, 0);
			this.frmMenu.Name = "frmMenu";
			this.frmMenu.Size = new System.Drawing.Size(792, 24);
			this.frmMenu.TabIndex = 0;
			this.frmMenu.Text = "MainMenu";
			// 
			// frmLabel_CurrentDirectory
			// 
			this.frmLabel_CurrentDirectory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.frmLabel_CurrentDirectory.Dock = System.Windows.Forms.DockStyle.Top;
			this.frmLabel_CurrentDirectory.Location = new System.Drawing.Point(0, 0);
			this.frmLabel_CurrentDirectory.Name = "frmLabel_CurrentDirectory";
			this.frmLabel_CurrentDirectory.Size = new System.Drawing.Size(609, 14);
			this.frmLabel_CurrentDirectory.TabIndex = 0;
			this.frmLabel_CurrentDirectory.Text = "選択フォルダ";
			// 
			// frmListView
			// 
			this.frmListView.AllowDrop = true;
			this.frmListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Column_FileName,
            this.Column_FileType,
            this.Column_OrgSize,
            this.Column_CmpSize,
            this.Column_Ratio,
            this.Column_Update,
            this.Column_Directory});
			this.frmListView.ContextMenuStrip = this.frmListView_ContextMenuStrip;
			this.frmListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frmListView.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.frmListView.FullRowSelect = true;
			this.frmListView.GridLines = true;
			this.frmListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.frmListView.HideSelection = false;
			this.frmListView.LabelWrap = false;
			this.frmListView.Location = new System.Drawing.Point(0, 14);
			this.frmListView.Name = "frmListView";
			this.frmListView.ShowItemToolTips = true;
			this.frmListView.Size = new System.Drawing.Size(609, 368);
			this.frmListView.TabIndex = 0;
			this.frmListView.UseCompatibleStateImageBehavior = false;
			this.frmListView.View = System.Windows.Forms.View.Details;
			this.frmListView.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.frmListView_QueryContinueDrag);
			this.frmListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.frmListView_MouseDoubleClick);
			this.frmListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmListView_DragEnter);
			this.frmListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmListView_DragDrop);
			this.frmListView.DragOver += new System.Windows.Forms.DragEventHandler(this.frmListView_DragOver);
			this.frmListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.frmListView_ItemSelectionChanged);
			this.frmListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.frmListView_AfterLabelEdit);
			this.frmListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.frmListView_ItemDrag);
			// 
			// Column_FileName
			// 
			this.Column_FileName.Text = "ファイル名";
			this.Column_FileName.Width = 256;
			// 
			// Column_FileType
			// 
			this.Column_FileType.Text = "ファイルの種類";
			this.Column_FileType.Width = 127;
			// 
			// Column_OrgSize
			// 
			this.Column_OrgSize.Text = "サイズ";
			this.Column_OrgSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Column_OrgSize.Width = 64;
			// 
			// Column_CmpSize
			// 
			this.Column_CmpSize.Text = "圧縮サイズ";
			this.Column_CmpSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Column_CmpSize.Width = 64;
			// 
			// Column_Ratio
			// 
			this.Column_Ratio.Text = "圧縮率";
			this.Column_Ratio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Column_Ratio.Width = 48;
			// 
			// Column_Update
			// 
			this.Column_Update.Text = "更新日時";
			this.Column_Update.Width = 128;
			// 
			// Column_Directory
			// 
			this.Column_Directory.Text = "フォルダ";
			this.Column_Directory.Width = 128;
			// 
			// frmListView_ContextMenuStrip
			// 
			this.frmListView_ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.frmListView_Menu_Select_Thaw,
            this.frmListView_Menu_Select_Open,
            this.frmListView_Menu_Select_Rename,
            this.frmListView_Menu_Select_Delete});
			this.frmListView_ContextMenuStrip.Name = "frmListView_ContextMenuStrip";
			this.frmListView_ContextMenuStrip.Size = new System.Drawing.Size(135, 92);
			this.frmListView_ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.frmListView_ContextMenuStrip_Opening);
			// 
			// frmListView_Menu_Select_Thaw
			// 
			this.frmListView_Menu_Select_Thaw.Enabled = false;
			this.frmListView_Menu_Select_Thaw.Name = "frmListView_Menu_Select_Thaw";
			this.frmListView_Menu_Select_Thaw.Size = new System.Drawing.Size(134, 22);
			this.frmListView_Menu_Select_Thaw.Text = "解凍(&T)";
			this.frmListView_Menu_Select_Thaw.Click += new System.EventHandler(this.frmListView_Menu_Select_Thaw_Click);
			// 
			// frmListView_Menu_Select_Open
			// 
			this.frmListView_Menu_Select_Open.Enabled = false;
			this.frmListView_Menu_Select_Open.Name = "frmListView_Menu_Select_Open";
			this.frmListView_Menu_Select_Open.Size = new System.Drawing.Size(134, 22);
			this.frmListView_Menu_Select_Open.Text = "開く(&O)";
			// 
			// frmListView_Menu_Select_Rename
			// 
			this.frmListView_Menu_Select_Rename.Enabled = false;
			this.frmListView_Menu_Select_Rename.Name = "frmListView_Menu_Select_Rename";
			this.frmListView_Menu_Select_Rename.Size = new System.Drawing.Size(134, 22);
			this.frmListView_Menu_Select_Rename.Text = "名前変更(&R)";
			this.frmListView_Menu_Select_Rename.Visible = false;
			// 
			// frmListView_Menu_Select_Delete
			// 
			this.frmListView_Menu_Select_Delete.Enabled = false;
			this.frmListView_Menu_Select_Delete.Name = "frmListView_Menu_Select_Delete";
			this.frmListView_Menu_Select_Delete.Size = new System.Drawing.Size(134, 22);
			this.frmListView_Menu_Select_Delete.Text = "削除(&D)";
			this.frmListView_Menu_Select_Delete.Visible = false;
			// 
			// TreeLabel
			// 
			this.TreeLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.TreeLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TreeLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.TreeLabel.Location = new System.Drawing.Point(0, 0);
			this.TreeLabel.Name = "TreeLabel";
			this.TreeLabel.Size = new System.Drawing.Size(179, 14);
			this.TreeLabel.TabIndex = 0;
			this.TreeLabel.Tag = "";
			this.TreeLabel.Text = "フォルダ一覧";
			// 
			// frmTreeView
			// 
			this.frmTreeView.ContextMenuStrip = this.frmTreeView_ContextMenuStrip;
			this.frmTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frmTreeView.HideSelection = false;
			this.frmTreeView.ImageIndex = 0;
			this.frmTreeView.ImageList = this.frmTreeView_ImageList;
			this.frmTreeView.Location = new System.Drawing.Point(0, 14);
			this.frmTreeView.Name = "frmTreeView";
			this.frmTreeView.SelectedImageIndex = 0;
			this.frmTreeView.ShowNodeToolTips = true;
			this.frmTreeView.Size = new System.Drawing.Size(179, 368);
			this.frmTreeView.TabIndex = 1;
			this.frmTreeView.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.frmTreeView_QueryContinueDrag);
			this.frmTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmTreeView_DragDrop);
			this.frmTreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.frmTreeView_DragOver);
			this.frmTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.frmTreeView_AfterLabelEdit);
			this.frmTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.frmTreeView_AfterSelect);
			this.frmTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmTreeView_DragEnter);
			this.frmTreeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.frmTreeView_BeforeLabelEdit);
			this.frmTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.frmTreeView_ItemDrag);
			// 
			// frmTreeView_ContextMenuStrip
			// 
			this.frmTreeView_ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.frmTreeView_Menu_Select_Thaw_Include_SubFolder,
            this.frmTreeView_Menu_Select_Thaw_Only_CurrentFolder,
            this.frmTreeView_Menu_Select_Rename,
            this.frmTreeView_Menu_Select_Delete});
			this.frmTreeView_ContextMenuStrip.Name = "frmListView_ContextMenuStrip";
			this.frmTreeView_ContextMenuStrip.Size = new System.Drawing.Size(194, 92);
			this.frmTreeView_ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.frmTreeView_ContextMenuStrip_Opening);
			// 
			// frmTreeView_Menu_Select_Thaw_Include_SubFolder
			// 
			this.frmTreeView_Menu_Select_Thaw_Include_SubFolder.Enabled = false;
			this.frmTreeView_Menu_Select_Thaw_Include_SubFolder.Name = "frmTreeView_Menu_Select_Thaw_Include_SubFolder";
			this.frmTreeView_Menu_Select_Thaw_Include_SubFolder.Size = new System.Drawing.Size(193, 22);
			this.frmTreeView_Menu_Select_Thaw_Include_SubFolder.Text = "解凍(サブフォルダ含む)(&T)";
			this.frmTreeView_Menu_Select_Thaw_Include_SubFolder.Click += new System.EventHandler(this.frmTreeView_Menu_Select_Thaw_Include_SubFolder_Click);
			// 
			// frmTreeView_Menu_Select_Thaw_Only_CurrentFolder
			// 
			this.frmTreeView_Menu_Select_Thaw_Only_CurrentFolder.Enabled = false;
			this.frmTreeView_Menu_Select_Thaw_Only_CurrentFolder.Name = "frmTreeView_Menu_Select_Thaw_Only_CurrentFolder";
			this.frmTreeView_Menu_Select_Thaw_Only_CurrentFolder.Size = new System.Drawing.Size(193, 22);
			this.frmTreeView_Menu_Select_Thaw_Only_CurrentFolder.Text = "解凍(このフォルダのみ)(&F)";
			this.frmTreeView_Menu_Select_Thaw_Only_CurrentFolder.Click += new System.EventHandler(this.frmTreeView_Menu_Select_Thaw_Only_CurrentFolder_Click);
			// 
			// frmTreeView_Menu_Select_Rename
			// 
			this.frmTreeView_Menu_Select_Rename.Enabled = false;
			this.frmTreeView_Menu_Select_Rename.Name = "frmTreeView_Menu_Select_Rename";
			this.frmTreeView_Menu_Select_Rename.Size = new System.Drawing.Size(193, 22);
			this.frmTreeView_Menu_Select_Rename.Text = "名前変更(&R)";
			this.frmTreeView_Menu_Select_Rename.Visible = false;
			// 
			// frmTreeView_Menu_Select_Delete
			// 
			this.frmTreeView_Menu_Select_Delete.Enabled = false;
			this.frmTreeView_Menu_Select_Delete.Name = "frmTreeView_Menu_Select_Delete";
			this.frmTreeView_Menu_Select_Delete.Size = new System.Drawing.Size(193, 22);
			this.frmTreeView_Menu_Select_Delete.Text = "削除(&D)";
			this.frmTreeView_Menu_Select_Delete.Visible = false;
			// 
			// frmTreeView_ImageList
			// 
			this.frmTreeView_ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.frmTreeView_ImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.frmTreeView_ImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// MainSplitContainer
			// 
			this.MainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.MainSplitContainer.Name = "MainSplitContainer";
			// 
			// MainSplitContainer.Panel1
			// 
			this.MainSplitContainer.Panel1.Controls.Add(this.frmTreeView);
			this.MainSplitContainer.Panel1.Controls.Add(this.TreeLabel);
			// 
			// MainSplitContainer.Panel2
			// 
			this.MainSplitContainer.Panel2.Controls.Add(this.frmListView);
			this.MainSplitContainer.Panel2.Controls.Add(this.frmLabel_CurrentDirectory);
			this.MainSplitContainer.Size = new System.Drawing.Size(792, 382);
			this.MainSplitContainer.SplitterDistance = 179;
			this.MainSplitContainer.TabIndex = 1;
			// 
			// frmToolBar
			// 
			this.frmToolBar.Dock = System.Windows.Forms.DockStyle.None;
			this.frmToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.frmToolBar_File_New,
            this.frmToolBar_File_Open,
            this.frmToolBar_File_Save,
            this.MainToolBar_Separator0,
            this.frmToolBar_Edit_Arc_Thaw,
            this.frmToolBar_Edit_Arc_Add,
            this.MainToolBar_Separator1,
            this.frmToolBar_Edit_Select_Thaw,
            this.frmToolBar_Edit_Select_Open,
            this.frmToolBar_Edit_Select_Rename,
            this.frmToolBar_Edit_Select_Delete,
            this.MainToolBar_Separator2,
            this.frmToolBar_Edit_Arc_Check,
            this.MainToolBar_Separator3,
            this.frmToolBar_Option_Option});
			this.frmToolBar.Location = new System.Drawing.Point(0, 0);
			this.frmToolBar.Name = "frmToolBar";
			this.frmToolBar.Size = new System.Drawing.Size(792, 25);
			this.frmToolBar.Stretch = true;
			this.frmToolBar.TabIndex = 0;
			this.frmToolBar.Text = "MainToolBar";
			// 
			// frmToolBar_File_New
			// 
			this.frmToolBar_File_New.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.frmToolBar_File_New.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.frmToolBar_File_New.Name = "frmToolBar_File_New";
			this.frmToolBar_File_New.Size = new System.Drawing.Size(23, 22);
			this.frmToolBar_File_New.Text = "新規作成";
			this.frmToolBar_File_New.Click += new System.EventHandler(this.frmToolBar_File_New_Click);
			// 
			// frmToolBar_File_Save
			// 
			this.frmToolBar_File_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.frmToolBar_File_Save.Enabled = false;
			this.frmToolBar_File_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.frmToolBar_File_Save.Name = "frmToolBar_File_Save";
			this.frmToolBar_File_Save.Size = new System.Drawing.Size(23, 22);
			this.frmToolBar_File_Save.Text = "上書き保存";
			this.frmToolBar_File_Save.Visible = false;
			this.frmToolBar_File_Save.Click += new System.EventHandler(this.frmToolBar_File_Save_Click);
			// 
			// MainToolBar_Separator0
			// 
			this.MainToolBar_Separator0.Name = "MainToolBar_Separator0";
			this.MainToolBar_Separator0.Size = new System.Drawing.Size(6, 25);
			// 
			// frmToolBar_Edit_Arc_Thaw
			// 
			this.frmToolBar_Edit_Arc_Thaw.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.frmToolBar_Edit_Arc_Thaw.Enabled = false;
			this.frmToolBar_Edit_Arc_Thaw.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.frmToolBar_Edit_Arc_Thaw.Name = "frmToolBar_Edit_Arc_Thaw";
			this.frmToolBar_Edit_Arc_Thaw.Size = new System.Drawing.Size(23, 22);
			this.frmToolBar_Edit_Arc_Thaw.Text = "書庫を解凍";
			this.frmToolBar_Edit_Arc_Thaw.Click += new System.EventHandler(this.frmToolBar_Edit_Arc_Thaw_Click);
			// 
			// frmToolBar_Edit_Arc_Add
			// 
			this.frmToolBar_Edit_Arc_Add.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.frmToolBar_Edit_Arc_Add.Enabled = false;
			this.frmToolBar_Edit_Arc_Add.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.frmToolBar_Edit_Arc_Add.Name = "frmToolBar_Edit_Arc_Add";
			this.frmToolBar_Edit_Arc_Add.Size = new System.Drawing.Size(23, 22);
			this.frmToolBar_Edit_Arc_Add.Text = "書庫にファイルを追加";
			this.frmToolBar_Edit_Arc_Add.Visible = false;
			// 
			// MainToolBar_Separator1
			// 
			this.MainToolBar_Separator1.Name = "MainToolBar_Separator1";
			this.MainToolBar_Separator1.Size = new System.Drawing.Size(6, 25);
			// 
			// frmToolBar_Edit_Select_Thaw
			// 
			this.frmToolBar_Edit_Select_Thaw.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.frmToolBar_Edit_Select_Thaw.Enabled = false;
			this.frmToolBar_Edit_Select_Thaw.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.frmToolBar_Edit_Select_Thaw.Name = "frmToolBar_Edit_Select_Thaw";
			this.frmToolBar_Edit_Select_Thaw.Size = new System.Drawing.Size(23, 22);
			this.frmToolBar_Edit_Select_Thaw.Text = "選択ファイルを解凍";
			this.frmToolBar_Edit_Select_Thaw.Click += new System.EventHandler(this.frmToolBar_Edit_Select_Thaw_Click);
			// 
			// frmToolBar_Edit_Select_Open
			// 
			this.frmToolBar_Edit_Select_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.frmToolBar_Edit_Select_Open.Enabled = false;
			this.frmToolBar_Edit_Select_Open.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.frmToolBar_Edit_Select_Open.Name = "frmToolBar_Edit_Select_Open";
			this.frmToolBar_Edit_Select_Open.Size = new System.Drawing.Size(16, 22);
			this.frmToolBar_Edit_Select_Open.Text = "選択ファイルを開く";
			this.frmToolBar_Edit_Select_Open.ButtonClick += new System.EventHandler(this.frmToolBar_Edit_Select_Open_ButtonClick);
			// 
			// frmToolBar_Edit_Select_Rename
			// 
			this.frmToolBar_Edit_Select_Rename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.frmToolBar_Edit_Select_Rename.Enabled = false;
			this.frmToolBar_Edit_Select_Rename.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.frmToolBar_Edit_Select_Rename.Name = "frmToolBar_Edit_Select_Rename";
			this.frmToolBar_Edit_Select_Rename.Size = new System.Drawing.Size(23, 22);
			this.frmToolBar_Edit_Select_Rename.Text = "選択ファイルを名前変更";
			this.frmToolBar_Edit_Select_Rename.Visible = false;
			// 
			// frmToolBar_Edit_Select_Delete
			// 
			this.frmToolBar_Edit_Select_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.frmToolBar_Edit_Select_Delete.Enabled = false;
			this.frmToolBar_Edit_Select_Delete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.frmToolBar_Edit_Select_Delete.Name = "frmToolBar_Edit_Select_Delete";
			this.frmToolBar_Edit_Select_Delete.Size = new System.Drawing.Size(23, 22);
			this.frmToolBar_Edit_Select_Delete.Text = "選択ファイルを削除";
			this.frmToolBar_Edit_Select_Delete.Visible = false;
			// 
			// MainToolBar_Separator2
			// 
			this.MainToolBar_Separator2.Name = "MainToolBar_Separator2";
			this.MainToolBar_Separator2.Size = new System.Drawing.Size(6, 25);
			// 
			// frmToolBar_Edit_Arc_Check
			// 
			this.frmToolBar_Edit_Arc_Check.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.frmToolBar_Edit_Arc_Check.Enabled = false;
			this.frmToolBar_Edit_Arc_Check.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.frmToolBar_Edit_Arc_Check.Name = "frmToolBar_Edit_Arc_Check";
			this.frmToolBar_Edit_Arc_Check.Size = new System.Drawing.Size(23, 22);
			this.frmToolBar_Edit_Arc_Check.Text = "書庫を検査";
			// 
			// MainToolBar_Separator3
			// 
			this.MainToolBar_Separator3.Name = "MainToolBar_Separator3";
			this.MainToolBar_Separator3.Size = new System.Drawing.Size(6, 25);
			// 
			// frmToolBar_Option_Option
			// 
			this.frmToolBar_Option_Option.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.frmToolBar_Option_Option.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.frmToolBar_Option_Option.Name = "frmToolBar_Option_Option";
			this.frmToolBar_Option_Option.Size = new System.Drawing.Size(23, 22);
			this.frmToolBar_Option_Option.Text = "設定";
			this.frmToolBar_Option_Option.Click += new System.EventHandler(this.frmToolBar_Option_Option_Click);
			// 
			// MainToolStripContainer
			// 
			// 
			// MainToolStripContainer.ContentPanel
			// 
			this.MainToolStripContainer.ContentPanel.AutoScroll = true;
			this.MainToolStripContainer.ContentPanel.Controls.Add(this.MainSplitContainer);
			this.MainToolStripContainer.ContentPanel.Size = new System.Drawing.Size(792, 382);
			this.MainToolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainToolStripContainer.Location = new System.Drawing.Point(0, 24);
			this.MainToolStripContainer.Name = "MainToolStripContainer";
			this.MainToolStripContainer.Size = new System.Drawing.Size(792, 407);
			this.MainToolStripContainer.TabIndex = 1;
			this.MainToolStripContainer.Text = "toolStripContainer1";
			// 
			// MainToolStripContainer.TopToolStripPanel
			// 
			this.MainToolStripContainer.TopToolStripPanel.Controls.Add(this.frmToolBar);
			// 
			// Form_FilerMain
			// 
			this.AllowDrop = true;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(792, 453);
			this.Controls.Add(this.MainToolStripContainer);
			this.Controls.Add(this.frmMenu);
			this.Controls.Add(this.frmStatusBar);
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.MainMenuStrip = this.frmMenu;
			this.Name = "Form_FilerMain";
			this.Text = "アプリケーション名";
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmMain_DragDrop);
			this.SizeChanged += new System.EventHandler(this.frmMain_SizeChanged);
			this.Closed += new System.EventHandler(this.frmMain_Closed);
			this.Shown += new System.EventHandler(this.frmMain_Shown);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.frmMain_DragOver);
			this.Load += new System.EventHandler(this.Form_FilerMain_Load);
			this.frmStatusBar.ResumeLayout(false);
			this.frmStatusBar.PerformLayout();
			this.frmMenu.ResumeLayout(false);
			this.frmMenu.PerformLayout();
			this.frmListView_ContextMenuStrip.ResumeLayout(false);
			this.frmTreeView_ContextMenuStrip.ResumeLayout(false);
			this.MainSplitContainer.Panel1.ResumeLayout(false);
			this.MainSplitContainer.Panel2.ResumeLayout(false);
			this.MainSplitContainer.ResumeLayout(false);
			this.frmToolBar.ResumeLayout(false);
			this.frmToolBar.PerformLayout();
			this.MainToolStripContainer.ContentPanel.ResumeLayout(false);
			this.MainToolStripContainer.TopToolStripPanel.ResumeLayout(false);
			this.MainToolStripContainer.TopToolStripPanel.PerformLayout();
			this.MainToolStripContainer.ResumeLayout(false);
			this.MainToolStripContainer.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose releases the component container; finalizer-driven disposal
			// skips it and goes straight to the base class.
			if( disposing )
			{
				// The finally makes sure the base class still disposes the child controls and the
				// window handle even if releasing the container throws.
				try
				{
					this.DisposeComponents();
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
			else
			{
				// When not disposing, managed objects are left alone and only the base class
				// cleanup runs.
				base.Dispose( disposing );
			}
		}
		#endregion

	}
}
