/*
 * Edits a clsDocument's name, author and comment in a modal dialog and shows its creation value
 * read-only. The caller sets Document and calls FillFields before showing the form. OK writes the
 * three editable fields back into that object, and Cancel or Esc leaves it as it was.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace rwb
{
	/// <summary>
	/// Dialog that edits the document's name, author and comment. The creation date is shown but
	/// cannot be changed.
	/// </summary>
	public class frmDocument : System.Windows.Forms.Form
	{
		public frmMain Main;
		/// <summary>
		/// Must be set before FillFields or the OK click, which both use it without a null check.
		/// </summary>
		public clsDocument Document;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblAuthor;
		private System.Windows.Forms.TextBox txtAuthor;
		private System.Windows.Forms.Label lblCreation;
		private System.Windows.Forms.TextBox txtCreation;
		private System.Windows.Forms.Label lblComment;
		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmDocument()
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
			this.lblAuthor = new System.Windows.Forms.Label();
			this.txtAuthor = new System.Windows.Forms.TextBox();
			this.lblCreation = new System.Windows.Forms.Label();
			this.txtCreation = new System.Windows.Forms.TextBox();
			this.lblComment = new System.Windows.Forms.Label();
			this.txtComment = new System.Windows.Forms.TextBox();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 11);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(80, 20);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "&Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(96, 8);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(296, 22);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "";
			// 
			// lblAuthor
			// 
			this.lblAuthor.Location = new System.Drawing.Point(8, 43);
			this.lblAuthor.Name = "lblAuthor";
			this.lblAuthor.Size = new System.Drawing.Size(80, 20);
			this.lblAuthor.TabIndex = 2;
			this.lblAuthor.Text = "&Author:";
			// 
			// txtAuthor
			// 
			this.txtAuthor.Location = new System.Drawing.Point(96, 40);
			this.txtAuthor.Name = "txtAuthor";
			this.txtAuthor.Size = new System.Drawing.Size(296, 22);
			this.txtAuthor.TabIndex = 3;
			this.txtAuthor.Text = "";
			// 
			// lblCreation
			// 
			this.lblCreation.Location = new System.Drawing.Point(8, 75);
			this.lblCreation.Name = "lblCreation";
			this.lblCreation.Size = new System.Drawing.Size(80, 20);
			this.lblCreation.TabIndex = 4;
			this.lblCreation.Text = "Created:";
			// 
			// txtCreation
			// 
			this.txtCreation.Location = new System.Drawing.Point(96, 72);
			this.txtCreation.Name = "txtCreation";
			this.txtCreation.ReadOnly = true;
			this.txtCreation.Size = new System.Drawing.Size(120, 22);
			this.txtCreation.TabIndex = 5;
			this.txtCreation.TabStop = false;
			this.txtCreation.Text = "";
			// 
			// lblComment
			// 
			this.lblComment.Location = new System.Drawing.Point(8, 107);
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new System.Drawing.Size(80, 20);
			this.lblComment.TabIndex = 6;
			this.lblComment.Text = "&Comment:";
			// 
			// txtComment
			// 
			this.txtComment.AcceptsReturn = true;
			this.txtComment.Location = new System.Drawing.Point(96, 104);
			this.txtComment.Multiline = true;
			this.txtComment.Name = "txtComment";
			this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtComment.Size = new System.Drawing.Size(296, 112);
			this.txtComment.TabIndex = 7;
			this.txtComment.Text = "";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(256, 228);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(64, 24);
			this.cmdCancel.TabIndex = 8;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(328, 228);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(64, 24);
			this.cmdOK.TabIndex = 9;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// frmDocument
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(400, 260);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.txtComment);
			this.Controls.Add(this.lblComment);
			this.Controls.Add(this.txtCreation);
			this.Controls.Add(this.lblCreation);
			this.Controls.Add(this.txtAuthor);
			this.Controls.Add(this.lblAuthor);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDocument";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Document";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Copies the document's values into the text boxes; the caller runs this before
		/// ShowDialog.
		/// </summary>
		public void FillFields()
		{
			txtName.Text = Document.Name;
			txtAuthor.Text = Document.Author;
			// Creation is only displayed: txtCreation is read-only, Tab skips it, and the OK
			// handler never copies it back.
			txtCreation.Text = Document.Creation;
			txtComment.Text = Document.Comment;
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Enter in the multi-line comment box adds a line break instead of pressing OK,
			// because that box accepts Return.
			Document.Name = txtName.Text;
			Document.Author = txtAuthor.Text;
			Document.Comment = txtComment.Text;
			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
