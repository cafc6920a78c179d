/*
 * Lets the user edit the main window's user name, access level and tree colours. Load copies the
 * current values from cParent into the text box, the level list and the two swatch panels. The two
 * "..." buttons share one colour dialog and change a swatch only when the dialog returns OK. OK
 * writes all four values back to cParent before closing, and Cancel closes without writing
 * anything.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace rwb
{
	/// <summary>
	/// Dialog for the user's name, access level and the tree's colours. The colours picked are
	/// held on the swatches and only passed to cParent on OK.
	/// </summary>
	public class frmOptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Load reads from it and OK writes to it, so it must be set before the form is shown.
		/// </summary>
		public frmMain cParent;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.Label lblLevel;
		private System.Windows.Forms.ComboBox cboLevel;
		private System.Windows.Forms.Label lblPen;
		private System.Windows.Forms.Panel pnlPen;
		private System.Windows.Forms.Button cmdPen;
		private System.Windows.Forms.Label lblBoard;
		private System.Windows.Forms.Panel pnlBoard;
		private System.Windows.Forms.Button cmdBoard;
		/// <summary>
		/// Shared by both swatch buttons. Each click first loads that swatch's colour into it, so
		/// the dialog opens on the current choice and not on the colour last picked for the other
		/// swatch.
		/// </summary>
		private System.Windows.Forms.ColorDialog dlgColour;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmOptions()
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
			this.lblUser = new System.Windows.Forms.Label();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.lblLevel = new System.Windows.Forms.Label();
			this.cboLevel = new System.Windows.Forms.ComboBox();
			this.lblPen = new System.Windows.Forms.Label();
			this.pnlPen = new System.Windows.Forms.Panel();
			this.cmdPen = new System.Windows.Forms.Button();
			this.lblBoard = new System.Windows.Forms.Label();
			this.pnlBoard = new System.Windows.Forms.Panel();
			this.cmdBoard = new System.Windows.Forms.Button();
			this.dlgColour = new System.Windows.Forms.ColorDialog();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(8, 11);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(144, 20);
			this.lblUser.TabIndex = 0;
			this.lblUser.Text = "&User name:";
			// 
			// txtUser
			// 
			this.txtUser.Location = new System.Drawing.Point(160, 8);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(192, 22);
			this.txtUser.TabIndex = 1;
			this.txtUser.Text = "";
			// 
			// lblLevel
			// 
			this.lblLevel.Location = new System.Drawing.Point(8, 43);
			this.lblLevel.Name = "lblLevel";
			this.lblLevel.Size = new System.Drawing.Size(144, 20);
			this.lblLevel.TabIndex = 2;
			this.lblLevel.Text = "Access &level:";
			// 
			// cboLevel
			// 
			this.cboLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLevel.Items.AddRange(new object[] {
															"1 - Reviewer",
															"2 - Author"});
			this.cboLevel.Location = new System.Drawing.Point(160, 40);
			this.cboLevel.Name = "cboLevel";
			this.cboLevel.Size = new System.Drawing.Size(192, 23);
			this.cboLevel.TabIndex = 3;
			// 
			// lblPen
			// 
			this.lblPen.Location = new System.Drawing.Point(8, 77);
			this.lblPen.Name = "lblPen";
			this.lblPen.Size = new System.Drawing.Size(144, 20);
			this.lblPen.TabIndex = 4;
			this.lblPen.Text = "Tree &text colour:";
			// 
			// pnlPen
			// 
			this.pnlPen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlPen.Location = new System.Drawing.Point(160, 74);
			this.pnlPen.Name = "pnlPen";
			this.pnlPen.Size = new System.Drawing.Size(48, 22);
			this.pnlPen.TabIndex = 5;
			// 
			// cmdPen
			// 
			this.cmdPen.Location = new System.Drawing.Point(216, 73);
			this.cmdPen.Name = "cmdPen";
			this.cmdPen.Size = new System.Drawing.Size(32, 24);
			this.cmdPen.TabIndex = 6;
			this.cmdPen.Text = "...";
			this.cmdPen.Click += new System.EventHandler(this.cmdPen_Click);
			// 
			// lblBoard
			// 
			this.lblBoard.Location = new System.Drawing.Point(8, 109);
			this.lblBoard.Name = "lblBoard";
			this.lblBoard.Size = new System.Drawing.Size(144, 20);
			this.lblBoard.TabIndex = 7;
			this.lblBoard.Text = "Tree &board colour:";
			// 
			// pnlBoard
			// 
			this.pnlBoard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlBoard.Location = new System.Drawing.Point(160, 106);
			this.pnlBoard.Name = "pnlBoard";
			this.pnlBoard.Size = new System.Drawing.Size(48, 22);
			this.pnlBoard.TabIndex = 8;
			// 
			// cmdBoard
			// 
			this.cmdBoard.Location = new System.Drawing.Point(216, 105);
			this.cmdBoard.Name = "cmdBoard";
			this.cmdBoard.Size = new System.Drawing.Size(32, 24);
			this.cmdBoard.TabIndex = 9;
			this.cmdBoard.Text = "...";
			this.cmdBoard.Click += new System.EventHandler(this.cmdBoard_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(216, 144);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(64, 24);
			this.cmdCancel.TabIndex = 10;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(288, 144);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(64, 24);
			this.cmdOK.TabIndex = 11;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// frmOptions
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(360, 176);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdBoard);
			this.Controls.Add(this.pnlBoard);
			this.Controls.Add(this.lblBoard);
			this.Controls.Add(this.cmdPen);
			this.Controls.Add(this.pnlPen);
			this.Controls.Add(this.lblPen);
			this.Controls.Add(this.cboLevel);
			this.Controls.Add(this.lblLevel);
			this.Controls.Add(this.txtUser);
			this.Controls.Add(this.lblUser);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.Load += new System.EventHandler(this.frmOptions_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// cParent.Level must be 1 or 2. Level - 1 becomes the list index, and an index outside
		/// 0..1 makes SelectedIndex throw.
		/// </summary>
		private void frmOptions_Load(object sender, System.EventArgs e)
		{
			txtUser.Text = cParent.User;
			// Level 1 is the first line of the list, level 2 the second.
			cboLevel.SelectedIndex = cParent.Level - 1;
			pnlPen.BackColor = cParent.GetTreePenColour();
			pnlBoard.BackColor = cParent.GetTreeBoardColour();
		}

		private void cmdPen_Click(object sender, System.EventArgs e)
		{
			dlgColour.Color = pnlPen.BackColor;
			// A cancelled colour dialog leaves the swatch unchanged.
			if (dlgColour.ShowDialog() == DialogResult.OK)
			{
				pnlPen.BackColor = dlgColour.Color;
			}
		}

		private void cmdBoard_Click(object sender, System.EventArgs e)
		{
			dlgColour.Color = pnlBoard.BackColor;
			if (dlgColour.ShowDialog() == DialogResult.OK)
			{
				pnlBoard.BackColor = dlgColour.Color;
			}
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			cParent.User = txtUser.Text;
			// This reverses the mapping in Load: index 0 gives level 1 and index 1 gives level 2.
			cParent.Level = cboLevel.SelectedIndex + 1;
			cParent.SetTreePenColour(pnlPen.BackColor);
			cParent.SetTreeBoardColour(pnlBoard.BackColor);
			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
