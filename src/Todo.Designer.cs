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
        private NodeDateTimePicker _beginPick;
        private NodeDateTimePicker _duePick;
        private System.Collections.ArrayList _tags;
        private bool _tagsCloseBool;
        private System.Collections.ArrayList _users;
        private bool _usersCloseBool;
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
        private bool _neverSaved;
        private System.Collections.ArrayList _copiedNodes;
        private System.IO.FileSystemWatcher fileChangeWatcher;
        private int file_changed_number;
        private bool IsLoaded;
        private bool bCloseNotMinimize;
        private System.Collections.Generic.List<Aga.Controls.Tree.Node> _nextactionsList;

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
