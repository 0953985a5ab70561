/*
 * Edits an ordered list of viewer applications; each row keeps a name and an executable path in
 * its Tag. Selecting a row copies the entry into the edit fields, which are enabled only when its
 * bOverwrite flag is set, and edits reach the entry only when Update is pressed. The path
 * "RELATE:" is shown as a bracketed label and mapped back on update.
 */
using System;
using System.Windows.Forms;
using static arcfiler.STConfig;

namespace arcfiler
{
	public class Form_Config_Page_Open_Viewer : Form
	{
		private GroupBox frmOpen_Viewer;

		private GroupBox frmPanel;

		private GroupBox frmEditGroup;

		private Button frmAdd;

		private Button frmRemove;

		private Button frmDown;

		private Button frmUp;

		private Button frmUpdate;

		private TextBox frmFilePath;

		/// <summary>
		/// Each row's Tag holds its STOpen.VIEWERAPPLICATION; column one shows the name, column two
		/// the path or the association label.
		/// </summary>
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

		public Form_Config_Page_Open_Viewer()
		{
			bool bInitComponentTrue = false;
			try
			{
				this.InitializeComponent();
				this.EnableEditForm(false);
				bInitComponentTrue = true;
			}
			finally
			{
				if (!bInitComponentTrue)
				{
					base.Dispose(true);
				}
			}
		}

		private void DisposeComponents()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}

		private void frmViewerApplications_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// When no row is selected, the else branch clears the fields and disables them.
			if (this.frmViewerApplications.SelectedItems.Count > 0)
			{
				STOpen.VIEWERAPPLICATION viewerapplication = (STOpen.VIEWERAPPLICATION)e.Item.Tag;
				// Entries without bOverwrite can be viewed but not edited or removed, since
				// EnableEditForm also switches the Remove button.
				if (viewerapplication.bOverwrite)
				{
					this.EnableEditForm(true);
				}
				else
				{
					this.EnableEditForm(false);
				}
				this.frmName.Text = viewerapplication.strName;
				// "RELATE:" is a stored marker, not a path; the text box shows the label that
				// frmUpdate_Click maps back to it.
				if (viewerapplication.strFilePath.CompareTo("RELATE:") == 0)
				{
					this.frmFilePath.Text = "<関連づけられたアプリケーション>";
				}
				else
				{
					this.frmFilePath.Text = viewerapplication.strFilePath;
				}
			}
			else
			{
				this.frmName.Text = "";
				this.frmFilePath.Text = "";
				this.EnableEditForm(false);
			}
		}

		private void frmAdd_Click(object sender, EventArgs e)
		{
			// New entries get a placeholder name and path and are editable, so the user fills them
			// in and presses Update.
			STOpen.VIEWERAPPLICATION viewerapplication = new STOpen.VIEWERAPPLICATION();
			viewerapplication.strName = "<アプリケーション名>";
			viewerapplication.strFilePath = "<実行ファイルのパス>";
			viewerapplication.bOverwrite = true;
			ListViewItem listViewItem = new ListViewItem();
			listViewItem.Text = viewerapplication.strName;
			listViewItem.Name = viewerapplication.strName;
			listViewItem.SubItems.Add(viewerapplication.strFilePath);
			listViewItem.Tag = viewerapplication;
			this.frmViewerApplications.Items.Add(listViewItem);
			// Selecting the new row raises ItemSelectionChanged, which loads the placeholders into
			// the edit fields and enables them.
			listViewItem.Selected = true;
		}

		private void frmRemove_Click(object sender, EventArgs e)
		{
			if (this.frmViewerApplications.SelectedItems.Count == 1)
			{
				ListViewItem listViewItem = this.frmViewerApplications.SelectedItems[0];
				// The Tag is disposed first when it implements IDisposable, then the row leaves
				// the list.
				IDisposable disposable = listViewItem.Tag as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
				listViewItem.Remove();
			}
		}

		private void frmUp_Click(object sender, EventArgs e)
		{
			if (this.frmViewerApplications.SelectedItems.Count == 1)
			{
				int index = this.frmViewerApplications.SelectedItems[0].Index;
				if (index > 0)
				{
					// The selected row moves up because its upper neighbour moves below it: with
					// the selection at 2, row 1 is removed and reinserted at 2, so the selection
					// ends at 1. At index 0 nothing happens.
					ListViewItem listViewItem = this.frmViewerApplications.Items[index - 1];
					this.frmViewerApplications.Items.Remove(listViewItem);
					this.frmViewerApplications.Items.Insert(index, listViewItem);
				}
			}
		}

		private void frmDown_Click(object sender, EventArgs e)
		{
			if (this.frmViewerApplications.SelectedItems.Count == 1)
			{
				int index = this.frmViewerApplications.SelectedItems[0].Index;
				if (index < this.frmViewerApplications.Items.Count - 1)
				{
					// The mirror of frmUp_Click: with the selection at 2, row 3 is removed and
					// reinserted at 2, so the selection moves to 3.
					ListViewItem listViewItem = this.frmViewerApplications.Items[index + 1];
					this.frmViewerApplications.Items.Remove(listViewItem);
					this.frmViewerApplications.Items.Insert(index, listViewItem);
				}
			}
		}

		private void frmUpdate_Click(object sender, EventArgs e)
		{
			if (this.frmViewerApplications.SelectedItems.Count > 0)
			{
				ListViewItem listViewItem = this.frmViewerApplications.SelectedItems[0];
				// The edited entry is written back through the row's Tag. Text and Name are then
				// refreshed so the list matches it. The label shown for "RELATE:" is stored back as
				// the marker.
				STOpen.VIEWERAPPLICATION viewerapplication = (STOpen.VIEWERAPPLICATION)listViewItem.Tag;
				viewerapplication.strName = this.frmName.Text;
				viewerapplication.strFilePath = (this.frmFilePath.Text.CompareTo("<関連づけられたアプリケーション>") == 0) ? "RELATE:" : this.frmFilePath.Text;
				listViewItem.Text = viewerapplication.strName;
				listViewItem.Name = viewerapplication.strName;
				if (viewerapplication.strFilePath.CompareTo("RELATE:") == 0)
				{
					listViewItem.SubItems[1].Text = "<関連づけられたアプリケーション>";
				}
				else
				{
					listViewItem.SubItems[1].Text = viewerapplication.strFilePath;
				}
			}
		}

		private void frmSee_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "実行ファイル(*.exe)|*.exe|全てのファイル(*.*)|*.*";
			// Only an OK result replaces the path text; the entry itself changes only after Update
			// is pressed.
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.frmFilePath.Text = openFileDialog.FileName;
			}
			openFileDialog.Dispose();
		}

		/// <summary>
		/// Add, Up and Down stay enabled whatever the selection; only the edit fields, Update, the
		/// browse button and Remove follow it.
		/// </summary>
		private void EnableEditForm(bool bEnable)
		{
			this.frmName.Enabled = bEnable;
			this.frmFilePath.Enabled = bEnable;
			this.frmUpdate.Enabled = bEnable;
			this.frmSee.Enabled = bEnable;
			this.frmRemove.Enabled = bEnable;
		}

		private void InitializeComponent()
		{
			this.frmOpen_Viewer = new GroupBox();
			this.frmEditGroup = new GroupBox();
			this.frmFilePath = new TextBox();
			this.frmName = new TextBox();
			this.frmSee = new Button();
			this.label3 = new Label();
			this.label2 = new Label();
			this.frmUpdate = new Button();
			this.label4 = new Label();
			this.frmAdd = new Button();
			this.frmRemove = new Button();
			this.frmDown = new Button();
			this.frmUp = new Button();
			this.frmViewerApplications = new ListView();
			this.columnName = new ColumnHeader();
			this.columnExecute = new ColumnHeader();
			this.label5 = new Label();
			this.label1 = new Label();
			this.frmOpen_Viewer.SuspendLayout();
			this.frmEditGroup.SuspendLayout();
			this.SuspendLayout();
			this.frmOpen_Viewer.Controls.Add(this.frmEditGroup);
			this.frmOpen_Viewer.Controls.Add(this.frmAdd);
			this.frmOpen_Viewer.Controls.Add(this.frmRemove);
			this.frmOpen_Viewer.Controls.Add(this.frmDown);
			this.frmOpen_Viewer.Controls.Add(this.frmUp);
			this.frmOpen_Viewer.Controls.Add(this.frmViewerApplications);
			this.frmOpen_Viewer.Controls.Add(this.label5);
			this.frmOpen_Viewer.Controls.Add(this.label1);
			this.frmOpen_Viewer.Location = new System.Drawing.Point(0, 0);
			this.frmOpen_Viewer.Name = "frmOpen_Viewer";
			this.frmOpen_Viewer.Size = new System.Drawing.Size(456, 292);
			this.frmOpen_Viewer.TabIndex = 0;
			this.frmOpen_Viewer.TabStop = false;
			this.frmOpen_Viewer.Text = "閲覧用ビューワ";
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
			this.frmFilePath.Location = new System.Drawing.Point(75, 49);
			this.frmFilePath.Name = "frmFilePath";
			this.frmFilePath.Size = new System.Drawing.Size(286, 19);
			this.frmFilePath.TabIndex = 3;
			this.frmName.Location = new System.Drawing.Point(75, 19);
			this.frmName.Name = "frmName";
			this.frmName.Size = new System.Drawing.Size(227, 19);
			this.frmName.TabIndex = 1;
			this.frmSee.Location = new System.Drawing.Point(368, 49);
			this.frmSee.Name = "frmSee";
			this.frmSee.Size = new System.Drawing.Size(53, 19);
			this.frmSee.TabIndex = 4;
			this.frmSee.Text = "参照(&C)";
			this.frmSee.UseVisualStyleBackColor = true;
			this.frmSee.Click += this.frmSee_Click;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(63, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "実行ファイル";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(7, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "名前";
			this.frmUpdate.Location = new System.Drawing.Point(346, 17);
			this.frmUpdate.Name = "frmUpdate";
			this.frmUpdate.Size = new System.Drawing.Size(75, 23);
			this.frmUpdate.TabIndex = 6;
			this.frmUpdate.Text = "更新(&P)";
			this.frmUpdate.UseVisualStyleBackColor = true;
			this.frmUpdate.Click += this.frmUpdate_Click;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(257, 74);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(158, 12);
			this.label4.TabIndex = 5;
			this.label4.Text = "設定後に「更新」を押してください";
			this.frmAdd.Location = new System.Drawing.Point(380, 38);
			this.frmAdd.Name = "frmAdd";
			this.frmAdd.Size = new System.Drawing.Size(64, 23);
			this.frmAdd.TabIndex = 2;
			this.frmAdd.Text = "追加(&A)";
			this.frmAdd.UseVisualStyleBackColor = true;
			this.frmAdd.Click += this.frmAdd_Click;
			this.frmRemove.Location = new System.Drawing.Point(380, 67);
			this.frmRemove.Name = "frmRemove";
			this.frmRemove.Size = new System.Drawing.Size(64, 23);
			this.frmRemove.TabIndex = 3;
			this.frmRemove.Text = "削除(&R)";
			this.frmRemove.UseVisualStyleBackColor = true;
			this.frmRemove.Click += this.frmRemove_Click;
			this.frmDown.Location = new System.Drawing.Point(380, 125);
			this.frmDown.Name = "frmDown";
			this.frmDown.Size = new System.Drawing.Size(64, 23);
			this.frmDown.TabIndex = 5;
			this.frmDown.Text = "下へ(&D)";
			this.frmDown.UseVisualStyleBackColor = true;
			this.frmDown.Click += this.frmDown_Click;
			this.frmUp.Location = new System.Drawing.Point(380, 96);
			this.frmUp.Name = "frmUp";
			this.frmUp.Size = new System.Drawing.Size(64, 23);
			this.frmUp.TabIndex = 4;
			this.frmUp.Text = "上へ(&U)";
			this.frmUp.UseVisualStyleBackColor = true;
			this.frmUp.Click += this.frmUp_Click;
			this.frmViewerApplications.Columns.AddRange(new ColumnHeader[2]
			{
				this.columnName,
				this.columnExecute
			});
			this.frmViewerApplications.FullRowSelect = true;
			this.frmViewerApplications.GridLines = true;
			this.frmViewerApplications.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.frmViewerApplications.HideSelection = false;
			this.frmViewerApplications.LabelWrap = false;
			this.frmViewerApplications.Location = new System.Drawing.Point(12, 38);
			this.frmViewerApplications.MultiSelect = false;
			this.frmViewerApplications.Name = "frmViewerApplications";
			this.frmViewerApplications.Size = new System.Drawing.Size(361, 118);
			this.frmViewerApplications.TabIndex = 1;
			this.frmViewerApplications.UseCompatibleStateImageBehavior = false;
			this.frmViewerApplications.View = View.Details;
			this.frmViewerApplications.ItemSelectionChanged += this.frmViewerApplications_ItemSelectionChanged;
			this.columnName.Text = "名前";
			this.columnName.Width = 96;
			this.columnExecute.Text = "実行ファイル";
			this.columnExecute.Width = 244;
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(19, 159);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(222, 12);
			this.label5.TabIndex = 6;
			this.label5.Text = "※上に位置するアプリケーションが優先されます";
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(286, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "書庫内のファイルを開くために使用するアプリケーションの設定";
			this.ClientSize = new System.Drawing.Size(456, 292);
			this.Controls.Add(this.frmOpen_Viewer);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "Form_Config_Page_Open_Viewer";
			this.frmOpen_Viewer.ResumeLayout(false);
			this.frmOpen_Viewer.PerformLayout();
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
					this.DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
