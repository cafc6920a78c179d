/*
 * Turns a requirements document into a flat list of report lines, one per requirement, and then
 * previews, prints or exports that list. The caller sets fMain, Mode, Root and Doc before the form
 * loads. On load, Mode decides which styles are offered, and picking a style presets the option
 * boxes. On OK, Mode picks a tree walk starting at Root: each node's Tag is a key into Doc's
 * component, feature or requirement collections. Each requirement becomes a clsLine whose texts
 * come from the boxes ticked at that moment, and the finished list goes to frmPreview, rptPreview
 * or an exporter.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace rwb
{
	public class frmPreviewControl : System.Windows.Forms.Form
	{
		/// <summary>
		/// Main form. Load reads its Level, OK calls its SetStatus, and the preview window copies
		/// its bounds, so it must be set before the form is shown.
		/// </summary>
		public frmMain fMain;
		/// <summary>
		/// Load only tests for "View component" and "View feature". OK runs only for "Print
		/// preview", "Print", "View document", "View component", "View feature" and "Export"; any
		/// other value builds nothing and just sets and clears the status.
		/// </summary>
		public string Mode
		{
			get
			{
				return sMode;
			}
			set
			{
				sMode = value;
			}
		}
		/// <summary>
		/// Starting node of the walk; what it is depends on Mode. For document modes its children
		/// are component nodes. For "View component" it is a component node. For "View feature" it
		/// is a feature node whose Parent is the component node.
		/// </summary>
		public System.Windows.Forms.TreeNode Root;
		/// <summary>
		/// Document whose collections are indexed by the node tags; its name, author, creation date
		/// and comment also feed the header text.
		/// </summary>
		public clsDocument Doc
		{
			get
			{
				return cDoc;
			}
			set
			{
				cDoc = value;
			}
		}
		/// <summary>
		/// Starts as "", so if Mode is never set, Load takes its default branch and OK builds
		/// nothing.
		/// </summary>
		private string sMode = "";
		private clsDocument cDoc;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.TabControl tabs;
		private System.Windows.Forms.TabPage tabDocument;
		private System.Windows.Forms.TabPage tabComps;
		private System.Windows.Forms.TabPage tabFeats;
		private System.Windows.Forms.TabPage tabReqs;
		private System.Windows.Forms.TabPage tabFooter;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboStyles;
		private System.Windows.Forms.CheckBox chkDocCreationDate;
		private System.Windows.Forms.CheckBox chkDocComment;
		private System.Windows.Forms.CheckBox chkDocCommentLabel;
		private System.Windows.Forms.CheckBox chkCompGeneralText;
		private System.Windows.Forms.CheckBox chkCompComment;
		private System.Windows.Forms.CheckBox chkCompLabels;
		private System.Windows.Forms.CheckBox chkCompNumbering;
		private System.Windows.Forms.CheckBox chkFeatNumbering;
		private System.Windows.Forms.CheckBox chkFeatLabels;
		private System.Windows.Forms.CheckBox chkFeatComment;
		private System.Windows.Forms.CheckBox chkFeatGeneralText;
		private System.Windows.Forms.CheckBox chkReqLabels;
		private System.Windows.Forms.CheckBox chkReqDiscussion;
		private System.Windows.Forms.CheckBox chkReqProposed;
		private System.Windows.Forms.CheckBox chkReqApproved;
		private System.Windows.Forms.CheckBox chkReqInfo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton rdoReqNone;
		private System.Windows.Forms.RadioButton rdoReq1;
		private System.Windows.Forms.RadioButton rdoReqR1;
		private System.Windows.Forms.ComboBox cboFooterStandard;
		private System.Windows.Forms.RadioButton rdoFooterStandard;
		private System.Windows.Forms.RadioButton rdoFooterCustom;
		private System.Windows.Forms.TextBox txtFooterCustom;
		private System.Windows.Forms.CheckBox chkDocAuthor;
		private System.Windows.Forms.CheckBox chkReqName;
		private System.Windows.Forms.CheckBox chkFooterTotal;
		private System.Windows.Forms.CheckBox chkCompBrackets;
		private System.Windows.Forms.SaveFileDialog dlg;
		private DataDynamics.ActiveReports.Export.Html.HtmlExport html;
		private DataDynamics.ActiveReports.Export.Pdf.PdfExport pdf;
		private DataDynamics.ActiveReports.Export.Rtf.RtfExport rtf;
		private DataDynamics.ActiveReports.Export.Text.TextExport txt;
		private DataDynamics.ActiveReports.Export.Tiff.TiffExport tiff;
		private DataDynamics.ActiveReports.Export.Xls.XlsExport xls;
		private System.Windows.Forms.HelpProvider hlp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmPreviewControl()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPreviewControl));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.tabs = new System.Windows.Forms.TabControl();
			this.tabDocument = new System.Windows.Forms.TabPage();
			this.chkDocCommentLabel = new System.Windows.Forms.CheckBox();
			this.chkDocComment = new System.Windows.Forms.CheckBox();
			this.chkDocCreationDate = new System.Windows.Forms.CheckBox();
			this.chkDocAuthor = new System.Windows.Forms.CheckBox();
			this.tabComps = new System.Windows.Forms.TabPage();
			this.chkCompBrackets = new System.Windows.Forms.CheckBox();
			this.chkCompNumbering = new System.Windows.Forms.CheckBox();
			this.chkCompLabels = new System.Windows.Forms.CheckBox();
			this.chkCompComment = new System.Windows.Forms.CheckBox();
			this.chkCompGeneralText = new System.Windows.Forms.CheckBox();
			this.tabFeats = new System.Windows.Forms.TabPage();
			this.chkFeatNumbering = new System.Windows.Forms.CheckBox();
			this.chkFeatLabels = new System.Windows.Forms.CheckBox();
			this.chkFeatComment = new System.Windows.Forms.CheckBox();
			this.chkFeatGeneralText = new System.Windows.Forms.CheckBox();
			this.tabReqs = new System.Windows.Forms.TabPage();
			this.chkReqName = new System.Windows.Forms.CheckBox();
			this.rdoReqR1 = new System.Windows.Forms.RadioButton();
			this.rdoReq1 = new System.Windows.Forms.RadioButton();
			this.rdoReqNone = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.chkReqApproved = new System.Windows.Forms.CheckBox();
			this.chkReqInfo = new System.Windows.Forms.CheckBox();
			this.chkReqLabels = new System.Windows.Forms.CheckBox();
			this.chkReqDiscussion = new System.Windows.Forms.CheckBox();
			this.chkReqProposed = new System.Windows.Forms.CheckBox();
			this.tabFooter = new System.Windows.Forms.TabPage();
			this.chkFooterTotal = new System.Windows.Forms.CheckBox();
			this.txtFooterCustom = new System.Windows.Forms.TextBox();
			this.rdoFooterCustom = new System.Windows.Forms.RadioButton();
			this.rdoFooterStandard = new System.Windows.Forms.RadioButton();
			this.cboFooterStandard = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cboStyles = new System.Windows.Forms.ComboBox();
			this.dlg = new System.Windows.Forms.SaveFileDialog();
			this.html = new DataDynamics.ActiveReports.Export.Html.HtmlExport();
			this.pdf = new DataDynamics.ActiveReports.Export.Pdf.PdfExport();
			this.rtf = new DataDynamics.ActiveReports.Export.Rtf.RtfExport();
			this.txt = new DataDynamics.ActiveReports.Export.Text.TextExport();
			this.tiff = new DataDynamics.ActiveReports.Export.Tiff.TiffExport();
			this.xls = new DataDynamics.ActiveReports.Export.Xls.XlsExport();
			this.hlp = new System.Windows.Forms.HelpProvider();
			this.tabs.SuspendLayout();
			this.tabDocument.SuspendLayout();
			this.tabComps.SuspendLayout();
			this.tabFeats.SuspendLayout();
			this.tabReqs.SuspendLayout();
			this.tabFooter.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(344, 256);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(64, 24);
			this.cmdCancel.TabIndex = 33;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(416, 256);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(64, 24);
			this.cmdOK.TabIndex = 34;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// tabs
			// 
			this.tabs.Controls.Add(this.tabDocument);
			this.tabs.Controls.Add(this.tabComps);
			this.tabs.Controls.Add(this.tabFeats);
			this.tabs.Controls.Add(this.tabReqs);
			this.tabs.Controls.Add(this.tabFooter);
			this.tabs.Location = new System.Drawing.Point(8, 40);
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.Size = new System.Drawing.Size(472, 208);
			this.tabs.TabIndex = 27;
			// 
			// tabDocument
			// 
			this.tabDocument.Controls.Add(this.chkDocCommentLabel);
			this.tabDocument.Controls.Add(this.chkDocComment);
			this.tabDocument.Controls.Add(this.chkDocCreationDate);
			this.tabDocument.Controls.Add(this.chkDocAuthor);
			this.tabDocument.Location = new System.Drawing.Point(4, 25);
			this.tabDocument.Name = "tabDocument";
			this.tabDocument.Size = new System.Drawing.Size(464, 179);
			this.tabDocument.TabIndex = 0;
			this.tabDocument.Text = "Document";
			// 
			// chkDocCommentLabel
			// 
			this.chkDocCommentLabel.Location = new System.Drawing.Point(8, 80);
			this.chkDocCommentLabel.Name = "chkDocCommentLabel";
			this.chkDocCommentLabel.Size = new System.Drawing.Size(168, 24);
			this.chkDocCommentLabel.TabIndex = 5;
			this.chkDocCommentLabel.Text = "Include comment label";
			// 
			// chkDocComment
			// 
			this.chkDocComment.Location = new System.Drawing.Point(8, 56);
			this.chkDocComment.Name = "chkDocComment";
			this.chkDocComment.Size = new System.Drawing.Size(168, 24);
			this.chkDocComment.TabIndex = 4;
			this.chkDocComment.Text = "Comment";
			// 
			// chkDocCreationDate
			// 
			this.chkDocCreationDate.Location = new System.Drawing.Point(8, 32);
			this.chkDocCreationDate.Name = "chkDocCreationDate";
			this.chkDocCreationDate.Size = new System.Drawing.Size(168, 24);
			this.chkDocCreationDate.TabIndex = 3;
			this.chkDocCreationDate.Text = "Creation date";
			// 
			// chkDocAuthor
			// 
			this.chkDocAuthor.Location = new System.Drawing.Point(8, 8);
			this.chkDocAuthor.Name = "chkDocAuthor";
			this.chkDocAuthor.Size = new System.Drawing.Size(168, 24);
			this.chkDocAuthor.TabIndex = 2;
			this.chkDocAuthor.Text = "Author";
			// 
			// tabComps
			// 
			this.tabComps.Controls.Add(this.chkCompBrackets);
			this.tabComps.Controls.Add(this.chkCompNumbering);
			this.tabComps.Controls.Add(this.chkCompLabels);
			this.tabComps.Controls.Add(this.chkCompComment);
			this.tabComps.Controls.Add(this.chkCompGeneralText);
			this.tabComps.Location = new System.Drawing.Point(4, 25);
			this.tabComps.Name = "tabComps";
			this.tabComps.Size = new System.Drawing.Size(464, 179);
			this.tabComps.TabIndex = 1;
			this.tabComps.Text = "Components";
			// 
			// chkCompBrackets
			// 
			this.chkCompBrackets.Location = new System.Drawing.Point(8, 104);
			this.chkCompBrackets.Name = "chkCompBrackets";
			this.chkCompBrackets.Size = new System.Drawing.Size(296, 24);
			this.chkCompBrackets.TabIndex = 11;
			this.chkCompBrackets.Text = "Include components with bracketed names";
			// 
			// chkCompNumbering
			// 
			this.chkCompNumbering.Location = new System.Drawing.Point(8, 80);
			this.chkCompNumbering.Name = "chkCompNumbering";
			this.chkCompNumbering.Size = new System.Drawing.Size(168, 24);
			this.chkCompNumbering.TabIndex = 10;
			this.chkCompNumbering.Text = "Numbering";
			// 
			// chkCompLabels
			// 
			this.chkCompLabels.Location = new System.Drawing.Point(8, 56);
			this.chkCompLabels.Name = "chkCompLabels";
			this.chkCompLabels.Size = new System.Drawing.Size(296, 24);
			this.chkCompLabels.TabIndex = 9;
			this.chkCompLabels.Text = "Include labels for comment and general text";
			// 
			// chkCompComment
			// 
			this.chkCompComment.Location = new System.Drawing.Point(8, 32);
			this.chkCompComment.Name = "chkCompComment";
			this.chkCompComment.Size = new System.Drawing.Size(168, 24);
			this.chkCompComment.TabIndex = 8;
			this.chkCompComment.Text = "Comment";
			// 
			// chkCompGeneralText
			// 
			this.chkCompGeneralText.Location = new System.Drawing.Point(8, 8);
			this.chkCompGeneralText.Name = "chkCompGeneralText";
			this.chkCompGeneralText.Size = new System.Drawing.Size(168, 24);
			this.chkCompGeneralText.TabIndex = 7;
			this.chkCompGeneralText.Text = "General text";
			// 
			// tabFeats
			// 
			this.tabFeats.Controls.Add(this.chkFeatNumbering);
			this.tabFeats.Controls.Add(this.chkFeatLabels);
			this.tabFeats.Controls.Add(this.chkFeatComment);
			this.tabFeats.Controls.Add(this.chkFeatGeneralText);
			this.tabFeats.Location = new System.Drawing.Point(4, 25);
			this.tabFeats.Name = "tabFeats";
			this.tabFeats.Size = new System.Drawing.Size(464, 179);
			this.tabFeats.TabIndex = 2;
			this.tabFeats.Text = "Features";
			// 
			// chkFeatNumbering
			// 
			this.chkFeatNumbering.Location = new System.Drawing.Point(8, 80);
			this.chkFeatNumbering.Name = "chkFeatNumbering";
			this.chkFeatNumbering.Size = new System.Drawing.Size(168, 24);
			this.chkFeatNumbering.TabIndex = 16;
			this.chkFeatNumbering.Text = "Numbering";
			// 
			// chkFeatLabels
			// 
			this.chkFeatLabels.Location = new System.Drawing.Point(8, 56);
			this.chkFeatLabels.Name = "chkFeatLabels";
			this.chkFeatLabels.Size = new System.Drawing.Size(296, 24);
			this.chkFeatLabels.TabIndex = 15;
			this.chkFeatLabels.Text = "Include labels for comment and general text";
			// 
			// chkFeatComment
			// 
			this.chkFeatComment.Location = new System.Drawing.Point(8, 32);
			this.chkFeatComment.Name = "chkFeatComment";
			this.chkFeatComment.Size = new System.Drawing.Size(168, 24);
			this.chkFeatComment.TabIndex = 14;
			this.chkFeatComment.Text = "Comment";
			// 
			// chkFeatGeneralText
			// 
			this.chkFeatGeneralText.Location = new System.Drawing.Point(8, 8);
			this.chkFeatGeneralText.Name = "chkFeatGeneralText";
			this.chkFeatGeneralText.Size = new System.Drawing.Size(168, 24);
			this.chkFeatGeneralText.TabIndex = 13;
			this.chkFeatGeneralText.Text = "General text";
			// 
			// tabReqs
			// 
			this.tabReqs.Controls.Add(this.chkReqName);
			this.tabReqs.Controls.Add(this.rdoReqR1);
			this.tabReqs.Controls.Add(this.rdoReq1);
			this.tabReqs.Controls.Add(this.rdoReqNone);
			this.tabReqs.Controls.Add(this.label2);
			this.tabReqs.Controls.Add(this.chkReqApproved);
			this.tabReqs.Controls.Add(this.chkReqInfo);
			this.tabReqs.Controls.Add(this.chkReqLabels);
			this.tabReqs.Controls.Add(this.chkReqDiscussion);
			this.tabReqs.Controls.Add(this.chkReqProposed);
			this.tabReqs.Location = new System.Drawing.Point(4, 25);
			this.tabReqs.Name = "tabReqs";
			this.tabReqs.Size = new System.Drawing.Size(464, 179);
			this.tabReqs.TabIndex = 3;
			this.tabReqs.Text = "Requirements";
			// 
			// chkReqName
			// 
			this.chkReqName.Location = new System.Drawing.Point(8, 8);
			this.chkReqName.Name = "chkReqName";
			this.chkReqName.Size = new System.Drawing.Size(168, 24);
			this.chkReqName.TabIndex = 18;
			this.chkReqName.Text = "Name";
			// 
			// rdoReqR1
			// 
			this.rdoReqR1.Location = new System.Drawing.Point(232, 152);
			this.rdoReqR1.Name = "rdoReqR1";
			this.rdoReqR1.Size = new System.Drawing.Size(72, 16);
			this.rdoReqR1.TabIndex = 26;
			this.rdoReqR1.Text = "R:1";
			// 
			// rdoReq1
			// 
			this.rdoReq1.Location = new System.Drawing.Point(160, 152);
			this.rdoReq1.Name = "rdoReq1";
			this.rdoReq1.Size = new System.Drawing.Size(72, 16);
			this.rdoReq1.TabIndex = 25;
			this.rdoReq1.Text = "1.1.1";
			// 
			// rdoReqNone
			// 
			this.rdoReqNone.Location = new System.Drawing.Point(88, 152);
			this.rdoReqNone.Name = "rdoReqNone";
			this.rdoReqNone.Size = new System.Drawing.Size(72, 16);
			this.rdoReqNone.TabIndex = 24;
			this.rdoReqNone.Text = "None";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 152);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 10;
			this.label2.Text = "Numbering:";
			// 
			// chkReqApproved
			// 
			this.chkReqApproved.Location = new System.Drawing.Point(8, 80);
			this.chkReqApproved.Name = "chkReqApproved";
			this.chkReqApproved.Size = new System.Drawing.Size(168, 24);
			this.chkReqApproved.TabIndex = 21;
			this.chkReqApproved.Text = "Approved text";
			// 
			// chkReqInfo
			// 
			this.chkReqInfo.Location = new System.Drawing.Point(8, 128);
			this.chkReqInfo.Name = "chkReqInfo";
			this.chkReqInfo.Size = new System.Drawing.Size(168, 24);
			this.chkReqInfo.TabIndex = 23;
			this.chkReqInfo.Text = "Information";
			// 
			// chkReqLabels
			// 
			this.chkReqLabels.Location = new System.Drawing.Point(8, 104);
			this.chkReqLabels.Name = "chkReqLabels";
			this.chkReqLabels.Size = new System.Drawing.Size(296, 24);
			this.chkReqLabels.TabIndex = 22;
			this.chkReqLabels.Text = "Include labels for texts and discussion";
			// 
			// chkReqDiscussion
			// 
			this.chkReqDiscussion.Location = new System.Drawing.Point(8, 56);
			this.chkReqDiscussion.Name = "chkReqDiscussion";
			this.chkReqDiscussion.Size = new System.Drawing.Size(168, 24);
			this.chkReqDiscussion.TabIndex = 20;
			this.chkReqDiscussion.Text = "Discussion";
			// 
			// chkReqProposed
			// 
			this.chkReqProposed.Location = new System.Drawing.Point(8, 32);
			this.chkReqProposed.Name = "chkReqProposed";
			this.chkReqProposed.Size = new System.Drawing.Size(168, 24);
			this.chkReqProposed.TabIndex = 19;
			this.chkReqProposed.Text = "Proposed text";
			// 
			// tabFooter
			// 
			this.tabFooter.Controls.Add(this.chkFooterTotal);
			this.tabFooter.Controls.Add(this.txtFooterCustom);
			this.tabFooter.Controls.Add(this.rdoFooterCustom);
			this.tabFooter.Controls.Add(this.rdoFooterStandard);
			this.tabFooter.Controls.Add(this.cboFooterStandard);
			this.tabFooter.Location = new System.Drawing.Point(4, 25);
			this.tabFooter.Name = "tabFooter";
			this.tabFooter.Size = new System.Drawing.Size(464, 179);
			this.tabFooter.TabIndex = 4;
			this.tabFooter.Text = "Footer";
			// 
			// chkFooterTotal
			// 
			this.chkFooterTotal.Location = new System.Drawing.Point(8, 64);
			this.chkFooterTotal.Name = "chkFooterTotal";
			this.chkFooterTotal.Size = new System.Drawing.Size(160, 24);
			this.chkFooterTotal.TabIndex = 32;
			this.chkFooterTotal.Text = "Show total pages";
			// 
			// txtFooterCustom
			// 
			this.txtFooterCustom.Location = new System.Drawing.Point(112, 40);
			this.txtFooterCustom.Name = "txtFooterCustom";
			this.txtFooterCustom.Size = new System.Drawing.Size(320, 22);
			this.txtFooterCustom.TabIndex = 31;
			this.txtFooterCustom.Text = "";
			// 
			// rdoFooterCustom
			// 
			this.rdoFooterCustom.Location = new System.Drawing.Point(8, 40);
			this.rdoFooterCustom.Name = "rdoFooterCustom";
			this.rdoFooterCustom.Size = new System.Drawing.Size(96, 16);
			this.rdoFooterCustom.TabIndex = 30;
			this.rdoFooterCustom.Text = "Custom";
			// 
			// rdoFooterStandard
			// 
			this.rdoFooterStandard.Location = new System.Drawing.Point(8, 8);
			this.rdoFooterStandard.Name = "rdoFooterStandard";
			this.rdoFooterStandard.Size = new System.Drawing.Size(96, 16);
			this.rdoFooterStandard.TabIndex = 28;
			this.rdoFooterStandard.Text = "Standard";
			// 
			// cboFooterStandard
			// 
			this.cboFooterStandard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFooterStandard.Location = new System.Drawing.Point(112, 8);
			this.cboFooterStandard.Name = "cboFooterStandard";
			this.cboFooterStandard.Size = new System.Drawing.Size(320, 24);
			this.cboFooterStandard.TabIndex = 29;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 24);
			this.label1.TabIndex = 10;
			this.label1.Text = "Style:";
			// 
			// cboStyles
			// 
			this.cboStyles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStyles.Location = new System.Drawing.Point(56, 8);
			this.cboStyles.Name = "cboStyles";
			this.cboStyles.Size = new System.Drawing.Size(416, 24);
			this.cboStyles.TabIndex = 0;
			this.cboStyles.SelectedValueChanged += new System.EventHandler(this.cboStyles_SelectedValueChanged);
			// 
			// txt
			// 
			this.txt.Encoding = ((System.Text.Encoding)(resources.GetObject("txt.Encoding")));
			// 
			// tiff
			// 
			this.tiff.Dither = false;
			// 
			// xls
			// 
			this.xls.Tweak = 0;
			// 
			// hlp
			// 
			this.hlp.HelpNamespace = "rwb.chm";
			// 
			// frmPreviewControl
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(482, 286);
			this.Controls.Add(this.cboStyles);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tabs);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.hlp.SetHelpKeyword(this, "Printpreviewcontrol.htm");
			this.hlp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmPreviewControl";
			this.hlp.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Print preview";
			this.Load += new System.EventHandler(this.frmPreviewControl_Load);
			this.tabs.ResumeLayout(false);
			this.tabDocument.ResumeLayout(false);
			this.tabComps.ResumeLayout(false);
			this.tabFeats.ResumeLayout(false);
			this.tabReqs.ResumeLayout(false);
			this.tabFooter.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The button also carries DialogResult.Cancel and is the form's CancelButton, so Escape
		/// ends the dialog the same way.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Joins blocks with CRLF, adding no break before the first one. AddBlock("", "A") gives
		/// "A" and AddBlock("A", "B") gives "A\r\nB". An empty newbit still adds a break when
		/// oldbit is not empty.
		/// </summary>
		private string AddBlock(string oldbit,string newbit)
		{
			if (oldbit != "") oldbit = oldbit + "\r\n";
			return oldbit + newbit;
		}
		/// <summary>
		/// Header text shared by every line. With author, comment and comment label ticked the
		/// result is "Author: X\r\n\r\r\nComment:\r\nText". The lone "\r" block makes a blank
		/// separator line.
		/// </summary>
		private string GetDocGeneral()
		{
			string ret = "";
			// author
			if (chkDocAuthor.Checked) ret = AddBlock(ret,"Author: " + Doc.Author);
			// creation date
			if (chkDocCreationDate.Checked) ret = AddBlock(ret,"Creation date: " + Doc.Creation);
			if (chkDocComment.Checked)
			{
				// The separator is added only when something comes before it, so a comment shown
				// on its own does not start with a blank line.
				if (ret != "") ret = AddBlock(ret,"\r");
				// comment label
				if (chkDocCommentLabel.Checked) ret = AddBlock(ret,"Comment:");
				// comment
				ret = AddBlock(ret,Doc.Comment);
			}
			return ret;
		}
		/// <summary>
		/// Same pattern as the document header: general text first, then a blank separator and the
		/// comment. One Labels box controls both labels.
		/// </summary>
		private string GetCompGeneral(clsComponent c)
		{
			string ret = "";
			if (chkCompGeneralText.Checked)
			{
				if (chkCompLabels.Checked) ret = AddBlock(ret,"General text:");
				ret = AddBlock(ret,c.GeneralText);
			}
			if (chkCompComment.Checked)
			{
				if (ret != "") ret = AddBlock(ret,"\r");
				if (chkCompLabels.Checked) ret = AddBlock(ret,"Comment:");
				ret = AddBlock(ret,c.Comment);
			}
			return ret;
		}
		/// <summary>
		/// Feature counterpart of GetCompGeneral, driven by the Features tab boxes.
		/// </summary>
		private string GetFeatGeneral(clsFeature f)
		{
			string ret = "";
			if (chkFeatGeneralText.Checked)
			{
				if (chkFeatLabels.Checked) ret = AddBlock(ret,"General text:");
				ret = AddBlock(ret,f.GeneralText);
			}
			if (chkFeatComment.Checked)
			{
				if (ret != "") ret = AddBlock(ret,"\r");
				if (chkFeatLabels.Checked) ret = AddBlock(ret,"Comment:");
				ret = AddBlock(ret,f.Comment);
			}
			return ret;
		}
		/// <summary>
		/// Builds the requirement text in a fixed order: name, proposed, discussion, approved, the
		/// reviewer line, then info. The numbering prefix is added last. The counters only matter
		/// for "1.1.1" numbering: with cctr=2, fctr=3, rctr=1 the text starts "2.3.1. ".
		/// </summary>
		private string GetReqText(clsRequirement r,int cctr,int fctr,int rctr)
		{
			string ret = "";
			if (chkReqName.Checked) ret = AddBlock(ret,r.Name);
			if (chkReqProposed.Checked)
			{
				if (chkReqLabels.Checked) ret = AddBlock(ret,"Proposed text:");
				ret = AddBlock(ret,r.Proposed);
			}
			if (chkReqDiscussion.Checked)
			{
				if (chkReqLabels.Checked) ret = AddBlock(ret,"Discussion:");
				ret = AddBlock(ret,r.Discussion);
			}
			if (chkReqApproved.Checked)
			{
				if (chkReqLabels.Checked) ret = AddBlock(ret,"Approved text:");
				ret = AddBlock(ret,r.Approved);
			}
			// A requirement flagged as coming from a reviewer gets this line, whatever boxes are ticked.
			if (r.FromReviewer) ret = AddBlock(ret,"Added by reviewer");
			// Status is "Approved" or "Draft" from IsApproved, and only approved requirements get
			// the approver and approval date lines.
			if (chkReqInfo.Checked)
			{
				ret = AddBlock(ret,"Author: " + r.Author);
				ret = AddBlock(ret,"Date: " + r.Creation.ToShortDateString());
				string status = "";
				if (r.IsApproved()) status = "Approved"; else status = "Draft";
				ret = AddBlock(ret,"Status: " + status);
				if (r.IsApproved())
				{
					ret = AddBlock(ret,"Approved by: " + r.Approver);
					ret = AddBlock(ret,"Approved on: " + r.Approval.ToShortDateString());
				}
			}
			// The prefix goes in front of the whole multi-line text, so it shows on the first line
			// only. The "R:1" option uses the requirement's Key instead, and "None" adds nothing.
			if (rdoReq1.Checked) ret = cctr.ToString() + "." + fctr.ToString() + "." + rctr.ToString() + ". " + ret;
			if (rdoReqR1.Checked) ret = r.Key + " " + ret;
			return ret;
		}
		/// <summary>
		/// Returns false only for a name wrapped in parentheses while the brackets box is unticked.
		/// For example "(Misc)" is skipped unless ticked, and "Misc" is always kept. name must not
		/// be null.
		/// </summary>
		bool NotBracketed(string name)
		{
			if ((name.StartsWith("(")) && (name.EndsWith(")")))
				if (chkCompBrackets.Checked) 
					return true;
				else return false;
			return true;
		}
		/// <summary>
		/// Lines for a single feature. CompCtr and FeatCtr stay 1, so "1.1.1" numbering gives
		/// 1.1.1, 1.1.2 and so on, whatever the feature's real place. DocGeneral and CompGeneral
		/// are never filled and no bracket check is made.
		/// </summary>
		private void PrintFeature(ArrayList Lines)
		{
			// one requirement per line
			clsLine oLine;
			clsComponent oComp;
			clsFeature oFeat;
			clsRequirement oReq;
			string DocGeneral="";
			string CompGeneral="";
			string FeatGeneral="";
			int CompCtr=1;
			int FeatCtr=1;
			int ReqCtr=1;
			// Root.Parent must be the component node, because its Tag keys Doc.Components.
			string CompKey = Root.Parent.Tag.ToString();
			oComp = (clsComponent)Doc.Components[CompKey];
			FeatCtr = 1;
			string FeatKey = Root.Tag.ToString();
			oFeat = (clsFeature)oComp.Features[FeatKey];
			FeatGeneral = GetFeatGeneral(oFeat);
			ReqCtr = 1;
			foreach(TreeNode tn in Root.Nodes)
			{
				string ReqKey = tn.Tag.ToString();
				oReq = (clsRequirement)oFeat.Reqs[ReqKey];
				oLine = new clsLine();
				oLine.Title = Doc.Name;
				oLine.DocGeneral = DocGeneral;
				if (chkCompNumbering.Checked) oLine.Component = CompCtr.ToString() + ". ";
				oLine.Component += oComp.Name;
				oLine.CompGeneral = CompGeneral;
				if (chkFeatNumbering.Checked) oLine.Feature = CompCtr.ToString() + "." + FeatCtr.ToString() + ". ";
				oLine.Feature += oFeat.Name;
				oLine.FeatGeneral = FeatGeneral;
				oLine.Requirement = GetReqText(oReq,CompCtr,FeatCtr,ReqCtr);
				// Footer text is copied into every line; only the radio choice decides whether the
				// custom or the standard text is used.
				if (rdoFooterCustom.Checked)
					oLine.Footer = txtFooterCustom.Text;
				else
					oLine.Footer = cboFooterStandard.Text;
				Lines.Add(oLine);
				ReqCtr++;
			}
		}
		/// <summary>
		/// Lines for one component, walking its feature nodes and their requirement nodes. The
		/// component is always numbered 1. If its name is bracketed and the box is unticked, Lines
		/// stays empty.
		/// </summary>
		private void PrintComponent(ArrayList Lines)
		{
			// one requirement per line
			clsLine oLine;
			clsComponent oComp;
			clsFeature oFeat;
			clsRequirement oReq;
			string DocGeneral="";
			string CompGeneral="";
			string FeatGeneral="";
			int CompCtr=1;
			int FeatCtr=1;
			int ReqCtr=1;
			string CompKey = Root.Tag.ToString();
			oComp = (clsComponent)Doc.Components[CompKey];
			CompGeneral = GetCompGeneral(oComp);
			FeatCtr = 1;
			if (NotBracketed(oComp.Name))
			{
				foreach(TreeNode fn in Root.Nodes)
				{
					string FeatKey = fn.Tag.ToString();
					oFeat = (clsFeature)oComp.Features[FeatKey];
					FeatGeneral = GetFeatGeneral(oFeat);
					ReqCtr = 1;
					// ReqCtr restarts at 1 for each feature. A feature with no requirement nodes
					// adds no line but still moves FeatCtr on.
					foreach(TreeNode rn in fn.Nodes)
					{
						string ReqKey = rn.Tag.ToString();
						oReq = (clsRequirement)oFeat.Reqs[ReqKey];
						oLine = new clsLine();
						oLine.Title = Doc.Name;
						oLine.DocGeneral = DocGeneral;
						if (chkCompNumbering.Checked) oLine.Component = CompCtr.ToString() + ". ";
						oLine.Component += oComp.Name;
						oLine.CompGeneral = CompGeneral;
						if (chkFeatNumbering.Checked) oLine.Feature = CompCtr.ToString() + "." + FeatCtr.ToString() + ". ";
						oLine.Feature += oFeat.Name;
						oLine.FeatGeneral = FeatGeneral;
						oLine.Requirement = GetReqText(oReq,CompCtr,FeatCtr,ReqCtr);
						if (rdoFooterCustom.Checked)
							oLine.Footer = txtFooterCustom.Text;
						else
							oLine.Footer = cboFooterStandard.Text;
						Lines.Add(oLine);
						ReqCtr++;
					}
					FeatCtr++;
				}
				CompCtr++;
			}
		}
		/// <summary>
		/// Lines for the whole document, taken component by component in tree order. CompCtr
		/// advances only for components that are printed, so skipped ones leave no gap. For A, (B),
		/// C with brackets unticked, A is 1 and C is 2. FeatCtr and ReqCtr restart under each
		/// parent.
		/// </summary>
		private void PrintPreview(ArrayList Lines)
		{
			// one requirement per line
			clsLine oLine;
			clsComponent oComp;
			clsFeature oFeat;
			clsRequirement oReq;
			string DocGeneral="";
			string CompGeneral="";
			string FeatGeneral="";
			int CompCtr=1;
			int FeatCtr=1;
			int ReqCtr=1;
			// Built once and repeated in every line.
			DocGeneral = GetDocGeneral();
			foreach(TreeNode cn in Root.Nodes)
			{
				string CompKey = cn.Tag.ToString();
				oComp = (clsComponent)Doc.Components[CompKey];
				// Component text is built before the bracket test, even for a component that is
				// then skipped.
				CompGeneral = GetCompGeneral(oComp);
				FeatCtr = 1;
				if (NotBracketed(oComp.Name))
				{
					foreach(TreeNode fn in cn.Nodes)
					{
						string FeatKey = fn.Tag.ToString();
						oFeat = (clsFeature)oComp.Features[FeatKey];
						FeatGeneral = GetFeatGeneral(oFeat);
						ReqCtr = 1;
						foreach(TreeNode rn in fn.Nodes)
						{
							string ReqKey = rn.Tag.ToString();
							oReq = (clsRequirement)oFeat.Reqs[ReqKey];
							oLine = new clsLine();
							oLine.Title = Doc.Name;
							oLine.DocGeneral = DocGeneral;
							if (chkCompNumbering.Checked) oLine.Component = CompCtr.ToString() + ". ";
							oLine.Component += oComp.Name;
							oLine.CompGeneral = CompGeneral;
							if (chkFeatNumbering.Checked) oLine.Feature = CompCtr.ToString() + "." + FeatCtr.ToString() + ". ";
							oLine.Feature += oFeat.Name;
							oLine.FeatGeneral = FeatGeneral;
							oLine.Requirement = GetReqText(oReq,CompCtr,FeatCtr,ReqCtr);
							if (rdoFooterCustom.Checked)
								oLine.Footer = txtFooterCustom.Text;
							else
								oLine.Footer = cboFooterStandard.Text;
							Lines.Add(oLine);
							ReqCtr++;
						}
						FeatCtr++;
					}
					CompCtr++;
				}
			}
		}
		/// <summary>
		/// Modal window with the main form's position and size. Lines are rendered there, with the
		/// total-pages box passed along.
		/// </summary>
		private void ShowPreview(ArrayList Lines)
		{
			frmPreview f = new frmPreview();
			f.Lines = Lines;
			f.ShowTotalPages = chkFooterTotal.Checked;
			f.Top = fMain.Top;
			f.Left = fMain.Left;
			f.Width = fMain.Width;
			f.Height = fMain.Height;
			f.ShowDialog();
		}

		/// <summary>
		/// The report must Run before its Document holds pages to print. The document name is set
		/// after Run here.
		/// </summary>
		private void Print(ArrayList Lines)
		{
			rptPreview r = new rptPreview();
			r.Lines = Lines;
			r.Run();
			r.Document.Name = cDoc.Name;
			r.Document.Print(true,true);
		}

		/// <summary>
		/// Nothing is built if the save dialog is cancelled. The report runs only after a file name
		/// is chosen.
		/// </summary>
		private void Export(ArrayList Lines)
		{
			dlg.Filter = "Word processor (*.rtf)|*.rtf|" +
				"Portable format (*.pdf)|*.pdf|" +
				"Text file (*.txt)|*.txt|" +
				"Spreadsheet (*.xls)|*.xls|" +
				"Image (*.tif)|*.tif|" +
				"Web page (*.htm)|*.htm";
			dlg.FilterIndex = 1;
			dlg.InitialDirectory = Application.StartupPath;
			dlg.OverwritePrompt = true;
			dlg.Title = "Export as ...";
			DialogResult r = dlg.ShowDialog();
			if (r == DialogResult.OK)
			{
				rptPreview rpt = new rptPreview();
				rpt.Lines = Lines;
				rpt.Document.Name = Doc.Name;
				rpt.Run();
				// FilterIndex is 1-based and follows the filter order above: rtf, pdf, txt, xls,
				// tif, htm. Only PDF gets author and title, and only HTML gets a title.
				switch (dlg.FilterIndex)
				{
					case 1 : 
						rtf.Export(rpt.Document,dlg.FileName);
						break;
					case 2 : 
						pdf.Options.Author = Doc.Author;
						pdf.Options.Title = Doc.Name;
						pdf.Export(rpt.Document,dlg.FileName);
						break;
					case 3 :
						txt.Export(rpt.Document,dlg.FileName);
						break;
					case 4 :
						xls.Export(rpt.Document,dlg.FileName);
						break;
					case 5 :
						tiff.Export(rpt.Document,dlg.FileName);
						break;
					case 6 :
						html.Title = Doc.Name;
						html.Export(rpt.Document,dlg.FileName);
						break;
				}
				MessageBox.Show("Document exported to '" + dlg.FileName + "'", "Information",
					MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// Only at Level 1, the preset for the chosen style is applied again at OK time. Any box
		/// the user changed is overwritten, so Level 1 output always matches the style. At other
		/// levels the user's edits stand.
		/// </summary>
		private void ForceOptions()
		{
			switch (fMain.Level)
			{
				case 1 :
					switch (cboStyles.Text)
					{
						case "For review" :
							SetForReview();
							break;
						case "Review comments" :
							SetReviewComments();
							break;
					}
					break;
			}
		}
		/// <summary>
		/// Status shows "Building" until output ends. Preview is modal, so the status stays set
		/// while the preview window is open.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			fMain.SetStatus("Building");
			//
			// build arraylist for report
			//
			ArrayList Lines = new ArrayList();
			// The document modes first run ForceOptions, then build from the whole tree. The two
			// view modes skip ForceOptions and use their own walks, because Root points lower in
			// the tree.
			switch (sMode)
			{
				case "Print preview" : 
					// force options if necessary and allowed
					ForceOptions();
					PrintPreview(Lines);
					ShowPreview(Lines);
					break;
				case "Print" :
					// force options if necessary and allowed
					ForceOptions();
					PrintPreview(Lines);
					Print(Lines);
					break;
				case "View document" :
					ForceOptions();
					PrintPreview(Lines);
					ShowPreview(Lines);
					break;
				case "View component" :
					PrintComponent(Lines);
					ShowPreview(Lines);
					break;
				case "View feature" :
					PrintFeature(Lines);
					ShowPreview(Lines);
					break;
				case "Export" :
					// force options if necessary and allowed
					ForceOptions();
					PrintPreview(Lines);
					Export(Lines);
					break;
			}
			//
			// end
			//
			fMain.SetStatus("");
		}

		/// <summary>
		/// Combos are filled before the presets run, so assigning cboStyles.Text to the footer
		/// combo finds a matching item. In the default branch, setting cboStyles.SelectedItem
		/// raises cboStyles_SelectedValueChanged, which applies the preset. View styles match no
		/// case there, so their presets are called directly.
		/// </summary>
		private void frmPreviewControl_Load(object sender, System.EventArgs e)
		{
			if (sMode == "View component")
			{
				string strOpt = "View component";
				cboStyles.Items.Add(strOpt);
				cboStyles.SelectedItem = strOpt;
				cboFooterStandard.Items.Add(strOpt);
				cboFooterStandard.SelectedItem = strOpt;
				SetViewComponent();
				tabComps.Select();
			}
			else if (sMode == "View feature")
			{
				string strOpt = "View feature";
				cboStyles.Items.Add(strOpt);
				cboStyles.SelectedItem = strOpt;
				cboFooterStandard.Items.Add(strOpt);
				cboFooterStandard.SelectedItem = strOpt;
				SetViewFeature();
				tabFeats.Select();
			}
			else
			{
				// Below Level 2 only "For review" and "Review comments" are offered, and these are
				// exactly the styles ForceOptions applies again.
				if (fMain.Level > 1) cboStyles.Items.Add("Initial draft");
				cboStyles.Items.Add("For review");
				cboStyles.Items.Add("Review comments");
				if (fMain.Level > 1) cboStyles.Items.Add("Approved");
				if (fMain.Level > 1) 
					cboStyles.SelectedItem = "Initial draft";
				else
					cboStyles.SelectedItem = "For review";
				if (fMain.Level > 1) cboFooterStandard.Items.Add("Initial draft");
				cboFooterStandard.Items.Add("For review");
				cboFooterStandard.Items.Add("Review comments");
				if (fMain.Level > 1) cboFooterStandard.Items.Add("Approved");
				if (fMain.Level > 1) 
					cboFooterStandard.SelectedItem = "Initial draft";
				else
					cboFooterStandard.SelectedItem = "For review";
				tabDocument.Select();
			}
			// Caption shows the mode rather than the designer text.
			Text = sMode;
		}
		/// <summary>
		/// Preset for a single feature. The Document and Components tabs are disabled, because
		/// PrintFeature leaves their header text empty.
		/// </summary>
		private void SetViewFeature()
		{
			chkCompBrackets.Checked = false;
			chkCompComment.Checked = false;
			chkCompGeneralText.Checked = false;
			chkCompLabels.Checked = false;
			chkCompNumbering.Checked = false;
			chkDocAuthor.Checked = false;
			chkDocComment.Checked = false;
			chkDocCommentLabel.Checked = false;
			chkDocCreationDate.Checked = false;
			chkFeatComment.Checked = true;
			chkFeatGeneralText.Checked = true;
			chkFeatLabels.Checked = true;
			chkFeatNumbering.Checked = false;
			chkFooterTotal.Checked = true;
			chkReqApproved.Checked = true;
			chkReqDiscussion.Checked = true;
			chkReqInfo.Checked = true;
			chkReqLabels.Checked = true;
			chkReqName.Checked = true;
			chkReqProposed.Checked = true;
			// Copies the style name into the footer list, although the custom radio set just below
			// means the custom text is used.
			cboFooterStandard.Text = cboStyles.Text;
			rdoFooterCustom.Checked = true;
			txtFooterCustom.Text = "Feature view";
			rdoReq1.Checked = true;
			foreach (Control c in tabDocument.Controls)
				c.Enabled = false;
			foreach (Control c in tabComps.Controls)
				c.Enabled = false;
		}
		/// <summary>
		/// Preset for one component. Brackets are ticked, so the component prints even with a
		/// parenthesised name. Feature numbering is on, and only the Document tab is disabled,
		/// since PrintComponent leaves the document header empty.
		/// </summary>
		private void SetViewComponent()
		{
			chkCompBrackets.Checked = true;
			chkCompComment.Checked = false;
			chkCompGeneralText.Checked = false;
			chkCompLabels.Checked = false;
			chkCompNumbering.Checked = false;
			chkDocAuthor.Checked = false;
			chkDocComment.Checked = false;
			chkDocCommentLabel.Checked = false;
			chkDocCreationDate.Checked = false;
			chkFeatComment.Checked = true;
			chkFeatGeneralText.Checked = true;
			chkFeatLabels.Checked = true;
			chkFeatNumbering.Checked = true;
			chkFooterTotal.Checked = true;
			chkReqApproved.Checked = true;
			chkReqDiscussion.Checked = true;
			chkReqInfo.Checked = true;
			chkReqLabels.Checked = true;
			chkReqName.Checked = true;
			chkReqProposed.Checked = true;
			cboFooterStandard.Text = cboStyles.Text;
			rdoFooterCustom.Checked = true;
			txtFooterCustom.Text = "Component view";
			rdoReq1.Checked = true;
			foreach (Control c in tabDocument.Controls)
				c.Enabled = false;
		}

		/// <summary>
		/// Lean draft: component and feature general texts with numbering, plus author, date and
		/// proposed text only, without labels.
		/// </summary>
		private void SetInitialDraft()
		{
			chkCompBrackets.Checked = true;
			chkCompComment.Checked = false;
			chkCompGeneralText.Checked = true;
			chkCompLabels.Checked = false;
			chkCompNumbering.Checked = true;
			chkDocAuthor.Checked = true;
			chkDocComment.Checked = false;
			chkDocCommentLabel.Checked = false;
			chkDocCreationDate.Checked = true;
			chkFeatComment.Checked = false;
			chkFeatGeneralText.Checked = true;
			chkFeatLabels.Checked = false;
			chkFeatNumbering.Checked = true;
			chkFooterTotal.Checked = true;
			chkReqApproved.Checked = false;
			chkReqDiscussion.Checked = false;
			chkReqInfo.Checked = false;
			chkReqLabels.Checked = false;
			chkReqName.Checked = false;
			chkReqProposed.Checked = true;
			cboFooterStandard.Text = cboStyles.Text;
			rdoFooterStandard.Checked = true;
			txtFooterCustom.Text = "";
			rdoReq1.Checked = true;
		}
		/// <summary>
		/// Turns every option on and uses the standard footer named after the style.
		/// </summary>
		private void SetForReview()
		{
			chkCompBrackets.Checked = true;
			chkCompComment.Checked = true;
			chkCompGeneralText.Checked = true;
			chkCompLabels.Checked = true;
			chkCompNumbering.Checked = true;
			chkDocAuthor.Checked = true;
			chkDocComment.Checked = true;
			chkDocCommentLabel.Checked = true;
			chkDocCreationDate.Checked = true;
			chkFeatComment.Checked = true;
			chkFeatGeneralText.Checked = true;
			chkFeatLabels.Checked = true;
			chkFeatNumbering.Checked = true;
			chkFooterTotal.Checked = true;
			chkReqApproved.Checked = true;
			chkReqDiscussion.Checked = true;
			chkReqInfo.Checked = true;
			chkReqLabels.Checked = true;
			chkReqName.Checked = true;
			chkReqProposed.Checked = true;
			cboFooterStandard.Text = cboStyles.Text;
			rdoFooterStandard.Checked = true;
			txtFooterCustom.Text = "";
			rdoReq1.Checked = true;
		}
		/// <summary>
		/// Same box settings as SetForReview; the two presets differ only in the footer text taken
		/// from the style name.
		/// </summary>
		private void SetReviewComments()
		{
			chkCompBrackets.Checked = true;
			chkCompComment.Checked = true;
			chkCompGeneralText.Checked = true;
			chkCompLabels.Checked = true;
			chkCompNumbering.Checked = true;
			chkDocAuthor.Checked = true;
			chkDocComment.Checked = true;
			chkDocCommentLabel.Checked = true;
			chkDocCreationDate.Checked = true;
			chkFeatComment.Checked = true;
			chkFeatGeneralText.Checked = true;
			chkFeatLabels.Checked = true;
			chkFeatNumbering.Checked = true;
			chkFooterTotal.Checked = true;
			chkReqApproved.Checked = true;
			chkReqDiscussion.Checked = true;
			chkReqInfo.Checked = true;
			chkReqLabels.Checked = true;
			chkReqName.Checked = true;
			chkReqProposed.Checked = true;
			cboFooterStandard.Text = cboStyles.Text;
			rdoFooterStandard.Checked = true;
			txtFooterCustom.Text = "";
			rdoReq1.Checked = true;
		}
		/// <summary>
		/// Final layout: approved text only for requirements, no comments or labels, and bracketed
		/// components left out.
		/// </summary>
		private void SetApproved()
		{
			chkCompBrackets.Checked = false;
			chkCompComment.Checked = false;
			chkCompGeneralText.Checked = true;
			chkCompLabels.Checked = false;
			chkCompNumbering.Checked = true;
			chkDocAuthor.Checked = true;
			chkDocComment.Checked = false;
			chkDocCommentLabel.Checked = false;
			chkDocCreationDate.Checked = true;
			chkFeatComment.Checked = false;
			chkFeatGeneralText.Checked = true;
			chkFeatLabels.Checked = false;
			chkFeatNumbering.Checked = true;
			chkFooterTotal.Checked = true;
			chkReqApproved.Checked = true;
			chkReqDiscussion.Checked = false;
			chkReqInfo.Checked = false;
			chkReqLabels.Checked = false;
			chkReqName.Checked = false;
			chkReqProposed.Checked = false;
			cboFooterStandard.Text = cboStyles.Text;
			rdoFooterStandard.Checked = true;
			txtFooterCustom.Text = "";
			rdoReq1.Checked = true;
		}

		/// <summary>
		/// Style names without a case, such as the view styles added in Load, change nothing here.
		/// </summary>
		private void cboStyles_SelectedValueChanged(object sender, System.EventArgs e)
		{
			switch (cboStyles.Text)
			{
				case "Initial draft" : 
					SetInitialDraft();
					break;
				case "For review" : 
					SetForReview();
					break;
				case "Review comments" :
					SetReviewComments();
					break;
				case "Approved" :
					SetApproved();
					break;
			}
		}
	}
}
