/*
 * Exposes per-user display and general settings as typed properties over the shared XmlSettings
 * store, reached through one lazily built instance. Every getter reads its key path from
 * XmlSettings on each call and passes a coded default, and every setter writes straight back.
 * Nothing is cached here, so a value written through a setter is what the next get asks the store
 * for. The key string is the only link between a getter and its setter, so both must keep the same
 * path.
 */
using System.Drawing;
using GTDTodo.Settings;

namespace GTDTodo
{
	/// <summary>
	/// Stores per user settings for this application.
	/// </summary>
	class ApplicationSettings
	{
		/// <summary>
		/// Singleton pattern usage.
		/// </summary>
		public static ApplicationSettings Instance
		{
			get
			{
				// Nested's static field is built the first time Instance is read, not when the
				// outer class loads.
				return Nested.instance;
			}
		}

		/// <summary>
		///  Disable initialisation for the Singleton pattern.
		/// </summary>
		private ApplicationSettings() { } 
		
		/// <summary>
		/// The file name of the current database.
		/// </summary>
		public string CurrentDatabaseName
		{
			get
			{
				// This holds the file name alone; CurrentDatabaseLocation holds the directory
				// separately.
				return XmlSettings.Instance.GetSetting<string>( "Application/CurrentDatabaseName", "ChunkyGtd.cdb" );
			}

			set
			{
				// This writes through at once; when the store saves to disk is up to XmlSettings.
				XmlSettings.Instance.PutSetting( "Application/CurrentDatabaseName", value );
			}
		}

		/// <summary>
		/// The directory location of the current database.
		/// </summary>
		public string CurrentDatabaseLocation
		{
			get
			{
				return XmlSettings.Instance.GetSetting<string>( "Application/CurrentDatabaseLocation", "\\data\\" );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "Application/CurrentDatabaseLocation", value );
			}
		}

		/// <summary>
		/// Turns the alternate row colouring effect on or off.
		/// </summary>
		public bool ActionList_EnableAlternateRowColouring
		{
			get
			{
				// This only switches the effect on or off; the colour comes from
				// ActionList_AlternateRowColouring.
				return XmlSettings.Instance.GetSetting<bool>( "Visual/ActionsList/EnableAltRowColouring", true );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "Visual/ActionsList/EnableAltRowColouring", value );
			}
		}

		/// <summary>
		/// Holds the alternative row colours in case
		/// they are used.
		/// </summary>
		public Color ActionList_AlternateRowColouring
		{
			get
			{
				// The colour is returned whatever the switch above says; using it or not is left
				// to the caller.
				return XmlSettings.Instance.GetSetting<Color>( "Visual/ActionsList/AltRowColouring", Color.WhiteSmoke );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "Visual/ActionsList/AltRowColouring", value );
			}
		}

		#region ProjectsTree
		/// <summary>
		/// Indicates whether project nodes, that have been
		/// completed, should be shown.
		/// If true, completed nodes are shown, otherwise they are hidden.
		/// </summary>
		public bool ProjectsTree_ShowCompletedProjects
		{
			get
			{
				// The three ShowCompleted flags are read independently and all default to true, so
				// completed projects are shown until a user turns one off.
				return XmlSettings.Instance.GetSetting<bool>( "Visual/ProjectsTree/ShowCompletedProjects", true );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "Visual/ProjectsTree/ShowCompletedProjects", value );
			}
		}

		/// <summary>
		/// Indicates whether project nodes, that have been
		/// completed and are in the root hierarchy, should be shown.
		/// If true, completed nodes are shown, otherwise they are hidden.
		/// </summary>
		public bool ProjectsTree_ShowCompletedRootProjects
		{
			get
			{
				return XmlSettings.Instance.GetSetting<bool>( "Visual/ProjectsTree/ShowCompletedRootProjects", true );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "Visual/ProjectsTree/ShowCompletedRootProjects", value );
			}
		}

		/// <summary>
		/// Indicates whether project nodes, that have been
		/// completed and are in the sub hierarchy, should be shown.
		/// If true, completed nodes are shown, otherwise they are hidden.
		/// </summary>
		public bool ProjectsTree_ShowCompletedSubProjects
		{
			get
			{
				return XmlSettings.Instance.GetSetting<bool>( "Visual/ProjectsTree/ShowCompletedSubProjects", true );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "Visual/ProjectsTree/ShowCompletedSubProjects", value );
			}
		}
		#endregion

		#region Projects

		/// <summary>
		/// Contains the fore colour of a project that has no actions.
		/// </summary>
		public Color Visual_ProjectHasNoActionsForeColor
		{
			get
			{
				// Project colours come in fore and back pairs per case; these pairs differ from
				// the default project pair below only in their keys and defaults.
				return XmlSettings.Instance.GetSetting<Color>( "Visual/Projects/ProjectHasNoActions/ForeColor", Color.Violet );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "Visual/Projects/ProjectHasNoActions/ForeColor", value );
			}
		}

		/// <summary>
		/// Contains the back colour of a project that has no actions.
		/// </summary>
		public Color Visual_ProjectHasNoActionsBackColor
		{
			get
			{
				return XmlSettings.Instance.GetSetting<Color>( "Visual/Projects/ProjectHasNoActions/BackColor", Color.White );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "Visual/Projects/ProjectHasNoActions/BackColor", value );
			}
		}

		/// <summary>
		/// Contains the fore colour of a project that is completed.
		/// </summary>
		public Color Visual_ProjectIsCompletedForeColor
		{
			get
			{
				return XmlSettings.Instance.GetSetting<Color>( "Visual/Projects/ProjectIsCompleted/ForeColor", Color.Gray );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "Visual/Projects/ProjectIsCompleted/ForeColor", value );
			}
		}

		/// <summary>
		/// Contains the back colour of a project that is completed.
		/// </summary>
		public Color Visual_ProjectIsCompletedBackColor
		{
			get
			{
				return XmlSettings.Instance.GetSetting<Color>( "Visual/Projects/ProjectIsCompleted/BackColor", Color.White );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "Visual/Projects/ProjectIsCompleted/BackColor", value );
			}
		}

		#endregion

		#region Action
		/// <summary>
		/// Contains the font used in the Actions list.
		/// </summary>
		public Font Visual_ActionsDefaultFont
		{
			get
			{
				// With no stored font, an 8.25 point generic sans-serif Font.
				return XmlSettings.Instance.GetSetting<Font>( "Visual/Actions/DefaultAction/FontStyle", null ) ?? new Font( FontFamily.GenericSansSerif, 8.25f );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "Visual/Actions/DefaultAction/FontStyle", value );
			}
		}

		/// <summary>
		/// Contains the fore colour used in the Actions list.
		/// </summary>
		public Color Visual_ActionsDefaultForeColor
		{
			get
			{
				return XmlSettings.Instance.GetSetting<Color>( "Visual/Actions/DefaultAction/ForeColor", Color.Black );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "Visual/Actions/DefaultAction/ForeColor", value );
			}
		}

		/// <summary>
		/// Contains the back colour used in the Actions list.
		/// </summary>
		public Color Visual_ActionsDefaultBackColor
		{
			get
			{
				return XmlSettings.Instance.GetSetting<Color>( "Visual/Actions/DefaultAction/BackColor", Color.White );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "Visual/Actions/DefaultAction/BackColor", value );
			}
		}
		#endregion

		#region Projects

		/// <summary>
		/// Contains the font used for projects.
		/// </summary>
		public Font Visual_ProjectsDefaultFont
		{
			get
			{
				// This follows the same pattern as the action font but under its own key, so
				// projects and actions can carry different fonts.
				return XmlSettings.Instance.GetSetting<Font>( "Visual/Projects/Default/FontStyle", new Font( FontFamily.GenericSansSerif, 8.25f ) );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "Visual/Projects/Default/FontStyle", value );
			}
		}

		/// <summary>
		/// Contains the fore colour used for projects.
		/// </summary>
		public Color Visual_ProjectsDefaultForeColor
		{
			get
			{
				return XmlSettings.Instance.GetSetting<Color>( "Visual/Projects/Default/ForeColor", Color.Black );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "Visual/Projects/Default/ForeColor", value );
			}
		}

		/// <summary>
		/// Contains the back colour used for projects.
		/// </summary>
		public Color Visual_ProjectsDefaultBackColor
		{
			get
			{
				// Projects default to a tinted background while actions default to white, which
				// keeps the two lists apart until a user changes them.
				return XmlSettings.Instance.GetSetting<Color>( "Visual/Projects/Default/BackColor", Color.LemonChiffon );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "Visual/Projects/Default/BackColor", value );
			}
		}
		#endregion

		/// <summary>
		/// Contains the URL for the web based notes.
		/// </summary>
		public string General_WebBasedNotesUrl
		{
			get
			{
				// The stored address is returned as a plain string; nothing here checks its form.
				return XmlSettings.Instance.GetSetting<string>( "General/WebBasedNotesUrl", "http://localhost:8080/" );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "General/WebBasedNotesUrl", value );
			}
		}

		/// <summary>
		/// Whether application should show the Action tab or the Project tab
		/// when starting up.
		/// </summary>
		public bool General_DefaultToActionView
		{
			get
			{
				// True makes the Action tab the startup view; false makes it the Project tab.
				return XmlSettings.Instance.GetSetting<bool>( "General/DefaultToActionView", true );
			}

			set
			{
				XmlSettings.Instance.PutSetting( "General/DefaultToActionView", value );
			}
		}
		
        /// <summary>
		/// Implements nested initialisation for the singleton pattern.
		/// </summary>
		private class Nested
		{
            /// <summary>
			/// The instance of the class.
			/// </summary>
			internal static readonly ApplicationSettings instance;
            
            /// <summary>
			/// Is called when the class is initialised.
			/// </summary>
			static Nested()
			{
				// An explicit static constructor stops the runtime from building the instance
				// before Nested is first touched, which is what makes the singleton lazy.
				instance = new ApplicationSettings();
			}
		}
	}
}
