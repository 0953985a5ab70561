/*
 * Message box with an icon, a short text and an expandable detail area. The constructor records
 * two client sizes, the top panel's size for the collapsed view and the designer's full size, then
 * starts collapsed. The details button toggles between the two sizes, and OK closes the form. An
 * optional icon is drawn as a bitmap, and an optional system sound plays during construction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Media;

namespace arcfiler
{
	/// <summary>詳細表示付きのメッセージボックスです。</summary>
	public class Form_MessageBoxDeluxe : Form
	{
		private PictureBox frmIcon;
		private TextBox frmText;
		private Button frmOK;
		private Button frmOpenDetail;
		private Panel frmSmall;
		private TextBox frmDetailText;

		private Size m_stSmall;
		private Size m_stFull;
		private bool m_bFull;

		/// <summary>必要なデザイナ変数です。</summary>
		private System.ComponentModel.Container components = null;

		public Form_MessageBoxDeluxe(string strTitle, string strText, string strDetailText, System.Drawing.Icon pcIcon, SystemSound pcSystemSound)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Read after InitializeComponent: the small size is frmSmall's 474 by 90, and the full
			// size is the designer's 474 by 335. The detail box starts at y 91, so it falls
			// outside the collapsed client area and is hidden.
			m_stSmall = frmSmall.Bounds.Size;
			m_stFull  = ClientSize;

			ClientSize = m_stSmall;
			m_bFull    = false;

			Text                  = strTitle;
			frmText.Text          = strText;
			// strDetailText must not be null. Bare "\n" becomes "\r\n" so the multiline box breaks
			// lines; an existing "\r\n" is kept as it is.
			frmDetailText.Text    = strDetailText.Replace("\r\n", "\n").Replace("\n", "\r\n");

			if (pcIcon != null)
				frmIcon.Image = pcIcon.ToBitmap();

			if (pcSystemSound != null)
				pcSystemSound.Play();

			return;
		}

		private void frmOK_Click(object sender, System.EventArgs e)
		{
			Close();

			return;
		}

		private void frmOpenDetail_Click(object sender, System.EventArgs e)
		{

			// m_bFull records which of the two sizes is currently applied, and each click swaps to
			// the other.
			if (m_bFull)
			{
				m_bFull    = false;
				ClientSize = m_stSmall;
			}
			else
			{
				m_bFull    = true;
				ClientSize = m_stFull;
			}

			return;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{

			if (disposing) {
				try {
					if (components != null)
						components.Dispose();
				}
				finally {
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent() {
			this.frmIcon = new System.Windows.Forms.PictureBox();
			this.frmText = new System.Windows.Forms.TextBox();
			this.frmOK = new System.Windows.Forms.Button();
			this.frmOpenDetail = new System.Windows.Forms.Button();
			this.frmSmall = new System.Windows.Forms.Panel();
			this.frmDetailText = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.frmIcon)).BeginInit();
			this.frmSmall.SuspendLayout();
			this.SuspendLayout();
			// 
			// frmIcon
			// 
			this.frmIcon.Location = new System.Drawing.Point(20, 16);
			this.frmIcon.Name = "frmIcon";
			this.frmIcon.Size = new System.Drawing.Size(32, 32);
			this.frmIcon.TabIndex = 1;
			this.frmIcon.TabStop = false;
			// 
			// frmText
			// 
			this.frmText.AcceptsReturn = true;
			this.frmText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.frmText.Location = new System.Drawing.Point(75, 16);
			this.frmText.Multiline = true;
			this.frmText.Name = "frmText";
			this.frmText.ReadOnly = true;
			this.frmText.Size = new System.Drawing.Size(387, 32);
			this.frmText.TabIndex = 2;
			// 
			// frmOK
			// 
			this.frmOK.Location = new System.Drawing.Point(368, 56);
			this.frmOK.Name = "frmOK";
			this.frmOK.Size = new System.Drawing.Size(91, 26);
			this.frmOK.TabIndex = 3;
			this.frmOK.Text = "OK";
			this.frmOK.UseVisualStyleBackColor = true;
			this.frmOK.Click += new System.EventHandler(this.frmOK_Click);
			// 
			// frmOpenDetail
			// 
			this.frmOpenDetail.Location = new System.Drawing.Point(260, 56);
			this.frmOpenDetail.Name = "frmOpenDetail";
			this.frmOpenDetail.Size = new System.Drawing.Size(91, 26);
			this.frmOpenDetail.TabIndex = 3;
			this.frmOpenDetail.Text = "詳細(&D)";
			this.frmOpenDetail.UseVisualStyleBackColor = true;
			this.frmOpenDetail.Click += new System.EventHandler(this.frmOpenDetail_Click);
			// 
			// frmSmall
			// 
			this.frmSmall.Controls.Add(this.frmOK);
			this.frmSmall.Controls.Add(this.frmOpenDetail);
			this.frmSmall.Location = new System.Drawing.Point(0, 0);
			this.frmSmall.Name = "frmSmall";
			this.frmSmall.Size = new System.Drawing.Size(474, 90);
			this.frmSmall.TabIndex = 4;
			// 
			// frmDetailText
			// 
			this.frmDetailText.AcceptsReturn = true;
			this.frmDetailText.AcceptsTab = true;
			this.frmDetailText.Location = new System.Drawing.Point(4, 91);
			this.frmDetailText.MaxLength = 65535;
			this.frmDetailText.Multiline = true;
			this.frmDetailText.Name = "frmDetailText";
			this.frmDetailText.ReadOnly = true;
			this.frmDetailText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.frmDetailText.Size = new System.Drawing.Size(466, 239);
			this.frmDetailText.TabIndex = 0;
			// 
			// Form_MessageBoxDeluxe
			// 
			this.AcceptButton = this.frmOK;
			this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.ClientSize = new System.Drawing.Size(474, 335);
			this.Controls.Add(this.frmDetailText);
			this.Controls.Add(this.frmText);
			this.Controls.Add(this.frmIcon);
			this.Controls.Add(this.frmSmall);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_MessageBoxDeluxe";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "タイトル";
			((System.ComponentModel.ISupportInitialize)(this.frmIcon)).EndInit();
			this.frmSmall.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
