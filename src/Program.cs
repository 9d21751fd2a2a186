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
			string CurrentProcessName = Process.GetCurrentProcess().ProcessName;
			Process[] processes = Process.GetProcessesByName( CurrentProcessName );
            
			// The current process is in this list, so a count above one means another copy is
			// running.
			return processes.Length > 1;					
		}
	}
    
}
