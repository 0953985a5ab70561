/*
 * A fixed-size page of six checkboxes, one per archive extension, for choosing which extensions to
 * associate with the application. No event handlers are attached to the checkboxes here.
 */
using System.Windows.Forms;

namespace arcfiler
{
	public class Form_Config_Page_Relate : Form
	{
		private GroupBox frmRelate;

		private GroupBox frmPanel;

		private CheckBox frmRAR;

		private CheckBox frmTAR;

		private CheckBox frmCAB;

		private CheckBox frm7ZIP;

		private CheckBox frmZIP;

		private CheckBox frmLHA;

		private Label label1;

		private Label label2;

		private System.ComponentModel.Container components;

		public Form_Config_Page_Relate()
		{
			bool bInitComponentTrue = false;
			try
			{
				this.InitializeComponent();
				bInitComponentTrue = true;
			}
			finally
			{
				// Reached only when InitializeComponent threw; the partly built form is disposed
				// before the exception leaves.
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

		private void InitializeComponent()
		{
			this.frmRelate = new GroupBox();
			this.frmRAR = new CheckBox();
			this.frmTAR = new CheckBox();
			this.frmCAB = new CheckBox();
			this.frm7ZIP = new CheckBox();
			this.frmZIP = new CheckBox();
			this.frmLHA = new CheckBox();
			this.label2 = new Label();
			this.label1 = new Label();
			this.frmRelate.SuspendLayout();
			this.SuspendLayout();
			this.frmRelate.Controls.Add(this.frmRAR);
			this.frmRelate.Controls.Add(this.frmTAR);
			this.frmRelate.Controls.Add(this.frmCAB);
			this.frmRelate.Controls.Add(this.frm7ZIP);
			this.frmRelate.Controls.Add(this.frmZIP);
			this.frmRelate.Controls.Add(this.frmLHA);
			this.frmRelate.Controls.Add(this.label2);
			this.frmRelate.Controls.Add(this.label1);
			this.frmRelate.Location = new System.Drawing.Point(0, 0);
			this.frmRelate.Name = "frmRelate";
			this.frmRelate.Size = new System.Drawing.Size(456, 292);
			this.frmRelate.TabIndex = 0;
			this.frmRelate.TabStop = false;
			this.frmRelate.Text = "関連づけ";
			this.frmRAR.AutoSize = true;
			this.frmRAR.Location = new System.Drawing.Point(159, 103);
			this.frmRAR.Name = "frmRAR";
			this.frmRAR.Size = new System.Drawing.Size(98, 16);
			this.frmRAR.TabIndex = 6;
			this.frmRAR.Text = "RAR(*.rar) (&R)";
			this.frmRAR.UseVisualStyleBackColor = true;
			this.frmTAR.AutoSize = true;
			this.frmTAR.Location = new System.Drawing.Point(300, 103);
			this.frmTAR.Name = "frmTAR";
			this.frmTAR.Size = new System.Drawing.Size(96, 16);
			this.frmTAR.TabIndex = 7;
			this.frmTAR.Text = "TAR(*.tar) (&T)";
			this.frmTAR.UseVisualStyleBackColor = true;
			this.frmCAB.AutoSize = true;
			this.frmCAB.Location = new System.Drawing.Point(14, 103);
			this.frmCAB.Name = "frmCAB";
			this.frmCAB.Size = new System.Drawing.Size(102, 16);
			this.frmCAB.TabIndex = 5;
			this.frmCAB.Text = "CAB(*.cab) (&C)";
			this.frmCAB.UseVisualStyleBackColor = true;
			this.frm7ZIP.AutoSize = true;
			this.frm7ZIP.Location = new System.Drawing.Point(300, 81);
			this.frm7ZIP.Name = "frm7ZIP";
			this.frm7ZIP.Size = new System.Drawing.Size(98, 16);
			this.frm7ZIP.TabIndex = 4;
			this.frm7ZIP.Text = "7-ZIP(*.7z) (&7)";
			this.frm7ZIP.UseVisualStyleBackColor = true;
			this.frmZIP.AutoSize = true;
			this.frmZIP.Location = new System.Drawing.Point(159, 81);
			this.frmZIP.Name = "frmZIP";
			this.frmZIP.Size = new System.Drawing.Size(90, 16);
			this.frmZIP.TabIndex = 3;
			this.frmZIP.Text = "ZIP(*.zip) (&Z)";
			this.frmZIP.UseVisualStyleBackColor = true;
			this.frmLHA.AutoSize = true;
			this.frmLHA.Location = new System.Drawing.Point(14, 81);
			this.frmLHA.Name = "frmLHA";
			this.frmLHA.Size = new System.Drawing.Size(94, 16);
			this.frmLHA.TabIndex = 2;
			this.frmLHA.Text = "LHA(*.lzh) (&L)";
			this.frmLHA.UseVisualStyleBackColor = true;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 15);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(119, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "拡張子の関連づけ設定";
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 57);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(335, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "このアプリケーションに関連づける拡張子にチェックマークをつけてください。";
			this.ClientSize = new System.Drawing.Size(456, 292);
			this.Controls.Add(this.frmRelate);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "Form_Config_Page_Relate";
			this.frmRelate.ResumeLayout(false);
			this.frmRelate.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The component container is released first, and base disposal runs in finally even if
		/// that step throws.
		/// </summary>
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
