/*
 * Edits an STConfig through a tree of option pages. Each page is built as a separate Form, and its
 * first child control is moved into frmPageBase and linked to a tree node through the node's Tag.
 * The constructor then copies the current settings into controls it finds by name. BeforeSelect
 * hides every page and AfterSelect shows the page of the chosen node. Only the OK handler writes
 * control values back into m_pstConfig; Cancel just closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using flib_cli;

namespace arcfiler
{
    public class Form_Config : Form
    {
        /// <summary>
        /// Read by the constructor and written back only by frmButton_OK_Click.
        /// </summary>
        private STConfig m_pstConfig;
        private TreeView frmTreeView;
        private Panel frmPageBase;
        private Button frmButton_OK;
        private Button frmButton_Cancel;
        private Container components;

        public Form_Config(STConfig pstConfig)
        {
            // Set at the end of the constructor; if any lookup or cast throws first, the finally
            // block disposes the form.
            bool bLoadTrue = false;

            try
            {
                // ----- Windowsフォーム デザイナでサポートされているメソッド。

                InitializeComponent();


                // ----- 他の設定。

                m_pstConfig = pstConfig;

                // ----- 全般設定を追加。

                AddConfigPage(
                        frmTreeView.Nodes,
                        new Form_Config_Page_General(),
                        "General");

                // ----- 解凍設定を追加。

                AddConfigPage(
                        frmTreeView.Nodes,
                        new Form_Config_Page_Extract(),
                        "Extract");

                // ----- 起動設定を追加。

                TreeNode frmTreeNode;
                // The Open node is kept so that Open_Viewer can be added as its child, giving
                // General, Extract, Open and, under Open, Open_Viewer.
                frmTreeNode = AddConfigPage(
                        frmTreeView.Nodes,
                        new Form_Config_Page_Open(),
                        "Open");

                AddConfigPage(
                        frmTreeNode.Nodes,
                        new Form_Config_Page_Open_Viewer(),
                        "Open_Viewer");

                // ShowPlusMinus is off, so there are no expand buttons; expanding here makes the
                // child node visible at once.
                frmTreeView.ExpandAll();


                // ----- 現在の設定値をコントロールに反映。

                // 全般設定。

                Control pfrmPage;
                // The Controls string indexer searches only direct children and returns null for
                // an unknown name; a renamed page control would make the following access throw.
                // That would also run the cleanup in the finally block.
                pfrmPage = frmPageBase.Controls["frmGeneral"];

                ((CheckBox)pfrmPage.Controls["frmFirstFolderOfAllFiles"])
                        .Checked = m_pstConfig.pstGeneral.
                        bFirstFolderOfAllFiles;
                ((CheckBox)pfrmPage.Controls["frmExpandTreeNode"])
                        .Checked = m_pstConfig.pstGeneral.
                        bExpandTreeNode;
                ((CheckBox)pfrmPage.Controls[
                        "frmListViewRowsPluralColor"])
                        .Checked = m_pstConfig.pstView.
                        bListViewRowsPluralColor;

                ((CheckBox)pfrmPage.Controls["frmRestoreWindowPosition"])
                        .Checked = m_pstConfig.pstView.pstWindow.
                        bRestoreWindowPosition;
                ((CheckBox)pfrmPage.Controls["frmRestoreWindowSize"])
                        .Checked = m_pstConfig.pstView.pstWindow.
                        bRestoreWindowSize;


                // The temp directory controls sit inside a nested container, so they are found in
                // two steps: first the container, then its children.
                Control pfrmTempDirectoryControl = pfrmPage.Controls[
                        "frmTempDirectory"];

                ((CheckBox)pfrmTempDirectoryControl.Controls[
                        "frmUseUserTempDirectory"])
                        .Checked = m_pstConfig.pstGeneral.
                        bUseUserTempDirectory;

                ((TextBox)pfrmTempDirectoryControl.Controls[
                        "frmUserTempDirectory"])
                        .Enabled = m_pstConfig.pstGeneral.
                        bUseUserTempDirectory;

                ((TextBox)pfrmTempDirectoryControl.Controls[
                        "frmUserTempDirectory"])
                        .Text = m_pstConfig.pstGeneral.
                        strUserTempDirectory;


                // 解凍設定。

                pfrmPage = frmPageBase.Controls["frmExtract"];

                ((CheckBox)pfrmPage.Controls["frmExtractAllFilesCreateFolder"])
                        .Checked = m_pstConfig.pstExtract.bExtractAllFilesCreateFolder;
                ((CheckBox)pfrmPage.Controls["frmTreeViewDragAndDropIncludeSubFolder"])
                        .Checked = m_pstConfig.pstExtract.bTreeViewDragAndDropIncludeSubFolder;
                ((CheckBox)pfrmPage.Controls["frmSaveSelectDirectory"])
                        .Checked = m_pstConfig.pstExtract.bSaveSelectDirectory;


                // 起動設定。

                pfrmPage = frmPageBase.Controls["frmOpen_Viewer"];

                // Each viewer becomes one row: the name in the first column and the path, or a
                // label, in the second.
                ListView pfrmListView = (ListView)pfrmPage.Controls["frmViewerApplications"];
                // Clears any existing rows so the list holds only the configured entries.
                pfrmListView.Items.Clear();

                foreach (STConfig.STOpen.VIEWERAPPLICATION stViewerApplication in
                        m_pstConfig.pstOpen.stViewerApplications)
                {
                    ListViewItem pfrmListViewItem = new ListViewItem();
                    pfrmListViewItem.Text = stViewerApplication.strName;
                    // The name is also used as the item key, so items can be looked up by name.
                    pfrmListViewItem.Name = stViewerApplication.strName;

                    // The marker path "RELATE:" is shown as a readable label instead of the raw
                    // path; a null strFilePath would throw at this call.
                    if (stViewerApplication.strFilePath.CompareTo(
                            "RELATE:") == 0)
                    {
                        pfrmListViewItem.SubItems.Add(
                                "<関連づけられたアプリケーション>");
                    }
                    else
                    {
                        pfrmListViewItem.SubItems.Add(
                                stViewerApplication.strFilePath);
                    }

                    // Tag keeps the original entry, so the OK handler rebuilds the array from Tags
                    // and never parses the display label.
                    pfrmListViewItem.Tag = stViewerApplication;

                    pfrmListView.Items.Add(pfrmListViewItem);
                }

                // With zero entries nothing is selected; otherwise the first row starts out
                // selected.
                if (0 < pfrmListView.Items.Count)
                {
                    pfrmListView.Items[0].Selected = true;
                }


                bLoadTrue = true;
            }
            finally
            {
                // Reached only when the constructor threw before setting the flag.
                if (bLoadTrue == false)
                {
                    // ----- Disposeメソッドを呼び出してリソースを解放。

                    base.Dispose(true);
                }
            }

        }


        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は
        /// 「true」を、破棄しない場合は「false」を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases owned components first; the base form is disposed in finally even if that
            // step throws.
            if (disposing)
            {
                try
                {
                    // ----- 自分自身が管理しているリソース開放。

                    Internal_Dispose();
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


        /// <summary>
        /// 自分自身が管理しているリソースをクリーンアップします。
        /// </summary>
        private void Internal_Dispose()
        {
            // components is never assigned in InitializeComponent, so this check normally finds
            // null.
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }


        /// <summary>
        /// TreeViewコントロールを選択変更すると、該当するページを表示。
        /// </summary>
        private void frmTreeView_AfterSelect(
                object sender, TreeViewEventArgs e)
        {
            ((Control)e.Node.Tag).Visible = true;
        }


        /// <summary>
        /// TreeViewコントロールを選択変更する前に動作。
        /// </summary>
        private void frmTreeView_BeforeSelect(
                object sender, TreeViewCancelEventArgs e)
        {
            // Every page is hidden before AfterSelect makes the new node's page visible, so only
            // the selected page stays shown after a change.
            foreach (Control frmPageControl in frmPageBase.Controls)
            {
                frmPageControl.Visible = false;
            }
        }


        /// <summary>
        /// frmButton_OKボタンがクリックされた時の処理。
        /// </summary>
        private void frmButton_OK_Click(object sender, EventArgs e)
        {
            Control pfrmPage;
            // Reverses the constructor's copies, using the same control names; a name mismatch
            // throws here in the same way.
            pfrmPage = frmPageBase.Controls["frmGeneral"];

            m_pstConfig.pstGeneral.bFirstFolderOfAllFiles = ((CheckBox)pfrmPage.
                    Controls["frmFirstFolderOfAllFiles"]).Checked;
            m_pstConfig.pstGeneral.bExpandTreeNode = ((CheckBox)pfrmPage.
                    Controls["frmExpandTreeNode"]).Checked;
            m_pstConfig.pstView.bListViewRowsPluralColor = ((CheckBox)pfrmPage.
                    Controls["frmListViewRowsPluralColor"]).Checked;

            m_pstConfig.pstView.pstWindow.bRestoreWindowPosition =
                    ((CheckBox)pfrmPage.Controls["frmRestoreWindowPosition"]).
                    Checked;
            m_pstConfig.pstView.pstWindow.bRestoreWindowSize =
                    ((CheckBox)pfrmPage.Controls["frmRestoreWindowSize"]).
                    Checked;


            Control pfrmTempDirectoryControl = pfrmPage.Controls[
                    "frmTempDirectory"];

            // Both the flag and the text are saved, so the typed directory is kept even when the
            // flag is off.
            m_pstConfig.pstGeneral.bUseUserTempDirectory = ((CheckBox)
                    pfrmTempDirectoryControl.Controls[
                    "frmUseUserTempDirectory"]).Checked;
            m_pstConfig.pstGeneral.strUserTempDirectory = ((TextBox)
                    pfrmTempDirectoryControl.Controls[
                    "frmUserTempDirectory"]).Text;


            pfrmPage = frmPageBase.Controls["frmExtract"];

            m_pstConfig.pstExtract.bExtractAllFilesCreateFolder =
                    ((CheckBox)pfrmPage.Controls[
                    "frmExtractAllFilesCreateFolder"]).Checked;
            m_pstConfig.pstExtract.bTreeViewDragAndDropIncludeSubFolder =
                    ((CheckBox)pfrmPage.Controls[
                    "frmTreeViewDragAndDropIncludeSubFolder"]).Checked;
            m_pstConfig.pstExtract.bSaveSelectDirectory =
                    ((CheckBox)pfrmPage.Controls[
                    "frmSaveSelectDirectory"]).Checked;


            pfrmPage = frmPageBase.Controls["frmOpen_Viewer"];

            ListView pfrmListView = (ListView)pfrmPage.Controls["frmViewerApplications"];
            ListView.ListViewItemCollection pfrmListViewItemCollection =
                    pfrmListView.Items;
            // Sized to the current row count, so rows added or removed on the viewer page are
            // reflected; zero rows gives an empty array.
            STConfig.STOpen.VIEWERAPPLICATION[] stViewerApplications =
                    new STConfig.STOpen.VIEWERAPPLICATION[
                    pfrmListViewItemCollection.Count];

            // Copies in display order, so the row order on the page becomes the stored order.
            for(int nCnt=0 ; nCnt < pfrmListViewItemCollection.Count ;
                    nCnt++)
            {
                // The cast expects every row's Tag to hold a VIEWERAPPLICATION, as the constructor
                // sets it; any code that adds rows must do the same.
                stViewerApplications[nCnt] = (STConfig.STOpen.VIEWERAPPLICATION)
                        (pfrmListViewItemCollection[nCnt].Tag);
            }

            m_pstConfig.pstOpen.stViewerApplications = null;
            // The whole array is replaced, not merged, so rows deleted in the list disappear from
            // the settings.
            m_pstConfig.pstOpen.stViewerApplications = stViewerApplications;

            // The button's DialogResult is OK, so a modal caller sees OK; Cancel writes nothing
            // back.
            Close();
        }


        /// <summary>
        /// frmButton_Cancelボタンがクリックされた時の処理。
        /// </summary>
        private void frmButton_Cancel_Click(object sender, EventArgs e)
        {
            // The settings object is left untouched, and the button's DialogResult gives the
            // caller Cancel.
            Close();
        }


        /// <summary>
        /// 設定ページを追加。
        /// </summary>
        /// <param name="frmParentTreeNode">親になるTreeNode。</param>
        /// <param name="frmPage">画面に追加するページ。</param>
        /// <param name="strTreeNodeName">TreeNodeのName。</param>
        /// <returns>追加したページのTreeNode。</returns>
        private TreeNode AddConfigPage(
                TreeNodeCollection frmParentTreeNode,
                Form frmPage,
                string strTreeNodeName)
        {
            // Controls[0] is the page form's top-level control; for the extract page it is the
            // group box whose text "解凍" becomes the node label.
            Control pfrmPageControlMem = frmPage.Controls[0];

            TreeNode frmTreeNode = new TreeNode();
            frmTreeNode.Text = pfrmPageControlMem.Text;
            frmTreeNode.Name = strTreeNodeName;
            // AfterSelect casts this Tag back to Control to show the page.
            frmTreeNode.Tag = pfrmPageControlMem;
            frmParentTreeNode.Add(frmTreeNode);

            // A control has only one parent, so adding it here removes it from the page form,
            // which remains only as a holder.
            frmPageBase.Controls.Add(pfrmPageControlMem);

            return (frmTreeNode);
        }


        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタでこの
        /// メソッドの内容を変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.frmTreeView = new TreeView();
            this.frmPageBase = new Panel();
            this.frmButton_OK = new Button();
            this.frmButton_Cancel = new Button();
            this.SuspendLayout();
            // 
            // frmTreeView
            // 
            this.frmTreeView.HideSelection = false;
            this.frmTreeView.Location = new Point(5, 7);
            this.frmTreeView.Name = "frmTreeView";
            this.frmTreeView.ShowPlusMinus = false;
            this.frmTreeView.Size = new Size(160, 322);
            this.frmTreeView.TabIndex = 0;
            this.frmTreeView.AfterSelect += new TreeViewEventHandler(this.frmTreeView_AfterSelect);
            this.frmTreeView.BeforeSelect += new TreeViewCancelEventHandler(this.frmTreeView_BeforeSelect);
            // 
            // frmPageBase
            // 
            this.frmPageBase.Location = new Point(171, 7);
            this.frmPageBase.Name = "frmPageBase";
            this.frmPageBase.Size = new Size(456, 292);
            this.frmPageBase.TabIndex = 1;
            // 
            // frmButton_OK
            // 
            this.frmButton_OK.DialogResult = DialogResult.OK;
            this.frmButton_OK.Location = new Point(374, 306);
            this.frmButton_OK.Name = "frmButton_OK";
            this.frmButton_OK.Size = new Size(108, 23);
            this.frmButton_OK.TabIndex = 2;
            this.frmButton_OK.Text = "OK";
            this.frmButton_OK.UseVisualStyleBackColor = true;
            this.frmButton_OK.Click += new EventHandler(this.frmButton_OK_Click);
            // 
            // frmButton_Cancel
            // 
            this.frmButton_Cancel.DialogResult = DialogResult.Cancel;
            this.frmButton_Cancel.Location = new Point(500, 306);
            this.frmButton_Cancel.Name = "frmButton_Cancel";
            this.frmButton_Cancel.Size = new Size(108, 23);
            this.frmButton_Cancel.TabIndex = 3;
            this.frmButton_Cancel.Text = "キャンセル";
            this.frmButton_Cancel.UseVisualStyleBackColor = true;
            this.frmButton_Cancel.Click += new EventHandler(this.frmButton_Cancel_Click);
            // 
            // Form_Config
            // 
            this.AcceptButton = this.frmButton_OK;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.CancelButton = this.frmButton_Cancel;
            this.ClientSize = new Size(634, 335);
            this.Controls.Add(this.frmButton_Cancel);
            this.Controls.Add(this.frmButton_OK);
            this.Controls.Add(this.frmPageBase);
            this.Controls.Add(this.frmTreeView);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Config";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "設定";
            this.ResumeLayout(false);

        }


        private void Form_Config_Load(object sender, EventArgs e)
        {
        }
    }
}
