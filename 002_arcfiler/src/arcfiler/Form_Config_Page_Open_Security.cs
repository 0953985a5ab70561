/*
 * A fixed-size security settings page that holds only one empty titled group box, built and
 * disposed with the same guarded pattern as the other configuration pages.
 */
using System.Windows.Forms;

namespace arcfiler
{
	public class Form_Config_Page_Open_Security : Form
	{
		private GroupBox frmViewer_Security;

		private System.ComponentModel.Container components;

		public Form_Config_Page_Open_Security()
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
				// before the exception propagates.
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
			this.frmViewer_Security = new GroupBox();
			this.SuspendLayout();
			this.frmViewer_Security.Location = new System.Drawing.Point(0, 0);
			this.frmViewer_Security.Name = "frmViewer_Security";
			this.frmViewer_Security.Size = new System.Drawing.Size(456, 292);
			this.frmViewer_Security.TabIndex = 0;
			this.frmViewer_Security.TabStop = false;
			this.frmViewer_Security.Text = "セキュリティ";
			this.ClientSize = new System.Drawing.Size(456, 292);
			this.Controls.Add(this.frmViewer_Security);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "Form_Config_Page_Viewer_Security";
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
