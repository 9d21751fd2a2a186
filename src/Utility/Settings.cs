/*
 * The organiser's options, window place and last notes file, read from the per-user XmlSettings
 * store by Load() and written back by Save(), plus the fixed fonts, colours, brushes and row
 * heights the outline is drawn with (these are not stored).
 */
using System.ComponentModel;
using System.Drawing;
using GTDTodo.Settings;

namespace Utility
{
	/// <summary>
	/// Every stored field keeps its initialiser value until Load runs, and Load passes the same
	/// values as defaults, so a key missing from the store leaves a field exactly as a fresh start
	/// would: for example, no Window/Width key keeps Width at 0.
	/// </summary>
	public static class Settings
	{
		/// <summary>File name of the notes file made when there is none yet.</summary>
		public const string FILE_PATH_SETTING = "Todo.xml";

		/// <summary>
		/// These are const, so code compiled against them takes the numbers in at build time
		/// instead of reading them at run time.
		/// </summary>
		public const int Level0Height = 20;
		public const int DefaultHeight = 18;

		// Stored values, with their defaults.
		public static string NotesFile = "";
		/// <summary>
		/// Load takes Top, Left, Width and Height as stored, with no range check, unlike the hotkey
		/// and the autosave interval.
		/// </summary>
		public static int Top;
		public static int Left;
		/// <summary>0 means no size has been saved yet.</summary>
		public static int Width;
		/// <summary>
		/// Like Width, 0 here means no size has been saved yet.
		/// </summary>
		public static int Height;
		public static int Panel2Height = 150;
		public static string UpdateUrl = "http://localhost:8000/";
		/// <summary>One letter from A to Z, used with WIN+SHIFT.</summary>
		public static string RapidEntryHotKey = "N";
		/// <summary>Minutes between automatic saves.</summary>
		public static int AutosaveInterval = 5;
		public static bool ConfirmOnDelete = true;
		public static bool ShowAlertsOnStartup = true;
		public static bool CreateExtraAlerts;
		public static bool AlertTodaysActions;
		public static bool HideActionsUntilStartDate;
		public static bool MinimizeToSystemTray;
		/// <summary>Days after which done actions are deleted; -1 means never.</summary>
		public static int DeleteDoneActions = -1;

		// Fixed drawing values.
		public static readonly Font Level0Font = new Font( FontFamily.GenericSansSerif, 8.25f, FontStyle.Bold );
		/// <summary>
		/// Each font is made once, when the class is first used, and kept for the life of the
		/// program. All are 8.25 point GenericSansSerif: the Level0 ones are bold, and the Done
		/// ones add strikeout.
		/// </summary>
		public static readonly Font Level0FontDone = new Font( FontFamily.GenericSansSerif, 8.25f, FontStyle.Bold | FontStyle.Strikeout );
		public static readonly Font DefaultFont = new Font( FontFamily.GenericSansSerif, 8.25f );
		public static readonly Font DefaultFontDone = new Font( FontFamily.GenericSansSerif, 8.25f, FontStyle.Strikeout );
		/// <summary>
		/// These six fields hold the same Font objects as Level0Font and DefaultFont, not new ones.
		/// They depend on static initialisers running in text order: moved above Level0Font, this
		/// field would be read as null.
		/// </summary>
		public static readonly Font Level0TagTextFont = Level0Font;
		public static readonly Font DefaultTagTextFont = DefaultFont;
		public static readonly Font Level0UserTextFont = Level0Font;
		public static readonly Font DefaultUserTextFont = DefaultFont;
		public static readonly Font Level0PriorityTextFont = Level0Font;
		public static readonly Font DefaultPriorityTextFont = DefaultFont;

		public static readonly Color Level0Color = Color.Black;
		public static readonly Color Level0ColorDone = Color.Gray;
		public static readonly Color DefaultColor = Color.Black;
		public static readonly Color DefaultColorDone = Color.Gray;
		public static readonly Color Level0SelectedTextColor = SystemColors.HighlightText;
		public static readonly Color DefaultSelectedTextColor = SystemColors.HighlightText;
		public static readonly Color Level0TagColor = Color.DarkGreen;
		public static readonly Color DefaultTagColor = Color.DarkGreen;
		public static readonly Color Level0UserColor = Color.DarkBlue;
		public static readonly Color DefaultUserColor = Color.DarkBlue;
		/// <summary>
		/// FromArgb with three arguments gives a fully opaque colour from red, green and blue.
		/// </summary>
		public static readonly Color HighlightColor = Color.FromArgb( 255, 240, 190 );

		/// <summary>
		/// The brushes are made once and shared. HighlightBrush must stay below HighlightColor,
		/// because static fields are set in text order; above it, the brush would get Color.Empty.
		/// </summary>
		public static readonly Brush PastDueBrush = new SolidBrush( Color.FromArgb( 255, 200, 200 ) );
		public static readonly Brush TodayDueBrush = new SolidBrush( Color.FromArgb( 255, 255, 140 ) );
		public static readonly Brush HighlightBrush = new SolidBrush( HighlightColor );

		public static readonly Color DEFAULT_PRIORITY_COLOR_LOWEST = Color.Gray;
		public static readonly Color DEFAULT_PRIORITY_COLOR_LOW = Color.SteelBlue;
		public static readonly Color DEFAULT_PRIORITY_COLOR_MEDIUM = Color.Black;
		public static readonly Color DEFAULT_PRIORITY_COLOR_HIGH = Color.DarkOrange;
		public static readonly Color DEFAULT_PRIORITY_COLOR_HIGHEST = Color.Red;

		public static readonly Color TAG_BAR_UNCLICKED_TEXT_COLOR = Color.DarkGreen;
		public static readonly Color TAG_BAR_UNCLICKED_BACK_COLOR = Color.Honeydew;
		public static readonly Color TAG_BAR_UNCLICKED_TEXT_COLOR_USER = Color.DarkBlue;
		public static readonly Color TAG_BAR_UNCLICKED_BACK_COLOR_USER = Color.AliceBlue;

		private static Icon _todoIcon;

		/// <summary>The program's icon, from the main form's resources.</summary>
		public static Icon TodoIcon
		{
			get
			{
				// A null from GetObject is not cached, so each later get tries the resource again.
				// A resource that is not an Icon makes the cast throw.
				if ( _todoIcon == null )
					_todoIcon = (Icon) new ComponentResourceManager( typeof( global::Todo.Todo ) ).GetObject( "TodoIcon" );
				return _todoIcon;
			}
		}

		/// <summary>
		/// Every value comes from XmlSettings.Instance under a path key with a default. Save writes
		/// the same keys, so a new stored setting needs a line here and one in Save with the same
		/// path and default.
		/// </summary>
		public static void Load()
		{
			XmlSettings s = XmlSettings.Instance;
			NotesFile = s.GetSetting( "General/NotesFile", "" );
			UpdateUrl = s.GetSetting( "General/UpdateUrl", "http://localhost:8000/" );
			Top = s.GetSetting( "Window/Top", 0 );
			Left = s.GetSetting( "Window/Left", 0 );
			Width = s.GetSetting( "Window/Width", 0 );
			Height = s.GetSetting( "Window/Height", 0 );
			Panel2Height = s.GetSetting( "Window/Panel2Height", 150 );
			RapidEntryHotKey = s.GetSetting( "Options/RapidEntryHotKey", "N" );
			AutosaveInterval = s.GetSetting( "Options/AutosaveInterval", 5 );
			ConfirmOnDelete = s.GetSetting( "Options/ConfirmOnDelete", true );
			ShowAlertsOnStartup = s.GetSetting( "Options/ShowAlertsOnStartup", true );
			CreateExtraAlerts = s.GetSetting( "Options/CreateExtraAlerts", false );
			AlertTodaysActions = s.GetSetting( "Options/AlertTodaysActions", false );
			HideActionsUntilStartDate = s.GetSetting( "Options/HideActionsUntilStartDate", false );
			MinimizeToSystemTray = s.GetSetting( "Options/MinimizeToSystemTray", false );
			DeleteDoneActions = s.GetSetting( "Options/DeleteDoneActions", -1 );

			// The hotkey must be one capital letter and the timer interval positive.
			if ( RapidEntryHotKey == null || RapidEntryHotKey.Length != 1 || RapidEntryHotKey[0] < 'A' || RapidEntryHotKey[0] > 'Z' )
				RapidEntryHotKey = "N";
			// Just as the hotkey check above turns a stored "n", "NM" or "" into "N", a stored 0
			// or -2 here becomes 5, and 1 is kept. DeleteDoneActions, Panel2Height and the window
			// values get no such check.
			if ( AutosaveInterval < 1 )
				AutosaveInterval = 5;
		}

		/// <summary>
		/// This writes the fields as they are now, so values that Load replaced are saved in their
		/// replaced form: a stored "n" comes back as "N". Each key here matches the one Load reads.
		/// </summary>
		public static void Save()
		{
			XmlSettings s = XmlSettings.Instance;
			s.PutSetting( "General/NotesFile", NotesFile );
			s.PutSetting( "General/UpdateUrl", UpdateUrl );
			s.PutSetting( "Window/Top", Top );
			s.PutSetting( "Window/Left", Left );
			s.PutSetting( "Window/Width", Width );
			s.PutSetting( "Window/Height", Height );
			s.PutSetting( "Window/Panel2Height", Panel2Height );
			s.PutSetting( "Options/RapidEntryHotKey", RapidEntryHotKey );
			s.PutSetting( "Options/AutosaveInterval", AutosaveInterval );
			s.PutSetting( "Options/ConfirmOnDelete", ConfirmOnDelete );
			s.PutSetting( "Options/ShowAlertsOnStartup", ShowAlertsOnStartup );
			s.PutSetting( "Options/CreateExtraAlerts", CreateExtraAlerts );
			s.PutSetting( "Options/AlertTodaysActions", AlertTodaysActions );
			s.PutSetting( "Options/HideActionsUntilStartDate", HideActionsUntilStartDate );
			s.PutSetting( "Options/MinimizeToSystemTray", MinimizeToSystemTray );
			s.PutSetting( "Options/DeleteDoneActions", DeleteDoneActions );
		}
	}
}
