namespace Todo
{
    public partial class Todo : System.Windows.Forms.Form, MRUSample.IMRUClient
    {
        private const string registryPath = "Software\\Jalderia\\GTDTodo";
        internal const string DEFAULT_NEW_ACTION_TEXT = "New Action.";
        private const string START_DATE_TEXT = "Choose Start Date";
        private const string DUE_DATE_TEXT = "Choose Due Date";

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ContextMenuStrip iconMenu;
        private System.Windows.Forms.ToolStripMenuItem nextActionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onHoldToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem doneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem somedToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip rightClickMenu;
        private System.Windows.Forms.ToolStripMenuItem newNoteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newSubnoteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteActionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private Aga.Controls.Tree.TreeColumn _columnAction;
        private Aga.Controls.Tree.TreeColumn _columnPriority;
        private Aga.Controls.Tree.TreeColumn _columnTagUser;
        private Aga.Controls.Tree.TreeColumn _columnDuration;
        private Aga.Controls.Tree.TreeColumn _columnLastModified;
        private Aga.Controls.Tree.TreeColumn _columnBeginDate;
        private Aga.Controls.Tree.TreeColumn _columnDueDate;
        private System.Windows.Forms.NotifyIcon _systemTrayIcon;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox _textboxFind;
        private System.Windows.Forms.ToolStripComboBox _comboBoxDateFilter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripComboBox _comboboxActionFilter;
        private System.Windows.Forms.ToolStripMenuItem editTagsToolStripMenuItem;
        private System.Windows.Forms.ToolStrip _tagBar;
        private System.Windows.Forms.ContextMenuStrip systemTrayRightClick;
        private System.Windows.Forms.ToolStripMenuItem systemTrayRightClickOpen;
        private System.Windows.Forms.ToolStripMenuItem systemTrayRightClickExit;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageOutLine;
        public Aga.Controls.Tree.TreeViewAdv treeViewOutline;
        private System.Windows.Forms.TabPage tabPageNextActions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton toolStripButtonLeft;
        private System.Windows.Forms.ToolStripButton toolStripButtonRight;
        private System.Windows.Forms.ToolStripButton toolStripButtonUp;
        private System.Windows.Forms.ToolStripButton toolStripButtonDown;
        public Aga.Controls.Tree.TreeViewAdv treeViewNextActions;
        private System.Windows.Forms.ToolTip toolTipMove;
        private Aga.Controls.Tree.TreeViewAdv treeViewCurrent;
        private Aga.Controls.Tree.Node treeViewPreviousSelectedNode;
        private System.Windows.Forms.TabControl tabControlMinor;
        private System.Windows.Forms.TabPage tabPageDetail;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxNote;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView listViewLog;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxDuration;
        private System.Windows.Forms.Button buttonLog;
        private System.Windows.Forms.TextBox textBoxLog;
        private System.Windows.Forms.ErrorProvider errorProviderTime;
        private CodeProject.SystemHotkey.SystemHotkey globalRapidEntryHotKey;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemFile;
        private System.Windows.Forms.MenuItem menuItemNew;
        private System.Windows.Forms.MenuItem menuItemOpen;
        private System.Windows.Forms.MenuItem menuItemSave;
        private System.Windows.Forms.MenuItem menuItemRecentFiles;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.MenuItem menuItemInfo;
        private System.Windows.Forms.MenuItem menuItemPreference;
        private System.Windows.Forms.MenuItem menuItem16;
        private System.Windows.Forms.MenuItem menuItem14;
        private System.Windows.Forms.MenuItem menuItem15;
        private System.Windows.Forms.MenuItem menuItemAbout;
        private System.Windows.Forms.MenuItem menuItemEdit;
        private System.Windows.Forms.MenuItem menuItemInsertAction;
        private System.Windows.Forms.MenuItem menuItemInsertSubAction;
        private System.Windows.Forms.MenuItem menuItem17;
        private System.Windows.Forms.MenuItem menuItemUndo;
        private System.Windows.Forms.MenuItem menuItemRedo;
        private System.Windows.Forms.ToolStripMenuItem rapidEntryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        public System.Windows.Forms.Timer timerAutoSave;
        private System.Windows.Forms.MenuItem menuItemCopyTo;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.ToolStripMenuItem usersToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonUsers;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonTags;
        private System.Windows.Forms.ToolStripButton toolStripButtonUsers;
        private System.Windows.Forms.ToolStripButton toolStripButtonTags;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.MenuItem menuItemCollapse;
        private System.Windows.Forms.MenuItem menuItemExpand;
        private System.Windows.Forms.MenuItem menuItemCopy;
        private System.Windows.Forms.MenuItem menuItemPaste;
        private System.Windows.Forms.ToolStripButton toolStripButtonNewAction;
        private System.Windows.Forms.ToolStripButton toolStripButtonNewSubAction;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeleteAction;
        private System.Windows.Forms.MenuItem menuItemDelete;
        private System.Windows.Forms.MenuItem menumItemHelp;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItemDonate;
        private System.Windows.Forms.MenuItem menuItemCheckVersion;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.ContextMenuStrip priorityMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHigh;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMedium;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLow;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHighest;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLowest;
        private MRUSample.MRUManager mruManager;
        internal Aga.Controls.Tree.TreeModel _model;
        internal Aga.Controls.Tree.TreeModel _modelNextActions;
        internal bool treeViewNextActionsSorted;
        private bool _changed;
        private bool _isPopped;
        internal Aga.Controls.Tree.NodeControls.NodeTextBox _nodeTextBox;
        private Aga.Controls.Tree.NodeControls.NodeTextBox _tagTextBox;
        private Aga.Controls.Tree.NodeControls.NodeTextBox _userTextBox;
        private Aga.Controls.Tree.NodeControls.NodeTextBox _beginDate;
        private Aga.Controls.Tree.NodeControls.NodeTextBox _duration;
        private Aga.Controls.Tree.NodeControls.NodeTextBox _lastModified;
        private Aga.Controls.Tree.NodeControls.NodeTextBox _dueDate;
        private Aga.Controls.Tree.NodeControls.NodeIcon _nodeIcon;
        private Aga.Controls.Tree.NodeControls.NodeTextBox _nodePriorityText;
        private NodeDateTimePicker _beginPick;
        private NodeDateTimePicker _duePick;
        private System.Collections.ArrayList _tags;
        private bool _tagsMenuMayClose;
        private System.Collections.ArrayList _users;
        private bool _usersMenuMayClose;
        private bool _isEditingTags;
        private bool _isEditingUsers;
        private System.Collections.ArrayList _checkedUsers;
        private System.Collections.ArrayList _checkedTags;
        private System.Collections.Generic.Stack<Command> _undo;
        private System.Collections.Generic.Stack<Command> _redo;
        private Options _options;
        private GTDTodo.RapidEntry _rapidEntry;
        private AlertIcon _alertIcon;
        private System.Collections.ArrayList _doneOldActions;
        private System.Drawing.Image _alertIconImg;
        private System.Drawing.Image action;
        private System.Drawing.Image next;
        private System.Drawing.Image done;
        private System.Drawing.Image hold;
        private System.Drawing.Image someday;
        private System.Drawing.Image inbox;
        private Aga.Controls.Tree.Node _noNode;
        /// <summary>Where the no-match row stays while no tree shows it, so that it always has a parent.</summary>
        private Aga.Controls.Tree.TreeModel _noNodeHome;
        private bool _neverSaved;
        private System.Collections.ArrayList _copiedNodes;
        private System.IO.FileSystemWatcher fileChangeWatcher;
        private int file_changed_number;
        private bool IsLoaded;
        private bool bCloseNotMinimize;
        private System.Collections.Generic.List<Aga.Controls.Tree.Node> _nextactionsList;

        public Todo()
        {
            _undo = new System.Collections.Generic.Stack<Command>();
            _redo = new System.Collections.Generic.Stack<Command>();
            _tags = new System.Collections.ArrayList();
            _users = new System.Collections.ArrayList();
            _checkedTags = new System.Collections.ArrayList();
            _checkedUsers = new System.Collections.ArrayList();
            _doneOldActions = new System.Collections.ArrayList();
            _copiedNodes = new System.Collections.ArrayList();
            _nextactionsList = new System.Collections.Generic.List<Aga.Controls.Tree.Node>();
            _noNode = new Aga.Controls.Tree.Node("No actions match.", Aga.Controls.Tree.Node.ENodeStatus.Action);
            _neverSaved = true;
            _tagsMenuMayClose = true;
            _usersMenuMayClose = true;
            _noNodeHome = new Aga.Controls.Tree.TreeModel();
            _noNodeHome.Nodes.Add(_noNode);

            InitializeComponent();

            treeViewCurrent = treeViewOutline;
            if (Utility.Settings.Width > 0 && Utility.Settings.Height > 0)
            {
                StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                Bounds = new System.Drawing.Rectangle(Utility.Settings.Left, Utility.Settings.Top, Utility.Settings.Width, Utility.Settings.Height);
            }
            mruManager = new MRUSample.MRUManager();
            mruManager.Initialize(this, menuItemRecentFiles, registryPath);
            _alertIcon = new AlertIcon(this, _alertIconImg);
            SetupHotKey();

            if (!LoadFile(true))
            {
                // A refused notes file is left as it is: the start goes on with the default one.
                OpenFile(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Utility.Settings.FILE_PATH_SETTING), true);
            }
            SetNodes(treeViewOutline);
            Changed(true);
            CreateStartupAlerts();
            DeleteOldDoneActions();
            CheckVersionAsync();
        }

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // The tray icon is not always kept by the container: left to its finalizer, it
                // leaves the tray after the display connection has gone.
                _systemTrayIcon.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Todo));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItemFile = new System.Windows.Forms.MenuItem();
            this.menuItemNew = new System.Windows.Forms.MenuItem();
            this.menuItemOpen = new System.Windows.Forms.MenuItem();
            this.menuItemSave = new System.Windows.Forms.MenuItem();
            this.menuItemRecentFiles = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.menuItemEdit = new System.Windows.Forms.MenuItem();
            this.menuItemInsertAction = new System.Windows.Forms.MenuItem();
            this.menuItemInsertSubAction = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.menuItemUndo = new System.Windows.Forms.MenuItem();
            this.menuItemRedo = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemCopy = new System.Windows.Forms.MenuItem();
            this.menuItemPaste = new System.Windows.Forms.MenuItem();
            this.menuItemDelete = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItemExpand = new System.Windows.Forms.MenuItem();
            this.menuItemCollapse = new System.Windows.Forms.MenuItem();
            this.menuItemInfo = new System.Windows.Forms.MenuItem();
            this.menuItemPreference = new System.Windows.Forms.MenuItem();
            this.menumItemHelp = new System.Windows.Forms.MenuItem();
            this.menuItemDonate = new System.Windows.Forms.MenuItem();
            this.menuItemCheckVersion = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this._textboxFind = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this._comboBoxDateFilter = new System.Windows.Forms.ToolStripComboBox();
            this._comboboxActionFilter = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButtonTags = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripButtonTags = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButtonUsers = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripButtonUsers = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonNewAction = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNewSubAction = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeleteAction = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonLeft = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDown = new System.Windows.Forms.ToolStripButton();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageOutLine = new System.Windows.Forms.TabPage();
            this.treeViewOutline = new Aga.Controls.Tree.TreeViewAdv();
            this.tabPageNextActions = new System.Windows.Forms.TabPage();
            this.treeViewNextActions = new Aga.Controls.Tree.TreeViewAdv();
            this.tabControlMinor = new System.Windows.Forms.TabControl();
            this.tabPageDetail = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listViewLog = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxDuration = new System.Windows.Forms.TextBox();
            this.buttonLog = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this._model = new Aga.Controls.Tree.TreeModel();
            this._modelNextActions = new Aga.Controls.Tree.TreeModel(true);
            this._columnAction = new Aga.Controls.Tree.TreeColumn();
            this._columnPriority = new Aga.Controls.Tree.TreeColumn();
            this._columnTagUser = new Aga.Controls.Tree.TreeColumn();
            this._columnDuration = new Aga.Controls.Tree.TreeColumn();
            this._columnLastModified = new Aga.Controls.Tree.TreeColumn();
            this._columnBeginDate = new Aga.Controls.Tree.TreeColumn();
            this._columnDueDate = new Aga.Controls.Tree.TreeColumn();
            this._nodeIcon = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this._nodeTextBox = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this._nodePriorityText = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this._tagTextBox = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this._userTextBox = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this._duration = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this._lastModified = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this._beginDate = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this._dueDate = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.rightClickMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newNoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newSubnoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteActionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.editTagsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iconMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nextActionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onHoldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.somedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.priorityMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemHighest = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHigh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMedium = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLowest = new System.Windows.Forms.ToolStripMenuItem();
            this.systemTrayRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.systemTrayRightClickOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.rapidEntryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.systemTrayRightClickExit = new System.Windows.Forms.ToolStripMenuItem();
            this._systemTrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.timerAutoSave = new System.Windows.Forms.Timer(this.components);
            this.toolTipMove = new System.Windows.Forms.ToolTip(this.components);
            this.errorProviderTime = new System.Windows.Forms.ErrorProvider(this.components);
            this.globalRapidEntryHotKey = new CodeProject.SystemHotkey.SystemHotkey(this.components);
            this.toolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageOutLine.SuspendLayout();
            this.tabPageNextActions.SuspendLayout();
            this.tabControlMinor.SuspendLayout();
            this.tabPageDetail.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.rightClickMenu.SuspendLayout();
            this.iconMenu.SuspendLayout();
            this.priorityMenu.SuspendLayout();
            this.systemTrayRightClick.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderTime)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFile,
            this.menuItemEdit,
            this.menuItemInfo,
            this.menumItemHelp});
            // 
            // menuItemFile
            // 
            this.menuItemFile.Index = 0;
            this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemNew,
            this.menuItemOpen,
            this.menuItemSave,
            this.menuItemRecentFiles,
            this.menuItem14,
            this.menuItemExit});
            this.menuItemFile.Text = "&File";
            // 
            // menuItemNew
            // 
            this.menuItemNew.Index = 0;
            this.menuItemNew.Text = "&New...";
            this.menuItemNew.Click += new System.EventHandler(this.toolStripMenuNew_Click);
            // 
            // menuItemOpen
            // 
            this.menuItemOpen.Index = 1;
            this.menuItemOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.menuItemOpen.Text = "&Open...";
            this.menuItemOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
            // 
            // menuItemSave
            // 
            this.menuItemSave.Index = 2;
            this.menuItemSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.menuItemSave.Text = "&Save";
            this.menuItemSave.Click += new System.EventHandler(this.saveToolStripMenuSave_Click);
            // 
            // menuItemRecentFiles
            // 
            this.menuItemRecentFiles.Index = 3;
            this.menuItemRecentFiles.Text = "Recent &Files";
            // 
            // menuItem14
            // 
            this.menuItem14.Index = 4;
            this.menuItem14.Text = "-";
            // 
            // menuItemExit
            // 
            this.menuItemExit.Index = 5;
            this.menuItemExit.Text = "E&xit";
            this.menuItemExit.Click += new System.EventHandler(this.exitToolStripMenuItem1_Click);
            // 
            // menuItemEdit
            // 
            this.menuItemEdit.Index = 1;
            this.menuItemEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemInsertAction,
            this.menuItemInsertSubAction,
            this.menuItem17,
            this.menuItemUndo,
            this.menuItemRedo,
            this.menuItem1,
            this.menuItemCopy,
            this.menuItemPaste,
            this.menuItemDelete,
            this.menuItem3,
            this.menuItemExpand,
            this.menuItemCollapse});
            this.menuItemEdit.Text = "&Edit";
            // 
            // menuItemInsertAction
            // 
            this.menuItemInsertAction.Index = 0;
            this.menuItemInsertAction.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.menuItemInsertAction.Text = "Insert &Action";
            this.menuItemInsertAction.Click += new System.EventHandler(this.toolStripButtonNewAction_Click);
            // 
            // menuItemInsertSubAction
            // 
            this.menuItemInsertSubAction.Index = 1;
            this.menuItemInsertSubAction.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftN;
            this.menuItemInsertSubAction.Text = "Insert &Sub-Action";
            this.menuItemInsertSubAction.Click += new System.EventHandler(this.toolStripButtonNewSubAction_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Index = 2;
            this.menuItem17.Text = "-";
            // 
            // menuItemUndo
            // 
            this.menuItemUndo.Enabled = false;
            this.menuItemUndo.Index = 3;
            this.menuItemUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this.menuItemUndo.Text = "&Undo";
            this.menuItemUndo.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // menuItemRedo
            // 
            this.menuItemRedo.Enabled = false;
            this.menuItemRedo.Index = 4;
            this.menuItemRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            this.menuItemRedo.Text = "&Redo";
            this.menuItemRedo.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 5;
            this.menuItem1.Text = "-";
            // 
            // menuItemCopy
            // 
            this.menuItemCopy.Index = 6;
            this.menuItemCopy.Text = "&Copy";
            this.menuItemCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
            // 
            // menuItemPaste
            // 
            this.menuItemPaste.Index = 7;
            this.menuItemPaste.Text = "&Paste";
            this.menuItemPaste.Click += new System.EventHandler(this.menuItemPaste_Click);
            // 
            // menuItemDelete
            // 
            this.menuItemDelete.Index = 8;
            this.menuItemDelete.Text = "&Delete";
            this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 9;
            this.menuItem3.Text = "-";
            // 
            // menuItemExpand
            // 
            this.menuItemExpand.Index = 10;
            this.menuItemExpand.Text = "E&xpand All";
            this.menuItemExpand.Click += new System.EventHandler(this.menuItemExpand_Click);
            // 
            // menuItemCollapse
            // 
            this.menuItemCollapse.Index = 11;
            this.menuItemCollapse.Text = "C&ollapse All";
            this.menuItemCollapse.Click += new System.EventHandler(this.menuItemCollapse_Click);
            // 
            // menuItemInfo
            // 
            this.menuItemInfo.Index = 2;
            this.menuItemInfo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPreference});
            this.menuItemInfo.Text = "&Tools";
            // 
            // menuItemPreference
            // 
            this.menuItemPreference.Index = 0;
            this.menuItemPreference.Text = "&Preferences...";
            this.menuItemPreference.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // menumItemHelp
            // 
            this.menumItemHelp.Index = 3;
            this.menumItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDonate,
            this.menuItemCheckVersion,
            this.menuItem2,
            this.menuItemAbout});
            this.menumItemHelp.Text = "&Help";
            // 
            // menuItemDonate
            // 
            this.menuItemDonate.Index = 0;
            this.menuItemDonate.Text = "&Donate...";
            this.menuItemDonate.Click += new System.EventHandler(this.donateToolStripMenuItem_Click);
            // 
            // menuItemCheckVersion
            // 
            this.menuItemCheckVersion.Index = 1;
            this.menuItemCheckVersion.Text = "&Check Version";
            this.menuItemCheckVersion.Click += new System.EventHandler(this.menuItemCheckVersion_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 2;
            this.menuItem2.Text = "-";
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Index = 3;
            this.menuItemAbout.Text = "&About";
            this.menuItemAbout.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this._textboxFind,
            this.toolStripSeparator3,
            this._comboBoxDateFilter,
            this._comboboxActionFilter,
            this.toolStripSeparator4,
            this.toolStripDropDownButtonTags,
            this.toolStripButtonTags,
            this.toolStripSeparator5,
            this.toolStripDropDownButtonUsers,
            this.toolStripButtonUsers,
            this.toolStripSeparator6,
            this.toolStripButtonNewAction,
            this.toolStripButtonNewSubAction,
            this.toolStripButtonDeleteAction,
            this.toolStripSeparator8,
            this.toolStripButtonLeft,
            this.toolStripButtonRight,
            this.toolStripButtonUp,
            this.toolStripButtonDown});
            this.toolBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(900, 25);
            this.toolBar.TabIndex = 1;
            this.toolBar.Text = "toolBar";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(33, 22);
            this.toolStripLabel1.Text = "Find:";
            // 
            // _textboxFind
            // 
            this._textboxFind.Name = "_textboxFind";
            this._textboxFind.Size = new System.Drawing.Size(120, 25);
            // Mono sizes a hosted text box by its text alone (an empty one gets no width).
            this._textboxFind.TextBox.MinimumSize = new System.Drawing.Size(120, 0);
            this._textboxFind.KeyUp += new System.Windows.Forms.KeyEventHandler(this._textboxFind_KeyUp);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // _comboBoxDateFilter
            // 
            this._comboBoxDateFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBoxDateFilter.Items.AddRange(new object[] {
            "All Dates",
            "Due Today or Overdue",
            "Due in 3 Days",
            "Due in 7 Days",
            "Starting in 3 Days",
            "Starting in 7 Days"});
            this._comboBoxDateFilter.Name = "_comboBoxDateFilter";
            this._comboBoxDateFilter.Size = new System.Drawing.Size(140, 25);
            this._comboBoxDateFilter.SelectedIndex = 0;
            this._comboBoxDateFilter.SelectedIndexChanged += new System.EventHandler(this._comboBoxDateFilter_SelectedIndexChanged);
            this._comboBoxDateFilter.DropDownClosed += new System.EventHandler(this._comboboxActionFilter_DropDownClosed);
            // 
            // _comboboxActionFilter
            // 
            this._comboboxActionFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboboxActionFilter.Items.AddRange(new object[] {
            "All Actions",
            "In Progress",
            "Done",
            "Current",
            "Waiting"});
            this._comboboxActionFilter.Name = "_comboboxActionFilter";
            this._comboboxActionFilter.Size = new System.Drawing.Size(100, 25);
            this._comboboxActionFilter.SelectedIndex = 0;
            this._comboboxActionFilter.SelectedIndexChanged += new System.EventHandler(this._comboboxActionFilter_SelectedIndexChanged);
            this._comboboxActionFilter.DropDownClosed += new System.EventHandler(this._comboboxActionFilter_DropDownClosed);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDropDownButtonTags
            // 
            this.toolStripDropDownButtonTags.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonTags.Name = "toolStripDropDownButtonTags";
            this.toolStripDropDownButtonTags.Size = new System.Drawing.Size(44, 22);
            this.toolStripDropDownButtonTags.Text = "Tags";
            // 
            // toolStripButtonTags
            // 
            this.toolStripButtonTags.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonTags.Enabled = false;
            this.toolStripButtonTags.Name = "toolStripButtonTags";
            this.toolStripButtonTags.Size = new System.Drawing.Size(64, 22);
            this.toolStripButtonTags.Text = "Clear Tags";
            this.toolStripButtonTags.Click += new System.EventHandler(this.toolStripButtonTags_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDropDownButtonUsers
            // 
            this.toolStripDropDownButtonUsers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonUsers.Name = "toolStripDropDownButtonUsers";
            this.toolStripDropDownButtonUsers.Size = new System.Drawing.Size(48, 22);
            this.toolStripDropDownButtonUsers.Text = "Users";
            // 
            // toolStripButtonUsers
            // 
            this.toolStripButtonUsers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonUsers.Enabled = false;
            this.toolStripButtonUsers.Name = "toolStripButtonUsers";
            this.toolStripButtonUsers.Size = new System.Drawing.Size(68, 22);
            this.toolStripButtonUsers.Text = "Clear Users";
            this.toolStripButtonUsers.Click += new System.EventHandler(this.toolStripButtonUsers_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonNewAction
            // 
            this.toolStripButtonNewAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonNewAction.Name = "toolStripButtonNewAction";
            this.toolStripButtonNewAction.Size = new System.Drawing.Size(32, 22);
            this.toolStripButtonNewAction.Text = "New";
            this.toolStripButtonNewAction.ToolTipText = "New action (Ctrl+N)";
            this.toolStripButtonNewAction.Click += new System.EventHandler(this.toolStripButtonNewAction_Click);
            // 
            // toolStripButtonNewSubAction
            // 
            this.toolStripButtonNewSubAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonNewSubAction.Name = "toolStripButtonNewSubAction";
            this.toolStripButtonNewSubAction.Size = new System.Drawing.Size(55, 22);
            this.toolStripButtonNewSubAction.Text = "New Sub";
            this.toolStripButtonNewSubAction.ToolTipText = "New sub-action (Ctrl+Shift+N)";
            this.toolStripButtonNewSubAction.Click += new System.EventHandler(this.toolStripButtonNewSubAction_Click);
            // 
            // toolStripButtonDeleteAction
            // 
            this.toolStripButtonDeleteAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonDeleteAction.Name = "toolStripButtonDeleteAction";
            this.toolStripButtonDeleteAction.Size = new System.Drawing.Size(44, 22);
            this.toolStripButtonDeleteAction.Text = "Delete";
            this.toolStripButtonDeleteAction.ToolTipText = "Delete the selected actions";
            this.toolStripButtonDeleteAction.Click += new System.EventHandler(this.toolStripButtonDeleteAction_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonLeft
            // 
            this.toolStripButtonLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonLeft.Name = "toolStripButtonLeft";
            this.toolStripButtonLeft.Size = new System.Drawing.Size(31, 22);
            this.toolStripButtonLeft.Text = "Left";
            this.toolStripButtonLeft.ToolTipText = "Move left (Ctrl+Left)";
            this.toolStripButtonLeft.Click += new System.EventHandler(this.toolStripButtonLeft_Click);
            // 
            // toolStripButtonRight
            // 
            this.toolStripButtonRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonRight.Name = "toolStripButtonRight";
            this.toolStripButtonRight.Size = new System.Drawing.Size(39, 22);
            this.toolStripButtonRight.Text = "Right";
            this.toolStripButtonRight.ToolTipText = "Move right (Ctrl+Right)";
            this.toolStripButtonRight.Click += new System.EventHandler(this.toolStripButtonRight_Click);
            // 
            // toolStripButtonUp
            // 
            this.toolStripButtonUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonUp.Name = "toolStripButtonUp";
            this.toolStripButtonUp.Size = new System.Drawing.Size(26, 22);
            this.toolStripButtonUp.Text = "Up";
            this.toolStripButtonUp.ToolTipText = "Move up (Ctrl+Up)";
            this.toolStripButtonUp.Click += new System.EventHandler(this.toolStripButtonUp_Click);
            // 
            // toolStripButtonDown
            // 
            this.toolStripButtonDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonDown.Name = "toolStripButtonDown";
            this.toolStripButtonDown.Size = new System.Drawing.Size(42, 22);
            this.toolStripButtonDown.Text = "Down";
            this.toolStripButtonDown.ToolTipText = "Move down (Ctrl+Down)";
            this.toolStripButtonDown.Click += new System.EventHandler(this.toolStripButtonDown_Click);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 25);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.tabControlMain);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.tabControlMinor);
            this.splitContainerMain.Size = new System.Drawing.Size(900, 575);
            this.splitContainerMain.SplitterDistance = 421;
            this.splitContainerMain.TabIndex = 0;
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageOutLine);
            this.tabControlMain.Controls.Add(this.tabPageNextActions);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(900, 421);
            this.tabControlMain.TabIndex = 0;
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            // 
            // tabPageOutLine
            // 
            this.tabPageOutLine.Controls.Add(this.treeViewOutline);
            this.tabPageOutLine.Location = new System.Drawing.Point(4, 22);
            this.tabPageOutLine.Name = "tabPageOutLine";
            this.tabPageOutLine.Size = new System.Drawing.Size(892, 395);
            this.tabPageOutLine.TabIndex = 0;
            this.tabPageOutLine.Text = "Outline";
            this.tabPageOutLine.UseVisualStyleBackColor = true;
            // 
            // treeViewOutline
            // 
            this.treeViewOutline.AllowDrop = true;
            this.treeViewOutline.BackColor = System.Drawing.Color.White;
            this.treeViewOutline.Columns.Add(this._columnAction);
            this.treeViewOutline.Columns.Add(this._columnPriority);
            this.treeViewOutline.Columns.Add(this._columnTagUser);
            this.treeViewOutline.Columns.Add(this._columnDuration);
            this.treeViewOutline.Columns.Add(this._columnLastModified);
            this.treeViewOutline.Columns.Add(this._columnBeginDate);
            this.treeViewOutline.Columns.Add(this._columnDueDate);
            this.treeViewOutline.DefaultToolTipProvider = new NodeToolTip();
            this.treeViewOutline.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewOutline.Location = new System.Drawing.Point(0, 0);
            this.treeViewOutline.Model = this._model;
            this.treeViewOutline.Name = "treeViewOutline";
            this.treeViewOutline.NodeControls.Add(this._nodeIcon);
            this.treeViewOutline.NodeControls.Add(this._nodeTextBox);
            this.treeViewOutline.NodeControls.Add(this._nodePriorityText);
            this.treeViewOutline.NodeControls.Add(this._tagTextBox);
            this.treeViewOutline.NodeControls.Add(this._userTextBox);
            this.treeViewOutline.NodeControls.Add(this._duration);
            this.treeViewOutline.NodeControls.Add(this._lastModified);
            this.treeViewOutline.NodeControls.Add(this._beginDate);
            this.treeViewOutline.NodeControls.Add(this._dueDate);
            this.treeViewOutline.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.Multi;
            this.treeViewOutline.Size = new System.Drawing.Size(892, 395);
            this.treeViewOutline.TabIndex = 0;
            this.treeViewOutline.UseColumns = true;
            this.treeViewOutline.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.viewTree_ItemDrag);
            this.treeViewOutline.DragEnter += new System.Windows.Forms.DragEventHandler(this.viewTree_DragEnter);
            this.treeViewOutline.DragDrop += new System.Windows.Forms.DragEventHandler(this.viewTree_DragDrop);
            this.treeViewOutline.MouseClick += new System.Windows.Forms.MouseEventHandler(this.viewTree_MouseClick);
            this.treeViewOutline.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyUp);
            this.treeViewOutline.SelectionChanged += new System.EventHandler(this.treeView_SelectionChanged);
            // 
            // tabPageNextActions
            // 
            this.tabPageNextActions.Controls.Add(this.treeViewNextActions);
            this.tabPageNextActions.Location = new System.Drawing.Point(4, 22);
            this.tabPageNextActions.Name = "tabPageNextActions";
            this.tabPageNextActions.Size = new System.Drawing.Size(892, 395);
            this.tabPageNextActions.TabIndex = 1;
            this.tabPageNextActions.Text = "Next Actions";
            this.tabPageNextActions.UseVisualStyleBackColor = true;
            // 
            // treeViewNextActions
            // 
            this.treeViewNextActions.BackColor = System.Drawing.Color.White;
            this.treeViewNextActions.Columns.Add(this._columnAction);
            this.treeViewNextActions.Columns.Add(this._columnPriority);
            this.treeViewNextActions.Columns.Add(this._columnTagUser);
            this.treeViewNextActions.Columns.Add(this._columnDuration);
            this.treeViewNextActions.Columns.Add(this._columnLastModified);
            this.treeViewNextActions.Columns.Add(this._columnBeginDate);
            this.treeViewNextActions.Columns.Add(this._columnDueDate);
            this.treeViewNextActions.DefaultToolTipProvider = new NodeToolTip();
            this.treeViewNextActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewNextActions.Location = new System.Drawing.Point(0, 0);
            this.treeViewNextActions.Model = this._modelNextActions;
            this.treeViewNextActions.Name = "treeViewNextActions";
            this.treeViewNextActions.NodeControls.Add(this._nodeIcon);
            this.treeViewNextActions.NodeControls.Add(this._nodeTextBox);
            this.treeViewNextActions.NodeControls.Add(this._nodePriorityText);
            this.treeViewNextActions.NodeControls.Add(this._tagTextBox);
            this.treeViewNextActions.NodeControls.Add(this._userTextBox);
            this.treeViewNextActions.NodeControls.Add(this._duration);
            this.treeViewNextActions.NodeControls.Add(this._lastModified);
            this.treeViewNextActions.NodeControls.Add(this._beginDate);
            this.treeViewNextActions.NodeControls.Add(this._dueDate);
            this.treeViewNextActions.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.Multi;
            this.treeViewNextActions.Size = new System.Drawing.Size(892, 395);
            this.treeViewNextActions.TabIndex = 0;
            this.treeViewNextActions.UseColumns = true;
            this.treeViewNextActions.MouseClick += new System.Windows.Forms.MouseEventHandler(this.viewTree_MouseClick);
            this.treeViewNextActions.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyUp);
            this.treeViewNextActions.SelectionChanged += new System.EventHandler(this.treeView_SelectionChanged);
            // 
            // _columnAction
            // 
            this._columnAction.Header = "Action";
            this._columnAction.Width = 380;
            // 
            // _columnPriority
            // 
            this._columnPriority.Header = "Priority";
            this._columnPriority.Width = 60;
            // 
            // _columnTagUser
            // 
            this._columnTagUser.Header = "Tags / Users";
            this._columnTagUser.Width = 140;
            // 
            // _columnDuration
            // 
            this._columnDuration.Header = "Duration";
            this._columnDuration.Width = 60;
            // 
            // _columnLastModified
            // 
            this._columnLastModified.Header = "Modified";
            this._columnLastModified.Width = 80;
            // 
            // _columnBeginDate
            // 
            this._columnBeginDate.Header = "Begin";
            this._columnBeginDate.Width = 80;
            // 
            // _columnDueDate
            // 
            this._columnDueDate.Header = "Due";
            this._columnDueDate.Width = 80;
            // 
            // _nodeIcon
            // 
            this._nodeIcon.DataPropertyName = "Image";
            this._nodeIcon.ParentColumn = this._columnAction;
            this._nodeIcon.MouseClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this._nodeIcon_OnMouseClick);
            // 
            // _nodeTextBox
            // 
            this._nodeTextBox.DataPropertyName = "Text";
            this._nodeTextBox.EditEnabled = true;
            this._nodeTextBox.ParentColumn = this._columnAction;
            this._nodeTextBox.DrawText += new System.EventHandler<Aga.Controls.Tree.NodeControls.DrawEventArgs>(this._nodeTextBox_DrawText);
            this._nodeTextBox.LabelChanging += new System.EventHandler<Aga.Controls.Tree.NodeControls.LabelEventArgs>(this._nodeTextBox_LabelChanging);
            // 
            // _nodePriorityText
            // 
            this._nodePriorityText.DataPropertyName = "PriorityText";
            this._nodePriorityText.IsPriority = true;
            this._nodePriorityText.ParentColumn = this._columnPriority;
            this._nodePriorityText.DrawText += new System.EventHandler<Aga.Controls.Tree.NodeControls.DrawEventArgs>(this._nodeTextBox_DrawText);
            this._nodePriorityText.MouseClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this._nodePriorityText_OnMouseClick);
            // 
            // _tagTextBox
            // 
            this._tagTextBox.DataPropertyName = "TagsDisplay";
            this._tagTextBox.IsTags = true;
            this._tagTextBox.ParentColumn = this._columnTagUser;
            this._tagTextBox.DrawText += new System.EventHandler<Aga.Controls.Tree.NodeControls.DrawEventArgs>(this._nodeTextBox_DrawText);
            this._tagTextBox.MouseDoubleClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this._tagTextBox_OnMouseDoubleClick);
            // 
            // _userTextBox
            // 
            this._userTextBox.DataPropertyName = "UsersDisplay";
            this._userTextBox.IsUsers = true;
            this._userTextBox.ParentColumn = this._columnTagUser;
            this._userTextBox.DrawText += new System.EventHandler<Aga.Controls.Tree.NodeControls.DrawEventArgs>(this._nodeTextBox_DrawText);
            // 
            // _duration
            // 
            this._duration.DataPropertyName = "Duration";
            this._duration.EditEnabled = true;
            this._duration.ParentColumn = this._columnDuration;
            this._duration.DrawText += new System.EventHandler<Aga.Controls.Tree.NodeControls.DrawEventArgs>(this._nodeTextBox_DrawText);
            this._duration.LabelChanging += new System.EventHandler<Aga.Controls.Tree.NodeControls.LabelEventArgs>(this._nodeTextBox_LabelChanging);
            // 
            // _lastModified
            // 
            this._lastModified.DataPropertyName = "LastModified";
            this._lastModified.IsDate = true;
            this._lastModified.ParentColumn = this._columnLastModified;
            this._lastModified.DrawText += new System.EventHandler<Aga.Controls.Tree.NodeControls.DrawEventArgs>(this._nodeTextBox_DrawText);
            // 
            // _beginDate
            // 
            this._beginDate.DataPropertyName = "BeginDate";
            this._beginDate.IsDate = true;
            this._beginDate.ParentColumn = this._columnBeginDate;
            this._beginDate.DrawText += new System.EventHandler<Aga.Controls.Tree.NodeControls.DrawEventArgs>(this._nodeTextBox_DrawText);
            this._beginDate.MouseClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this._beginDate_OnMouseClick);
            // 
            // _dueDate
            // 
            this._dueDate.DataPropertyName = "DueDate";
            this._dueDate.IsDate = true;
            this._dueDate.IsDueDate = true;
            this._dueDate.ParentColumn = this._columnDueDate;
            this._dueDate.DrawText += new System.EventHandler<Aga.Controls.Tree.NodeControls.DrawEventArgs>(this._nodeTextBox_DrawText);
            this._dueDate.MouseClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this._dueDate_OnMouseClick);
            // 
            // tabControlMinor
            // 
            this.tabControlMinor.Controls.Add(this.tabPageDetail);
            this.tabControlMinor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMinor.Location = new System.Drawing.Point(0, 0);
            this.tabControlMinor.Name = "tabControlMinor";
            this.tabControlMinor.SelectedIndex = 0;
            this.tabControlMinor.Size = new System.Drawing.Size(900, 150);
            this.tabControlMinor.TabIndex = 0;
            this.tabControlMinor.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tabControlMinor_MouseDoubleClick);
            // 
            // tabPageDetail
            // 
            this.tabPageDetail.Controls.Add(this.groupBox1);
            this.tabPageDetail.Controls.Add(this.groupBox2);
            this.tabPageDetail.Location = new System.Drawing.Point(4, 22);
            this.tabPageDetail.Name = "tabPageDetail";
            this.tabPageDetail.Size = new System.Drawing.Size(892, 124);
            this.tabPageDetail.TabIndex = 0;
            this.tabPageDetail.Text = "Note / Log";
            this.tabPageDetail.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxNote);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(446, 124);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Note";
            // 
            // textBoxNote
            // 
            this.textBoxNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxNote.Location = new System.Drawing.Point(3, 16);
            this.textBoxNote.Multiline = true;
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxNote.Size = new System.Drawing.Size(440, 105);
            this.textBoxNote.TabIndex = 0;
            this.textBoxNote.TextChanged += new System.EventHandler(this.textBoxNote_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listViewLog);
            this.groupBox1.Controls.Add(this.textBoxLog);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBoxDuration);
            this.groupBox1.Controls.Add(this.buttonLog);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(446, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(446, 124);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Log";
            // 
            // listViewLog
            // 
            this.listViewLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listViewLog.FullRowSelect = true;
            this.listViewLog.Location = new System.Drawing.Point(6, 16);
            this.listViewLog.Name = "listViewLog";
            this.listViewLog.Size = new System.Drawing.Size(434, 72);
            this.listViewLog.TabIndex = 0;
            this.listViewLog.UseCompatibleStateImageBehavior = false;
            this.listViewLog.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "What was done";
            this.columnHeader1.Width = 220;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "How long";
            this.columnHeader2.Width = 70;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "When";
            this.columnHeader3.Width = 120;
            // 
            // textBoxLog
            // 
            this.textBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLog.Location = new System.Drawing.Point(6, 96);
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.Size = new System.Drawing.Size(218, 20);
            this.textBoxLog.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(230, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Duration:";
            // 
            // textBoxDuration
            // 
            this.textBoxDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDuration.Location = new System.Drawing.Point(286, 96);
            this.textBoxDuration.Name = "textBoxDuration";
            this.textBoxDuration.Size = new System.Drawing.Size(70, 20);
            this.textBoxDuration.TabIndex = 3;
            // 
            // buttonLog
            // 
            this.buttonLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLog.Location = new System.Drawing.Point(365, 94);
            this.buttonLog.Name = "buttonLog";
            this.buttonLog.Size = new System.Drawing.Size(75, 23);
            this.buttonLog.TabIndex = 4;
            this.buttonLog.Text = "Log";
            this.buttonLog.UseVisualStyleBackColor = true;
            this.buttonLog.Click += new System.EventHandler(this.buttonLog_Click);
            // 
            // rightClickMenu
            // 
            this.rightClickMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newNoteToolStripMenuItem,
            this.newSubnoteToolStripMenuItem,
            this.editToolStripMenuItem,
            this.deleteActionToolStripMenuItem,
            this.toolStripSeparator1,
            this.editTagsToolStripMenuItem,
            this.usersToolStripMenuItem});
            this.rightClickMenu.Name = "rightClickMenu";
            this.rightClickMenu.Size = new System.Drawing.Size(161, 142);
            // 
            // newNoteToolStripMenuItem
            // 
            this.newNoteToolStripMenuItem.Name = "newNoteToolStripMenuItem";
            this.newNoteToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.newNoteToolStripMenuItem.Text = "New Action";
            this.newNoteToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonNewAction_Click);
            // 
            // newSubnoteToolStripMenuItem
            // 
            this.newSubnoteToolStripMenuItem.Name = "newSubnoteToolStripMenuItem";
            this.newSubnoteToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.newSubnoteToolStripMenuItem.Text = "New Sub-Action";
            this.newSubnoteToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonNewSubAction_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // deleteActionToolStripMenuItem
            // 
            this.deleteActionToolStripMenuItem.Name = "deleteActionToolStripMenuItem";
            this.deleteActionToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.deleteActionToolStripMenuItem.Text = "Delete";
            this.deleteActionToolStripMenuItem.Click += new System.EventHandler(this.deleteActionToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // editTagsToolStripMenuItem
            // 
            this.editTagsToolStripMenuItem.Name = "editTagsToolStripMenuItem";
            this.editTagsToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.editTagsToolStripMenuItem.Text = "Tags";
            this.editTagsToolStripMenuItem.DropDown.Opening += new System.ComponentModel.CancelEventHandler(this.TagsDropDown_Opening);
            this.editTagsToolStripMenuItem.DropDown.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.TagsDropDown_Closing);
            this.editTagsToolStripMenuItem.DropDown.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TextBoxDropDown_PreviewKeyDown);
            // 
            // usersToolStripMenuItem
            // 
            this.usersToolStripMenuItem.Name = "usersToolStripMenuItem";
            this.usersToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.usersToolStripMenuItem.Text = "Users";
            this.usersToolStripMenuItem.DropDown.Opening += new System.ComponentModel.CancelEventHandler(this.UsersDropDown_Opening);
            this.usersToolStripMenuItem.DropDown.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.UsersDropDown_Closing);
            this.usersToolStripMenuItem.DropDown.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TextBoxDropDown_PreviewKeyDown);
            // 
            // iconMenu
            // 
            this.iconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nextActionToolStripMenuItem,
            this.actionToolStripMenuItem,
            this.onHoldToolStripMenuItem,
            this.doneToolStripMenuItem,
            this.somedToolStripMenuItem});
            this.iconMenu.Name = "iconMenu";
            this.iconMenu.Size = new System.Drawing.Size(161, 114);
            // 
            // nextActionToolStripMenuItem
            // 
            this.nextActionToolStripMenuItem.Name = "nextActionToolStripMenuItem";
            this.nextActionToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.nextActionToolStripMenuItem.Text = "Next Action";
            this.nextActionToolStripMenuItem.Click += new System.EventHandler(this.nextActionToolStripMenuItem_Click);
            // 
            // actionToolStripMenuItem
            // 
            this.actionToolStripMenuItem.Name = "actionToolStripMenuItem";
            this.actionToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.actionToolStripMenuItem.Text = "Action";
            this.actionToolStripMenuItem.Click += new System.EventHandler(this.actionToolStripMenuItem_Click);
            // 
            // onHoldToolStripMenuItem
            // 
            this.onHoldToolStripMenuItem.Name = "onHoldToolStripMenuItem";
            this.onHoldToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.onHoldToolStripMenuItem.Text = "On Hold";
            this.onHoldToolStripMenuItem.Click += new System.EventHandler(this.onHoldToolStripMenuItem_Click);
            // 
            // doneToolStripMenuItem
            // 
            this.doneToolStripMenuItem.Name = "doneToolStripMenuItem";
            this.doneToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.doneToolStripMenuItem.Text = "Done";
            this.doneToolStripMenuItem.Click += new System.EventHandler(this.doneToolStripMenuItem_Click);
            // 
            // somedToolStripMenuItem
            // 
            this.somedToolStripMenuItem.Name = "somedToolStripMenuItem";
            this.somedToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.somedToolStripMenuItem.Text = "Someday/Maybe";
            this.somedToolStripMenuItem.Click += new System.EventHandler(this.somedToolStripMenuItem_Click);
            // 
            // priorityMenu
            // 
            this.priorityMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemHighest,
            this.toolStripMenuItemHigh,
            this.toolStripMenuItemMedium,
            this.toolStripMenuItemLow,
            this.toolStripMenuItemLowest});
            this.priorityMenu.Name = "priorityMenu";
            this.priorityMenu.Size = new System.Drawing.Size(121, 114);
            // 
            // toolStripMenuItemHighest
            // 
            this.toolStripMenuItemHighest.Name = "toolStripMenuItemHighest";
            this.toolStripMenuItemHighest.Size = new System.Drawing.Size(120, 22);
            this.toolStripMenuItemHighest.Text = "Highest";
            this.toolStripMenuItemHighest.Click += new System.EventHandler(this.toolStripMenuItemHighest_Click);
            // 
            // toolStripMenuItemHigh
            // 
            this.toolStripMenuItemHigh.Name = "toolStripMenuItemHigh";
            this.toolStripMenuItemHigh.Size = new System.Drawing.Size(120, 22);
            this.toolStripMenuItemHigh.Text = "High";
            this.toolStripMenuItemHigh.Click += new System.EventHandler(this.toolStripMenuItemHigh_Click);
            // 
            // toolStripMenuItemMedium
            // 
            this.toolStripMenuItemMedium.Name = "toolStripMenuItemMedium";
            this.toolStripMenuItemMedium.Size = new System.Drawing.Size(120, 22);
            this.toolStripMenuItemMedium.Text = "Medium";
            this.toolStripMenuItemMedium.Click += new System.EventHandler(this.toolStripMenuItemMedium_Click);
            // 
            // toolStripMenuItemLow
            // 
            this.toolStripMenuItemLow.Name = "toolStripMenuItemLow";
            this.toolStripMenuItemLow.Size = new System.Drawing.Size(120, 22);
            this.toolStripMenuItemLow.Text = "Low";
            this.toolStripMenuItemLow.Click += new System.EventHandler(this.toolStripMenuItemLow_Click);
            // 
            // toolStripMenuItemLowest
            // 
            this.toolStripMenuItemLowest.Name = "toolStripMenuItemLowest";
            this.toolStripMenuItemLowest.Size = new System.Drawing.Size(120, 22);
            this.toolStripMenuItemLowest.Text = "Lowest";
            this.toolStripMenuItemLowest.Click += new System.EventHandler(this.toolStripMenuItemLowest_Click);
            // 
            // systemTrayRightClick
            // 
            this.systemTrayRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.systemTrayRightClickOpen,
            this.rapidEntryToolStripMenuItem,
            this.toolStripMenuItem1,
            this.systemTrayRightClickExit});
            this.systemTrayRightClick.Name = "systemTrayRightClick";
            this.systemTrayRightClick.Size = new System.Drawing.Size(141, 76);
            // 
            // systemTrayRightClickOpen
            // 
            this.systemTrayRightClickOpen.Name = "systemTrayRightClickOpen";
            this.systemTrayRightClickOpen.Size = new System.Drawing.Size(140, 22);
            this.systemTrayRightClickOpen.Text = "Open";
            this.systemTrayRightClickOpen.Click += new System.EventHandler(this.systemTrayRightClickOpen_Click);
            // 
            // rapidEntryToolStripMenuItem
            // 
            this.rapidEntryToolStripMenuItem.Name = "rapidEntryToolStripMenuItem";
            this.rapidEntryToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.rapidEntryToolStripMenuItem.Text = "Rapid Entry";
            this.rapidEntryToolStripMenuItem.Click += new System.EventHandler(this.rapidEntryToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(137, 6);
            // 
            // systemTrayRightClickExit
            // 
            this.systemTrayRightClickExit.Name = "systemTrayRightClickExit";
            this.systemTrayRightClickExit.Size = new System.Drawing.Size(140, 22);
            this.systemTrayRightClickExit.Text = "Exit";
            this.systemTrayRightClickExit.Click += new System.EventHandler(this.systemTrayRightClickExit_Click);
            // 
            // _systemTrayIcon
            // 
            this._systemTrayIcon.ContextMenuStrip = this.systemTrayRightClick;
            this._systemTrayIcon.Icon = Utility.Settings.TodoIcon;
            this._systemTrayIcon.Text = "GTDTodo";
            this._systemTrayIcon.Visible = true;
            this._systemTrayIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this._systemTrayIcon_MouseClick);
            // 
            // timerAutoSave
            // 
            this.timerAutoSave.Tick += new System.EventHandler(this.timerAutoSave_Tick);
            // 
            // errorProviderTime
            // 
            this.errorProviderTime.ContainerControl = this;
            // 
            // globalRapidEntryHotKey
            // 
            this.globalRapidEntryHotKey.Pressed += new System.EventHandler(this.rapidEntryHotKey_Pressed);
            // 
            // status images
            // 
            this.action = ((System.Drawing.Image)(resources.GetObject("action")));
            this.next = ((System.Drawing.Image)(resources.GetObject("next")));
            this.done = ((System.Drawing.Image)(resources.GetObject("done")));
            this.hold = ((System.Drawing.Image)(resources.GetObject("hold")));
            this.someday = ((System.Drawing.Image)(resources.GetObject("someday")));
            this.inbox = ((System.Drawing.Image)(resources.GetObject("inbox")));
            this._alertIconImg = ((System.Drawing.Image)(resources.GetObject("_alertIconImg")));
            // 
            // Todo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.toolBar);
            this.Icon = Utility.Settings.TodoIcon;
            this.KeyPreview = false;
            this.Menu = this.mainMenu1;
            this.Name = "Todo";
            this.Text = "GTDTodo";
            this.Load += new System.EventHandler(this.Todo_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Todo_FormClosing);
            this.Resize += new System.EventHandler(this.Todo_Resize);
            this.Disposed += new System.EventHandler(this.Todo_Disposed);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageOutLine.ResumeLayout(false);
            this.tabPageNextActions.ResumeLayout(false);
            this.tabControlMinor.ResumeLayout(false);
            this.tabPageDetail.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.rightClickMenu.ResumeLayout(false);
            this.iconMenu.ResumeLayout(false);
            this.priorityMenu.ResumeLayout(false);
            this.systemTrayRightClick.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
