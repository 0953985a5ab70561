/*
 * A settings page that edits an ordered list of viewer applications in a ListView. Each row holds
 * a STConfig.STOpen.VIEWERAPPLICATION in its Tag, with the name as its text and the executable
 * path as its second subitem. Selecting a row copies the Tag into the edit boxes, and "Update"
 * writes them back to both the Tag and the row. The sentinel path "RELATE:" is shown as a readable
 * label and turned back into the sentinel on update. Add, Remove, Up and Down reshape the list,
 * and the on-screen note says entries higher in the list take priority.
 */
using System;
using System.Windows.Forms;

namespace arcfiler
{
	public class Form_Config_Page_Viewer : Form
	{
		private GroupBox frmViewer;
		private GroupBox frmPanel;
		private GroupBox frmEditGroup;
		private Button frmAdd;
		private Button frmRemove;
		private Button frmDown;
		private Button frmUp;
		private Button frmUpdate;
		private TextBox frmFilePath;
		private ListView frmViewerApplications;
		private TextBox frmName;
		private Button frmSee;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private ColumnHeader columnName;
		private ColumnHeader columnExecute;
		private System.ComponentModel.Container components;

		public Form_Config_Page_Viewer()
		{
			//
			// デザイナ サポートに必要です。
			
			try {
			InitializeComponent();

			// Must run after InitializeComponent, because the edit controls are null before it.
			// Editing stays off until a row whose bOverwrite is true is selected.
			EnableEditForm(false);

			} catch {
				// Releases any controls already created before rethrowing, so a failed
				// construction does not leak them.
				base.Dispose(true);
				throw;
			}

		}

		/// <summary>
		/// 使用しているリソースに後処理を実行します。
		/// </summary>
		private void DisposeComponents()
		{
			if(components!=null)
			{
				components.Dispose();
			}
		}
		#region Windows フォーム デザイナで生成されたコード
	
		private void frmViewerApplications_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{


			if(this.frmViewerApplications.SelectedItems.Count>0)
			{
				// The Tag is cast without a check, so every row added to this list must carry a
				// VIEWERAPPLICATION.
				STConfig.STOpen.VIEWERAPPLICATION listitem = (STConfig.STOpen.VIEWERAPPLICATION)e.Item.Tag;

				// Rows with bOverwrite false can be viewed but not renamed, repointed or removed,
				// because EnableEditForm also covers the Remove button.
				if(listitem.bOverwrite)
				{
					// 編集許可
					this.EnableEditForm(true);
				}
				else
				{
					// 編集できない(組み込み時点での規定のアプリケーション)
					this.EnableEditForm(false);
				}

				this.frmName.Text = listitem.strName;
			
				// "RELATE:" is shown as the label rather than as the raw sentinel. frmUpdate_Click
				// relies on that exact label text to restore the sentinel.
				if(listitem.strFilePath.CompareTo("RELATE:")==0)
				{
					// 関連づけられたアプリケーションを用いる
					this.frmFilePath.Text = "<関連づけられたアプリケーション>";
				}
				else
				{
					// ユーザによる設定ファイルの指定
					this.frmFilePath.Text = listitem.strFilePath;
				}
			}
			else
			{
				// 項目選択なし→フォームをクリア
				this.frmName.Text = "";
				this.frmFilePath.Text = "";
				this.EnableEditForm(false);
			}
		}

		private void frmAdd_Click(object sender, System.EventArgs e)
		{
			STConfig.STOpen.VIEWERAPPLICATION listitem = new STConfig.STOpen.VIEWERAPPLICATION();
			listitem.strName = "<アプリケーション名>";
			listitem.strFilePath = "<実行ファイルのパス>";
			listitem.bOverwrite = true;	// 修正許可

			ListViewItem item = new ListViewItem();
			item.Text = listitem.strName;
			item.Name = listitem.strName;
			item.SubItems.Add(listitem.strFilePath);
			item.Tag = listitem;

			this.frmViewerApplications.Items.Add(item);
			// Selecting the new row raises ItemSelectionChanged, which loads the placeholders into
			// the edit boxes and enables editing because bOverwrite is true.
			item.Selected = true;
		}

		private void frmRemove_Click(object sender, System.EventArgs e)
		{
			if(this.frmViewerApplications.SelectedItems.Count==1)
			{
				ListViewItem item = this.frmViewerApplications.SelectedItems[0];

				// Only a Tag that implements IDisposable is disposed; any other Tag is simply
				// dropped with its row.
				IDisposable id = item.Tag as IDisposable;

				if(id!=null){
					id.Dispose();
				}
				
				item.Remove();
			}
		}

		private void frmUp_Click(object sender, System.EventArgs e)
		{
			if(this.frmViewerApplications.SelectedItems.Count==1)
			{
				int index = frmViewerApplications.SelectedItems[0].Index;
				
				if(index>0)
				{
					// Moves the neighbour above, not the selected row. For example, with the
					// selection at 2, the item at 1 is removed, the selection shifts to 1, and the
					// neighbour is reinserted at 2.
					ListViewItem item = frmViewerApplications.Items[index - 1];

					frmViewerApplications.Items.Remove(item);
					frmViewerApplications.Items.Insert(index, item);
				}
			}
		}

		private void frmDown_Click(object sender, System.EventArgs e)
		{
			if(this.frmViewerApplications.SelectedItems.Count==1)
			{
				int index = this.frmViewerApplications.SelectedItems[0].Index;
				
				// The last row cannot go down. Otherwise the item at index+1 is removed and
				// reinserted at index, which pushes the selected row to index+1.
				if(index<(this.frmViewerApplications.Items.Count-1))
				{
					ListViewItem item = this.frmViewerApplications.Items[index + 1];

					this.frmViewerApplications.Items.Remove(item);
					this.frmViewerApplications.Items.Insert(index, item);
				}
			}
		}

		/// <summary>
		/// Copies the edit fields back into the Tag object and the row. Typing "RELATE:" in the
		/// path box shows the associated-application label, and that label is stored back as
		/// "RELATE:".
		/// </summary>
		private void frmUpdate_Click(object sender, System.EventArgs e)
		{
			if(frmViewerApplications.SelectedItems.Count>0)
			{
				ListViewItem item = this.frmViewerApplications.SelectedItems[0];
				STConfig.STOpen.VIEWERAPPLICATION listitem = (STConfig.STOpen.VIEWERAPPLICATION)item.Tag;

				// リストアイテムオブジェクト更新
				listitem.strName = this.frmName.Text;
				listitem.strFilePath = (this.frmFilePath.Text.CompareTo("<関連づけられたアプリケーション>")==0) ? "RELATE:" : this.frmFilePath.Text;
	
				// リストビュー更新
				item.Text = listitem.strName;
				// Name, the collection key, is kept equal to the display name, so two rows may
				// share a key.
				item.Name = listitem.strName;
			
				if(listitem.strFilePath.CompareTo("RELATE:")==0)
				{
					// 関連づけられたアプリケーションを用いる
					item.SubItems[1].Text = "<関連づけられたアプリケーション>";
				}
				else
				{
					// ユーザによる設定ファイルの指定
					item.SubItems[1].Text = listitem.strFilePath;
				}
			}
		}

		private void frmSee_Click(object sender, System.EventArgs e)
		{
			string exefilter = "実行ファイル(*.exe)|*.exe|全てのファイル(*.*)|*.*";
			OpenFileDialog OpenExe = new OpenFileDialog();
			OpenExe.Filter = exefilter;

			// The chosen path only fills the text box; it reaches the list only after Update is
			// pressed.
			if(OpenExe.ShowDialog()==DialogResult.OK)
			{
				this.frmFilePath.Text = OpenExe.FileName;
			}
			OpenExe.Dispose();
		}

		private void EnableEditForm(bool bEnable)
		{
			// 編集機能
			this.frmName.Enabled = bEnable;
			this.frmFilePath.Enabled = bEnable;
			this.frmUpdate.Enabled = bEnable;
			this.frmSee.Enabled = bEnable;

			// 削除
			this.frmRemove.Enabled = bEnable;
		}
		#endregion

		private void InitializeComponent()
		{
			this.frmViewer = new System.Windows.Forms.GroupBox();
			this.frmEditGroup = new System.Windows.Forms.GroupBox();
			this.frmFilePath = new System.Windows.Forms.TextBox();
			this.frmName = new System.Windows.Forms.TextBox();
			this.frmSee = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.frmUpdate = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.frmAdd = new System.Windows.Forms.Button();
			this.frmRemove = new System.Windows.Forms.Button();
			this.frmDown = new System.Windows.Forms.Button();
			this.frmUp = new System.Windows.Forms.Button();
			this.frmViewerApplications = new System.Windows.Forms.ListView();
			this.columnName = new System.Windows.Forms.ColumnHeader();
			this.columnExecute = new System.Windows.Forms.ColumnHeader();
			this.label5 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.frmViewer.SuspendLayout();
			this.frmEditGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// frmViewer
			// 
			this.frmViewer.Controls.Add(this.frmEditGroup);
			this.frmViewer.Controls.Add(this.frmAdd);
			this.frmViewer.Controls.Add(this.frmRemove);
			this.frmViewer.Controls.Add(this.frmDown);
			this.frmViewer.Controls.Add(this.frmUp);
			this.frmViewer.Controls.Add(this.frmViewerApplications);
			this.frmViewer.Controls.Add(this.label5);
			this.frmViewer.Controls.Add(this.label1);
			this.frmViewer.Location = new System.Drawing.Point(0, 0);
			this.frmViewer.Name = "frmViewer";
			this.frmViewer.Size = new System.Drawing.Size(456, 292);
			this.frmViewer.TabIndex = 0;
			this.frmViewer.TabStop = false;
			this.frmViewer.Text = "開く(閲覧用ビューワ)";
			// 
			// frmEditGroup
			// 
			this.frmEditGroup.Controls.Add(this.frmFilePath);
			this.frmEditGroup.Controls.Add(this.frmName);
			this.frmEditGroup.Controls.Add(this.frmSee);
			this.frmEditGroup.Controls.Add(this.label3);
			this.frmEditGroup.Controls.Add(this.label2);
			this.frmEditGroup.Controls.Add(this.frmUpdate);
			this.frmEditGroup.Controls.Add(this.label4);
			this.frmEditGroup.Location = new System.Drawing.Point(12, 186);
			this.frmEditGroup.Name = "frmEditGroup";
			this.frmEditGroup.Size = new System.Drawing.Size(432, 94);
			this.frmEditGroup.TabIndex = 7;
			this.frmEditGroup.TabStop = false;
			this.frmEditGroup.Text = "編集";
			// 
			// frmFilePath
			// 
			this.frmFilePath.Location = new System.Drawing.Point(75, 49);
			this.frmFilePath.Name = "frmFilePath";
			this.frmFilePath.Size = new System.Drawing.Size(286, 19);
			this.frmFilePath.TabIndex = 3;
			// 
			// frmName
			// 
			this.frmName.Location = new System.Drawing.Point(75, 19);
			this.frmName.Name = "frmName";
			this.frmName.Size = new System.Drawing.Size(227, 19);
			this.frmName.TabIndex = 1;
			// 
			// frmSee
			// 
			this.frmSee.Location = new System.Drawing.Point(368, 49);
			this.frmSee.Name = "frmSee";
			this.frmSee.Size = new System.Drawing.Size(53, 19);
			this.frmSee.TabIndex = 4;
			this.frmSee.Text = "参照(&C)";
			this.frmSee.UseVisualStyleBackColor = true;
			this.frmSee.Click += new System.EventHandler(this.frmSee_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(63, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "実行ファイル";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(7, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "名前";
			// 
			// frmUpdate
			// 
			this.frmUpdate.Location = new System.Drawing.Point(346, 17);
			this.frmUpdate.Name = "frmUpdate";
			this.frmUpdate.Size = new System.Drawing.Size(75, 23);
			this.frmUpdate.TabIndex = 6;
			this.frmUpdate.Text = "更新(&P)";
			this.frmUpdate.UseVisualStyleBackColor = true;
			this.frmUpdate.Click += new System.EventHandler(this.frmUpdate_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(257, 74);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(158, 12);
			this.label4.TabIndex = 5;
			this.label4.Text = "設定後に「更新」を押してください";
			// 
			// frmAdd
			// 
			this.frmAdd.Location = new System.Drawing.Point(380, 38);
			this.frmAdd.Name = "frmAdd";
			this.frmAdd.Size = new System.Drawing.Size(64, 23);
			this.frmAdd.TabIndex = 2;
			this.frmAdd.Text = "追加(&A)";
			this.frmAdd.UseVisualStyleBackColor = true;
			this.frmAdd.Click += new System.EventHandler(this.frmAdd_Click);
			// 
			// frmRemove
			// 
			this.frmRemove.Location = new System.Drawing.Point(380, 67);
			this.frmRemove.Name = "frmRemove";
			this.frmRemove.Size = new System.Drawing.Size(64, 23);
			this.frmRemove.TabIndex = 3;
			this.frmRemove.Text = "削除(&R)";
			this.frmRemove.UseVisualStyleBackColor = true;
			this.frmRemove.Click += new System.EventHandler(this.frmRemove_Click);
			// 
			// frmDown
			// 
			this.frmDown.Location = new System.Drawing.Point(380, 125);
			this.frmDown.Name = "frmDown";
			this.frmDown.Size = new System.Drawing.Size(64, 23);
			this.frmDown.TabIndex = 5;
			this.frmDown.Text = "下へ(&D)";
			this.frmDown.UseVisualStyleBackColor = true;
			this.frmDown.Click += new System.EventHandler(this.frmDown_Click);
			// 
			// frmUp
			// 
			this.frmUp.Location = new System.Drawing.Point(380, 96);
			this.frmUp.Name = "frmUp";
			this.frmUp.Size = new System.Drawing.Size(64, 23);
			this.frmUp.TabIndex = 4;
			this.frmUp.Text = "上へ(&U)";
			this.frmUp.UseVisualStyleBackColor = true;
			this.frmUp.Click += new System.EventHandler(this.frmUp_Click);
			// 
			// frmViewerApplications
			// 
			this.frmViewerApplications.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnExecute});
			this.frmViewerApplications.FullRowSelect = true;
			this.frmViewerApplications.GridLines = true;
			this.frmViewerApplications.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.frmViewerApplications.HideSelection = false;
			this.frmViewerApplications.LabelWrap = false;
			this.frmViewerApplications.Location = new System.Drawing.Point(12, 38);
			this.frmViewerApplications.MultiSelect = false;
			this.frmViewerApplications.Name = "frmViewerApplications";
			this.frmViewerApplications.Size = new System.Drawing.Size(361, 118);
			this.frmViewerApplications.TabIndex = 1;
			this.frmViewerApplications.UseCompatibleStateImageBehavior = false;
			this.frmViewerApplications.View = System.Windows.Forms.View.Details;
			this.frmViewerApplications.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.frmViewerApplications_ItemSelectionChanged);
			// 
			// columnName
			// 
			this.columnName.Text = "名前";
			this.columnName.Width = 96;
			// 
			// columnExecute
			// 
			this.columnExecute.Text = "実行ファイル";
			this.columnExecute.Width = 244;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(19, 159);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(222, 12);
			this.label5.TabIndex = 6;
			this.label5.Text = "※上に位置するアプリケーションが優先されます";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(286, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "書庫内のファイルを開くために使用するアプリケーションの設定";
			// 
			// Form_Config_Page_Viewer
			// 
			this.ClientSize = new System.Drawing.Size(456, 292);
			this.Controls.Add(this.frmViewer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Form_Config_Page_Viewer";
			this.frmViewer.ResumeLayout(false);
			this.frmViewer.PerformLayout();
			this.frmEditGroup.ResumeLayout(false);
			this.frmEditGroup.PerformLayout();
			this.ResumeLayout(false);

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// The finally block ensures base.Dispose still runs if disposing the
					// components throws.
					this.DisposeComponents();
				}
				finally
				{
					base.Dispose(disposing);
				}
				return;
			}
			base.Dispose(disposing);
		}
}

}
