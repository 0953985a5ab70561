using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Drawing;

namespace arcfiler
{
    public class Form_About : Form
    {
        private Label frmApplicationName;
        private Label frmCopyright;
        private LinkLabel frmWebURL;
        private LinkLabel frmWebEMAIL;
        private Label label1;
        private Label label2;
        private PictureBox frmIcon;
        private Button frmClose;
        private System.ComponentModel.Container components;


        public Form_About()
        {
            // Becomes true only after every setup step has run, so the finally block can tell
            // success from a thrown exception.
            bool bInitComponentTrue = false;

            try
            {
                // ----- Windowsフォーム デザイナでサポートされているメソッド。

                InitializeComponent();


                // ----- 他の設定。

                Assembly pfrmAssemblyMem = Assembly.GetExecutingAssembly();
                // The resource base name is the assembly name plus ".Resource"; for an assembly
                // named arcfiler that gives "arcfiler.Resource".
                ResourceManager pfrmResourceMember = new ResourceManager(
                        pfrmAssemblyMem.GetName().Name + ".Resource",
                        pfrmAssemblyMem);

                // If the entry is missing, GetObject returns null and ToBitmap throws, which
                // triggers the cleanup in the finally block.
                frmIcon.Image = ((Icon)(pfrmResourceMember.GetObject("Application.ico"))).ToBitmap();

                frmApplicationName.Text = "書庫ふぁいら" +
                        " " + "Ver.0.06";

                frmCopyright.Text = "Copyright (C) 2007 Sample Works All rights reserved.";

                // The displayed texts and the targets opened in the click handlers are separate
                // literals, so changing one does not change the other.
                frmWebURL.Text = "http://www.filer-site.example/";
                frmWebEMAIL.Text = "support@filer-site.example";


                bInitComponentTrue = true;
            }
            finally
            {
                if (bInitComponentTrue == false)
                {
                    // Calls the base Dispose directly, so this class's override and
                    // Internal_Dispose are not run on this path.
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
            // Own resources are released first; the finally block makes sure the base form is
            // still disposed if that step throws.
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
            // InitializeComponent never assigns components, so this check normally finds null.
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// 閉じるボタンがクリックされた時の処理。
        /// </summary>
        private void frmClose_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// ホームページのURLがクリックされた時の処理。
        /// </summary>
        private void frmWebURL_LinkClicked(
                object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.filer-site.example/");
        }

        /// <summary>
        /// メールアドレスがクリックされた時の処理。
        /// </summary>
        private void frmWebEMAIL_LinkClicked(
                object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The "mailto:" prefix makes the shell open the default mail handler instead of a
            // browser.
            Process.Start("mailto:" + "support@filer-site.example");
        }

        /// <summary>
        /// The close button has TabIndex 0, so it gets focus when the dialog opens.
        /// </summary>
        private void InitializeComponent()
        {
            this.frmApplicationName = new Label();
            this.frmCopyright = new Label();
            this.frmWebURL = new LinkLabel();
            this.frmWebEMAIL = new LinkLabel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.frmClose = new Button();
            this.frmIcon = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.frmIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // frmApplicationName
            // 
            this.frmApplicationName.AutoSize = true;
            this.frmApplicationName.Location = new Point(68, 9);
            this.frmApplicationName.Name = "frmApplicationName";
            this.frmApplicationName.Size = new Size(86, 12);
            this.frmApplicationName.TabIndex = 1;
            this.frmApplicationName.Text = "アプリケーション名";
            // 
            // frmCopyright
            // 
            this.frmCopyright.AutoSize = true;
            this.frmCopyright.Location = new Point(68, 21);
            this.frmCopyright.Name = "frmCopyright";
            this.frmCopyright.Size = new Size(54, 12);
            this.frmCopyright.TabIndex = 2;
            this.frmCopyright.Text = "Copyright";
            // 
            // frmWebURL
            // 
            this.frmWebURL.AutoSize = true;
            this.frmWebURL.Location = new Point(183, 42);
            this.frmWebURL.Name = "frmWebURL";
            this.frmWebURL.Size = new Size(83, 12);
            this.frmWebURL.TabIndex = 4;
            this.frmWebURL.TabStop = true;
            this.frmWebURL.Text = "WebPageのURL";
            this.frmWebURL.LinkClicked += new LinkLabelLinkClickedEventHandler(this.frmWebURL_LinkClicked);
            // 
            // frmWebEMAIL
            // 
            this.frmWebEMAIL.AutoSize = true;
            this.frmWebEMAIL.Location = new Point(183, 54);
            this.frmWebEMAIL.Name = "frmWebEMAIL";
            this.frmWebEMAIL.Size = new Size(69, 12);
            this.frmWebEMAIL.TabIndex = 6;
            this.frmWebEMAIL.TabStop = true;
            this.frmWebEMAIL.Text = "メールアドレス";
            this.frmWebEMAIL.LinkClicked += new LinkLabelLinkClickedEventHandler(this.frmWebEMAIL_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(68, 42);
            this.label1.Name = "label1";
            this.label1.Size = new Size(109, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "最新版配布・サポート";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(68, 54);
            this.label2.Name = "label2";
            this.label2.Size = new Size(59, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "問い合わせ";
            // 
            // frmClose
            // 
            this.frmClose.Location = new Point(134, 80);
            this.frmClose.Name = "frmClose";
            this.frmClose.Size = new Size(75, 23);
            this.frmClose.TabIndex = 0;
            this.frmClose.Text = "閉じる";
            this.frmClose.UseVisualStyleBackColor = true;
            this.frmClose.Click += new EventHandler(this.frmClose_Click);
            // 
            // frmIcon
            // 
            this.frmIcon.Location = new Point(12, 21);
            this.frmIcon.Name = "frmIcon";
            this.frmIcon.Size = new Size(32, 32);
            this.frmIcon.TabIndex = 3;
            this.frmIcon.TabStop = false;
            // 
            // Form_About
            // 
            this.ClientSize = new Size(343, 115);
            this.Controls.Add(this.frmIcon);
            this.Controls.Add(this.frmClose);
            this.Controls.Add(this.frmWebEMAIL);
            this.Controls.Add(this.frmWebURL);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.frmCopyright);
            this.Controls.Add(this.frmApplicationName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_About";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "バージョン情報";
            ((System.ComponentModel.ISupportInitialize)(this.frmIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
