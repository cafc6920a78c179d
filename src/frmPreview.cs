using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace rwb
{
	/// <summary>
	/// Preview window: runs rptPreview over Lines when it loads and shows the pages in the viewer.
	/// </summary>
	public class frmPreview : System.Windows.Forms.Form
	{
		/// <summary>
		/// The clsLine list to report on; set before the window is shown.
		/// </summary>
		public ArrayList Lines;
		/// <summary>
		/// Shows "of N" in the page footer; set before the window is shown.
		/// </summary>
		public bool ShowTotalPages = false;
		private DataDynamics.ActiveReports.Viewer.Viewer viewer;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmPreview()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.viewer = new DataDynamics.ActiveReports.Viewer.Viewer();
			this.SuspendLayout();
			// 
			// viewer
			// 
			this.viewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewer.Location = new System.Drawing.Point(0, 0);
			this.viewer.Name = "viewer";
			this.viewer.Size = new System.Drawing.Size(792, 566);
			this.viewer.TabIndex = 0;
			// 
			// frmPreview
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.viewer);
			this.Name = "frmPreview";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Preview";
			this.Load += new System.EventHandler(this.frmPreview_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmPreview_Load(object sender, System.EventArgs e)
		{
			rptPreview rpt = new rptPreview();
			rpt.Lines = Lines;
			rpt.ShowTotalPages = ShowTotalPages;
			rpt.Run();
			viewer.Document = rpt.Document;
		}
	}
}
