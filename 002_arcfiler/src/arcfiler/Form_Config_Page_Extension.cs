/*
 * Configuration page that shows a read-only note and a button; the button starts a separate
 * extension installer, arcfiler_extension.exe, from the folder holding the running assembly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Reflection;

using flib;
using flib_cli;
using flib_cli.NArchive;


using System.Diagnostics;

namespace arcfiler
{
	public class Form_Config_Page_Extension : Form
	{
		private GroupBox frmExtension;
		private TextBox frmCaption;
		private Button frmStart;
		private System.ComponentModel.Container components = null;

		public Form_Config_Page_Extension()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void frmStart_Click(object sender, EventArgs e)
		{
			// The path joins the executing assembly's folder, a backslash and the installer's
			// name, so the installer has to sit beside the program.
			Process.Start(
				Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
				   + @"\"
				   + "arcfiler_extension.exe");
			return;
		}

		private void InitializeComponent()
		{
			this.frmExtension = new System.Windows.Forms.GroupBox();
			this.frmStart = new System.Windows.Forms.Button();
			this.frmCaption = new System.Windows.Forms.TextBox();
			this.frmExtension.SuspendLayout();
			this.SuspendLayout();
			// 
			// frmExtension
			// 
			this.frmExtension.Controls.Add(this.frmStart);
			this.frmExtension.Controls.Add(this.frmCaption);
			this.frmExtension.Location = new System.Drawing.Point(0, 0);
			this.frmExtension.Name = "frmExtension";
			this.frmExtension.Size = new System.Drawing.Size(456, 292);
			this.frmExtension.TabIndex = 0;
			this.frmExtension.TabStop = false;
			this.frmExtension.Text = "関連づけ";
			// 
			// frmStart
			// 
			this.frmStart.Location = new System.Drawing.Point(136, 199);
			this.frmStart.Name = "frmStart";
			this.frmStart.Size = new System.Drawing.Size(185, 46);
			this.frmStart.TabIndex = 9;
			this.frmStart.Text = "拡張機能インストーラの起動(&S)";
			this.frmStart.UseVisualStyleBackColor = true;
			this.frmStart.Click += new System.EventHandler(this.frmStart_Click);
			//
			// frmCaption
			// 
			this.frmCaption.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.frmCaption.Location = new System.Drawing.Point(101, 111);
			this.frmCaption.Multiline = true;
			this.frmCaption.Name = "frmCaption";
			this.frmCaption.ReadOnly = true;
			this.frmCaption.Size = new System.Drawing.Size(254, 39);
			this.frmCaption.TabIndex = 8;
			this.frmCaption.Text = "関連づけ の設定を行うためには、下のボタンを押して\r\n「拡張機能インストーラ」を起動してください。";
			// 
			// Form_Config_Page_Extension
			// 
			this.ClientSize = new System.Drawing.Size(456, 292);
			this.Controls.Add(this.frmExtension);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Form_Config_Page_Extension";
			this.frmExtension.ResumeLayout(false);
			this.frmExtension.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
