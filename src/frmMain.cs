namespace rwb
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Microsoft.Win32;

	/// <summary>
	/// Main MDI window, with the item tree on the left and requirement windows as MDI children.
	/// Each tree node's Tag marks its kind ("Root", "C:", "F:", "R:") and is also the key used to
	/// find the item in Document.Components, a component's Features or a feature's Reqs. The depth
	/// is fixed at root, component, feature, requirement, and many methods reach the owning feature
	/// and component through Parent and Parent.Parent.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// NewDocument replaces this object, while opening a file loads into the existing one.
		/// </summary>
		public clsDocument Document;
      private StatusBar         sb;
      private StatusBarPanel    sbpComponents;
      private StatusBarPanel    sbpFeatures;
      private StatusBarPanel    sbpRequirements;
      private Panel             panel;
      private TreeView          tree;
      private ComboBox          cboView;
      private Splitter          splitter1;
      private MainMenu          mnu;
      private MenuItem          mnuFile;
      private MenuItem          mnuFileNew;
      private MenuItem          mnuFileOpen;
      private MenuItem          mnuFileSave;
      private MenuItem          mnuFileExport;
      private MenuItem          mnuFileExit;
      private MenuItem          menuItem7;
      private MenuItem          menuItem8;
      private MenuItem          menuItem9;
      private MenuItem          mnuEdit;
      private MenuItem          mnuWindow;
      private MenuItem          mnuHelp;
      private MenuItem          mnuHelpContents;
      private MenuItem          mnuHelpAbout;
      private MenuItem          menuItem16;
      private ContextMenu       cmnu;
      private MenuItem          cmnuAddReq;
      private MenuItem          cmnAddFeaure;
      private MenuItem          cmnuAddComp;
      private MenuItem          cmnuEdit;
      private MenuItem          menuItem5;
      private MenuItem          cmnuView;
      private MenuItem          menuItem10;
      private MenuItem          menuItem1;

      private MenuItem          cmnuMoveUp;
      private MenuItem          cmnuMoveDown;
      private SaveFileDialog    dlgSave;
      private MenuItem          mnuFileSaveAs;
      private OpenFileDialog    dlgOpen;
      private MenuItem          menuItem2;
      private MenuItem          cmnuDelete;
      private MenuItem          mnuTools;
      private MenuItem          mnuOptions;
      private MenuItem          mnuCloseAll;
      private MenuItem          cmnuMoveTo;
      private MenuItem          mnuCopy;
      private MenuItem          mnuCut;
      private MenuItem          mnuPaste;
      private MenuItem          menuItem11;
      private MenuItem          mnuAddReq;
      private MenuItem          mnuAddFeature;
      private MenuItem          mnuAddComponent;
      private MenuItem          mnuDelete;
      private MenuItem          mnuMoveUp;
      private MenuItem          mnuMoveDown;
      private MenuItem          mnuMoveTo;
      private MenuItem          menuItem3;
      private MenuItem          mnuFind;
      private MenuItem          mnuPrint;
      private MenuItem          menuItem6;
      private MenuItem          mnuPreview;
      private MenuItem          mnuView;
      private MenuItem          mnuViewOpen;
      private MenuItem          mnuViewFeature;
      private MenuItem          mnuViewComponent;
      private MenuItem          mnuViewDocument;
      private MenuItem          menuItem17;
      private MenuItem          mnuEditSelected;
      private MenuItem          mnuCascade;
      private MenuItem          mnuTileHorizontal;
      private MenuItem          mnuTileVertical;
      private MenuItem          menuItem14;
      private MenuItem          mnuCollapse;
      private MenuItem          mnuExpand;
      private MenuItem          menuItem15;
      private MenuItem          mnuShow;
      private MenuItem          mnuShowComps;
      private MenuItem          mnuShowFeatures;
      private MenuItem          mnuShowReqs;
      private MenuItem          menuItem12;
      private MenuItem          menuItem19;
      private MenuItem          menuItem23;
      private MenuItem          mnuSelect;
      private MenuItem          mnuOutline;
      private MenuItem          mnuProposed;
      private MenuItem          mnuDiscussion;
      private MenuItem          mnuApproved;
      private MenuItem          mnuInformation;
      private MenuItem          menuItem13;
      private MenuItem          mnuUnauthorise;
      private MenuItem          mnuAuthorise;
      private MenuItem          cmnuInsertReq;
      private MenuItem          mnuInsertReq;
      private MenuItem          mnuRecent;
      private MenuItem          mnuMRU1;
      private MenuItem          mnuMRU2;
      private MenuItem          mnuMRU3;
      private MenuItem          mnuMRU4;
      private StatusBarPanel    sbpAction;
      private ToolBar           tb;
      private ToolBarButton     tbNew;
      private ImageList         imgs;
      private ToolBarButton     tbOpen;
      private ToolBarButton     tbSave;
      private ToolBarButton     tbDiv1;
      private ToolBarButton     tbPrint;
      private ToolBarButton     tbPreview;
      private ToolBarButton     tbDiv2;
      private ToolBarButton     tbComp;
      private ToolBarButton     tbFeat;
      private ToolBarButton     tbReq;
      private ToolBarButton     tbDelete;
      private ToolBarButton     tbDiv3;
      private ToolBarButton     tbFind;
      private HelpProvider      hlp;

      // The components that make up the form.
      private System.ComponentModel.IContainer components;

      // The name of the currently opened file.
      public string File = "";
      // The name of the user.
      public string User = "";
      // Settings of the last search.
      public string SearchText = "";
      public bool SearchCase = false;
      public bool SearchHighlight = true;
      public bool SearchOpen = false;
      // The most recently used file names.
      private string MRU1 = "";
      /// <summary>
      /// MRU1 holds the newest entry and MRU4 the oldest. An empty string marks an unused slot,
      /// whose menu item ManageMRUMenu hides. The values are loaded from and saved to the registry.
      /// </summary>
      private string MRU2 = "";
      private string MRU3 = "";
      private string MRU4 = "";
      // The access level of the user.
      public int Level = 1;

      // Constructor, run in response of the main form to be instatiated.
      public frmMain() {
         // Required method for Windows Form Designer support.
         InitializeComponent();

         
      }

      // Method that is called at the end of closing the form.
      protected override void Dispose(bool disposing) {
         if (disposing)
            if (components != null)
               components.Dispose();

         base.Dispose(disposing);
      }

      // The program starts here, main(), the entry point, hello world.
      [STAThread]
      private static void Main(string[] args) {
         // Only the first argument is used, as a file to open at start. Load reads it from this
         // static field.
         if (args.Length >= 1) Arg = args[0];
         // The single-threaded apartment set by STAThread is needed for the clipboard and the
         // common dialogs this form uses.
         Application.Run(new frmMain());
      }

      /// <summary>
      /// Empty means no file was passed, and Load then starts a new empty document.
      /// </summary>
      private static string Arg = "";

      // Method that initializes everything, call to make objects & link up.
      private void InitializeComponent() {
         components = new System.ComponentModel.Container();
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
         this.sb = new System.Windows.Forms.StatusBar();
         this.sbpComponents = new System.Windows.Forms.StatusBarPanel();
         this.sbpFeatures = new System.Windows.Forms.StatusBarPanel();
         this.sbpRequirements = new System.Windows.Forms.StatusBarPanel();
         this.sbpAction = new System.Windows.Forms.StatusBarPanel();
         this.panel = new System.Windows.Forms.Panel();
         this.tree = new System.Windows.Forms.TreeView();
         this.cmnu = new System.Windows.Forms.ContextMenu();
         this.cmnuEdit = new System.Windows.Forms.MenuItem();
         this.menuItem10 = new System.Windows.Forms.MenuItem();
         this.cmnuView = new System.Windows.Forms.MenuItem();
         this.menuItem5 = new System.Windows.Forms.MenuItem();
         this.cmnuInsertReq = new System.Windows.Forms.MenuItem();
         this.cmnuAddReq = new System.Windows.Forms.MenuItem();
         this.cmnAddFeaure = new System.Windows.Forms.MenuItem();
         this.cmnuAddComp = new System.Windows.Forms.MenuItem();
         this.menuItem2 = new System.Windows.Forms.MenuItem();
         this.cmnuDelete = new System.Windows.Forms.MenuItem();
         this.menuItem1 = new System.Windows.Forms.MenuItem();
         this.cmnuMoveUp = new System.Windows.Forms.MenuItem();
         this.cmnuMoveDown = new System.Windows.Forms.MenuItem();
         this.cmnuMoveTo = new System.Windows.Forms.MenuItem();
         this.cboView = new System.Windows.Forms.ComboBox();
         this.splitter1 = new System.Windows.Forms.Splitter();
         this.mnu = new System.Windows.Forms.MainMenu();
         this.mnuFile = new System.Windows.Forms.MenuItem();
         this.mnuFileNew = new System.Windows.Forms.MenuItem();
         this.menuItem7 = new System.Windows.Forms.MenuItem();
         this.mnuFileOpen = new System.Windows.Forms.MenuItem();
         this.mnuRecent = new System.Windows.Forms.MenuItem();
         this.mnuMRU1 = new System.Windows.Forms.MenuItem();
         this.mnuMRU2 = new System.Windows.Forms.MenuItem();
         this.mnuMRU3 = new System.Windows.Forms.MenuItem();
         this.mnuMRU4 = new System.Windows.Forms.MenuItem();
         this.menuItem8 = new System.Windows.Forms.MenuItem();
         this.mnuFileSave = new System.Windows.Forms.MenuItem();
         this.mnuFileSaveAs = new System.Windows.Forms.MenuItem();
         this.mnuFileExport = new System.Windows.Forms.MenuItem();
         this.menuItem6 = new System.Windows.Forms.MenuItem();
         this.mnuPrint = new System.Windows.Forms.MenuItem();
         this.mnuPreview = new System.Windows.Forms.MenuItem();
         this.menuItem9 = new System.Windows.Forms.MenuItem();
         this.mnuFileExit = new System.Windows.Forms.MenuItem();
         this.mnuEdit = new System.Windows.Forms.MenuItem();
         this.mnuFind = new System.Windows.Forms.MenuItem();
         this.menuItem3 = new System.Windows.Forms.MenuItem();
         this.mnuCopy = new System.Windows.Forms.MenuItem();
         this.mnuCut = new System.Windows.Forms.MenuItem();
         this.mnuPaste = new System.Windows.Forms.MenuItem();
         this.menuItem11 = new System.Windows.Forms.MenuItem();
         this.mnuEditSelected = new System.Windows.Forms.MenuItem();
         this.mnuInsertReq = new System.Windows.Forms.MenuItem();
         this.mnuAddReq = new System.Windows.Forms.MenuItem();
         this.mnuAddFeature = new System.Windows.Forms.MenuItem();
         this.mnuAddComponent = new System.Windows.Forms.MenuItem();
         this.mnuDelete = new System.Windows.Forms.MenuItem();
         this.mnuMoveUp = new System.Windows.Forms.MenuItem();
         this.mnuMoveDown = new System.Windows.Forms.MenuItem();
         this.mnuMoveTo = new System.Windows.Forms.MenuItem();
         this.mnuView = new System.Windows.Forms.MenuItem();
         this.mnuShow = new System.Windows.Forms.MenuItem();
         this.mnuShowComps = new System.Windows.Forms.MenuItem();
         this.mnuShowFeatures = new System.Windows.Forms.MenuItem();
         this.mnuShowReqs = new System.Windows.Forms.MenuItem();
         this.menuItem23 = new System.Windows.Forms.MenuItem();
         this.mnuSelect = new System.Windows.Forms.MenuItem();
         this.mnuOutline = new System.Windows.Forms.MenuItem();
         this.menuItem19 = new System.Windows.Forms.MenuItem();
         this.mnuProposed = new System.Windows.Forms.MenuItem();
         this.mnuDiscussion = new System.Windows.Forms.MenuItem();
         this.mnuApproved = new System.Windows.Forms.MenuItem();
         this.mnuInformation = new System.Windows.Forms.MenuItem();
         this.menuItem12 = new System.Windows.Forms.MenuItem();
         this.mnuExpand = new System.Windows.Forms.MenuItem();
         this.mnuCollapse = new System.Windows.Forms.MenuItem();
         this.menuItem15 = new System.Windows.Forms.MenuItem();
         this.mnuViewOpen = new System.Windows.Forms.MenuItem();
         this.menuItem17 = new System.Windows.Forms.MenuItem();
         this.mnuViewFeature = new System.Windows.Forms.MenuItem();
         this.mnuViewComponent = new System.Windows.Forms.MenuItem();
         this.mnuViewDocument = new System.Windows.Forms.MenuItem();
         this.mnuTools = new System.Windows.Forms.MenuItem();
         this.mnuAuthorise = new System.Windows.Forms.MenuItem();
         this.mnuUnauthorise = new System.Windows.Forms.MenuItem();
         this.menuItem13 = new System.Windows.Forms.MenuItem();
         this.mnuOptions = new System.Windows.Forms.MenuItem();
         this.mnuWindow = new System.Windows.Forms.MenuItem();
         this.mnuCascade = new System.Windows.Forms.MenuItem();
         this.mnuTileHorizontal = new System.Windows.Forms.MenuItem();
         this.mnuTileVertical = new System.Windows.Forms.MenuItem();
         this.menuItem14 = new System.Windows.Forms.MenuItem();
         this.mnuCloseAll = new System.Windows.Forms.MenuItem();
         this.mnuHelp = new System.Windows.Forms.MenuItem();
         this.mnuHelpContents = new System.Windows.Forms.MenuItem();
         this.menuItem16 = new System.Windows.Forms.MenuItem();
         this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
         this.dlgSave = new System.Windows.Forms.SaveFileDialog();
         this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
         this.tb = new System.Windows.Forms.ToolBar();
         this.tbNew = new System.Windows.Forms.ToolBarButton();
         this.tbOpen = new System.Windows.Forms.ToolBarButton();
         this.tbSave = new System.Windows.Forms.ToolBarButton();
         this.tbDiv1 = new System.Windows.Forms.ToolBarButton();
         this.tbPrint = new System.Windows.Forms.ToolBarButton();
         this.tbPreview = new System.Windows.Forms.ToolBarButton();
         this.tbDiv2 = new System.Windows.Forms.ToolBarButton();
         this.tbComp = new System.Windows.Forms.ToolBarButton();
         this.tbFeat = new System.Windows.Forms.ToolBarButton();
         this.tbReq = new System.Windows.Forms.ToolBarButton();
         this.tbDelete = new System.Windows.Forms.ToolBarButton();
         this.tbDiv3 = new System.Windows.Forms.ToolBarButton();
         this.tbFind = new System.Windows.Forms.ToolBarButton();
         this.imgs = new System.Windows.Forms.ImageList(this.components);
         this.hlp = new System.Windows.Forms.HelpProvider();
         ((System.ComponentModel.ISupportInitialize)(this.sbpComponents)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.sbpFeatures)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.sbpRequirements)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.sbpAction)).BeginInit();
         this.panel.SuspendLayout();
         this.SuspendLayout();
         // 
         // sb
         // 
         this.sb.Location = new System.Drawing.Point(0, 624);
         this.sb.Name = "sb";
         this.sb.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                                                                               this.sbpComponents,
                                                                               this.sbpFeatures,
                                                                               this.sbpRequirements,
                                                                               this.sbpAction});
         this.sb.ShowPanels = true;
         this.sb.Size = new System.Drawing.Size(792, 24);
         this.sb.TabIndex = 3;
         // 
         // sbpComponents
         // 
         this.sbpComponents.Text = "Comps: 0";
         // 
         // sbpFeatures
         // 
         this.sbpFeatures.Text = "Feats: 0";
         // 
         // sbpRequirements
         // 
         this.sbpRequirements.Text = "Reqs: 0";
         // 
         // panel
         // 
         this.panel.Controls.Add(this.tree);
         this.panel.Controls.Add(this.cboView);
         this.panel.Dock = System.Windows.Forms.DockStyle.Left;
         this.panel.Location = new System.Drawing.Point(0, 28);
         this.panel.Name = "panel";
         this.panel.Size = new System.Drawing.Size(264, 596);
         this.panel.TabIndex = 4;
         // 
         // tree
         // 
         this.tree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.tree.ContextMenu = this.cmnu;
         this.tree.HideSelection = false;
         this.tree.ImageIndex = -1;
         this.tree.Location = new System.Drawing.Point(0, 24);
         this.tree.Name = "tree";
         this.tree.SelectedImageIndex = -1;
         this.tree.Size = new System.Drawing.Size(264, 570);
         this.tree.TabIndex = 1;
         this.tree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tree_MouseDown);
         this.tree.DoubleClick += new System.EventHandler(this.tree_DoubleClick);
         this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
         // 
         // cmnu
         // 
         this.cmnu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                             this.cmnuEdit,
                                                                             this.menuItem10,
                                                                             this.cmnuView,
                                                                             this.menuItem5,
                                                                             this.cmnuInsertReq,
                                                                             this.cmnuAddReq,
                                                                             this.cmnAddFeaure,
                                                                             this.cmnuAddComp,
                                                                             this.menuItem2,
                                                                             this.cmnuDelete,
                                                                             this.menuItem1,
                                                                             this.cmnuMoveUp,
                                                                             this.cmnuMoveDown,
                                                                             this.cmnuMoveTo});
         // 
         // cmnuEdit
         // 
         this.cmnuEdit.Index = 0;
         this.cmnuEdit.Text = "&Edit";
         this.cmnuEdit.Click += new System.EventHandler(this.cmnuEdit_Click);
         // 
         // menuItem10
         // 
         this.menuItem10.Index = 1;
         this.menuItem10.Text = "-";
         // 
         // cmnuView
         // 
         this.cmnuView.Index = 2;
         this.cmnuView.Text = "&View";
         this.cmnuView.Click += new System.EventHandler(this.cmnuView_Click);
         // 
         // menuItem5
         // 
         this.menuItem5.Index = 3;
         this.menuItem5.Text = "-";
         // 
         // cmnuInsertReq
         // 
         this.cmnuInsertReq.Index = 4;
         this.cmnuInsertReq.Text = "&Insert requirement";
         this.cmnuInsertReq.Click += new System.EventHandler(this.cmnuInsertReq_Click);
         // 
         // cmnuAddReq
         // 
         this.cmnuAddReq.Index = 5;
         this.cmnuAddReq.Text = "Add &requirement";
         this.cmnuAddReq.Click += new System.EventHandler(this.cmnuAddReq_Click);
         // 
         // cmnAddFeaure
         // 
         this.cmnAddFeaure.Index = 6;
         this.cmnAddFeaure.Text = "Add &feature";
         this.cmnAddFeaure.Click += new System.EventHandler(this.cmnAddFeaure_Click);
         // 
         // cmnuAddComp
         // 
         this.cmnuAddComp.Index = 7;
         this.cmnuAddComp.Text = "Add com&ponent";
         this.cmnuAddComp.Click += new System.EventHandler(this.cmnuAddComp_Click);
         // 
         // menuItem2
         // 
         this.menuItem2.Index = 8;
         this.menuItem2.Text = "-";
         // 
         // cmnuDelete
         // 
         this.cmnuDelete.Index = 9;
         this.cmnuDelete.Text = "De&lete";
         this.cmnuDelete.Click += new System.EventHandler(this.cmnuDelete_Click);
         // 
         // menuItem1
         // 
         this.menuItem1.Index = 10;
         this.menuItem1.Text = "-";
         // 
         // cmnuMoveUp
         // 
         this.cmnuMoveUp.Index = 11;
         this.cmnuMoveUp.Text = "Move &up";
         this.cmnuMoveUp.Click += new System.EventHandler(this.cmnuMoveUp_Click);
         // 
         // cmnuMoveDown
         // 
         this.cmnuMoveDown.Index = 12;
         this.cmnuMoveDown.Text = "Move &down";
         this.cmnuMoveDown.Click += new System.EventHandler(this.cmnuMoveDown_Click);
         // 
         // cmnuMoveTo
         // 
         this.cmnuMoveTo.Index = 13;
         this.cmnuMoveTo.Text = "Move &to";
         this.cmnuMoveTo.Click += new System.EventHandler(this.cmnuMoveTo_Click);
         // 
         // cboView
         // 
         this.cboView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.cboView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboView.Location = new System.Drawing.Point(0, 0);
         this.cboView.Name = "cboView";
         this.cboView.Size = new System.Drawing.Size(264, 24);
         this.cboView.TabIndex = 0;
         this.cboView.SelectedIndexChanged += new System.EventHandler(this.cboView_SelectedIndexChanged);
         // 
         // splitter1
         // 
         this.splitter1.Location = new System.Drawing.Point(264, 28);
         this.splitter1.Name = "splitter1";
         this.splitter1.Size = new System.Drawing.Size(3, 596);
         this.splitter1.TabIndex = 5;
         this.splitter1.TabStop = false;
         // 
         // mnu
         // 
         this.mnu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                            this.mnuFile,
                                                                            this.mnuEdit,
                                                                            this.mnuView,
                                                                            this.mnuTools,
                                                                            this.mnuWindow,
                                                                            this.mnuHelp});
         // 
         // mnuFile
         // 
         this.mnuFile.Index = 0;
         this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                this.mnuFileNew,
                                                                                this.menuItem7,
                                                                                this.mnuFileOpen,
                                                                                this.mnuRecent,
                                                                                this.menuItem8,
                                                                                this.mnuFileSave,
                                                                                this.mnuFileSaveAs,
                                                                                this.mnuFileExport,
                                                                                this.menuItem6,
                                                                                this.mnuPrint,
                                                                                this.mnuPreview,
                                                                                this.menuItem9,
                                                                                this.mnuFileExit});
         this.mnuFile.Text = "&File";
         // 
         // mnuFileNew
         // 
         this.mnuFileNew.Index = 0;
         this.mnuFileNew.Text = "&New";
         this.mnuFileNew.Click += new System.EventHandler(this.mnuFileNew_Click);
         // 
         // menuItem7
         // 
         this.menuItem7.Index = 1;
         this.menuItem7.Text = "-";
         // 
         // mnuFileOpen
         // 
         this.mnuFileOpen.Index = 2;
         this.mnuFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
         this.mnuFileOpen.Text = "&Open";
         this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
         // 
         // mnuRecent
         // 
         this.mnuRecent.Index = 3;
         this.mnuRecent.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                  this.mnuMRU1,
                                                                                  this.mnuMRU2,
                                                                                  this.mnuMRU3,
                                                                                  this.mnuMRU4});
         this.mnuRecent.Text = "Open recen&t";
         // 
         // mnuMRU1
         // 
         this.mnuMRU1.Index = 0;
         this.mnuMRU1.Text = "mru1";
         this.mnuMRU1.Click += new System.EventHandler(this.mnuMRU1_Click);
         // 
         // mnuMRU2
         // 
         this.mnuMRU2.Index = 1;
         this.mnuMRU2.Text = "mru2";
         this.mnuMRU2.Click += new System.EventHandler(this.mnuMRU2_Click);
         // 
         // mnuMRU3
         // 
         this.mnuMRU3.Index = 2;
         this.mnuMRU3.Text = "mru3";
         this.mnuMRU3.Click += new System.EventHandler(this.mnuMRU3_Click);
         // 
         // mnuMRU4
         // 
         this.mnuMRU4.Index = 3;
         this.mnuMRU4.Text = "mru4";
         this.mnuMRU4.Click += new System.EventHandler(this.mnuMRU4_Click);
         // 
         // menuItem8
         // 
         this.menuItem8.Index = 4;
         this.menuItem8.Text = "-";
         // 
         // mnuFileSave
         // 
         this.mnuFileSave.Index = 5;
         this.mnuFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
         this.mnuFileSave.Text = "&Save";
         this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
         // 
         // mnuFileSaveAs
         // 
         this.mnuFileSaveAs.Index = 6;
         this.mnuFileSaveAs.Text = "Save &as";
         this.mnuFileSaveAs.Click += new System.EventHandler(this.mnuFileSaveAs_Click);
         // 
         // mnuFileExport
         // 
         this.mnuFileExport.Index = 7;
         this.mnuFileExport.Text = "&Export";
         this.mnuFileExport.Click += new System.EventHandler(this.mnuFileExport_Click);
         // 
         // menuItem6
         // 
         this.menuItem6.Index = 8;
         this.menuItem6.Text = "-";
         // 
         // mnuPrint
         // 
         this.mnuPrint.Index = 9;
         this.mnuPrint.Text = "&Print";
         this.mnuPrint.Click += new System.EventHandler(this.mnuPrint_Click);
         // 
         // mnuPreview
         // 
         this.mnuPreview.Index = 10;
         this.mnuPreview.Text = "P&rint preview";
         this.mnuPreview.Click += new System.EventHandler(this.mnuPreview_Click);
         // 
         // menuItem9
         // 
         this.menuItem9.Index = 11;
         this.menuItem9.Text = "-";
         // 
         // mnuFileExit
         // 
         this.mnuFileExit.Index = 12;
         this.mnuFileExit.Text = "E&xit";
         this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
         // 
         // mnuEdit
         // 
         this.mnuEdit.Index = 1;
         this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                this.mnuFind,
                                                                                this.menuItem3,
                                                                                this.mnuCopy,
                                                                                this.mnuCut,
                                                                                this.mnuPaste,
                                                                                this.menuItem11,
                                                                                this.mnuEditSelected,
                                                                                this.mnuInsertReq,
                                                                                this.mnuAddReq,
                                                                                this.mnuAddFeature,
                                                                                this.mnuAddComponent,
                                                                                this.mnuDelete,
                                                                                this.mnuMoveUp,
                                                                                this.mnuMoveDown,
                                                                                this.mnuMoveTo});
         this.mnuEdit.Text = "&Edit";
         // 
         // mnuFind
         // 
         this.mnuFind.Index = 0;
         this.mnuFind.Shortcut = System.Windows.Forms.Shortcut.F3;
         this.mnuFind.Text = "&Find";
         this.mnuFind.Click += new System.EventHandler(this.mnuFind_Click);
         // 
         // menuItem3
         // 
         this.menuItem3.Index = 1;
         this.menuItem3.Text = "-";
         // 
         // mnuCopy
         // 
         this.mnuCopy.Index = 2;
         this.mnuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
         this.mnuCopy.Text = "&Copy text";
         this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
         // 
         // mnuCut
         // 
         this.mnuCut.Index = 3;
         this.mnuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
         this.mnuCut.Text = "Cut te&xt";
         this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
         // 
         // mnuPaste
         // 
         this.mnuPaste.Index = 4;
         this.mnuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
         this.mnuPaste.Text = "P&aste text";
         this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
         // 
         // menuItem11
         // 
         this.menuItem11.Index = 5;
         this.menuItem11.Text = "-";
         // 
         // mnuEditSelected
         // 
         this.mnuEditSelected.Index = 6;
         this.mnuEditSelected.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
         this.mnuEditSelected.Text = "&Edit selected";
         this.mnuEditSelected.Click += new System.EventHandler(this.mnuEditSelected_Click);
         // 
         // mnuInsertReq
         // 
         this.mnuInsertReq.Index = 7;
         this.mnuInsertReq.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
         this.mnuInsertReq.Text = "&Insert requirement";
         this.mnuInsertReq.Click += new System.EventHandler(this.mnuInsertReq_Click);
         // 
         // mnuAddReq
         // 
         this.mnuAddReq.Index = 8;
         this.mnuAddReq.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
         this.mnuAddReq.Text = "Add &requirement";
         this.mnuAddReq.Click += new System.EventHandler(this.mnuAddReq_Click);
         // 
         // mnuAddFeature
         // 
         this.mnuAddFeature.Index = 9;
         this.mnuAddFeature.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
         this.mnuAddFeature.Text = "Add &feature";
         this.mnuAddFeature.Click += new System.EventHandler(this.mnuAddFeature_Click);
         // 
         // mnuAddComponent
         // 
         this.mnuAddComponent.Index = 10;
         this.mnuAddComponent.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
         this.mnuAddComponent.Text = "Add com&ponent";
         this.mnuAddComponent.Click += new System.EventHandler(this.mnuAddComponent_Click);
         // 
         // mnuDelete
         // 
         this.mnuDelete.Index = 11;
         this.mnuDelete.Text = "De&lete";
         this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
         // 
         // mnuMoveUp
         // 
         this.mnuMoveUp.Index = 12;
         this.mnuMoveUp.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
         this.mnuMoveUp.Text = "Move &up";
         this.mnuMoveUp.Click += new System.EventHandler(this.mnuMoveUp_Click);
         // 
         // mnuMoveDown
         // 
         this.mnuMoveDown.Index = 13;
         this.mnuMoveDown.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
         this.mnuMoveDown.Text = "Move &down";
         this.mnuMoveDown.Click += new System.EventHandler(this.mnuMoveDown_Click);
         // 
         // mnuMoveTo
         // 
         this.mnuMoveTo.Index = 14;
         this.mnuMoveTo.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
         this.mnuMoveTo.Text = "Move &to";
         this.mnuMoveTo.Click += new System.EventHandler(this.mnuMoveTo_Click);
         // 
         // mnuView
         // 
         this.mnuView.Index = 2;
         this.mnuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                  this.mnuShow,
                                                                                  this.menuItem23,
                                                                                  this.mnuSelect,
                                                                                  this.menuItem12,
                                                                                  this.mnuExpand,
                                                                                  this.mnuCollapse,
                                                                                  this.menuItem15,
                                                                                  this.mnuViewOpen,
                                                                                  this.menuItem17,
                                                                                  this.mnuViewFeature,
                                                                                  this.mnuViewComponent,
                                                                                  this.mnuViewDocument});
         this.mnuView.Text = "&View";
         // 
         // mnuShow
         // 
         this.mnuShow.Index = 0;
         this.mnuShow.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                this.mnuShowComps,
                                                                                this.mnuShowFeatures,
                                                                                this.mnuShowReqs});
         this.mnuShow.Text = "&Show";
         // 
         // mnuShowComps
         // 
         this.mnuShowComps.Index = 0;
         this.mnuShowComps.Text = "&Components";
         this.mnuShowComps.Click += new System.EventHandler(this.mnuShowComps_Click);
         // 
         // mnuShowFeatures
         // 
         this.mnuShowFeatures.Index = 1;
         this.mnuShowFeatures.Text = "&Features";
         this.mnuShowFeatures.Click += new System.EventHandler(this.mnuShowFeatures_Click);
         // 
         // mnuShowReqs
         // 
         this.mnuShowReqs.Index = 2;
         this.mnuShowReqs.Text = "&Requirements";
         this.mnuShowReqs.Click += new System.EventHandler(this.mnuShowReqs_Click);
         // 
         // menuItem23
         // 
         this.menuItem23.Index = 1;
         this.menuItem23.Text = "-";
         // 
         // mnuSelect
         // 
         this.mnuSelect.Index = 2;
         this.mnuSelect.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                 this.mnuOutline,
                                                                                 this.menuItem19,
                                                                                 this.mnuProposed,
                                                                                 this.mnuDiscussion,
                                                                                 this.mnuApproved,
                                                                                 this.mnuInformation});
         this.mnuSelect.Text = "Se&lect";
         // 
         // mnuOutline
         // 
         this.mnuOutline.Index = 0;
         this.mnuOutline.Shortcut = System.Windows.Forms.Shortcut.F2;
         this.mnuOutline.Text = "&Outline";
         this.mnuOutline.Click += new System.EventHandler(this.mnuOutline_Click);
         // 
         // menuItem19
         // 
         this.menuItem19.Index = 1;
         this.menuItem19.Text = "-";
         // 
         // mnuProposed
         // 
         this.mnuProposed.Index = 2;
         this.mnuProposed.Shortcut = System.Windows.Forms.Shortcut.F4;
         this.mnuProposed.Text = "&Proposed text";
         this.mnuProposed.Click += new System.EventHandler(this.mnuProposed_Click);
         // 
         // mnuDiscussion
         // 
         this.mnuDiscussion.Index = 3;
         this.mnuDiscussion.Shortcut = System.Windows.Forms.Shortcut.F5;
         this.mnuDiscussion.Text = "&Discussion";
         this.mnuDiscussion.Click += new System.EventHandler(this.mnuDiscussion_Click);
         // 
         // mnuApproved
         // 
         this.mnuApproved.Index = 4;
         this.mnuApproved.Shortcut = System.Windows.Forms.Shortcut.F6;
         this.mnuApproved.Text = "&Approved text";
         this.mnuApproved.Click += new System.EventHandler(this.mnuApproved_Click);
         // 
         // mnuInformation
         // 
         this.mnuInformation.Index = 5;
         this.mnuInformation.Shortcut = System.Windows.Forms.Shortcut.F7;
         this.mnuInformation.Text = "&Information";
         this.mnuInformation.Click += new System.EventHandler(this.mnuInformation_Click);
         // 
         // menuItem12
         // 
         this.menuItem12.Index = 3;
         this.menuItem12.Text = "-";
         // 
         // mnuExpand
         // 
         this.mnuExpand.Index = 4;
         this.mnuExpand.Text = "&Expand item";
         this.mnuExpand.Click += new System.EventHandler(this.mnuExpand_Click);
         // 
         // mnuCollapse
         // 
         this.mnuCollapse.Index = 5;
         this.mnuCollapse.Text = "&Collapse item";
         this.mnuCollapse.Click += new System.EventHandler(this.mnuCollapse_Click);
         // 
         // menuItem15
         // 
         this.menuItem15.Index = 6;
         this.menuItem15.Text = "-";
         // 
         // mnuViewOpen
         // 
         this.mnuViewOpen.Index = 7;
         this.mnuViewOpen.Text = "Open &requirements";
         this.mnuViewOpen.Click += new System.EventHandler(this.mnuViewOpen_Click);
         // 
         // menuItem17
         // 
         this.menuItem17.Index = 8;
         this.menuItem17.Text = "-";
         // 
         // mnuViewFeature
         // 
         this.mnuViewFeature.Index = 9;
         this.mnuViewFeature.Text = "View &feature";
         this.mnuViewFeature.Click += new System.EventHandler(this.mnuViewFeature_Click);
         // 
         // mnuViewComponent
         // 
         this.mnuViewComponent.Index = 10;
         this.mnuViewComponent.Text = "View com&ponent";
         this.mnuViewComponent.Click += new System.EventHandler(this.mnuViewComponent_Click);
         // 
         // mnuViewDocument
         // 
         this.mnuViewDocument.Index = 11;
         this.mnuViewDocument.Text = "View &document";
         this.mnuViewDocument.Click += new System.EventHandler(this.mnuViewDocument_Click);
         // 
         // mnuTools
         // 
         this.mnuTools.Index = 3;
         this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                 this.mnuAuthorise,
                                                                                 this.mnuUnauthorise,
                                                                                 this.menuItem13,
                                                                                 this.mnuOptions});
         this.mnuTools.Text = "&Tools";
         // 
         // mnuAuthorise
         // 
         this.mnuAuthorise.Index = 0;
         this.mnuAuthorise.Text = "&Approve";
         this.mnuAuthorise.Click += new System.EventHandler(this.mnuAuthorise_Click);
         // 
         // mnuUnauthorise
         // 
         this.mnuUnauthorise.Index = 1;
         this.mnuUnauthorise.Text = "&Unapprove";
         this.mnuUnauthorise.Click += new System.EventHandler(this.mnuUnauthorise_Click);
         // 
         // menuItem13
         // 
         this.menuItem13.Index = 2;
         this.menuItem13.Text = "-";
         // 
         // mnuOptions
         // 
         this.mnuOptions.Index = 3;
         this.mnuOptions.Text = "&Options";
         this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
         // 
         // mnuWindow
         // 
         this.mnuWindow.Index = 4;
         this.mnuWindow.MdiList = true;
         this.mnuWindow.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                  this.mnuCascade,
                                                                                  this.mnuTileHorizontal,
                                                                                  this.mnuTileVertical,
                                                                                  this.menuItem14,
                                                                                  this.mnuCloseAll});
         this.mnuWindow.Text = "&Window";
         // 
         // mnuCascade
         // 
         this.mnuCascade.Index = 0;
         this.mnuCascade.Text = "&Cascade";
         this.mnuCascade.Click += new System.EventHandler(this.mnuCascade_Click);
         // 
         // mnuTileHorizontal
         // 
         this.mnuTileHorizontal.Index = 1;
         this.mnuTileHorizontal.Text = "Tile &horizontal";
         this.mnuTileHorizontal.Click += new System.EventHandler(this.mnuTileHorizontal_Click);
         // 
         // mnuTileVertical
         // 
         this.mnuTileVertical.Index = 2;
         this.mnuTileVertical.Text = "Tile &vertical";
         this.mnuTileVertical.Click += new System.EventHandler(this.mnuTileVertical_Click);
         // 
         // menuItem14
         // 
         this.menuItem14.Index = 3;
         this.menuItem14.Text = "-";
         // 
         // mnuCloseAll
         // 
         this.mnuCloseAll.Index = 4;
         this.mnuCloseAll.Text = "Close &all";
         this.mnuCloseAll.Click += new System.EventHandler(this.mnuCloseAll_Click);
         // 
         // mnuHelp
         // 
         this.mnuHelp.Index = 5;
         this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                               this.mnuHelpContents,
                                                                               this.menuItem16,
                                                                               this.mnuHelpAbout});
         this.mnuHelp.Text = "&Help";
         // 
         // mnuHelpContents
         // 
         this.mnuHelpContents.Index = 0;
         this.mnuHelpContents.Text = "Help &contents";
         this.mnuHelpContents.Click += new System.EventHandler(this.mnuHelpContents_Click);
         // 
         // menuItem16
         // 
         this.menuItem16.Index = 1;
         this.menuItem16.Text = "-";
         // 
         // mnuHelpAbout
         // 
         this.mnuHelpAbout.Index = 2;
         this.mnuHelpAbout.Text = "&About";
         this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
         // 
         // dlgSave
         // 
         this.dlgSave.DefaultExt = "rwb";
         this.dlgSave.Filter = "RWB files (*.rwb)|*.rwb|All files (*.*)|*.*";
         this.dlgSave.Title = "Save as ...";
         // 
         // dlgOpen
         // 
         this.dlgOpen.DefaultExt = "rwb";
         this.dlgOpen.Filter = "RWB files (*.rwb)|*.rwb|All files (*.*)|*.*";
         this.dlgOpen.Title = "Open file ...";
         // 
         // tb
         // 
         this.tb.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                              this.tbNew,
                                                                              this.tbOpen,
                                                                              this.tbSave,
                                                                              this.tbDiv1,
                                                                              this.tbPrint,
                                                                              this.tbPreview,
                                                                              this.tbDiv2,
                                                                              this.tbComp,
                                                                              this.tbFeat,
                                                                              this.tbReq,
                                                                              this.tbDelete,
                                                                              this.tbDiv3,
                                                                              this.tbFind});
         this.tb.DropDownArrows = true;
         this.tb.ImageList = this.imgs;
         this.tb.Location = new System.Drawing.Point(0, 0);
         this.tb.Name = "tb";
         this.tb.ShowToolTips = true;
         this.tb.Size = new System.Drawing.Size(792, 28);
         this.tb.TabIndex = 7;
         this.tb.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tb_ButtonClick);
         // 
         // tbNew
         // 
         this.tbNew.ImageIndex = 0;
         this.tbNew.Tag = "New";
         this.tbNew.ToolTipText = "New document";
         // 
         // tbOpen
         // 
         this.tbOpen.ImageIndex = 1;
         this.tbOpen.Tag = "Open";
         this.tbOpen.ToolTipText = "Open document";
         // 
         // tbSave
         // 
         this.tbSave.ImageIndex = 2;
         this.tbSave.Tag = "Save";
         this.tbSave.ToolTipText = "Save document";
         // 
         // tbDiv1
         // 
         this.tbDiv1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
         // 
         // tbPrint
         // 
         this.tbPrint.ImageIndex = 3;
         this.tbPrint.Tag = "Print";
         this.tbPrint.ToolTipText = "Print document";
         // 
         // tbPreview
         // 
         this.tbPreview.ImageIndex = 4;
         this.tbPreview.Tag = "Preview";
         this.tbPreview.ToolTipText = "Preview document";
         // 
         // tbDiv2
         // 
         this.tbDiv2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
         // 
         // tbComp
         // 
         this.tbComp.ImageIndex = 5;
         this.tbComp.Tag = "Component";
         this.tbComp.ToolTipText = "Add component";
         // 
         // tbFeat
         // 
         this.tbFeat.ImageIndex = 6;
         this.tbFeat.Tag = "Feature";
         this.tbFeat.ToolTipText = "Add feature";
         // 
         // tbReq
         // 
         this.tbReq.ImageIndex = 7;
         this.tbReq.Tag = "Requirement";
         this.tbReq.ToolTipText = "Add requirement";
         // 
         // tbDelete
         // 
         this.tbDelete.ImageIndex = 8;
         this.tbDelete.Tag = "Delete";
         this.tbDelete.ToolTipText = "Delete item";
         // 
         // tbDiv3
         // 
         this.tbDiv3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
         // 
         // tbFind
         // 
         this.tbFind.ImageIndex = 9;
         this.tbFind.Tag = "Find";
         this.tbFind.ToolTipText = "Find";
         // 
         // imgs
         // 
         this.imgs.ImageSize = new System.Drawing.Size(16, 16);
         this.imgs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgs.ImageStream")));
         this.imgs.TransparentColor = System.Drawing.SystemColors.Control;
         // 
         // hlp
         // 
         this.hlp.HelpNamespace = "rwb.chm";
         // 
         // frmMain
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
         this.BackColor = System.Drawing.Color.White;
         this.ClientSize = new System.Drawing.Size(792, 648);
         this.Controls.Add(this.splitter1);
         this.Controls.Add(this.panel);
         this.Controls.Add(this.tb);
         this.Controls.Add(this.sb);
         this.hlp.SetHelpKeyword(this, "Mainscreen.htm");
         this.hlp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.IsMdiContainer = true;
         this.Menu = this.mnu;
         this.Name = "frmMain";
         this.hlp.SetShowHelp(this, true);
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Requirements Whiteboard";
         this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
         this.Load += new System.EventHandler(this.frmMain_Load);
         ((System.ComponentModel.ISupportInitialize)(this.sbpComponents)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.sbpFeatures)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.sbpRequirements)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.sbpAction)).EndInit();
         this.panel.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      // Method to set menus, to lock or unlock some options.
      private void InitMenus() {
         // Level 1 loses delete at all three entry points: Edit menu, context menu and toolbar.
         // MenuMatchesSelected repeats this on every selection change, because its per-kind blocks
         // turn these back on.
         if (Level == 1) {
            mnuDelete.Enabled = false;
            cmnuDelete.Enabled = false;
            tbDelete.Enabled = false;
         }
      }
      
      // Method to instantiate when the form loads.
      private void frmMain_Load(object sender, System.EventArgs e) {
         // Load the application settings.
         LoadSettings();
         // Initilise the drop down list for view.
         InitCombo();
         // Initilise the menus.
         InitMenus();

         // If a file name was sent into the exe.
         if (Arg != "") {
            // Save the file name.
            File = Arg;
            // Create a new document object.
            Document = new clsDocument(this, tree);

            // If the document loads correctly.
            if (Document.GetDocument(tree)) {
               // Count the tree items.
               Recount();
               // Set the combo box text.
               this.cboView.Text = "Comps";
               // Make place in the file list to put the name in.
               ManageMRU();
            } else {
               // Create a new empty document.
               NewDocument();
               // Count the tree items.
               Recount();
               // Manage the MRU list.
               ManageMRUMenu();
            }
         } else {
            // Create a new empty document.
            NewDocument();
            // Count the tree items.
            Recount();
            // Manage the MRU list.
            ManageMRUMenu();
         }
      }

      // Method to show and/or hide the MRU list in the menu.
      private void ManageMRUMenu() {
         // Start by assuming there's nothing in the list.
         mnuMRU1.Visible = false;
         // All four items start hidden; each is shown below only when its slot holds a name.
         mnuMRU2.Visible = false;
         mnuMRU3.Visible = false;
         mnuMRU4.Visible = false;
         
         // Show and set menu item 1.
         if (MRU1 != "") { mnuMRU1.Text = MRU1; mnuMRU1.Visible = true; }
         else            { mnuMRU1.Text = "";   mnuMRU1.Visible = false; }

         // Show and set menu item 2.
         if (MRU2 != "") { mnuMRU2.Text = MRU2; mnuMRU2.Visible = true; }
         else            { mnuMRU2.Text = "";   mnuMRU2.Visible = false; }
         
         // Show and set menu item 3.
         if (MRU3 != "") { mnuMRU3.Text = MRU3; mnuMRU3.Visible = true; }
         else            { mnuMRU3.Text = "";   mnuMRU3.Visible = false; }
         
         // Show and set menu item 4.
         if (MRU4 != "") { mnuMRU4.Text = MRU4; mnuMRU4.Visible = true; }
         else            { mnuMRU4.Text = "";   mnuMRU4.Visible = false; }
      }

      // Method to set up the drop down list in the view.
      private void InitCombo() {
         // Create a string for holding items.
         string s = "";

         // Put strings in the list.
         s = "Comps";                cboView.Items.Add(s);
         // These item texts must match the case labels in ShowLevel and the strings set by the
         // Show menu and the file-open code, character for character.
         s = "Feats and comps";      cboView.Items.Add(s);
         // The last item is selected, which runs ShowLevel through SelectedIndexChanged. That
         // lands in ShowLevel's ExpandAll branch, which needs no root node. This matters because
         // Load calls InitCombo before any document fills the tree.
         s = "Reqs, feats and comps"; cboView.Items.Add(s);
         
         // Select one.
         cboView.SelectedItem = s;
      }

      // Method to show the contents of the tree.
      private void FillTree() {
         // Clear the tree of all nodes.
         tree.Nodes.Clear();
         
         // Create a tree view node object and configure it for the root.
         TreeNode Root = new TreeNode();
         // The root shows the document name; EditSelected refreshes it after the document dialog
         // closes.
         Root.Text = Document.Name;
         // MenuMatchesSelected and EditSelected test "Root" with an exact match, while other
         // methods use StartsWith, so the tag must stay exactly this string.
         Root.Tag = "Root";

         // Setup the tree root with the document root node.
         tree.Nodes.Add(Root);

         // Loop thru the components in the document.
         foreach (clsComponent c in Document.Components.Values) {
            // Create a node and configure it.
            TreeNode Comp = new TreeNode();
            // Only component and feature nodes are built here; this method creates no requirement
            // nodes.
            Comp.Text = c.Name;
            // Other methods look the component up with Document.Components[tag], so this tag has
            // to equal the component's key.
            Comp.Tag = "C:" + c.ID.ToString();
            
            // Add node to the root node in the tree.
            tree.Nodes[0].Nodes.Add(Comp);

            // Loop thru the features in the component.
            foreach (clsFeature f in c.Features.Values) {
               // Create a node and configure it.
               TreeNode Feat = new TreeNode();
               Feat.Text = f.Name;
               // As for components, this tag is the lookup key into the component's Features.
               Feat.Tag = "F:" + f.ID.ToString();

               // Add the node under the component node.
               Comp.Nodes.Add(Feat);
            }
         }
         // Expand the root node to show all the component nodes.
         tree.Nodes[0].ExpandAll();
      }

      // Method to create a new clean, empty document.
      private void NewDocument() {
         // A new document has no file yet, so Save asks for a name.
         File = "";
         // Make a new document.
         Document = new clsDocument(this, tree);
         // Fill the tree of the screen with it.
         FillTree();
      }

      // Method to close all the open requirement windows.
      private void CloseWindows() {
         // Loop thru all the open windows.
         foreach(Form f in this.MdiChildren) {
            // Reference the new window.
            frmReq w = (frmReq)f;
            // Close the window.
            w.Close();
         }
      }

      // Method to handle new files.
      private void NewFile() {
         // A place to store the Boolean returned from the message box.
         DialogResult Answer = new DialogResult();

         // Show the message box and capture the answer.
         Answer = MessageBox.Show("Are you sure?", "New file", 
            MessageBoxButtons.YesNo, MessageBoxIcon.Question);

         // If the document should be closed.
         if (Answer == DialogResult.Yes) {
            // Close all open windows.
            CloseWindows();
            // Create new document and fill tree with it.
            NewDocument();
            // Reset the count in the status bar.
            Recount();
         }
      }

      // Method to start a new file.
      private void mnuFileNew_Click(object sender, System.EventArgs e) {
         NewFile();
      }

      // Method to add a component to the document.
      private void AddComp() {
         // Create a string to hold a key for the component.
         string Key = "";

         // Make a new component and return the key used.
         Key = Document.AddComponent("");

         // Create a node for the component tree.
         TreeNode Comp = new TreeNode();
         // Use the key as the tag.
         Comp.Tag = Key;

         // Get the new component from the document.
         clsComponent c = (clsComponent)Document.Components[Key];
         // Use the component name.
         Comp.Text = c.Name;

         // Add the component node to the treeview.
         tree.Nodes[0].Nodes.Add(Comp);

         // Create a node for the features.
         TreeNode Feat;

         // Loop thru the features in the component.
         clsFeature f;
         // Any features the new component already holds get nodes too, tagged with their keys.
         foreach (string lv1 in c.Features.Keys) {
            // Create a node for the feature.
            Feat = new TreeNode();
         
            // Get the feature from the component.
            f = (clsFeature)c.Features[lv1];
            Feat.Tag = f.Key;
            Feat.Text = f.Name;

            // Add the node to the component node.
            Comp.Nodes.Add(Feat);
         }
         // Expand the component node.
         Comp.Expand();
         // Highlight the new component node.
         tree.SelectedNode = Comp;

         // Configure the component now it's added.
         SetNewComponent();

         // Reset the count in the status bar.
         Recount();
      }

      // Method to add a component to the document.
      private void cmnuAddComp_Click(object sender, System.EventArgs e) {
         // AddComp selects the new node before calling SetNewComponent, which looks the component
         // up by the selected node's tag.
         AddComp();
      }

      // Method to configure the component.
      private void SetNewComponent() {
         // Create a string to hold a key for the component.
         string s = "";

         // Create an instance of the component form.
         frmComponent f = new frmComponent();
         // Save a reference to the main form.
         f.Main = this;

         // Get the selected treeview node.
         s = tree.SelectedNode.Tag.ToString();
         // Get the right component object from the document collection.
         clsComponent c = (clsComponent)Document.Components[s];
         // Give the form a reference to the object.
         f.Component = c;
         // Fill the text fields
         f.FillFields();
         // Show the form.
         f.ShowDialog();

         // Fill the tree with the new name.
         tree.SelectedNode.Text = c.Name;
      }

      // Method to alter the edit menu to match the item selected.
      private void MenuMatchesSelected() {
         // Check the tag on the selected node.
         if (tree.SelectedNode != null) {

           if (tree.SelectedNode.Tag.ToString() == "Root") {
               cmnuAddReq.Enabled = false;
               cmnAddFeaure.Enabled = false;
               cmnuMoveDown.Enabled = false;
               cmnuMoveUp.Enabled = false;
               cmnuDelete.Enabled = false;
                  
               mnuAddReq.Enabled = false;
               mnuAddFeature.Enabled = false;
               mnuMoveDown.Enabled = false;
               mnuMoveUp.Enabled = false;
               mnuDelete.Enabled = false;
               mnuMoveTo.Enabled = false;
               cmnuMoveTo.Enabled = false;
               mnuViewComponent.Enabled = false;
               mnuViewDocument.Enabled = true;
               mnuViewFeature.Enabled = false;
               mnuViewOpen.Enabled = false;
               cmnuView.Enabled = true;
               mnuExpand.Enabled = true;
               mnuCollapse.Enabled = true;
               mnuInsertReq.Enabled = false;
               cmnuInsertReq.Enabled = false;
               
               tbReq.Enabled = false;
               tbFeat.Enabled = false;
               tbDelete.Enabled = false;
            }

            if (tree.SelectedNode.Tag.ToString().StartsWith("C:")) {
               cmnuAddReq.Enabled = false;
               cmnAddFeaure.Enabled = true;
               cmnuMoveDown.Enabled = true;
               cmnuMoveUp.Enabled = true;
               cmnuDelete.Enabled = true;
                  
               mnuAddReq.Enabled = false;
               mnuAddFeature.Enabled = true;
               mnuMoveDown.Enabled = true;
               mnuMoveUp.Enabled = true;
               mnuDelete.Enabled = true;
               mnuMoveTo.Enabled = false;
               cmnuMoveTo.Enabled = false;
               mnuViewComponent.Enabled = true;
               mnuViewDocument.Enabled = false;
               mnuViewFeature.Enabled = false;
               mnuViewOpen.Enabled = false;
               cmnuView.Enabled = true;
               mnuExpand.Enabled = true;
               mnuCollapse.Enabled = true;
               mnuInsertReq.Enabled = false;
               cmnuInsertReq.Enabled = false;
               
               tbReq.Enabled = false;
               tbFeat.Enabled = true;
               tbDelete.Enabled = true;
            }

            if (tree.SelectedNode.Tag.ToString().StartsWith("F:")) {
               cmnuAddReq.Enabled = true;
               cmnAddFeaure.Enabled = true;
               cmnuMoveDown.Enabled = true;
               cmnuMoveUp.Enabled = true;
               cmnuDelete.Enabled = true;
                  
               mnuAddReq.Enabled = true;
               mnuAddFeature.Enabled = true;
               mnuMoveDown.Enabled = true;
               mnuMoveUp.Enabled = true;
               mnuDelete.Enabled = true;
               mnuMoveTo.Enabled = true;
               cmnuMoveTo.Enabled = true;
               mnuViewComponent.Enabled = false;
               mnuViewDocument.Enabled = false;
               mnuViewFeature.Enabled = true;
               mnuViewOpen.Enabled = true;
               cmnuView.Enabled = true;
               mnuExpand.Enabled = true;
               mnuCollapse.Enabled = true;
               mnuInsertReq.Enabled = false;
               cmnuInsertReq.Enabled = false;
               
               tbReq.Enabled = true;
               tbFeat.Enabled = true;
               tbDelete.Enabled = true;
            }

            if (tree.SelectedNode.Tag.ToString().StartsWith("R:")) {
               cmnuMoveDown.Enabled = true;
               cmnuMoveUp.Enabled = true;
               cmnuDelete.Enabled = true;
               mnuMoveDown.Enabled = true;
               mnuMoveUp.Enabled = true;
               mnuDelete.Enabled = true;
               mnuMoveTo.Enabled = true;
               cmnuMoveTo.Enabled = true;
               mnuViewComponent.Enabled = false;
               mnuViewDocument.Enabled = false;
               mnuViewFeature.Enabled = false;
               mnuViewOpen.Enabled = false;
               cmnuView.Enabled = false;
               mnuExpand.Enabled = false;
               mnuCollapse.Enabled = false;
               mnuInsertReq.Enabled = true;
               cmnuInsertReq.Enabled = true;
               
               tbReq.Enabled = true;
               tbFeat.Enabled = true;
               tbDelete.Enabled = true;
            }
            
            // This must stay after the per-kind blocks, which enable delete. It means level 1
            // users never get delete, whatever is selected. InitMenus applies the same rule at
            // load.
            if (Level == 1) {
               mnuDelete.Enabled = false;
               cmnuDelete.Enabled = false;
               tbDelete.Enabled = false;
            }
         }
      }

      // Method to pick up selections and mouse-clicks.
      private void tree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
         // A mouse press first selects the node under the pointer, so the context menu acts on
         // that node. A press on empty space gives null; the selection clears and
         // MenuMatchesSelected leaves the menus as they were.
         tree.SelectedNode = tree.GetNodeAt(e.X, e.Y);
         MenuMatchesSelected();
      }

      // Method to add a feature to the selected component.
      private void AddFeature() {
         // Do nothing if there's nothing selected.
         if (tree.SelectedNode == null) return;
         
         // Create a string to hold a key for the component.
         string CompID = "";

         // If the user has selected the component node.
         if (tree.SelectedNode.Tag.ToString().StartsWith("C:")) 
            // Take the tag for the component node.
            CompID = tree.SelectedNode.Tag.ToString();
         
         // If the user selected the feature node.
         if (tree.SelectedNode.Tag.ToString().StartsWith("F:")) 
            // Take the tag for the component  - which is the parent of the feature node.
            CompID = tree.SelectedNode.Parent.Tag.ToString();

         // If the user selected the requirement node.
         if (tree.SelectedNode.Tag.ToString().StartsWith("R:")) 
            // Take the tag for the component - which is the grandparent of the requirement node.
            CompID = tree.SelectedNode.Parent.Parent.Tag.ToString();

         // Make an object to hold the selected component.
         clsComponent c = (clsComponent)Document.Components[CompID];

         // Create a string to hold a key for the new feature.
         string f = c.AddFeature("");
         
         // Create a new node for a new feature.
         TreeNode Feat = new TreeNode();

         // The string returned by AddFeature is the key in c.Features and becomes the node tag.
         // The new node is selected before SetNewFeature runs, because SetNewFeature finds the
         // feature through the selected node and its parent.
         clsFeature r = (clsFeature)c.Features[f];
         Feat.Tag = f;
         Feat.Text = r.Name;
        
         // If the user has selected the component node.
         if (tree.SelectedNode.Tag.ToString().StartsWith("C:")) 
            // Add new feature node under the selected component node.
            tree.SelectedNode.Nodes.Add(Feat);
            
         // If the user selected the feature node.
         if (tree.SelectedNode.Tag.ToString().StartsWith("F:")) 
            // Add new feature node under the component node of the selected feature node.
            tree.SelectedNode.Parent.Nodes.Add(Feat);
         
         // If the user selected the requirement node.
         if (tree.SelectedNode.Tag.ToString().StartsWith("R:")) 
            // Add new feature node under the component node of the selected requirement node.
            tree.SelectedNode.Parent.Parent.Nodes.Add(Feat);
         
         // Highlight the new feature.
         tree.SelectedNode = Feat;
        
         // Configure the new feature.
         SetNewFeature();
         
         // Reset the count in the status bar.
         Recount();
      }

      // Method to add a feature to the selected component..
      private void cmnAddFeaure_Click(object sender, System.EventArgs e) {
         AddFeature();
      }

      // Method to configure the feature.
      private void SetNewFeature() {
         // Create a string to hold a key for the feature.
         string s = "";

         // Create an instance of the feature form.
         frmFeature f = new frmFeature();
         // Save a reference to the main form.
         f.Main = this;

         // Get the selected treeview node.
         s = tree.SelectedNode.Tag.ToString();
         // Get the selected treeview node.
         String c = tree.SelectedNode.Parent.Tag.ToString();
         // Get the right component object from the document collection.
         clsComponent cp = (clsComponent)Document.Components[c];
         // Get the right category object from the component collection.
         clsFeature r = (clsFeature)cp.Features[s];
         // Give the form a reference to the object.
         f.Feature = r;
         // Fill the text fields
         f.FillFields();
         // Show the form.
         f.ShowDialog();

         // Fill the tree with the new name.
         tree.SelectedNode.Text = r.Name;
      }

      
      // Method to edit the selected item - root, component, feature or requirement.
      private void EditSelected() {
         // Do nothing if there's no selected items.
         if (tree.SelectedNode == null) return;
         
         // Create a string to hold the tag field.
         string s;

         // Check for the root node.
         if (tree.SelectedNode.Tag.ToString() == "Root") {
            // If it is, edit the document.

            // Create an instance of the form.
            frmDocument f = new frmDocument();
            // Save a reference to the main form.
            f.Main = this;
            // Give the form a reference to the document.
            f.Document = Document;
            // Fill the text fields
            f.FillFields();
            // Show the form.
            f.ShowDialog();

            // Fill the tree with the new name.
            tree.Nodes[0].Text = Document.Name;
         }
         
         // Check for a component node.
         if (tree.SelectedNode.Tag.ToString().StartsWith("C:")) {
            // If it is, edit the component.

            // Create an instance of the form.
            frmComponent f = new frmComponent();
            // Save a reference to the main form.
            f.Main = this;

            // Get the selected treeview node.
            s = tree.SelectedNode.Tag.ToString();
            // Get the right component object from the document collection.
            clsComponent c = (clsComponent)Document.Components[s];
            // Give the form a reference to the object.
            f.Component = c;
            // Fill the text fields
            f.FillFields();
            // Show the form.
            f.ShowDialog();

            // Fill the tree with the new name.
            tree.SelectedNode.Text = c.Name;
         }
         
         // Check for a feature node.
         if (tree.SelectedNode.Tag.ToString().StartsWith("F:")) {
            // If it is, edit the feature.

            // Create an instance of the form.
            frmFeature f = new frmFeature();
            // Save a reference to the main form.
            f.Main = this;

            // Get the selected treeview node.
            s = tree.SelectedNode.Tag.ToString();
            // Get the selected treeview node.
            String c = tree.SelectedNode.Parent.Tag.ToString();
            // Get the right component object from the document collection.
            clsComponent cp = (clsComponent)Document.Components[c];
            // Get the right category object from the component collection.
            clsFeature r = (clsFeature)cp.Features[s];
            // Give the form a reference to the object.
            f.Feature = r;
            // Fill the text fields
            f.FillFields();
            // Show the form.
            f.ShowDialog();

            // Fill the tree with the new name.
            tree.SelectedNode.Text = r.Name;
         }

         // Check for a requirement node.
         if (tree.SelectedNode.Tag.ToString().StartsWith("R:")) {
            // If it is, edit the requirement by opening a requirement window.
            
            // Create two strings to hold tags.
            string Level2ID = "";
            // The requirement is reached through its feature (parent) and component (grandparent).
            string Level1ID = "";

            // Find the tag for the feature holding the requirement.
            Level2ID = tree.SelectedNode.Parent.Tag.ToString();
            // Find the tag for the component holding the feature.
            Level1ID = tree.SelectedNode.Parent.Parent.Tag.ToString();

            // Make an object and point it at the right bit of the data structure.
            clsComponent cp = (clsComponent)Document.Components[Level1ID];
            clsFeature f = (clsFeature)cp.Features[Level2ID];
            
            // Get the tag for the requirement from the tree view node.
            s = tree.SelectedNode.Tag.ToString();
            
            // Make an object and point it at the right bit of the data structure.
            clsRequirement r = (clsRequirement)f.Reqs[s];
            // Setup the edit window the first time.
            r.ExistingNow();

            // Create an instance of the form.
            frmReq w = new frmReq();
            // The window title is the requirement key, not its name. CloseWindow, the
            // close-by-component and close-by-feature methods and AuthoriseReq all find open
            // windows by comparing Text with the key, so the title has to stay equal to it.
            w.Key = r.Key;
            w.Req = r;
            w.Text = r.Key;

            // A window opened on an existing requirement takes its stored width and height.
            // Windows opened by AddReq and InsertReq keep the form's default size.
            w.Width = r.Width;
            w.Height = r.Height;

            // Animate the form into an MDI child.
            w.MdiParent = this;
            // Make it possible to see the form.
            w.Show();
         }
      }

      // Method to edit the selected item.
      private void cmnuEdit_Click(object sender, System.EventArgs e) {
 		   EditSelected();
      }

      // Method to close the application.
      private void mnuFileExit_Click(object sender, System.EventArgs e) {
         SaveSettings();
         Application.Exit();
      }

      // Method to move the tree selection up.
      private void MoveUp() {
         // If we have a node selected.
         if (tree.SelectedNode != null) {

            // Make an object pointing at the selected node.
            TreeNode Selected = tree.SelectedNode;
            // This reorders tree nodes only. Example: with A, B, C and C selected, C is removed
            // and inserted at B's index 1, giving A, C, B. A node at index 0 has no previous node,
            // so nothing moves.

            // Check we're not the first on the list of nodes.
            if (Selected.Index > 0) {

               // Make another object pointing at the previous node in the tree list.
               TreeNode Prev = tree.SelectedNode.PrevNode;

               // Remove the selected node from the tree.
               Selected.Parent.Nodes.Remove(Selected);
               // Put the selected node above the node that was above it - i.e. move it up one.
               Prev.Parent.Nodes.Insert(Prev.Index, Selected);
               
               // Refresh our position in the tree.
               tree.SelectedNode = Selected;
            }
            // Move the focus to the tree.
            tree.Focus();
         }
      }

      // Method to respond to the user clicking the move selected up control.
      private void cmnuMoveUp_Click(object sender, System.EventArgs e) {
         MoveUp();
      }

      // Method to move the tree selection down
      private void MoveDown() {
         // If we have a node selected.
         if (tree.SelectedNode != null) {
            
            // Make an object pointing at the selected node.
            TreeNode Selected = tree.SelectedNode;

            // Check we're not the last on the list of nodes.
            if (Selected.Index < Selected.Parent.GetNodeCount(false) - 1) {

               // Make another object pointing at the next node in the tree list.
               TreeNode Next = tree.SelectedNode.NextNode;

               // Remove the next node in the tree.
               Next.Parent.Nodes.Remove(Next);
               // Put it above the selected node - i.e. move it up one.
               Selected.Parent.Nodes.Insert(Selected.Index, Next);

               // Refresh our position in the tree.
               tree.SelectedNode = Selected;
            }
            // Move the focus to the tree.
            tree.Focus();
         }
      }

      // Method to move the tree selection down, above.
      private void cmnuMoveDown_Click(object sender, System.EventArgs e) {
         // MoveDown moves the next sibling above the selection instead of moving the selection
         // itself, so the selected node never leaves the tree. Example: with A, B, C and A
         // selected, B is removed and inserted at index 0, giving B, A, C. It reads
         // Selected.Parent, so it needs a non-root node; the menus disable moving for the root.
         MoveDown();
      }

      // Method to save the file.
      private void SaveFile() {
         // Do a save as only if we don't have a filename yet.
         if (File == "") SaveAs();
         else Save();
      }

      // Method to save the file.
      private void mnuFileSave_Click(object sender, System.EventArgs e) {
         // With no file name yet, saving goes through SaveAs. Save first copies every open
         // requirement window into its requirement and then writes the document, so edits still in
         // open windows reach the file.
         SaveFile();
      }

      // Method to save the file.
      private void mnuFileSaveAs_Click(object sender, System.EventArgs e) {
         SaveAs();
      }

      // Method to save the file using a new name.
      private void SaveAs() {
         // Set up the dialog box.
		   dlgSave.InitialDirectory = Application.StartupPath;
		   // The suggested name is the document name plus the file extension. Cancel leaves File
		   // unchanged and writes nothing.
		   dlgSave.FileName = Document.Name + ".rwb";

		   // show the dialog and recheck to see if user has done so.
   		DialogResult ok = dlgSave.ShowDialog();

         // Show the file save as dialog, see if user selects OK.
 		   if (ok == DialogResult.OK) {
			   // Pull the selected file name into the filename property.
			   File = dlgSave.FileName;
			   // Save the file to disk.
			   Save();
		   }
      }

      // Method to save any open windows.
      private void CheckWindows() {
         // Loop thru all the open windows.
         foreach(Form f in this.MdiChildren) {
            // Reference the new window.
            frmReq w = (frmReq)f;
            // Save the contents of the window.
            w.SaveCurrent();
         }
      }
      
      // Method to save the currently opened file.
      private void Save() {
         // Save any open requirements windows.
         CheckWindows();
         // Save the document in the file.
         Document.SaveDocument(tree);
      }

      // Method to support open file.
      private void OpenFile() {
		   // Set properties of the Open dialog box.
		   dlgOpen.InitialDirectory = Application.StartupPath;

		   // Show the Open dialog and get a valid response.
		   DialogResult ok = dlgOpen.ShowDialog();

		   // Check that the user did select OK.
		   if (ok == DialogResult.OK) {
			   // Retrieve the filename in the name property.
			   File = dlgOpen.FileName;
			
			   // Document object calls method to open the file.
			   if (Document.GetDocument(tree)) {
               // Reset the count in the status bar.
               Recount();
               // Default the view drop down.
               cboView.Text = "Comps";
               // Making a list of previously opened files.
               ManageMRU();
            } else {
               // A file that fails to load leaves a new empty document.
               NewDocument();
               Recount();
            }
		   }
      }

      // Method to open a file.
      private void mnuFileOpen_Click(object sender, System.EventArgs e) {
         // OpenFile sets File before calling GetDocument, which receives only the tree. The
         // document was constructed with a reference to this form.
         OpenFile();
      }

      // Method to manage the most recently used (MRU) file list.
      private void ManageMRU() {
         // Make a long string out of the file names.
         String Name = MRU1 + "|" + MRU2 + "|" + MRU3 + "|" + MRU4;

         // Work out what to do with the list.
         if (Name.IndexOf(File) > -1) {
            // A file already in the list moves to the top and the others keep their order.
            // Example: with A, B, C, D, opening C gives C, A, B, D. A file already in MRU1 leaves
            // the list unchanged.
            if (File == MRU4) {
               MRU4 = MRU3; MRU3 = MRU2; MRU2 = MRU1; MRU1 = File;
            }
            if (File == MRU3) {
               MRU3 = MRU2; MRU2 = MRU1; MRU1 = File;
            }
            if (File == MRU2) {
               MRU2 = MRU1; MRU1 = File;
            }
         } else {
            // A name not in the list pushes every entry down one slot, and the name in MRU4 drops
            // off. Example: with A, B, C, D, opening E gives E, A, B, C.
            MRU4 = MRU3; MRU3 = MRU2; MRU2 = MRU1; MRU1 = File;
         }
         
         // Show the result in the MRU menu items.
         ManageMRUMenu();
      }
      
      // Method to save application setup when the form closes.
      private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
         // Save the application settings.
         SaveSettings();
      }

      // Method to close open requirement windows by name.
      private void CloseWindow(string name) {
         // Loop thru all the open windows.
         foreach(Form f in this.MdiChildren) {
            // Reference the new window.
            frmReq w = (frmReq)f;
            // See if the window has the required name.
            if (w.Text == name) {
               // If it does, close it.
               w.Close();
            }
         }
      }

      // Method to close open requirement windows with names in a component.   
      private void CloseComponentWindows(string comp) {
         // Loop thru the features.
         clsComponent c = (clsComponent)Document.Components[comp];
         
         // This looks the component up in Document.Components, so Delete must call it while the
         // component is still there, before removing it.
         string ReqID = "";

         foreach (clsFeature f in c.Features.Values) {
            // Loop thru the requirements.
            foreach (clsRequirement r in f.Reqs.Values) {
               // Windows are matched by title, which is the requirement key. MdiChildren returns a
               // new array on each read, so closing a window inside the loop does not disturb the
               // enumeration.
               ReqID = r.Key;
               
               // Loop thru all the open windows.
               foreach(Form m in this.MdiChildren) {
                  // Reference and cast the open window.
                  frmReq w = (frmReq)m;

                  // See if the window has the required name.
                  if (w.Text == ReqID) {
                     // If it does, close it.
                     w.Close();
                  }
               }
            }
         }
      }   

      // Method to close open requirement windows with names in a feature.   
      private void CloseFeatureWindows(string comp, string feat) {
         // Loop thru the features.
         clsComponent c = (clsComponent)Document.Components[comp];
         // As with components, the feature must still be in its component's collection when this
         // runs, so Delete calls it before removing the feature.
         clsFeature f = (clsFeature)c.Features[feat];
         
         string ReqID = "";

         // Loop thru the requirements.
         foreach (clsRequirement r in f.Reqs.Values) {
            ReqID = r.Key;
               
            // Loop thru all the open windows.
            foreach(Form m in this.MdiChildren) {
               // Reference and cast the open window.
               frmReq w = (frmReq)m;

               // See if the window has the required name.
               if (w.Text == ReqID) {
                  // If it does, close it.
                  w.Close();
               }
            }
         }
      }  

      // Delete the selected node.
      private void Delete() {
         // Do nothing if there's nothing selected.
         if (tree.SelectedNode == null) return;

         // Decide what to delete

         // Component
         if (tree.SelectedNode.Tag.ToString().StartsWith("C:")) {
            // Create a string to hold a key for the item.
            string CompID = "";

            // Get the tag and put it into the string.
            CompID = tree.SelectedNode.Tag.ToString();

            // Find and close any open windows associated with the component.
            CloseComponentWindows(CompID);

            // Remove the component item from the list.
            Document.Components.Remove(CompID);
            // Remove the component node from the tree.
            tree.SelectedNode.Remove();

            // Reset the count in the status bar.
            Recount();
            // Return at once: removing the selected node can move the selection to another node,
            // and the prefix checks below would then act on that new selection and delete it as
            // well.
            return;
         }

         // Feature
         if (tree.SelectedNode.Tag.ToString().StartsWith("F:")) {
            // Create a string to hold a key for the item.
            string FeatID = "";

            // Get the tag and put it into the string.
            FeatID = tree.SelectedNode.Tag.ToString();

            // Create a string to hold a key for the item.
            string CompID = "";

            // Get the tag and put it into the string.
            CompID = tree.SelectedNode.Parent.Tag.ToString();

            // Make an object point at the component in the document.
            clsComponent c = (clsComponent)Document.Components[CompID];
            
            // Find and close any open windows associated with the feature.
            CloseFeatureWindows(CompID, FeatID);

            // Remove the feature item from the component.
            c.Features.Remove(FeatID);
            // Remove the feature node from the tree.
            tree.SelectedNode.Remove();

            // Reset the count in the status bar.
            Recount();
            // As in the component branch, the selection may have moved after Remove, so falling
            // through to the requirement check could delete a second item.
            return;
         }

         // Requirement
         if (tree.SelectedNode.Tag.ToString().StartsWith("R:")) {
            // Create a string to hold a key for the item.
            string ReqId = "";

            // Get the tag and put it into the string.
            ReqId = tree.SelectedNode.Tag.ToString();

            // Find and close any open windows associated with the requirement.
            CloseWindow(ReqId);

            // Create two strings to hold the tags.
            string Level2ID = "";
            // The window is closed by title before the item is removed. The parent and grandparent
            // give the feature and component keys.
            string Level1ID = "";

            // Find the tag for the feature holding the requirement.
            Level2ID = tree.SelectedNode.Parent.Tag.ToString();
            // Find the tag for the component holding the feature.
            Level1ID = tree.SelectedNode.Parent.Parent.Tag.ToString();

            // Make an object and point it at the right bit of the data structure.
            clsComponent cp = (clsComponent)Document.Components[Level1ID];
            clsFeature f = (clsFeature)cp.Features[Level2ID];
            
            // Remove the requirement item from the feature.
            f.Reqs.Remove(ReqId);
            // Remove the requirement node from the tree.
            tree.SelectedNode.Remove();

            // Reset the count in the status bar.
            Recount();
         }
      }

      // The user selects the Delete context menu item.
      private void cmnuDelete_Click(object sender, System.EventArgs e) {
         Delete();
      }
      // Method to insert a new requirement underneath the selected one.
      private void InsertReq() {
         // Do nothing if there's nothing selected.
         if (tree.SelectedNode == null) return;

         // Create two strings to hold the tags.
         string Level2ID = "";
         // Only valid with a requirement selected: its parent must be a feature and its
         // grandparent a component. The menus enable insertion only for requirement nodes.
         string Level1ID = "";

         // Find the tag for the feature holding the requirement.
         Level2ID = tree.SelectedNode.Parent.Tag.ToString();
         // Find the tag for the component holding the feature.
         Level1ID = tree.SelectedNode.Parent.Parent.Tag.ToString();

         // Make an object and point it at the right bit of the data structure.
         clsComponent c = (clsComponent)Document.Components[Level1ID];
         // The new requirement goes into the feature's collection, and only its tree node is
         // placed after the selection. Example: with the selection at index 2, the new node goes
         // in at index 3 and the node that was at 3 moves to 4.
         clsFeature f = (clsFeature)c.Features[Level2ID];

         // Create a string to hold a key for the requirement.
         string Key = "";
         // Make a new requirement in the feature.
         Key = f.AddReq(f);

         // Make an object and point it at the new requirement.
         clsRequirement r = (clsRequirement)f.Reqs[Key];
         // Setup the form open method, making the document dirty.
         r.NewNow();

         // Make a new node for a new requirement.
         TreeNode Req = new TreeNode();
         // The key returned by AddReq serves both as the node tag and as the lookup key into
         // f.Reqs.
         Req.Tag = Key;
         Req.Text = r.Name;
        
         // Make an object to point at the node's parent.
         TreeNode parent = tree.SelectedNode.Parent;
         // Get the index of the current node.
         int index = tree.SelectedNode.Index;

         // Insert a new node after the selected one.
         parent.Nodes.Insert(index + 1, Req);
            
         // Expand the feature node.
         parent.Expand();

         // Make an instance of a window.
         frmReq w = new frmReq();
         w.Key = r.Key;
         w.Req = r;
         w.Text = r.Key;

         // Animate the form into an MDI child.
         w.MdiParent = this;
         // Make it possible to see the form.
         w.Show();

         // Reset the count in the status bar.
         Recount();
      }

      // Method to add a new requirement under the selected feature or requirement.
      private void AddReq() {
         // Do nothing if there's nothing selected.
         if (tree.SelectedNode == null) return;

         // Create two strings to hold the tags.
         string Level2ID = "";
         // A feature selection adds to that feature. Any other selection is treated as a
         // requirement, whose parent is the feature. The new node is appended after the feature's
         // last requirement.
         string Level1ID = "";

         // If the user has selected a feature node, find the tags for component and feature.
         if (tree.SelectedNode.Tag.ToString().StartsWith("F:")) {
            // Find the tag for the feature holding the requirement.
            Level2ID = tree.SelectedNode.Tag.ToString();
            // Find the tag for the component holding the feature.
            Level1ID = tree.SelectedNode.Parent.Tag.ToString();
         
         // If the user has selected a requirement node, find the tags appropriately.
         } else {
            // Find the tag for the feature holding the requirement.
            Level2ID = tree.SelectedNode.Parent.Tag.ToString();
            // Find the tag for the component holding the feature.
            Level1ID = tree.SelectedNode.Parent.Parent.Tag.ToString();
         }

         // Make an object and point it at the right bit of the data structure.
         clsComponent c = (clsComponent)Document.Components[Level1ID];
         clsFeature f = (clsFeature)c.Features[Level2ID];

         // Create a string to hold a key for the requirement.
         string Key = "";
         // Make a new requirement in the feature.
         Key = f.AddReq(f);

         // Make an object and point it at the new requirement.
         clsRequirement r = (clsRequirement)f.Reqs[Key];
         // Setup the form open method, making the document dirty.
         r.NewNow();

         // Make a new node for a new requirement.
         TreeNode Req = new TreeNode();
         Req.Tag = Key;
         Req.Text = r.Name;
        
         TreeNode parent;

         // If the selected node is a feature, add the node under the feature.
         if (tree.SelectedNode.Tag.ToString().StartsWith("F:")) {
            // Add new requirement node under the selected node.
            parent = tree.SelectedNode;
         
         // If the selected node is a requirement, add the node under its feature.
         } else {
            // Add new requirement node under the parent node.
            parent = tree.SelectedNode.Parent;
         }
         
         // Add the new node into the tree.
         parent.Nodes.Add(Req);
            
         // Expand the feature node.
         parent.Expand();

         // Make an instance of a window.
         frmReq w = new frmReq();
         w.Key = r.Key;
         w.Req = r;
         w.Text = r.Key;

         // Animate the form into an MDI child.
         w.MdiParent = this;
         // Make it possible to see the form.
         w.Show();

         // Reset the count in the status bar.
         Recount();
      }

      // The user selects the Add Req context menu item.
      private void cmnuAddReq_Click(object sender, System.EventArgs e) {
         AddReq();
      }

      // Method to show the application options.
      private void mnuOptions_Click(object sender, System.EventArgs e) {
         
         // Make an object to hold the dialog box.
         frmOptions w = new frmOptions();
         w.cParent = this;
         // Show it modally.
         w.ShowDialog();
      }

      // Method to load the application settings.
      private void LoadSettings() {
         RegistryKey hive = Registry.CurrentUser;
         // CreateSubKey opens the key, or creates it on first run, so SaveSettings can later open
         // it with OpenSubKey. Load runs this before anything else reads the settings.
         RegistryKey key = hive.CreateSubKey(@"Software\RWB\Settings");
         
         // Pick up user name.
         User = (string)key.GetValue("User", "");

         // Pick up size and position of the form.
         this.Left = (int)key.GetValue("X", 0);
         // SaveSettings writes these as integers, which the registry keeps as DWORDs and returns
         // as int, so the casts match. The defaults put the form at the top left at 1024 by 700.
         this.Top = (int)key.GetValue("Y", 0);
         this.Width = (int)key.GetValue("W", 1024);
         this.Height = (int)key.GetValue("H", 700);
         
         // Create variables to store the colour values.
         int a = 0;
         int r = 0;
         int g = 0;
         int b = 0;

         // Pick up the colors for the treeview pen.
         a = (int)key.GetValue("TreePenColourA", 255);
         // The pen defaults to opaque black. Each part must lie in 0 to 255 or FromArgb throws;
         // values saved from a Color's bytes always do.
         r = (int)key.GetValue("TreePenColourR", 0);
         g = (int)key.GetValue("TreePenColourG", 0);
         b = (int)key.GetValue("TreePenColourB", 0);

         // Assign the color with alpha to the controls.
         tree.ForeColor = Color.FromArgb(a, r, g, b);
         cboView.ForeColor = Color.FromArgb(a, r, g, b);

         // Pick up the colors for the treeview board.
         a = (int)key.GetValue("TreeBoardColourA", 255);
         // The board defaults to opaque white.
         r = (int)key.GetValue("TreeBoardColourR", 255);
         g = (int)key.GetValue("TreeBoardColourG", 255);
         b = (int)key.GetValue("TreeBoardColourB", 255);
         
         // Assign the color with alpha to the board.
         SetColours(Color.FromArgb(a, r, g, b));

         // Pick up most recently used filenames from the registry.
         MRU1 = (string)key.GetValue("MRU1", "");
         MRU2 = (string)key.GetValue("MRU2", "");
         MRU3 = (string)key.GetValue("MRU3", "");
         MRU4 = (string)key.GetValue("MRU4", "");
         key.Close();
      }
      
      // Method to align the form board colours.
      private void SetColours(Color back) {
         // Set the form.
         this.BackColor = back;
         
         // Set all the controls.
         foreach(Control c in this.Controls) {
            // Do any controls you can.
            try {
               // Some controls throw when given certain back colours, such as a partly transparent
               // one. Those controls keep their colour and the loop goes on.
               c.BackColor = back;
            }
            // Too bad for any you can't.
            catch {
            }
         }
         // The tree and combo box sit inside the panel, not directly on the form, so the loop
         // above does not reach them.
         tree.BackColor = back;
         cboView.BackColor = back;
      }

      // Method to save the application settings.
      private void SaveSettings() {
         RegistryKey hive = Registry.CurrentUser;
         // Opened for writing; the key exists because LoadSettings created it at load.
         RegistryKey key = hive.OpenSubKey(@"Software\RWB\Settings", true);
         
         // Store user name.
         key.SetValue("User", User);

         // Store size and position of the form.
         key.SetValue("X", this.Left);
         key.SetValue("Y", this.Top);
         key.SetValue("W", this.Width);
         key.SetValue("H", this.Height);
         
         // Get the colors of the treeview and store them.
         key.SetValue("TreePenColourA", (int)tree.ForeColor.A);
         // Colour parts are bytes. They are stored as int to match the int casts in LoadSettings.
         key.SetValue("TreePenColourR", (int)tree.ForeColor.R);
         key.SetValue("TreePenColourG", (int)tree.ForeColor.G);
         key.SetValue("TreePenColourB", (int)tree.ForeColor.B);

         // Get the color of the board and store them.
         key.SetValue("TreeBoardColourA", (int)this.BackColor.A);
         // The board colour is read from the form; SetColours gives the form, tree and combo box
         // the same value.
         key.SetValue("TreeBoardColourR", (int)this.BackColor.R);
         key.SetValue("TreeBoardColourG", (int)this.BackColor.G);
         key.SetValue("TreeBoardColourB", (int)this.BackColor.B);

         // Store most recently used filenames in the registry.
         key.SetValue("MRU1", MRU1);
         key.SetValue("MRU2", MRU2);
         key.SetValue("MRU3", MRU3);
         key.SetValue("MRU4", MRU4);
         key.Close();
      }

      // Close all the opened windows.
      private void mnuCloseAll_Click(object sender, System.EventArgs e) {
         // CloseWindows casts every MDI child to frmReq, as do the save, close and approval loops.
         // Any other form given this form as MdiParent would make those casts throw.
         CloseWindows();
      }
  
      // Method to set the view of the tree.
      private void ShowLevel() {
         // Comps keeps the root open and components closed. Feats and comps opens components and
         // closes features. Reqs, feats and comps opens every level.
         switch (cboView.Text) {
            case "Comps":
               tree.Nodes[0].Expand();
               foreach(TreeNode l1 in tree.Nodes[0].Nodes) {
                  l1.Collapse();
               }
               break;
            case "Feats and comps":
               tree.Nodes[0].Expand();
               foreach(TreeNode l1 in tree.Nodes[0].Nodes) {
                  l1.Expand();
                  foreach(TreeNode l2 in l1.Nodes) {
                     l2.Collapse();
                  }
               }
               break;
            case "Reqs, feats and comps":
               tree.ExpandAll();
               break;
         }
      }

      // Method called when the selection changes in the view.
      private void cboView_SelectedIndexChanged(object sender, System.EventArgs e) {
         // This also runs when code sets cboView.Text to an item, because that changes the
         // selected index. Setting the item that is already shown changes nothing and raises no
         // event.
         ShowLevel();
      }

      // Count the number of comps, feats, reqs.
      private void Recount() {
         int Comps = 0, Feats = 0, Reqs = 0;

         // Counts come from the tree, not the document: depth one holds components, depth two
         // features, depth three requirements. Example: two components with three features and
         // five requirements between them show Comps: 2, Feats: 3, Reqs: 5. A root node must exist
         // at Nodes[0].
         Comps = tree.Nodes[0].Nodes.Count;
         
         foreach (TreeNode l1 in tree.Nodes[0].Nodes) {
            foreach (TreeNode l2 in l1.Nodes) {
               Feats++;
               foreach (TreeNode l3 in l2.Nodes) {
                  Reqs++;
               }
            }
         }
         
         // Display in the status bar.
         sbpComponents.Text = "Comps: " + Comps.ToString();
         sbpFeatures.Text = "Feats: " + Feats.ToString();
         sbpRequirements.Text = "Reqs: " + Reqs.ToString();
      }

      // Method to view the requirements in the wlected feature.
      private void ViewReqsInFeature() {
         // Do nothing if there's no selected items.
         if (tree.SelectedNode == null) return;
         
         // Create a string to hold the tag of the feature in the tree.
         string FeatKey = "";
         // Meant for a feature node, with the component as its parent. Every requirement in the
         // feature gets its own new window.
         FeatKey = tree.SelectedNode.Tag.ToString();

         // Create a string to hold the tag of the component in the tree.
         string CompKey = "";
         CompKey = tree.SelectedNode.Parent.Tag.ToString();
   
         // Make an object and point it at the component items and the requirement.
         clsComponent cp = (clsComponent)Document.Components[CompKey];
         clsFeature f = (clsFeature)cp.Features[FeatKey];

         // Loop thru and open all the windows in the selected feature
         foreach (clsRequirement r in f.Reqs.Values) {
            // Setup the form open method, making the document dirty.
            r.ExistingNow();

            // Make an instance of a window.
            frmReq w = new frmReq();
            w.Key = r.Key;
            w.Req = r;
            w.Text = r.Key;

            // Set the dimensions of the window.
            w.Width = r.Width;
            w.Height = r.Height;

            // Animate the form into an MDI child.
            w.MdiParent = this;
            // Make it possible to see the form.
            w.Show();
         }
      }

		// Method to call the preview component control.
		private void ViewComponent() {
			// The preview form is shown without an MDI parent, so it never appears among the MDI
			// children that are cast to frmReq. Viewing, printing, preview and export all use this
			// same form, told apart only by the Mode string set here.
			frmPreviewControl f;
			f = new frmPreviewControl();
			f.fMain = this;
			f.Root = tree.SelectedNode;
			f.Doc = Document;
			f.Mode = "View component";
			f.Show();
		}

		// Method to call the preview document control.
		private void ViewDocument() {
			frmPreviewControl f;
			f = new frmPreviewControl();
			f.fMain = this;
			f.Root = tree.Nodes[0];
			f.Doc = Document;
			f.Mode = "View document";
			f.Show();
		}

      // The user selects the View context menu item.
      private void cmnuView_Click(object sender, System.EventArgs e) {
         // Do nothing if there's no selected items.
         if (tree.SelectedNode == null) return;

         // Requirement nodes match none of these checks, and the context View item is disabled for
         // them.
         if (tree.SelectedNode.Tag.ToString().StartsWith("F:")) ViewReqsInFeature();
         if (tree.SelectedNode.Tag.ToString().StartsWith("C:")) ViewComponent();
         if (tree.SelectedNode.Tag.ToString().StartsWith("Root")) ViewDocument();
      }

      // Method to allow other classes to get the colour of the pen in the tree.
      public Color GetTreePenColour() {
         return tree.ForeColor;
      }

      // Method to allow other classes to set the colour of the pen in the tree.
      public void SetTreePenColour(Color selection) {
         // Node colours set by a search are left alone here; ResetFind reapplies the tree's colour
         // to every node.
         tree.ForeColor = selection;
         cboView.ForeColor = selection;
      }

      // Method to allow other classes to get the colour of the board.
      public Color GetTreeBoardColour() {
         // This reads the tree, which SetColours keeps equal to the form's back colour that
         // SaveSettings stores.
         return tree.BackColor;
      }

      // Method to allow other classes to set the colour of the board.
      public void SetTreeBoardColour(Color selection) {
         SetColours(selection);
      }

      // Method to create an instance of a move to component dialog box.
      private void MoveTo() {
         // Do nothing if there's nothing selected.
         if (tree.SelectedNode == null) return;

         // Check we're dealing with a requirement node.
         if (tree.SelectedNode.Tag.ToString().StartsWith("R:")) {
            // Create an instance of the move to dialog.
            frmMoveTo f = new frmMoveTo();
            // Tell it what to work with.
            f.Mode = 1;
            // Mode 1 is used for a requirement node and mode 2 for a feature node. Components and
            // the root open no dialog.
            f.Main = this;
            f.Document = Document;
            f.SourceTree = tree;
            
            // Create a string to hold a key for the component.
            string CompID = "";
            CompID = tree.SelectedNode.Parent.Parent.Tag.ToString();
            // Make an object to hold the selected component.
            clsComponent c = (clsComponent)Document.Components[CompID];
            f.SourceComponent = c;
            
            // Create a string to hold a key for the feature.
            string FeatID = "";
            FeatID = tree.SelectedNode.Parent.Tag.ToString();
            // Make an object to hold the selected feature.
            clsFeature r = (clsFeature)c.Features[FeatID];
            f.SourceFeature = r;

            // Create a string to hold a key for the requirement.
            string ReqID = "";
            ReqID = tree.SelectedNode.Tag.ToString();
            // Make an object to hold the selected requirement.
            clsRequirement t = (clsRequirement)r.Reqs[ReqID];
            f.SourceRequirement = t;

            // Show the dialog box.
            f.ShowDialog();
            // Return after the dialog so the feature check below is not made against whatever the
            // dialog left selected.
            return;
         }

         // Check we're dealing with a feature node.
         if (tree.SelectedNode.Tag.ToString().StartsWith("F:")) {
            // Create an instance of the move to dialog.
            frmMoveTo f = new frmMoveTo();
            // Tell it what to work with.
            f.Mode = 2;
            f.Main = this;
            f.Document = Document;
            f.SourceTree = tree;

            // Create a string to hold a key for the component.
            string CompID = "";
            CompID = tree.SelectedNode.Parent.Tag.ToString();
            // Make an object to hold the selected component.
            clsComponent c = (clsComponent)Document.Components[CompID];
            f.SourceComponent = c;

            // Create a string to hold a key for the feature.
            string FeatID = "";
            FeatID = tree.SelectedNode.Tag.ToString();
            // Make an object to hold the selected feature.
            clsFeature r = (clsFeature)c.Features[FeatID];
            f.SourceFeature = r;
            
            // Show the dialog box.
            f.ShowDialog();
         }
      }

      // The user selects the Move To context menu item.
      private void cmnuMoveTo_Click(object sender, System.EventArgs e) {
         MoveTo();
      }

      private void mnuAddReq_Click(object sender, System.EventArgs e) {
         AddReq();
      }

      private void mnuAddFeature_Click(object sender, System.EventArgs e) {
         AddFeature();
      }

      private void mnuAddComponent_Click(object sender, System.EventArgs e) {
         AddComp();
      }

      private void mnuDelete_Click(object sender, System.EventArgs e) {
         Delete();
      }

      private void mnuMoveUp_Click(object sender, System.EventArgs e) {
         MoveUp();
      }

      private void mnuMoveDown_Click(object sender, System.EventArgs e) {
         MoveDown();
      }

      private void mnuMoveTo_Click(object sender, System.EventArgs e) {
         MoveTo();
      }

      // Global edit feature - copy to clipboard
      private void mnuCopy_Click(object sender, System.EventArgs e) {
         // If an editable window is open.
         if (this.ActiveMdiChild != null) {
            // Make an instance of a window.
            frmReq w = (frmReq)this.ActiveMdiChild;
            // Get the currently selected text.
            string data = w.GetSelected();
            // Put it into the clipboard.
            Clipboard.SetDataObject(data, true);
         }
      }

      // Global edit feature - cut to clipboard
      private void mnuCut_Click(object sender, System.EventArgs e) {
         // If an editable window is open.
         if (this.ActiveMdiChild != null) {
            // Make an instance of a window.
            frmReq w = (frmReq)this.ActiveMdiChild;
            // Pick up what you can.
            w.CutSelected();
         }
      }

      // Global edit feature - paste
      private void mnuPaste_Click(object sender, System.EventArgs e) {
         // If an editable window is open.
         if (this.ActiveMdiChild != null) {
            // Get the contents of the clipboard.
            IDataObject data = Clipboard.GetDataObject();
            
            // Make an instance of a window.
            frmReq w = (frmReq)this.ActiveMdiChild;
            // Paste the result into the active add.
            w.SetSelected((string)data.GetData(DataFormats.Text));
         }
      }

      // Search method
      private void Find() {
         // Show the Find form.
         frmFind f = new frmFind();
         f.Main = this;
         f.ShowDialog();
      }

      private void mnuFind_Click(object sender, System.EventArgs e) {
         Find();         
      }

      // Method to reset the Find
      public void ResetFind() {
            // Create a colour to store the original colour.
         Color c;
         
         // Get the treeview default pen colour.
         c = tree.ForeColor;
         
         // Set the colour back to its original.
         tree.Nodes[0].ForeColor = c;

         // Loop thru the other nodes.
         foreach (TreeNode l1 in tree.Nodes[0].Nodes) {
            // Set the colour back to its original.
            l1.ForeColor = c;

            // Loop thru the other nodes.
            foreach (TreeNode l2 in l1.Nodes) {
               // Set the colour back to its original.
               l2.ForeColor = c;

               // Loop thru the other nodes.
               foreach (TreeNode l3 in l2.Nodes) {
                  // Set the colour back to its original.
                  l3.ForeColor = c;
               }
            }
         }
         
         // Remove focus from the node we found.
         tree.SelectedNode = tree.Nodes[0];
      }

      // Method called by the print preview menu item.
      private void mnuPreview_Click(object sender, System.EventArgs e) {
         // Call the preview method.
         PrintPreview();
      }

      // Method to call the preview document control.
      private void PrintPreview() {
         frmPreviewControl f;
         f = new frmPreviewControl();
         f.fMain = this;
         f.Root = tree.Nodes[0];
         f.Doc = Document;
         f.Mode = "Print preview";
         f.Show();
      }

      // Method called by the print menu item.
      private void mnuPrint_Click(object sender, System.EventArgs e) {
         // Call the print method.
         PrintFile();
      }

      // Method to call the preview document control.
      private void PrintFile() {
         frmPreviewControl f;
         f = new frmPreviewControl();
         f.fMain = this;
         f.Root = tree.Nodes[0];
         f.Doc = Document;
         f.Mode = "Print";
         f.Show();
      }

      // User sleecs to open selected features.
      private void mnuViewOpen_Click(object sender, System.EventArgs e) {
         ViewReqsInFeature();
      }

      // User sleecs to view selected features.
      private void mnuViewFeature_Click(object sender, System.EventArgs e) {
         // Do nothing if there's no selected items.
         if (tree.SelectedNode == null) return;

         frmPreviewControl f;
			f = new frmPreviewControl();
			f.fMain = this;
			f.Root = tree.SelectedNode;
			f.Doc = Document;
			f.Mode = "View feature";
			f.Show();
      }

      // User slects to view selected component
      private void mnuViewComponent_Click(object sender, System.EventArgs e) {
         // Do nothing if there's no selected items.
         if (tree.SelectedNode == null) return;

         ViewComponent();
      }

      // User selects to view the entire document
      private void mnuViewDocument_Click(object sender, System.EventArgs e) {
         ViewDocument();
      }

      // Method  to capture the selection of a tree view node.
      private void tree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) {
         MenuMatchesSelected();
      }

      // User selects to edit the selected node.
      private void mnuEditSelected_Click(object sender, System.EventArgs e) {
         EditSelected();
      }

      // Method to support layout of windows.
      private void mnuCascade_Click(object sender, System.EventArgs e) {
         this.LayoutMdi(MdiLayout.Cascade);
      }

      // Method to support layout of windows.
      private void mnuTileHorizontal_Click(object sender, System.EventArgs e) {
         this.LayoutMdi(MdiLayout.TileHorizontal);
      }

      // Method to support layout of windows.
      private void mnuTileVertical_Click(object sender, System.EventArgs e) {
         this.LayoutMdi(MdiLayout.TileVertical);
      }

      // Method to call the export to file method.
		private void mnuFileExport_Click(object sender, System.EventArgs e) {
			frmPreviewControl f;
			f = new frmPreviewControl();
			f.fMain = this;
			f.Root = tree.Nodes[0];
			f.Doc = Document;
			f.Mode = "Export";
			f.Show();

		}

      // Expand the selected node.
      private void mnuExpand_Click(object sender, System.EventArgs e) {
         // Do nothing if there's no selected items.
         if (tree.SelectedNode == null) return;

         tree.SelectedNode.Expand();
      }

      // Collapse all levels below selected node.
      private void mnuCollapse_Click(object sender, System.EventArgs e) {
         // Do nothing if there's no selected items.
         if (tree.SelectedNode == null) return;

         tree.SelectedNode.Collapse();
      }

      // Method to show component level only.
      private void mnuShowComps_Click(object sender, System.EventArgs e) {
         cboView.Text = "Comps";
      }

      // Method to show component and feature levels only.
      private void mnuShowFeatures_Click(object sender, System.EventArgs e) {
         cboView.Text = "Feats and comps";
      }

      // Method to show all levels.
      private void mnuShowReqs_Click(object sender, System.EventArgs e) {
         cboView.Text = "Reqs, feats and comps";
      }

      // Method to set focus to tree.
      private void mnuOutline_Click(object sender, System.EventArgs e) {
         tree.Focus();
      }

      // Method to make documen wrk on proposed text.
      private void mnuProposed_Click(object sender, System.EventArgs e) {
         // With no active window the cast gives null and Focus throws; the empty catch makes the
         // item do nothing. An active child of another type fails the cast and is skipped the same
         // way.
         try {
            // Make an instance of a window.
            frmReq w = (frmReq)this.ActiveMdiChild;
            // Focus back to the window.
            w.Focus();
            // Prune the back text.
            w.UseProposed();
            }
         catch {
         }
      }

      // Method to make document work on discussion text.
      private void mnuDiscussion_Click(object sender, System.EventArgs e) {
         // Same pattern as mnuProposed_Click: without an active requirement window the item does
         // nothing.
         try {
            // Make an instance of a window.
            frmReq w = (frmReq)this.ActiveMdiChild;
            // Focus back to the window.
            w.Focus();
            // Prune the back text.
            w.UseDiscussion();
         }
         catch {
         }
      }

      // Method to make document work on approved text.
      private void mnuApproved_Click(object sender, System.EventArgs e) {
         // Same pattern as mnuProposed_Click.
         try {
            // Make an instance of a window.
            frmReq w = (frmReq)this.ActiveMdiChild;
            // Focus back to the window.
            w.Focus();
            // Prune the back text.
            w.UseApproved();
         }
         catch {
         }
      }

      // Method called to handles a double-click in tree view.
      private void tree_DoubleClick(object sender, System.EventArgs e) {
         if (tree.SelectedNode == null) return;

         // Only requirement nodes open on double-click. Other nodes keep the tree's own expand and
         // collapse on double-click.
         if (tree.SelectedNode.Tag.ToString().StartsWith("R:")) {
            EditSelected();
         }
      }

      // Method to make documen wrk on informational text.
      private void mnuInformation_Click(object sender, System.EventArgs e) {
         // Same pattern as mnuProposed_Click.
         try {
            // Make an instance of a window.
            frmReq w = (frmReq)this.ActiveMdiChild;
            // Focus back to the window.
            w.Focus();
            // Prune the back text.
            w.UseInfo();
         }
         catch {
         }
      }

      // Method to change authorisation on requirements en-mass.
      private void AuthoriseDoc(bool auth) {
         // Create a string to store the message.
         string msg = "";
         
         // If we're authorising.
         if (auth) {
            // Show the authorised message.
            msg = "Approve all requirements in document '" + tree.Nodes[0].Text + "'?";
         }
         // Otherwise we're unauthorising.
         else {
            // Show the unauthorised message.
            msg = "Unapprove all requirements in document '" + tree.Nodes[0].Text + "'?";
         }
         
         // Give the user the chance to back out.
         DialogResult answer = MessageBox.Show(msg, "Are you sure?", 
            MessageBoxButtons.YesNo, MessageBoxIcon.Question);

         // If the document should be authorised.
         if (answer == DialogResult.Yes) {
            // Loop thru all the component level nodes.
            foreach (TreeNode l1 in tree.Nodes[0].Nodes) {
               // Select the component node.
               tree.SelectedNode = l1;
               // Call for component authorisation.
               AuthComp(l1, auth);
            }
            // Each step of the walk changes the selection, which runs MenuMatchesSelected through
            // AfterSelect. Ending on the root leaves the menus set for the root.
            tree.SelectedNode = tree.Nodes[0];
         }
      }

      // Method to drive the whole thing.
      private void AuthComp(TreeNode node, bool auth) {
         // Loop thru all the feature level nodes.
         foreach (TreeNode l1 in node.Nodes) {
            // Select the feature node.
            tree.SelectedNode = l1;
            // Call for feature authorisation.
            AuthFeat(l1, auth);
         }
         // Select the component node.
         tree.SelectedNode = node;
      }

      // Method to change authorisation on requirements en-mass.
      private void AuthoriseComp(TreeNode node, bool auth) {
         // Create a string to store the message.
         string msg = "";
         
         // If we're authorising.
         if (auth) {
            // Show the authorised message.
            msg = "Approve all requirements in component '" + node.Text + "'?";
         }
         // Otherwise we're unauthorising.
         else {
            // Show the unauthorised message.
            msg = "Unapprove all requirements in component '" + node.Text + "'?";
         }
         
         // Give the user the chance to back out.
         DialogResult answer = MessageBox.Show(msg, "Are you sure?", 
            MessageBoxButtons.YesNo, MessageBoxIcon.Question);

         // If the document should be authorised.
         if (answer == DialogResult.Yes) {
            // Call for feature authorisation.
            AuthComp(node, auth);
         }
      }

      // Method to drive the requirement authorisation
      private void AuthFeat(TreeNode node, bool auth) {
         // Loop thru all the requirement level nodes.
         foreach (TreeNode l2 in node.Nodes) {
            // Select the requirement node.
            tree.SelectedNode = l2;
            // Call for requirement authorisation.
            AuthoriseReq(l2, auth);
         }
         // Select the feature node.
         tree.SelectedNode = node;
      }

      // Method to change authorisation on requirements en-mass.
      private void AuthoriseFeature(TreeNode node, bool auth) {
         // Create a string to store the message.
         string msg = "";
         
         // If we're authorising.
         if (auth) {
            // Show the authorised message.
            msg = "Approve all requirements in feature '" + node.Text + "'?";
         }
         // Otherwise we're unauthorising.
         else {
            // Show the unauthorised message.
            msg = "Unapprove all requirements in feature '" + node.Text + "'?";
         }
         
         // Give the user the chance to back out.
         DialogResult answer = MessageBox.Show(msg, "Are you sure?", 
            MessageBoxButtons.YesNo, MessageBoxIcon.Question);

         // If the document should be authorised.
         if (answer == DialogResult.Yes) {
            // Call for requirement authorisation.
            AuthFeat(node, auth);
         }
      }

      // Method to propose or approve a requirement
      private void AuthoriseReq(TreeNode node, bool auth) {
         // Create a string to hold a key for the requirement.
         string ReqID = "";
         // The node must be a requirement at depth three; its parent and grandparent give the
         // feature and component keys.
         ReqID = node.Tag.ToString();

         // Create two strings to hold the tags.
         string Level2ID = "";
         string Level1ID = "";

         // Find the tag for the feature holding the requirement.
         Level2ID = node.Parent.Tag.ToString();
         // Find the tag for the component holding the feature.
         Level1ID = node.Parent.Parent.Tag.ToString();

         // Make an object and point it at the right bit of the data structure.
         clsComponent c = (clsComponent)Document.Components[Level1ID];
         clsFeature f = (clsFeature)c.Features[Level2ID];
         clsRequirement r = (clsRequirement)f.Reqs[ReqID];
         
         // Authorise or un-authorise dependant on what kind of text it is.
         if (auth) { r.Approve(); }
         else      { r.Propose(); }

         // Change to approved or propsed text sections and radio button.
         foreach(Form m in this.MdiChildren) {
            // Reference the new window.
            frmReq w = (frmReq)m;
            // See if the window corresponds.
            if (w.Text == ReqID) {
               // Any open window for this requirement is switched to the matching text section and
               // radio button so it shows the new state. Windows are found by title, which is the
               // requirement key.
               if (auth) { w.UseApproved(); w.SetApprovedRadio(); }
               else      { w.UseProposed(); w.SetProposedRadio(); }
            }
         }
      }

      // Method to support authorisation menu select.
      private void mnuAuthorise_Click(object sender, System.EventArgs e) {
         // Do nothing if there's no selected items.
         if (tree.SelectedNode == null) return;

         // Check which node type is selected.
         if (tree.SelectedNode.Tag.ToString().StartsWith("Root")) {
            // AuthoriseDoc asks once, then walks every component, feature and requirement.
            AuthoriseDoc(true);
            }
         // These checks run one after another against the current selection. Each approval walk
         // ends by selecting the node it started from, and AuthoriseDoc ends on the root. So once
         // one check has matched, the later ones cannot match the same click again. A requirement
         // selected on its own is changed with no confirmation.
         if (tree.SelectedNode.Tag.ToString().StartsWith("C:")) {
            AuthoriseComp(tree.SelectedNode, true);
         }  
         if (tree.SelectedNode.Tag.ToString().StartsWith("F:")) {
            AuthoriseFeature(tree.SelectedNode, true);
         }  
         if (tree.SelectedNode.Tag.ToString().StartsWith("R:")) {
            AuthoriseReq(tree.SelectedNode, true);
         }  
      }

      // Method to support unauthorisation menu select.
      private void mnuUnauthorise_Click(object sender, System.EventArgs e) {
         // Do nothing if there's no selected items.
         if (tree.SelectedNode == null) return;

         // Check which node type is selected.
         if (tree.SelectedNode.Tag.ToString().StartsWith("Root")) {
            AuthoriseDoc(false);
         }
         if (tree.SelectedNode.Tag.ToString().StartsWith("C:")) {
            AuthoriseComp(tree.SelectedNode, false);
         }
         if (tree.SelectedNode.Tag.ToString().StartsWith("F:")) {
            AuthoriseFeature(tree.SelectedNode, false);
         }
         if (tree.SelectedNode.Tag.ToString().StartsWith("R:")) {
            AuthoriseReq(tree.SelectedNode, false);
         }  
      }

      private void cmnuInsertReq_Click(object sender, System.EventArgs e) {
         InsertReq();
      }

      private void mnuInsertReq_Click(object sender, System.EventArgs e) {
         InsertReq();
      }

      // Method to open a file from the MRU list 1.
      private void mnuMRU1_Click(object sender, System.EventArgs e) {
         // The menu text holds the stored file name, so it is used directly as the file to open.
         // ManageMRU then moves it to the top of the list.
         File = mnuMRU1.Text;
			if (Document.GetDocument(tree)) {
            Recount();
            cboView.Text = "Comps";
            ManageMRU();
         } else {
            NewDocument();
            Recount();
         }
      }

      // Method to open a file from the MRU list 2.
      private void mnuMRU2_Click(object sender, System.EventArgs e) {
         File = mnuMRU2.Text;
			if (Document.GetDocument(tree)) {
            Recount();
            cboView.Text = "Comps";
            ManageMRU();
         } else {
            NewDocument();
            Recount();
         }
      }

      // Method to open a file from the MRU list 3.
      private void mnuMRU3_Click(object sender, System.EventArgs e) {
         File = mnuMRU3.Text;
			if (Document.GetDocument(tree)) {
            Recount();
            cboView.Text = "Comps";
            ManageMRU();
         } else {
            NewDocument();
            Recount();
         }
      }

      // Method to open a file from the MRU list 4.
      private void mnuMRU4_Click(object sender, System.EventArgs e) {
         File = mnuMRU4.Text;
			if (Document.GetDocument(tree)) {
            Recount();
            cboView.Text = "Comps";
            ManageMRU();
         } else {
            NewDocument();
            Recount();
         }
      }

      // Method to show the document 'busy' state, when a long opertion is occurring.
      public void SetStatus(string action) {
         // If the action is blank, set the cursor back to idle.
         if (action == "") {
            // Display nothing in the action panel of the status bar.
            sbpAction.Text = "";
            // Display pointer in the form window.
            this.Cursor = Cursors.Arrow;
            }
            // Otherwise, display a message showing something is happening.
         else {
            // Display in the action panel of the status bar.
            sbpAction.Text = action;
            // Display busy in the form window.
            this.Cursor = Cursors.WaitCursor;
         }
      }

      // The user selects the About help menu item.
      private void mnuHelpAbout_Click(object sender, System.EventArgs e) {
         // Show a minimal about form.
         frmAbout f = new frmAbout();
			f.fParent = this;
         f.ShowDialog();
      }

      // Method to handle toolbar clicks.
      private void tb_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
         // Get the tag from the toolbar button that was pushed and run the right menu option.
         string tag = e.Button.Tag.ToString();

         // The case labels match the Tag strings given to the buttons in InitializeComponent.
         // Separators have no tag and no case.
         switch(tag)
         {
            case "New": 
               NewFile();
               break;
            case "Open": 
               OpenFile();
               break;
            case "Save": 
               SaveFile();
               break;
            case "Print": 
               PrintFile();
               break;
            case "Preview": 
               PrintPreview();
               break;
            case "Component": 
               AddComp();
               break;
            case "Feature": 
               AddFeature();
               break;
            case "Requirement": 
               AddReq();
               break;
            case "Delete": 
               Delete();
               break;
            case "Find": 
               Find();
               break;
         }
      }

      // The user selects the Help Contents help menu item.
      private void mnuHelpContents_Click(object sender, System.EventArgs e) {
         // Opens the same help file that is named in the HelpProvider's HelpNamespace.
         Help.ShowHelp(this, "rwb.chm", HelpNavigator.TableOfContents);
      }
   }
}
