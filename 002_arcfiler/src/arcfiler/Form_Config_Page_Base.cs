/*
 * A dialog page with a fixed 456 by 292 client area that holds one titled group box. Dispose
 * releases the component container first, then the base form, even if the first step throws.
 */
using System.Windows.Forms;

namespace arcfiler
{
	public class Form_Config_Page_Base : Form
	{
		private GroupBox frmPanel;

		private System.ComponentModel.Container components;

		public Form_Config_Page_Base()
		{
			bool bInitComponentTrue = false;
			try
			{
				this.InitializeComponent();
				bInitComponentTrue = true;
			}
			finally
			{
				// Reached only when InitializeComponent threw, so the partly built form is
				// disposed before the exception leaves the constructor.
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
			this.frmPanel = new GroupBox();
			this.SuspendLayout();
			this.frmPanel.Location = new System.Drawing.Point(0, 0);
			this.frmPanel.Name = "frmPanel";
			this.frmPanel.Size = new System.Drawing.Size(456, 292);
			this.frmPanel.TabIndex = 0;
			this.frmPanel.TabStop = false;
			this.frmPanel.Text = "パネル";
			this.ClientSize = new System.Drawing.Size(456, 292);
			this.Controls.Add(this.frmPanel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "Form_Config_Page_Base";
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
