/*
 * Runs searches over Main.Document and keeps its four settings in Main, so they reappear each time
 * the dialog loads. Each Find click saves the current box values to Main, clears the previous
 * results through ResetFind, then calls Document.Find and reports its count. The Find button has
 * no DialogResult, so the dialog stays open between searches.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace rwb
{
	/// <summary>
	/// Search dialog. It keeps its settings in Main and stays open after each search, showing how
	/// many items matched.
	/// </summary>
	public class frmFind : System.Windows.Forms.Form
	{
		public frmMain Main;
		private System.Windows.Forms.Label lblFind;
		private System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.CheckBox chkCase;
		private System.Windows.Forms.CheckBox chkHighlight;
		private System.Windows.Forms.CheckBox chkOpen;
		private System.Windows.Forms.Label lblCount;
		private System.Windows.Forms.Button cmdFind;
		private System.Windows.Forms.Button cmdClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmFind()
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
			this.lblFind = new System.Windows.Forms.Label();
			this.txtFind = new System.Windows.Forms.TextBox();
			this.chkCase = new System.Windows.Forms.CheckBox();
			this.chkHighlight = new System.Windows.Forms.CheckBox();
			this.chkOpen = new System.Windows.Forms.CheckBox();
			this.lblCount = new System.Windows.Forms.Label();
			this.cmdFind = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFind
			// 
			this.lblFind.Location = new System.Drawing.Point(8, 11);
			this.lblFind.Name = "lblFind";
			this.lblFind.Size = new System.Drawing.Size(80, 20);
			this.lblFind.TabIndex = 0;
			this.lblFind.Text = "Find &what:";
			// 
			// txtFind
			// 
			this.txtFind.Location = new System.Drawing.Point(96, 8);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(208, 22);
			this.txtFind.TabIndex = 1;
			this.txtFind.Text = "";
			// 
			// chkCase
			// 
			this.chkCase.Location = new System.Drawing.Point(96, 40);
			this.chkCase.Name = "chkCase";
			this.chkCase.Size = new System.Drawing.Size(208, 24);
			this.chkCase.TabIndex = 2;
			this.chkCase.Text = "Match &case";
			// 
			// chkHighlight
			// 
			this.chkHighlight.Location = new System.Drawing.Point(96, 64);
			this.chkHighlight.Name = "chkHighlight";
			this.chkHighlight.Size = new System.Drawing.Size(208, 24);
			this.chkHighlight.TabIndex = 3;
			this.chkHighlight.Text = "&Highlight";
			// 
			// chkOpen
			// 
			this.chkOpen.Location = new System.Drawing.Point(96, 88);
			this.chkOpen.Name = "chkOpen";
			this.chkOpen.Size = new System.Drawing.Size(208, 24);
			this.chkOpen.TabIndex = 4;
			this.chkOpen.Text = "&Open";
			// 
			// lblCount
			// 
			this.lblCount.Location = new System.Drawing.Point(8, 124);
			this.lblCount.Name = "lblCount";
			this.lblCount.Size = new System.Drawing.Size(296, 20);
			this.lblCount.TabIndex = 5;
			this.lblCount.Text = "";
			// 
			// cmdFind
			// 
			this.cmdFind.Location = new System.Drawing.Point(320, 8);
			this.cmdFind.Name = "cmdFind";
			this.cmdFind.Size = new System.Drawing.Size(64, 24);
			this.cmdFind.TabIndex = 6;
			this.cmdFind.Text = "&Find";
			this.cmdFind.Click += new System.EventHandler(this.cmdFind_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(320, 40);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(64, 24);
			this.cmdClose.TabIndex = 7;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// frmFind
			// 
			this.AcceptButton = this.cmdFind;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(392, 152);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdFind);
			this.Controls.Add(this.lblCount);
			this.Controls.Add(this.chkOpen);
			this.Controls.Add(this.chkHighlight);
			this.Controls.Add(this.chkCase);
			this.Controls.Add(this.txtFind);
			this.Controls.Add(this.lblFind);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFind";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find";
			this.Load += new System.EventHandler(this.frmFind_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmFind_Load(object sender, System.EventArgs e)
		{
			// Load reads from Main, so Main must be assigned before the form is shown.
			txtFind.Text = Main.SearchText;
			chkCase.Checked = Main.SearchCase;
			chkHighlight.Checked = Main.SearchHighlight;
			chkOpen.Checked = Main.SearchOpen;
		}

		/// <summary>
		/// Stores the settings in Main, clears the colours of the last search and searches again.
		/// </summary>
		private void cmdFind_Click(object sender, System.EventArgs e)
		{
			// Enter in the text box also reaches this handler, because cmdFind is the
			// AcceptButton.
			Main.SearchText = txtFind.Text;
			Main.SearchCase = chkCase.Checked;
			Main.SearchHighlight = chkHighlight.Checked;
			Main.SearchOpen = chkOpen.Checked;
			Main.ResetFind();
			int n = Main.Document.Find();
			// With three matches the label reads "3 item(s) found", and with none it reads "0
			// item(s) found".
			lblCount.Text = n.ToString() + " item(s) found";
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
