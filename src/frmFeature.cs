/*
 * Edits a clsFeature's name, comment and general text in a modal dialog. The caller assigns
 * Feature and calls FillFields so the boxes start from the current values. OK copies all three
 * boxes back into that same object, and Cancel or Esc closes without changing it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace rwb
{
	/// <summary>
	/// Dialog that edits a feature's name, comment and general text.
	/// </summary>
	public class frmFeature : System.Windows.Forms.Form
	{
		public frmMain Main;
		/// <summary>
		/// Read by FillFields and written by the OK handler, so it has to be assigned before either
		/// runs.
		/// </summary>
		public clsFeature Feature;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblComment;
		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.Label lblGeneralText;
		private System.Windows.Forms.TextBox txtGeneralText;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmFeature()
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
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblComment = new System.Windows.Forms.Label();
			this.txtComment = new System.Windows.Forms.TextBox();
			this.lblGeneralText = new System.Windows.Forms.Label();
			this.txtGeneralText = new System.Windows.Forms.TextBox();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 11);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(88, 20);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "&Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(104, 8);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(288, 22);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "";
			// 
			// lblComment
			// 
			this.lblComment.Location = new System.Drawing.Point(8, 43);
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new System.Drawing.Size(88, 20);
			this.lblComment.TabIndex = 2;
			this.lblComment.Text = "&Comment:";
			// 
			// txtComment
			// 
			this.txtComment.Location = new System.Drawing.Point(104, 40);
			this.txtComment.Name = "txtComment";
			this.txtComment.Size = new System.Drawing.Size(288, 22);
			this.txtComment.TabIndex = 3;
			this.txtComment.Text = "";
			// 
			// lblGeneralText
			// 
			this.lblGeneralText.Location = new System.Drawing.Point(8, 75);
			this.lblGeneralText.Name = "lblGeneralText";
			this.lblGeneralText.Size = new System.Drawing.Size(88, 20);
			this.lblGeneralText.TabIndex = 4;
			this.lblGeneralText.Text = "&General text:";
			// 
			// txtGeneralText
			// 
			this.txtGeneralText.AcceptsReturn = true;
			this.txtGeneralText.Location = new System.Drawing.Point(104, 72);
			this.txtGeneralText.Multiline = true;
			this.txtGeneralText.Name = "txtGeneralText";
			this.txtGeneralText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtGeneralText.Size = new System.Drawing.Size(288, 144);
			this.txtGeneralText.TabIndex = 5;
			this.txtGeneralText.Text = "";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(256, 228);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(64, 24);
			this.cmdCancel.TabIndex = 6;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(328, 228);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(64, 24);
			this.cmdOK.TabIndex = 7;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// frmFeature
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(400, 260);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.txtGeneralText);
			this.Controls.Add(this.lblGeneralText);
			this.Controls.Add(this.txtComment);
			this.Controls.Add(this.lblComment);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFeature";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Feature";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Copies the feature's values into the text boxes; the caller runs this before
		/// ShowDialog.
		/// </summary>
		public void FillFields()
		{
			txtName.Text = Feature.Name;
			txtComment.Text = Feature.Comment;
			txtGeneralText.Text = Feature.GeneralText;
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Values are copied as typed, with no trimming and no check for an empty name, so a
			// cleared Name box gives the feature an empty Name.
			Feature.Name = txtName.Text;
			Feature.Comment = txtComment.Text;
			Feature.GeneralText = txtGeneralText.Text;
			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// Nothing is written back, so the feature keeps the values it had when the dialog
			// opened.
			this.Close();
		}
	}
}
