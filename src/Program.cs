/*
 * Starts the organiser only when no other process with the same name is running; otherwise it
 * shows a message and exits. Settings are loaded before the main form is created.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace Todo
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			if ( !AlreadyRunning() )
			{
				Utility.Settings.Load();

				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault( false );
				Application.Run( new Todo() );
			}
			else
			{
				MessageBox.Show( "This program is already running", "Already Running", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 );
			}
		}

		public static bool AlreadyRunning()
		{
			Process current = Process.GetCurrentProcess();
			string CurrentProcessName = current.ProcessName;
			foreach ( Process p in Process.GetProcesses() )
			{
				if ( p.Id != current.Id && RunsProgram( p, CurrentProcessName ) )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Another copy has the same name or, under Mono, which names it after the runtime, the
		/// program file in its command line. A process that has ended meanwhile is none.
		/// </summary>
		private static bool RunsProgram( Process p, string name )
		{
			try
			{
				if ( p.ProcessName == name )
				{
					return true;
				}
				foreach ( string arg in System.IO.File.ReadAllText( "/proc/" + p.Id + "/cmdline" ).Split( '\0' ) )
				{
					if ( arg.EndsWith( ".exe", StringComparison.OrdinalIgnoreCase ) && System.IO.Path.GetFileNameWithoutExtension( arg ) == name )
					{
						return true;
					}
				}
			}
			catch ( Exception )
			{
			}
			return false;
		}
	}
    
}
