/*
 * Builds a fixed-size settings page that holds only an empty "Security" group box, the same size
 * as the viewer page, with no handlers or stored settings.
 */
using System.Windows.Forms;

namespace arcfiler
{
	public class Form_Config_Page_Viewer_Security : Form
	{
		private GroupBox frmViewer_Security;
		private System.ComponentModel.Container components;

		public Form_Config_Page_Viewer_Security()
		{
			//
			// デザイナ サポートに必要です。
			
			try {
			InitializeComponent();

			} catch {
				// Frees any partly created controls before rethrowing the construction failure.
				base.Dispose(true);
				throw;
			}

		}

		/// <summary>
		/// 使用しているリソースに後処理を実行します。
		/// </summary>
		private void DisposeComponents()
		{
			if(components!=null)
			{
				components.Dispose();
			}
		}
		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.frmViewer_Security = new System.Windows.Forms.GroupBox();
			this.SuspendLayout();
			// 
			// frmViewer_Security
			// 
			this.frmViewer_Security.Location = new System.Drawing.Point(0, 0);
			this.frmViewer_Security.Name = "frmViewer_Security";
			this.frmViewer_Security.Size = new System.Drawing.Size(456, 292);
			this.frmViewer_Security.TabIndex = 0;
			this.frmViewer_Security.TabStop = false;
			this.frmViewer_Security.Text = "セキュリティ";
			// 
			// Form_Config_Page_Viewer_Security
			// 
			this.ClientSize = new System.Drawing.Size(456, 292);
			this.Controls.Add(this.frmViewer_Security);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Form_Config_Page_Viewer_Security";
			this.ResumeLayout(false);
			
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Disposes the component container first; the finally block still lets the
					// base form release its controls.
					this.DisposeComponents();
				}
				finally
				{
					base.Dispose(disposing);
				}
				return;
			}
			base.Dispose(disposing);
		}

}
}
