/*
 * Stands in for the outside system-wide hotkey component. A global hotkey is a service of the
 * operating system; this stand-in registers nothing with the system. It only keeps the chosen key
 * and offers the Pressed event, which OnPressed() raises.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CodeProject.SystemHotkey
{
	public class SystemHotkey : Component
	{
		public SystemHotkey( IContainer container )
		{
			if ( container != null )
				container.Add( this );
		}

		/// <summary>The letter used with WIN+SHIFT.</summary>
		public Keys Key { get; set; }

		public event EventHandler Pressed;

		public void OnPressed()
		{
			if ( Pressed != null )
				Pressed( this, EventArgs.Empty );
		}
	}
}
