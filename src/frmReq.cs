/*
 * Edits one clsRequirement in a window that must be given Req before it loads. Load copies the
 * requirement into the controls, sets the radio from its approved state, starts on the proposed
 * text and calls Req.Opened. SaveCurrent copies the editable fields and the window size back.
 * Closing the window saves first and then calls Req.Closed. The Use methods switch tab and focus,
 * and the selection methods act on whichever text box has the focus.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace rwb
{
	/// <summary>
	/// MDI child window in which one requirement is written. Its title is the requirement key,
	/// which frmMain uses to find it again; the sections are the proposed, discussion and
	/// approved texts and the information page.
	/// </summary>
	public class frmReq : System.Windows.Forms.Form
	{
		public string Key = "";
		/// <summary>
		/// Load reads every field from it, and SaveCurrent writes back into it.
		/// </summary>
		public clsRequirement Req;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.RadioButton rdoProposed;
		private System.Windows.Forms.RadioButton rdoApproved;
		private System.Windows.Forms.TabControl tabs;
		private System.Windows.Forms.TabPage tabProposed;
		private System.Windows.Forms.TabPage tabDiscussion;
		private System.Windows.Forms.TabPage tabApproved;
		private System.Windows.Forms.TabPage tabInfo;
		private System.Windows.Forms.TextBox txtProposed;
		private System.Windows.Forms.TextBox txtDiscussion;
		private System.Windows.Forms.TextBox txtApproved;
		private System.Windows.Forms.Label lblAuthor;
		private System.Windows.Forms.TextBox txtAuthor;
		private System.Windows.Forms.Label lblCreation;
		/// <summary>
		/// The two dates are shown as labels only, and SaveCurrent writes neither back.
		/// </summary>
		private System.Windows.Forms.Label lblCreationDate;
		private System.Windows.Forms.Label lblApprover;
		private System.Windows.Forms.TextBox txtApprover;
		private System.Windows.Forms.Label lblApproval;
		private System.Windows.Forms.Label lblApprovalDate;
		/// <summary>
		/// Disabled, so it only shows Req.FromReviewer, and SaveCurrent does not write it back.
		/// </summary>
		private System.Windows.Forms.CheckBox chkReviewer;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmReq()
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
			this.rdoProposed = new System.Windows.Forms.RadioButton();
			this.rdoApproved = new System.Windows.Forms.RadioButton();
			this.tabs = new System.Windows.Forms.TabControl();
			this.tabProposed = new System.Windows.Forms.TabPage();
			this.txtProposed = new System.Windows.Forms.TextBox();
			this.tabDiscussion = new System.Windows.Forms.TabPage();
			this.txtDiscussion = new System.Windows.Forms.TextBox();
			this.tabApproved = new System.Windows.Forms.TabPage();
			this.txtApproved = new System.Windows.Forms.TextBox();
			this.tabInfo = new System.Windows.Forms.TabPage();
			this.lblAuthor = new System.Windows.Forms.Label();
			this.txtAuthor = new System.Windows.Forms.TextBox();
			this.lblCreation = new System.Windows.Forms.Label();
			this.lblCreationDate = new System.Windows.Forms.Label();
			this.lblApprover = new System.Windows.Forms.Label();
			this.txtApprover = new System.Windows.Forms.TextBox();
			this.lblApproval = new System.Windows.Forms.Label();
			this.lblApprovalDate = new System.Windows.Forms.Label();
			this.chkReviewer = new System.Windows.Forms.CheckBox();
			this.tabs.SuspendLayout();
			this.tabProposed.SuspendLayout();
			this.tabDiscussion.SuspendLayout();
			this.tabApproved.SuspendLayout();
			this.tabInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 11);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(48, 16);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.Location = new System.Drawing.Point(56, 8);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(176, 22);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "";
			// 
			// rdoProposed
			// 
			this.rdoProposed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.rdoProposed.Location = new System.Drawing.Point(240, 10);
			this.rdoProposed.Name = "rdoProposed";
			this.rdoProposed.Size = new System.Drawing.Size(80, 20);
			this.rdoProposed.TabIndex = 2;
			this.rdoProposed.Text = "Proposed";
			// 
			// rdoApproved
			// 
			this.rdoApproved.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.rdoApproved.Location = new System.Drawing.Point(320, 10);
			this.rdoApproved.Name = "rdoApproved";
			this.rdoApproved.Size = new System.Drawing.Size(80, 20);
			this.rdoApproved.TabIndex = 3;
			this.rdoApproved.Text = "Approved";
			// 
			// tabs
			// 
			this.tabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabs.Controls.Add(this.tabProposed);
			this.tabs.Controls.Add(this.tabDiscussion);
			this.tabs.Controls.Add(this.tabApproved);
			this.tabs.Controls.Add(this.tabInfo);
			this.tabs.Location = new System.Drawing.Point(8, 40);
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.Size = new System.Drawing.Size(392, 216);
			this.tabs.TabIndex = 4;
			// 
			// tabProposed
			// 
			this.tabProposed.Controls.Add(this.txtProposed);
			this.tabProposed.Name = "tabProposed";
			this.tabProposed.TabIndex = 0;
			this.tabProposed.Text = "Proposed text";
			// 
			// txtProposed
			// 
			this.txtProposed.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtProposed.Multiline = true;
			this.txtProposed.Name = "txtProposed";
			this.txtProposed.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtProposed.TabIndex = 0;
			this.txtProposed.Text = "";
			// 
			// tabDiscussion
			// 
			this.tabDiscussion.Controls.Add(this.txtDiscussion);
			this.tabDiscussion.Name = "tabDiscussion";
			this.tabDiscussion.TabIndex = 1;
			this.tabDiscussion.Text = "Discussion";
			// 
			// txtDiscussion
			// 
			this.txtDiscussion.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDiscussion.Multiline = true;
			this.txtDiscussion.Name = "txtDiscussion";
			this.txtDiscussion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDiscussion.TabIndex = 0;
			this.txtDiscussion.Text = "";
			// 
			// tabApproved
			// 
			this.tabApproved.Controls.Add(this.txtApproved);
			this.tabApproved.Name = "tabApproved";
			this.tabApproved.TabIndex = 2;
			this.tabApproved.Text = "Approved text";
			// 
			// txtApproved
			// 
			this.txtApproved.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtApproved.Multiline = true;
			this.txtApproved.Name = "txtApproved";
			this.txtApproved.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtApproved.TabIndex = 0;
			this.txtApproved.Text = "";
			// 
			// tabInfo
			// 
			this.tabInfo.Controls.Add(this.lblAuthor);
			this.tabInfo.Controls.Add(this.txtAuthor);
			this.tabInfo.Controls.Add(this.lblCreation);
			this.tabInfo.Controls.Add(this.lblCreationDate);
			this.tabInfo.Controls.Add(this.lblApprover);
			this.tabInfo.Controls.Add(this.txtApprover);
			this.tabInfo.Controls.Add(this.lblApproval);
			this.tabInfo.Controls.Add(this.lblApprovalDate);
			this.tabInfo.Controls.Add(this.chkReviewer);
			this.tabInfo.Name = "tabInfo";
			this.tabInfo.TabIndex = 3;
			this.tabInfo.Text = "Information";
			// 
			// lblAuthor
			// 
			this.lblAuthor.Location = new System.Drawing.Point(8, 11);
			this.lblAuthor.Name = "lblAuthor";
			this.lblAuthor.Size = new System.Drawing.Size(96, 16);
			this.lblAuthor.TabIndex = 0;
			this.lblAuthor.Text = "Author:";
			// 
			// txtAuthor
			// 
			this.txtAuthor.Location = new System.Drawing.Point(104, 8);
			this.txtAuthor.Name = "txtAuthor";
			this.txtAuthor.Size = new System.Drawing.Size(176, 22);
			this.txtAuthor.TabIndex = 1;
			this.txtAuthor.Text = "";
			// 
			// lblCreation
			// 
			this.lblCreation.Location = new System.Drawing.Point(8, 40);
			this.lblCreation.Name = "lblCreation";
			this.lblCreation.Size = new System.Drawing.Size(96, 16);
			this.lblCreation.TabIndex = 2;
			this.lblCreation.Text = "Created:";
			// 
			// lblCreationDate
			// 
			this.lblCreationDate.Location = new System.Drawing.Point(104, 40);
			this.lblCreationDate.Name = "lblCreationDate";
			this.lblCreationDate.Size = new System.Drawing.Size(176, 16);
			this.lblCreationDate.TabIndex = 3;
			// 
			// lblApprover
			// 
			this.lblApprover.Location = new System.Drawing.Point(8, 67);
			this.lblApprover.Name = "lblApprover";
			this.lblApprover.Size = new System.Drawing.Size(96, 16);
			this.lblApprover.TabIndex = 4;
			this.lblApprover.Text = "Approver:";
			// 
			// txtApprover
			// 
			this.txtApprover.Location = new System.Drawing.Point(104, 64);
			this.txtApprover.Name = "txtApprover";
			this.txtApprover.Size = new System.Drawing.Size(176, 22);
			this.txtApprover.TabIndex = 5;
			this.txtApprover.Text = "";
			// 
			// lblApproval
			// 
			this.lblApproval.Location = new System.Drawing.Point(8, 96);
			this.lblApproval.Name = "lblApproval";
			this.lblApproval.Size = new System.Drawing.Size(96, 16);
			this.lblApproval.TabIndex = 6;
			this.lblApproval.Text = "Approved on:";
			// 
			// lblApprovalDate
			// 
			this.lblApprovalDate.Location = new System.Drawing.Point(104, 96);
			this.lblApprovalDate.Name = "lblApprovalDate";
			this.lblApprovalDate.Size = new System.Drawing.Size(176, 16);
			this.lblApprovalDate.TabIndex = 7;
			// 
			// chkReviewer
			// 
			this.chkReviewer.Enabled = false;
			this.chkReviewer.Location = new System.Drawing.Point(8, 120);
			this.chkReviewer.Name = "chkReviewer";
			this.chkReviewer.Size = new System.Drawing.Size(272, 24);
			this.chkReviewer.TabIndex = 8;
			this.chkReviewer.Text = "Added by reviewer";
			// 
			// frmReq
			// 
			this.ClientSize = new System.Drawing.Size(408, 264);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.rdoProposed);
			this.Controls.Add(this.rdoApproved);
			this.Controls.Add(this.tabs);
			this.Name = "frmReq";
			this.Text = "Requirement";
			this.Load += new System.EventHandler(this.frmReq_Load);
			this.Closed += new System.EventHandler(this.frmReq_Closed);
			this.tabs.ResumeLayout(false);
			this.tabProposed.ResumeLayout(false);
			this.tabDiscussion.ResumeLayout(false);
			this.tabApproved.ResumeLayout(false);
			this.tabInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills the window from the requirement and starts on the proposed text.
		/// </summary>
		private void frmReq_Load(object sender, System.EventArgs e)
		{
			txtName.Text = Req.Name;
			txtProposed.Text = Req.Proposed;
			txtDiscussion.Text = Req.Discussion;
			txtApproved.Text = Req.Approved;
			txtAuthor.Text = Req.Author;
			lblCreationDate.Text = Req.Creation.ToShortDateString();
			txtApprover.Text = Req.Approver;
			lblApprovalDate.Text = Req.Approval.ToShortDateString();
			chkReviewer.Checked = Req.FromReviewer;
			// The radios carry the approved state from here on. SaveCurrent turns them back into a
			// call to Approve or Propose.
			if (Req.IsApproved()) SetApprovedRadio(); else SetProposedRadio();
			UseProposed();
			Req.Opened();
		}

		/// <summary>
		/// Closing keeps the edits, as a save does.
		/// </summary>
		private void frmReq_Closed(object sender, System.EventArgs e)
		{
			// Saving comes before Req.Closed, so the requirement already holds the final edits
			// when it is told the window has closed.
			SaveCurrent();
			Req.Closed();
		}

		/// <summary>
		/// Copies what the window holds back into the requirement, with the window's size.
		/// </summary>
		public void SaveCurrent()
		{
			Req.Name = txtName.Text;
			Req.Proposed = txtProposed.Text;
			Req.Discussion = txtDiscussion.Text;
			Req.Approved = txtApproved.Text;
			Req.Author = txtAuthor.Text;
			Req.Approver = txtApprover.Text;
			// Load always checks one of the two radios, and they exclude each other, so this
			// follows the user's last choice.
			if (rdoApproved.Checked) Req.Approve(); else Req.Propose();
			// Form.Width and Height are the outer size, border and title bar included, not the
			// client size.
			Req.Width = this.Width;
			Req.Height = this.Height;
		}

		/// <summary>
		/// The tab is selected first so the box is on the visible page when it becomes the active
		/// control. Current then finds that box.
		/// </summary>
		private void UseSection(TabPage page, Control box)
		{
			tabs.SelectedTab = page;
			this.ActiveControl = box;
		}
		public void UseProposed()
		{
			UseSection(tabProposed, txtProposed);
		}
		public void UseDiscussion()
		{
			UseSection(tabDiscussion, txtDiscussion);
		}
		public void UseApproved()
		{
			UseSection(tabApproved, txtApproved);
		}
		public void UseInfo()
		{
			UseSection(tabInfo, txtAuthor);
		}

		public void SetApprovedRadio()
		{
			rdoApproved.Checked = true;
		}
		public void SetProposedRadio()
		{
			rdoProposed.Checked = true;
		}

		/// <summary>
		/// The text box that has the focus; the copy, cut and paste menu items act on it.
		/// </summary>
		private TextBox Current()
		{
			// Any text box counts, including the name, author and approver boxes. When a radio
			// button has the focus, the cast gives null and the proposed text is used instead.
			TextBox box = this.ActiveControl as TextBox;
			if (box == null) box = txtProposed;
			return box;
		}
		public string GetSelected()
		{
			return Current().SelectedText;
		}
		public void CutSelected()
		{
			Current().Cut();
		}
		public void SetSelected(string text)
		{
			// With no selection, this inserts the text at the caret.
			Current().SelectedText = text;
		}
	}
}
