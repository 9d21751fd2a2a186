/*
 * The per-user settings store: one XML file under the user's application data folder. A setting
 * path such as "A/B/C" is a chain of nested elements under the root, and a value is kept as the
 * invariant string of its type's TypeConverter (string, bool, int, Color, Font...). Every put
 * writes the file at once; a missing or unreadable file gives the defaults.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;

namespace GTDTodo.Settings
{
	public class XmlSettings
	{
		private static XmlSettings _instance;

		private readonly string _fileName;
		private readonly XmlDocument _document = new XmlDocument();

		public static XmlSettings Instance
		{
			get
			{
				if ( _instance == null )
					_instance = new XmlSettings();
				return _instance;
			}
		}

		private XmlSettings()
		{
			_fileName = Path.Combine( Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "GTDTodo" ), "Settings.xml" );
			try
			{
				if ( File.Exists( _fileName ) )
					_document.Load( _fileName );
			}
			catch ( Exception )
			{
				// An unreadable file is treated as no file: every setting takes its default.
				_document.RemoveAll();
			}
			if ( _document.DocumentElement == null )
				_document.AppendChild( _document.CreateElement( "Settings" ) );
		}

		public T GetSetting<T>( string path, T defaultValue )
		{
			XmlElement element = FindElement( path, false );
			if ( element == null )
				return defaultValue;
			try
			{
				return (T) TypeDescriptor.GetConverter( typeof( T ) ).ConvertFromInvariantString( element.InnerText );
			}
			catch ( Exception )
			{
				return defaultValue;
			}
		}

		public void PutSetting<T>( string path, T value )
		{
			if ( value == null )
			{
				// Nothing stored reads back as the caller's default.
				XmlElement old = FindElement( path, false );
				if ( old != null )
					old.ParentNode.RemoveChild( old );
			}
			else
			{
				FindElement( path, true ).InnerText = TypeDescriptor.GetConverter( value.GetType() ).ConvertToInvariantString( value );
			}
			Write();
		}

		private XmlElement FindElement( string path, bool create )
		{
			XmlElement element = _document.DocumentElement;
			foreach ( string part in path.Split( '/' ) )
			{
				string name = XmlConvert.EncodeLocalName( part );
				XmlElement child = element[ name ];
				if ( child == null )
				{
					if ( !create )
						return null;
					child = _document.CreateElement( name );
					element.AppendChild( child );
				}
				element = child;
			}
			return element;
		}

		private void Write()
		{
			try
			{
				Directory.CreateDirectory( Path.GetDirectoryName( _fileName ) );
				_document.Save( _fileName );
			}
			catch ( IOException )
			{
				// The value stays in memory for this run; a settings file that cannot be written
				// must not stop the program.
			}
			catch ( UnauthorizedAccessException )
			{
			}
		}
	}
}
