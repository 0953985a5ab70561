/*
 * Three fixed-dialog forms, each 456x292 with one group box filling the client area, lay out
 * settings pages whose controls are all built in InitializeComponent. The general page has option
 * checkboxes and a temp-folder group, where a checkbox enables the path box and a button fills it
 * from a folder dialog. The view page holds window size and position checkboxes. The open page
 * shows only a label. Each page disposes its component container before base disposal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace arcfiler
{
	public class Form_Config_Page_General : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox frmGeneral;
		/// <summary>
		/// This box, the list-view row box and the window-position box are created with Visible
		/// false, so only the other two options show on this page.
		/// </summary>
		private System.Windows.Forms.CheckBox frmRestoreWindowSize;
		private System.Windows.Forms.CheckBox frmListViewRowsPluralColor;
		private System.Windows.Forms.CheckBox frmRestoreWindowPosition;
		private System.Windows.Forms.CheckBox frmExpandTreeNode;
		private System.Windows.Forms.CheckBox frmFirstFolderOfAllFiles;
		private System.Windows.Forms.GroupBox frmTempDirectory;
		private System.Windows.Forms.CheckBox frmUseUserTempDirectory;
		private System.Windows.Forms.TextBox frmUserTempDirectory;
		private System.Windows.Forms.Button frmSee;
		private System.ComponentModel.Container components;

		public Form_Config_Page_General()
		{
			InitializeComponent();
		}
		private void m_OnDispose()
		{
			if(components != null)	components.Dispose();
		}

		private void frmUseUserTempDirectory_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs on each check change, so the path text box is editable only while a custom temp
			// folder is chosen.
			frmUserTempDirectory.Enabled = frmUseUserTempDirectory.Checked;
		}

		private void frmSee_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog l_Dlg = new FolderBrowserDialog();
			l_Dlg.Description = "一時フォルダを指定してください。";
			l_Dlg.RootFolder = Environment.SpecialFolder.Desktop;
			l_Dlg.ShowNewFolderButton = true;
			l_Dlg.SelectedPath = frmUserTempDirectory.Text;
			// A backslash is appended, so picking C:\Temp yields C:\Temp\; cancelling leaves the
			// text as it was.
			if(l_Dlg.ShowDialog(this) == DialogResult.OK) frmUserTempDirectory.Text = l_Dlg.SelectedPath + '\\';
		}
		private void InitializeComponent()
		{
			this.frmGeneral = new System.Windows.Forms.GroupBox();
			this.frmTempDirectory = new System.Windows.Forms.GroupBox();
			this.frmUseUserTempDirectory = new System.Windows.Forms.CheckBox();
			this.frmUserTempDirectory = new System.Windows.Forms.TextBox();
			this.frmSee = new System.Windows.Forms.Button();
			this.frmRestoreWindowSize = new System.Windows.Forms.CheckBox();
			this.frmListViewRowsPluralColor = new System.Windows.Forms.CheckBox();
			this.frmRestoreWindowPosition = new System.Windows.Forms.CheckBox();
			this.frmExpandTreeNode = new System.Windows.Forms.CheckBox();
			this.frmFirstFolderOfAllFiles = new System.Windows.Forms.CheckBox();
			this.frmGeneral.SuspendLayout();
			this.frmTempDirectory.SuspendLayout();
			this.SuspendLayout();
			// 
			// frmGeneral
			// 
			this.frmGeneral.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.frmTempDirectory,
																					 this.frmRestoreWindowSize,
																					 this.frmListViewRowsPluralColor,
																					 this.frmRestoreWindowPosition,
																					 this.frmExpandTreeNode,
																					 this.frmFirstFolderOfAllFiles});
			this.frmGeneral.Location = new System.Drawing.Point(0, 0);
			this.frmGeneral.Name = "frmGeneral";
			this.frmGeneral.Size = new System.Drawing.Size(456, 292);
			this.frmGeneral.TabIndex = 0;
			this.frmGeneral.TabStop = false;
			this.frmGeneral.Text = "基本";
			// 
			// frmTempDirectory
			// 
			this.frmTempDirectory.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.frmUseUserTempDirectory,
																						   this.frmUserTempDirectory,
																						   this.frmSee});
			this.frmTempDirectory.Location = new System.Drawing.Point(12, 208);
			this.frmTempDirectory.Name = "frmTempDirectory";
			this.frmTempDirectory.Size = new System.Drawing.Size(432, 72);
			this.frmTempDirectory.TabIndex = 6;
			this.frmTempDirectory.TabStop = false;
			this.frmTempDirectory.Text = "一時フォルダ(&T)";
			// 
			// frmUseUserTempDirectory
			// 
			this.frmUseUserTempDirectory.AutoSize = true;
			this.frmUseUserTempDirectory.Location = new System.Drawing.Point(11, 18);
			this.frmUseUserTempDirectory.Name = "frmUseUserTempDirectory";
			this.frmUseUserTempDirectory.Size = new System.Drawing.Size(229, 16);
			this.frmUseUserTempDirectory.TabIndex = 0;
			this.frmUseUserTempDirectory.Text = "一時フォルダに任意のフォルダを指定する(&U)";
			this.frmUseUserTempDirectory.UseVisualStyleBackColor = true;
			this.frmUseUserTempDirectory.CheckedChanged += new System.EventHandler(this.frmUseUserTempDirectory_CheckedChanged);
			// 
			// frmUserTempDirectory
			// 
			this.frmUserTempDirectory.Location = new System.Drawing.Point(11, 40);
			this.frmUserTempDirectory.Name = "frmUserTempDirectory";
			this.frmUserTempDirectory.Size = new System.Drawing.Size(350, 19);
			this.frmUserTempDirectory.TabIndex = 1;
			// 
			// frmSee
			// 
			this.frmSee.Location = new System.Drawing.Point(367, 40);
			this.frmSee.Name = "frmSee";
			this.frmSee.Size = new System.Drawing.Size(53, 19);
			this.frmSee.TabIndex = 2;
			this.frmSee.Text = "参照(&C)";
			this.frmSee.UseVisualStyleBackColor = true;
			this.frmSee.Click += new System.EventHandler(this.frmSee_Click);
			// 
			// frmRestoreWindowSize
			// 
			this.frmRestoreWindowSize.AutoSize = true;
			this.frmRestoreWindowSize.Location = new System.Drawing.Point(12, 106);
			this.frmRestoreWindowSize.Name = "frmRestoreWindowSize";
			this.frmRestoreWindowSize.Size = new System.Drawing.Size(173, 16);
			this.frmRestoreWindowSize.TabIndex = 4;
			this.frmRestoreWindowSize.Text = "ウィンドウのサイズを保存する(&S)";
			this.frmRestoreWindowSize.UseVisualStyleBackColor = true;
			this.frmRestoreWindowSize.Visible = false;
			// 
			// frmListViewRowsPluralColor
			// 
			this.frmListViewRowsPluralColor.AutoSize = true;
			this.frmListViewRowsPluralColor.Location = new System.Drawing.Point(12, 62);
			this.frmListViewRowsPluralColor.Name = "frmListViewRowsPluralColor";
			this.frmListViewRowsPluralColor.Size = new System.Drawing.Size(178, 16);
			this.frmListViewRowsPluralColor.TabIndex = 2;
			this.frmListViewRowsPluralColor.Text = "リストビューの行を見やすくする(&C)";
			this.frmListViewRowsPluralColor.UseVisualStyleBackColor = true;
			this.frmListViewRowsPluralColor.Visible = false;
			// 
			// frmRestoreWindowPosition
			// 
			this.frmRestoreWindowPosition.AutoSize = true;
			this.frmRestoreWindowPosition.Location = new System.Drawing.Point(12, 84);
			this.frmRestoreWindowPosition.Name = "frmRestoreWindowPosition";
			this.frmRestoreWindowPosition.Size = new System.Drawing.Size(168, 16);
			this.frmRestoreWindowPosition.TabIndex = 3;
			this.frmRestoreWindowPosition.Text = "ウィンドウの位置を保存する(&P)";
			this.frmRestoreWindowPosition.UseVisualStyleBackColor = true;
			this.frmRestoreWindowPosition.Visible = false;
			// 
			// frmExpandTreeNode
			// 
			this.frmExpandTreeNode.AutoSize = true;
			this.frmExpandTreeNode.Location = new System.Drawing.Point(12, 40);
			this.frmExpandTreeNode.Name = "frmExpandTreeNode";
			this.frmExpandTreeNode.Size = new System.Drawing.Size(280, 16);
			this.frmExpandTreeNode.TabIndex = 1;
			this.frmExpandTreeNode.Text = "書庫ファイルを開いたとき、全てのフォルダを展開する(&X)";
			this.frmExpandTreeNode.UseVisualStyleBackColor = true;
			// 
			// frmFirstFolderOfAllFiles
			// 
			this.frmFirstFolderOfAllFiles.AutoSize = true;
			this.frmFirstFolderOfAllFiles.Location = new System.Drawing.Point(12, 18);
			this.frmFirstFolderOfAllFiles.Name = "frmFirstFolderOfAllFiles";
			this.frmFirstFolderOfAllFiles.Size = new System.Drawing.Size(338, 16);
			this.frmFirstFolderOfAllFiles.TabIndex = 0;
			this.frmFirstFolderOfAllFiles.Text = "書庫ファイルを開いたときの初期フォルダを「全てのファイル」にする(&A)";
			this.frmFirstFolderOfAllFiles.UseVisualStyleBackColor = true;
			// 
			// Form_Config_Page_General
			// 
			this.ClientSize = new System.Drawing.Size(456, 292);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.frmGeneral});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Form_Config_Page_General";
			this.frmGeneral.ResumeLayout(false);
			this.frmGeneral.PerformLayout();
			this.frmTempDirectory.ResumeLayout(false);
			this.frmTempDirectory.PerformLayout();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// The try/finally makes base disposal run even if releasing components throws; the
		/// finalizer path skips components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				try{ m_OnDispose(); }
				finally{ base.Dispose(true); }
			}else base.Dispose(false);
		}
	}
	public class Form_Config_Page_View : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox frmView;
		private System.Windows.Forms.CheckBox frmRestoreWindowSize;
		private System.Windows.Forms.CheckBox frmRestoreWindowPosition;
		private System.ComponentModel.Container components;

		public Form_Config_Page_View()
		{
			InitializeComponent();
		}
		private void m_OnDispose()
		{
			if(components != null)	components.Dispose();
		}
		private void InitializeComponent()
		{
			this.frmView = new System.Windows.Forms.GroupBox();
			this.frmRestoreWindowSize = new System.Windows.Forms.CheckBox();
			this.frmRestoreWindowPosition = new System.Windows.Forms.CheckBox();
			this.frmView.SuspendLayout();
			this.SuspendLayout();
			// 
			// frmView
			// 
			this.frmView.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.frmRestoreWindowSize,
																				  this.frmRestoreWindowPosition});
			this.frmView.Location = new System.Drawing.Point(0, 0);
			this.frmView.Name = "frmView";
			this.frmView.Size = new System.Drawing.Size(456, 292);
			this.frmView.TabIndex = 0;
			this.frmView.TabStop = false;
			this.frmView.Text = "表示";
			// 
			// frmRestoreWindowSize
			// 
			this.frmRestoreWindowSize.AutoSize = true;
			this.frmRestoreWindowSize.Location = new System.Drawing.Point(12, 40);
			this.frmRestoreWindowSize.Name = "frmRestoreWindowSize";
			this.frmRestoreWindowSize.Size = new System.Drawing.Size(173, 16);
			this.frmRestoreWindowSize.TabIndex = 1;
			this.frmRestoreWindowSize.Text = "ウィンドウのサイズを保存する(&S)";
			this.frmRestoreWindowSize.UseVisualStyleBackColor = true;
			// 
			// frmRestoreWindowPosition
			// 
			this.frmRestoreWindowPosition.AutoSize = true;
			this.frmRestoreWindowPosition.Location = new System.Drawing.Point(12, 18);
			this.frmRestoreWindowPosition.Name = "frmRestoreWindowPosition";
			this.frmRestoreWindowPosition.Size = new System.Drawing.Size(168, 16);
			this.frmRestoreWindowPosition.TabIndex = 0;
			this.frmRestoreWindowPosition.Text = "ウィンドウの位置を保存する(&P)";
			this.frmRestoreWindowPosition.UseVisualStyleBackColor = true;
			// 
			// Form_Config_Page_View
			// 
			this.ClientSize = new System.Drawing.Size(456, 292);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.frmView});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Form_Config_Page_View";
			this.frmView.ResumeLayout(false);
			this.frmView.PerformLayout();
			this.ResumeLayout(false);

		}
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				try{ m_OnDispose(); }
				finally{ base.Dispose(true); }
			}else base.Dispose(false);
		}
	}
	public class Form_Config_Page_Open : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox frmOpen;
		/// <summary>
		/// The only control on this page; it carries fixed text and holds no setting.
		/// </summary>
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components;

		public Form_Config_Page_Open()
		{
			InitializeComponent();
		}
		private void m_OnDispose()
		{
			if(components != null)	components.Dispose();
		}
		private void InitializeComponent()
		{
			this.frmOpen = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.frmOpen.SuspendLayout();
			this.SuspendLayout();
			// 
			// frmOpen
			// 
			this.frmOpen.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.label1});
			this.frmOpen.Location = new System.Drawing.Point(0, 0);
			this.frmOpen.Name = "frmOpen";
			this.frmOpen.Size = new System.Drawing.Size(456, 292);
			this.frmOpen.TabIndex = 0;
			this.frmOpen.TabStop = false;
			this.frmOpen.Text = "開く";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(129, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "設定する項目がありません";
			// 
			// Form_Config_Page_Open
			// 
			this.ClientSize = new System.Drawing.Size(456, 292);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.frmOpen});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Form_Config_Page_Open";
			this.frmOpen.ResumeLayout(false);
			this.frmOpen.PerformLayout();
			this.ResumeLayout(false);

		}
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				try{ m_OnDispose(); }
				finally{ base.Dispose(true); }
			}else base.Dispose(false);
		}
	}
}
