/*
 * The tray icon for due-date alerts. It is shown only while there are alerts; clicking it opens a
 * small window listing them, where each alert can be dismissed and, when it belongs to an action,
 * that action can be shown in the outline. Custom alerts (such as a new-version notice) have no
 * action to show.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Todo
{
	public class AlertIcon
	{
		private const int WindowWidth = 340;
		private const int WindowHeight = 300;

		private readonly Todo _todo;
		private readonly NotifyIcon _notifyIcon = new NotifyIcon();
		private readonly List<Alert> _alerts = new List<Alert>();
		private readonly List<Alert> _customAlerts = new List<Alert>();
		private Form _window;
		private FlowLayoutPanel _list;

		public AlertIcon( Todo todo, Image image )
		{
			_todo = todo;
			_notifyIcon.Icon = Icon.FromHandle( new Bitmap( image, 16, 16 ).GetHicon() );
			_notifyIcon.Click += new EventHandler( _notifyIcon_Click );
			// Take the icon out of the tray when the main window goes away.
			_todo.Disposed += delegate
			{
				if ( _window != null )
					_window.Dispose();
				_notifyIcon.Dispose();
			};
		}

		public List<Alert> Alerts
		{
			get { return _alerts; }
		}

		public void AddAlert( Alert alert )
		{
			_alerts.Add( alert );
			Changed();
		}

		public void AddCustomAlert( string text, string parentText, string due )
		{
			Alert alert = new Alert( text, parentText, due );
			_customAlerts.Add( alert );
			AddAlert( alert );
		}

		private void Dismiss( Alert alert )
		{
			_alerts.Remove( alert );
			_customAlerts.Remove( alert );
			Changed();
		}

		private void ViewAction( Alert alert )
		{
			_todo.ShowInTaskbar = true;
			if ( _todo.WindowState == FormWindowState.Minimized )
				_todo.WindowState = FormWindowState.Normal;
			_todo.Activate();

			alert.Node.ExpandParents();
			_todo.treeViewOutline.SelectedNode = null;
			alert.Node.IsSelected = true;
			_todo.treeViewOutline.ScrollTo( alert.Node );
		}

		private void Changed()
		{
			_notifyIcon.Text = _alerts.Count == 1 ? "1 alert" : _alerts.Count + " alerts";
			try
			{
				_notifyIcon.Visible = _alerts.Count > 0;
			}
			catch ( Exception )
			{
				// There may be no system tray to show the icon in; the alerts are kept anyway.
			}
			// The list is rebuilt after the current event, since a click on one of its own buttons
			// may have led here.
			if ( _window != null )
				_window.BeginInvoke( new MethodInvoker( RefreshWindow ) );
		}

		private void RefreshWindow()
		{
			if ( _window == null )
				return;
			if ( _alerts.Count == 0 )
				_window.Close();
			else
				FillList();
		}

		private void _notifyIcon_Click( object sender, EventArgs e )
		{
			ShowWindow();
		}

		/// <summary>Opens the alert list, or brings it forward when it is already open.</summary>
		private void ShowWindow()
		{
			if ( _window != null )
			{
				_window.Activate();
				return;
			}

			_window = new Form();
			_window.Text = "Alerts";
			_window.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			_window.ShowInTaskbar = false;
			_window.StartPosition = FormStartPosition.Manual;
			_window.ClientSize = new Size( WindowWidth, WindowHeight );
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			_window.Location = new Point( area.Right - _window.Width, area.Bottom - _window.Height );
			_window.FormClosed += delegate { _window = null; };

			_list = new FlowLayoutPanel();
			_list.Dock = DockStyle.Fill;
			_list.FlowDirection = FlowDirection.TopDown;
			_list.WrapContents = false;
			_list.AutoScroll = true;
			_window.Controls.Add( _list );

			FillList();
			_window.Show();
		}

		private void FillList()
		{
			_list.SuspendLayout();
			while ( _list.Controls.Count > 0 )
				_list.Controls[0].Dispose();
			foreach ( Alert alert in _alerts )
				_list.Controls.Add( MakeEntry( alert ) );
			_list.ResumeLayout();
		}

		/// <summary>One alert: its text, its parent's text and its due line, then its buttons.</summary>
		private Control MakeEntry( Alert alert )
		{
			int width = WindowWidth - SystemInformation.VerticalScrollBarWidth - 12;
			Panel entry = new Panel();
			entry.BorderStyle = BorderStyle.FixedSingle;
			entry.Margin = new Padding( 3 );

			int y = 4;
			y = AddLine( entry, alert.Text, true, width, y );
			y = AddLine( entry, alert.ParentText, false, width, y );
			y = AddLine( entry, alert.Due, false, width, y );

			Button dismiss = new Button();
			dismiss.Text = "Dismiss";
			dismiss.Size = new Size( 75, 23 );
			dismiss.Location = new Point( width - 6 - 75, y + 2 );
			dismiss.Click += delegate { Dismiss( alert ); };
			entry.Controls.Add( dismiss );

			if ( !_customAlerts.Contains( alert ) )
			{
				Button view = new Button();
				view.Text = "View Action";
				view.Size = new Size( 85, 23 );
				view.Location = new Point( dismiss.Left - 6 - 85, y + 2 );
				view.Click += delegate { ViewAction( alert ); };
				entry.Controls.Add( view );
			}

			entry.Size = new Size( width, y + 31 );
			return entry;
		}

		private static int AddLine( Panel entry, string text, bool bold, int width, int y )
		{
			Label label = new Label();
			label.Text = text;
			if ( bold )
				label.Font = new Font( label.Font, FontStyle.Bold );
			label.Location = new Point( 4, y );
			label.Size = new Size( width - 10, label.GetPreferredSize( new Size( width - 10, 0 ) ).Height );
			entry.Controls.Add( label );
			return y + label.Height + 2;
		}
	}
}
