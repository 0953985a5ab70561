/*
 * Holds the extraction options for the settings dialog. InitializeComponent builds one group box
 * with three check boxes. Form_Config takes this group box as the page and reads and writes the
 * check boxes by name, so those names act as lookup keys. If the constructor throws, the form is
 * disposed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace arcfiler
{
    public class Form_Config_Page_Extract : Form
    {
        /// <summary>
        /// Sized 456 by 292, the same as frmPageBase, so the page fills the panel it is moved into.
        /// </summary>
        private GroupBox frmExtract;
        /// <summary>
        /// The three check box names must match the strings Form_Config uses, or its lookups return
        /// null.
        /// </summary>
        private CheckBox frmExtractAllFilesCreateFolder;
        private CheckBox frmTreeViewDragAndDropIncludeSubFolder;
        private CheckBox frmSaveSelectDirectory;
        private System.ComponentModel.Container components;


        public Form_Config_Page_Extract()
        {
            // Becomes true only after InitializeComponent returns, so the finally block disposes
            // the form on failure.
            bool bInitComponentTrue = false;

            try
            {
                // ----- Windowsフォーム デザイナでサポートされているメソッド。

                InitializeComponent();


                bInitComponentTrue = true;
            }
            finally
            {
                if (bInitComponentTrue == false)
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
            if (disposing)
            {
                try
                {
                    // ----- 自分自身が管理しているリソース開放。

                    Internal_Dispose();
                }
                finally
                {
                    // Runs even if releasing owned components throws.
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
            // components is not assigned in InitializeComponent, so this normally does nothing.
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }


        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタでこの
        /// メソッドの内容を変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.frmExtract = new GroupBox();
            this.frmSaveSelectDirectory = new CheckBox();
            this.frmTreeViewDragAndDropIncludeSubFolder = new CheckBox();
            this.frmExtractAllFilesCreateFolder = new CheckBox();
            this.frmExtract.SuspendLayout();
            this.SuspendLayout();
            // 
            // frmExtract
            // 
            this.frmExtract.Controls.Add(this.frmSaveSelectDirectory);
            this.frmExtract.Controls.Add(this.frmTreeViewDragAndDropIncludeSubFolder);
            this.frmExtract.Controls.Add(this.frmExtractAllFilesCreateFolder);
            this.frmExtract.Location = new Point(0, 0);
            this.frmExtract.Name = "frmExtract";
            this.frmExtract.Size = new Size(456, 292);
            this.frmExtract.TabIndex = 0;
            this.frmExtract.TabStop = false;
            this.frmExtract.Text = "解凍";
            // 
            // frmSaveSelectDirectory
            // 
            this.frmSaveSelectDirectory.AutoSize = true;
            this.frmSaveSelectDirectory.Location = new Point(12, 62);
            this.frmSaveSelectDirectory.Name = "frmSaveSelectDirectory";
            this.frmSaveSelectDirectory.Size = new Size(283, 16);
            this.frmSaveSelectDirectory.TabIndex = 0;
            this.frmSaveSelectDirectory.Text = "フォルダ選択で解凍先に指定したフォルダを記憶する(&D)";
            this.frmSaveSelectDirectory.UseVisualStyleBackColor = true;
            // 
            // frmTreeViewDragAndDropIncludeSubFolder
            // 
            this.frmTreeViewDragAndDropIncludeSubFolder.AutoSize = true;
            this.frmTreeViewDragAndDropIncludeSubFolder.Location = new Point(12, 40);
            this.frmTreeViewDragAndDropIncludeSubFolder.Name = "frmTreeViewDragAndDropIncludeSubFolder";
            this.frmTreeViewDragAndDropIncludeSubFolder.Size = new Size(307, 16);
            this.frmTreeViewDragAndDropIncludeSubFolder.TabIndex = 0;
            this.frmTreeViewDragAndDropIncludeSubFolder.Text = "フォルダ(ツリービュー)のD&&D解凍でサブフォルダも解凍する(&S)";
            this.frmTreeViewDragAndDropIncludeSubFolder.UseVisualStyleBackColor = true;
            // 
            // frmExtractAllFilesCreateFolder
            // 
            this.frmExtractAllFilesCreateFolder.AutoSize = true;
            this.frmExtractAllFilesCreateFolder.Location = new Point(12, 18);
            this.frmExtractAllFilesCreateFolder.Name = "frmExtractAllFilesCreateFolder";
            this.frmExtractAllFilesCreateFolder.Size = new Size(229, 16);
            this.frmExtractAllFilesCreateFolder.TabIndex = 0;
            this.frmExtractAllFilesCreateFolder.Text = "「書庫を解凍」でフォルダを自動生成する(&F)";
            this.frmExtractAllFilesCreateFolder.UseVisualStyleBackColor = true;
            // 
            // Form_Config_Page_Extract
            // 
            this.ClientSize = new Size(456, 292);
            this.Controls.Add(this.frmExtract);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "Form_Config_Page_Extract";
            this.frmExtract.ResumeLayout(false);
            this.frmExtract.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
