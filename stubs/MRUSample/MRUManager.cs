/*
 * Stands in for the outside MRU sample code: a most-recently-used list of up to eight files,
 * kept under a registry key of the current user (file-backed under Mono) and shown as the items
 * of a menu item, newest first. Clicking one hands its path to the owner.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MRUSample
{
	public interface IMRUClient
	{
		void OpenMRUFile( string fileName );
	}

	public class MRUManager
	{
		private const int MaxFiles = 8;
		private const string ValuePrefix = "File";

		private IMRUClient _owner;
		private MenuItem _mruItem;
		private string _registryPath;
		private readonly List<string> _files = new List<string>();

		public MRUManager()
		{
		}

		public void Initialize( IMRUClient owner, MenuItem mruItem, string registryPath )
		{
			_owner = owner;
			_mruItem = mruItem;
			_registryPath = registryPath + "\\MRU";
			_files.Clear();
			try
			{
				using ( RegistryKey key = Registry.CurrentUser.OpenSubKey( _registryPath ) )
				{
					for ( int i = 1; key != null && i <= MaxFiles; i++ )
					{
						string file = key.GetValue( ValuePrefix + i ) as string;
						if ( !string.IsNullOrEmpty( file ) && !_files.Contains( file ) )
							_files.Add( file );
					}
				}
			}
			catch ( Exception )
			{
				// An unreadable list starts empty.
			}
			FillMenu();
		}

		/// <summary>Puts the file at the top of the list.</summary>
		public void Add( string file )
		{
			if ( string.IsNullOrEmpty( file ) )
				return;
			_files.Remove( file );
			_files.Insert( 0, file );
			if ( _files.Count > MaxFiles )
				_files.RemoveRange( MaxFiles, _files.Count - MaxFiles );
			Changed();
		}

		public void Remove( string file )
		{
			if ( _files.Remove( file ) )
				Changed();
		}

		private void Changed()
		{
			FillMenu();
			if ( _registryPath == null )
				return;
			try
			{
				using ( RegistryKey key = Registry.CurrentUser.CreateSubKey( _registryPath ) )
				{
					for ( int i = 1; i <= MaxFiles; i++ )
					{
						if ( i <= _files.Count )
							key.SetValue( ValuePrefix + i, _files[i - 1] );
						else
							key.DeleteValue( ValuePrefix + i, false );
					}
				}
			}
			catch ( Exception )
			{
				// The list still works for this run when it cannot be stored.
			}
		}

		private void FillMenu()
		{
			if ( _mruItem == null )
				return;
			_mruItem.MenuItems.Clear();
			for ( int i = 0; i < _files.Count; i++ )
			{
				string file = _files[i];
				MenuItem item = new MenuItem( "&" + ( i + 1 ) + " " + file );
				item.Click += delegate { _owner.OpenMRUFile( file ); };
				_mruItem.MenuItems.Add( item );
			}
			_mruItem.Enabled = _files.Count > 0;
		}
	}
}
