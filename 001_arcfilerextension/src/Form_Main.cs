/*
 * A settings dialog that switches archive file-extension associations on or off. The constructor
 * loads the icon from the assembly's resources and asks Module1.Is_Related for each extension, so
 * each checkbox shows the current state. OK applies every checkbox through Module1, then closes
 * the form. Cancel closes it without calling Module1.
 */
namespace arcfiler_extension {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// 拡張機能インストーラ
    /// </summary>
    public class Form_Main : System.Windows.Forms.Form {
        // フォームに存在するコントロールの定義
        private System.Windows.Forms.TabControl frmMenuTab;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox frmRelate;
        private System.Windows.Forms.CheckBox frmRAR;
        private System.Windows.Forms.CheckBox frmTAR;
        private System.Windows.Forms.CheckBox frmCAB;
        private System.Windows.Forms.CheckBox frm7ZIP;
        private System.Windows.Forms.CheckBox frmZIP;
        private System.Windows.Forms.CheckBox frmLHA;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button frmButton_OK;
        private System.Windows.Forms.Button frmButton_Cancel;
        private System.Windows.Forms.CheckBox frmArj;
	    private System.Windows.Forms.TextBox frmCaption;
	    // 設計時に必要なコンポーネント
        private System.ComponentModel.Container components;
	
	    public Form_Main () {
            // If anything below throws, such as resource loading or an Is_Related call, the catch
            // disposes the half-built form before rethrowing. The caller then never receives an
            // instance.
            try {
			    // フォームにコンポーネント群を初期化
			    InitializeComponent();
                // 見出し部の表示
			    this.Text = "書庫ふぁいら拡張機能インストーラ";
                // 各種リソースの呼び出し
                System.Reflection.Assembly appAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                // The base name is the assembly's simple name plus ".Resource", so the embedded
                // resource must be named to match. Otherwise the GetObject call below throws.
                ResourceManager resApp = new ResourceManager(appAssembly.GetName().Name + ".Resource", appAssembly);
                // アイコンの登録
                this.Icon = (System.Drawing.Icon)resApp.GetObject("Application.ico");
                // 関連付けチェックボックスの状態を表示
                this.frmLHA.Checked = Module1.Is_Related(".lzh");
                this.frmZIP.Checked = Module1.Is_Related(".zip");
                this.frmCAB.Checked = Module1.Is_Related(".cab");
                this.frm7ZIP.Checked = Module1.Is_Related(".7z");
                this.frmRAR.Checked = Module1.Is_Related(".rar");
                this.frmTAR.Checked = Module1.Is_Related(".tar");
            } catch {
                // Dispose(true) releases the controls and the components container before the
                // exception continues to the caller.
                this.Dispose(true);
                throw;
            }
        }
	
	    protected override void Dispose (bool bDisposing) {
            try {
			    if (bDisposing) {
                    // コンポーネント群の後始末
				    if (!(components == null)) {
                        components.Dispose();
                    };
                };
            } finally {
                // The finally block lets the base Form release its handle and child controls even
                // if components.Dispose throws.
                base.Dispose(bDisposing);
            }
        }

		private void frmButton_OK_Click(object sender, System.EventArgs e) {
            // 書庫ふぁいら関連付け
            if (this.frmLHA.Checked) {
                // Each extension is applied on its own: a checked box relates it, with its display
                // name and icon file, and an unchecked box unrelates it. OK can therefore both add
                // and remove associations in one pass.
                Module1.Relate(".lzh", "LHA書庫", "Ext_Lzh.ico");
            } else {
                Module1.Unrelate(".lzh");
            }
            if (this.frmZIP.Checked) {
                Module1.Relate(".zip", "ZIP書庫", "Ext_Zip.ico");
            } else {
                Module1.Unrelate(".zip");
            }
            if (this.frmCAB.Checked) {
                Module1.Relate(".cab", "CAB書庫", "Ext_Cab.ico");
            } else {
                Module1.Unrelate(".cab");
            }
            if (this.frm7ZIP.Checked) {
                Module1.Relate(".7z", "7-ZIP書庫", "Ext_7-Zip.ico");
            } else {
                Module1.Unrelate(".7z");
            }
            if (this.frmRAR.Checked) {
                Module1.Relate(".rar", "RAR書庫", "Ext_Rar.ico");
            } else {
                Module1.Unrelate(".rar");
            }
            if (this.frmTAR.Checked) {
                // TAR has its own Relate_Tar and Unrelate_Tar pair with no arguments, while the
                // checkbox text lists .tar, .tgz, .gz and .bz2.
                Module1.Relate_Tar();
            } else {
                Module1.Unrelate_Tar();
            }
            // Close runs only after all six Relate or Unrelate calls have been made.
            this.Close();
	    }

        /// <summary>
        /// Closes without calling Module1, so the associations stay as they were.
        /// </summary>
        private void frmButton_Cancel_Click(object sender, System.EventArgs e) {
            this.Close();
        }

		//注意: 以下のプロシージャは、Windows フォーム デザイナで必要です。
        private void InitializeComponent() {
            this.frmMenuTab = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.frmRelate = new System.Windows.Forms.GroupBox();
            this.frmCaption = new System.Windows.Forms.TextBox();
            this.frmRAR = new System.Windows.Forms.CheckBox();
            this.frmArj = new System.Windows.Forms.CheckBox();
            this.frmTAR = new System.Windows.Forms.CheckBox();
            this.frmCAB = new System.Windows.Forms.CheckBox();
            this.frm7ZIP = new System.Windows.Forms.CheckBox();
            this.frmZIP = new System.Windows.Forms.CheckBox();
            this.frmLHA = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.frmButton_OK = new System.Windows.Forms.Button();
            this.frmButton_Cancel = new System.Windows.Forms.Button();
            this.frmMenuTab.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.frmRelate.SuspendLayout();
            this.SuspendLayout();
            // 
            // frmMenuTab
            // 
            this.frmMenuTab.Controls.Add(this.tabPage1);
            this.frmMenuTab.Location = new System.Drawing.Point(5, 5);
            this.frmMenuTab.Multiline = true;
            this.frmMenuTab.Name = "frmMenuTab";
            this.frmMenuTab.SelectedIndex = 0;
            this.frmMenuTab.ShowToolTips = true;
            this.frmMenuTab.Size = new System.Drawing.Size(479, 335);
            this.frmMenuTab.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.frmRelate);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(471, 310);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "関連づけ";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // frmRelate
            // 
            this.frmRelate.Controls.Add(this.frmCaption);
            this.frmRelate.Controls.Add(this.frmRAR);
            this.frmRelate.Controls.Add(this.frmArj);
            this.frmRelate.Controls.Add(this.frmTAR);
            this.frmRelate.Controls.Add(this.frmCAB);
            this.frmRelate.Controls.Add(this.frm7ZIP);
            this.frmRelate.Controls.Add(this.frmZIP);
            this.frmRelate.Controls.Add(this.frmLHA);
            this.frmRelate.Controls.Add(this.label1);
            this.frmRelate.Location = new System.Drawing.Point(7, 9);
            this.frmRelate.Name = "frmRelate";
            this.frmRelate.Size = new System.Drawing.Size(456, 292);
            this.frmRelate.TabIndex = 0;
            this.frmRelate.TabStop = false;
            this.frmRelate.Text = "関連づけ";
            // 
            // frmCaption
            // 
            this.frmCaption.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.frmCaption.Location = new System.Drawing.Point(14, 223);
            this.frmCaption.Multiline = true;
            this.frmCaption.Name = "frmCaption";
            this.frmCaption.ReadOnly = true;
            this.frmCaption.Size = new System.Drawing.Size(426, 52);
            this.frmCaption.TabIndex = 8;
            this.frmCaption.Text = "※関連づけで使用される各書庫形式のアイコンは「書庫ふぁいら」を\r\n　インストールしたフォルダの「resource」フォルダに格納されています。\r\n　この場所に格納されているアイコンを違うアイコンに差し替えることで\r\n　任意のアイコンを関連づけに使用することができます。";
            // 
            // frmRAR
            // 
            this.frmRAR.AutoSize = true;
            this.frmRAR.Location = new System.Drawing.Point(25, 137);
            this.frmRAR.Name = "frmRAR";
            this.frmRAR.Size = new System.Drawing.Size(98, 16);
            this.frmRAR.TabIndex = 6;
            this.frmRAR.Text = "RAR(*.rar) (&R)";
            this.frmRAR.UseVisualStyleBackColor = true;
            // 
            // frmArj
            // 
            this.frmArj.AutoSize = true;
            this.frmArj.Location = new System.Drawing.Point(223, 71);
            this.frmArj.Name = "frmArj";
            this.frmArj.Size = new System.Drawing.Size(88, 16);
            this.frmArj.TabIndex = 7;
            this.frmArj.Text = "Arj(*.arj) (&A)";
            this.frmArj.UseVisualStyleBackColor = true;
            this.frmArj.Visible = false;
            // 
            // frmTAR
            // 
            this.frmTAR.AutoSize = true;
            this.frmTAR.Location = new System.Drawing.Point(223, 49);
            this.frmTAR.Name = "frmTAR";
            this.frmTAR.Size = new System.Drawing.Size(169, 16);
            this.frmTAR.TabIndex = 7;
            this.frmTAR.Text = "TAR(*.tar;*.tgz;*.gz;*.bz2) (&T)";
            this.frmTAR.UseVisualStyleBackColor = true;
            // 
            // frmCAB
            // 
            this.frmCAB.AutoSize = true;
            this.frmCAB.Location = new System.Drawing.Point(25, 93);
            this.frmCAB.Name = "frmCAB";
            this.frmCAB.Size = new System.Drawing.Size(102, 16);
            this.frmCAB.TabIndex = 5;
            this.frmCAB.Text = "CAB(*.cab) (&C)";
            this.frmCAB.UseVisualStyleBackColor = true;
            // 
            // frm7ZIP
            // 
            this.frm7ZIP.AutoSize = true;
            this.frm7ZIP.Location = new System.Drawing.Point(25, 115);
            this.frm7ZIP.Name = "frm7ZIP";
            this.frm7ZIP.Size = new System.Drawing.Size(98, 16);
            this.frm7ZIP.TabIndex = 4;
            this.frm7ZIP.Text = "7-ZIP(*.7z) (&7)";
            this.frm7ZIP.UseVisualStyleBackColor = true;
            // 
            // frmZIP
            // 
            this.frmZIP.AutoSize = true;
            this.frmZIP.Location = new System.Drawing.Point(25, 71);
            this.frmZIP.Name = "frmZIP";
            this.frmZIP.Size = new System.Drawing.Size(90, 16);
            this.frmZIP.TabIndex = 3;
            this.frmZIP.Text = "ZIP(*.zip) (&Z)";
            this.frmZIP.UseVisualStyleBackColor = true;
            // 
            // frmLHA
            // 
            this.frmLHA.AutoSize = true;
            this.frmLHA.Location = new System.Drawing.Point(25, 49);
            this.frmLHA.Name = "frmLHA";
            this.frmLHA.Size = new System.Drawing.Size(94, 16);
            this.frmLHA.TabIndex = 2;
            this.frmLHA.Text = "LHA(*.lzh) (&L)";
            this.frmLHA.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(335, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "このアプリケーションに関連づける拡張子にチェックマークをつけてください。";
            // 
            // frmButton_OK
            // 
            this.frmButton_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.frmButton_OK.Location = new System.Drawing.Point(239, 346);
            this.frmButton_OK.Name = "frmButton_OK";
            this.frmButton_OK.Size = new System.Drawing.Size(108, 23);
            this.frmButton_OK.TabIndex = 2;
            this.frmButton_OK.Text = "OK";
            this.frmButton_OK.UseVisualStyleBackColor = true;
            this.frmButton_OK.Click += new System.EventHandler(this.frmButton_OK_Click);
            // 
            // frmButton_Cancel
            // 
            this.frmButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.frmButton_Cancel.Location = new System.Drawing.Point(364, 346);
            this.frmButton_Cancel.Name = "frmButton_Cancel";
            this.frmButton_Cancel.Size = new System.Drawing.Size(108, 23);
            this.frmButton_Cancel.TabIndex = 3;
            this.frmButton_Cancel.Text = "キャンセル";
            this.frmButton_Cancel.UseVisualStyleBackColor = true;
            this.frmButton_Cancel.Click += new System.EventHandler(this.frmButton_Cancel_Click);
            // 
            // Form_Main
            // 
            this.AcceptButton = this.frmButton_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.frmButton_Cancel;
            this.ClientSize = new System.Drawing.Size(491, 374);
            this.Controls.Add(this.frmButton_Cancel);
            this.Controls.Add(this.frmButton_OK);
            this.Controls.Add(this.frmMenuTab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Main";
            this.Text = "拡張機能インストーラ";
            this.frmMenuTab.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.frmRelate.ResumeLayout(false);
            this.frmRelate.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
