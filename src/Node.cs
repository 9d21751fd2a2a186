/*
 * The organiser's part of a tree node: status, priority, dates, duration, tags, users, note and
 * work log, with the display values the tree's columns bind to. The tree part (Text, Image,
 * Parent, Nodes) lives with the tree view.
 */
using System;
using System.Collections.Generic;

namespace Aga.Controls.Tree
{
	public partial class Node
	{
		/// <summary>
		/// One status under several names. Siblings are ordered from the highest value down, as
		/// priorities are: inbox, next actions, actions, on hold, someday, done.
		/// </summary>
		public enum ENodeStatus
		{
			Inbox = 5, Reference = 5,
			Next = 4, NextAction = 4, InProgress = 4,
			Action = 3, ENS_Planned = 3, WaitingInProgress = 3,
			Hold = 2, OnHold = 2, Waiting = 2,
			Someday = 1, Wishlist = 1, WaitingNotStarted = 1,
			Done = 0
		}

		public enum EPriority
		{
			Lowest,
			Low,
			Medium,
			High,
			Highest
		}

		public struct LogEntity
		{
			public string text;
			public string duration;
			public string time;
		}

		private string _duration = "";

		public Node()
		{
			Status = ENodeStatus.Action;
			Priority = EPriority.Medium;
			Tags = "";
			Users = "";
			Note = "";
		}

		public Node( string text, ENodeStatus status ) : this()
		{
			Text = text;
			Status = status;
		}

		/// <summary>Copies the action's own values, and its sub-actions too when withChildren is true.</summary>
		public Node( Node original, bool withChildren ) : this( original.Text, original.Status )
		{
			Priority = original.Priority;
			BeginDate = original.BeginDate;
			DueDate = original.DueDate;
			CompletedDate = original.CompletedDate;
			Duration = original.Duration;
			Tags = original.Tags;
			Users = original.Users;
			Note = original.Note;
			Image = original.Image;
			if ( original.LogHistory != null )
			{
				LogHistory = new List<LogEntity>( original.LogHistory );
			}
			if ( withChildren )
			{
				foreach ( Node child in original.Nodes )
				{
					Nodes.Add( new Node( child, true ) );
				}
			}
		}

		public ENodeStatus Status { get; set; }
		public EPriority Priority { get; set; }
		public DateTime BeginDate { get; set; }
		public DateTime DueDate { get; set; }
		public DateTime CompletedDate { get; set; }
		public DateTime LastModified { get; set; }
		public string Tags { get; set; }
		public string Users { get; set; }
		public string Note { get; set; }
		public List<LogEntity> LogHistory { get; set; }
		public bool Highlighted { get; set; }
		public bool Filtered { get; set; }
		public int Height { get; set; }
		public string SortScore { get; private set; }

		public string PriorityText
		{
			get { return Priority.ToString(); }
		}

		/// <summary>A number followed by w, d, h or m, or empty; anything else is not kept.</summary>
		public string Duration
		{
			get { return _duration; }
			set
			{
				if ( string.IsNullOrEmpty( value ) || ParseDuration( value ) != null )
				{
					_duration = value ?? "";
				}
			}
		}

		public TimeSpan DurationTimeSpan
		{
			get { return ParseDuration( _duration ) ?? TimeSpan.Zero; }
		}

		public static TimeSpan? ParseDuration( string text )
		{
			double amount;
			if ( text == null || text.Length < 2 ||
				!double.TryParse( text.Substring( 0, text.Length - 1 ), System.Globalization.NumberStyles.Float,
					System.Globalization.CultureInfo.InvariantCulture, out amount ) )
			{
				return null;
			}
			switch ( char.ToLower( text[ text.Length - 1 ] ) )
			{
				case 'w': return TimeSpan.FromDays( amount * 7 );
				case 'd': return TimeSpan.FromDays( amount );
				case 'h': return TimeSpan.FromHours( amount );
				case 'm': return TimeSpan.FromMinutes( amount );
				default: return null;
			}
		}

		public string TagsDisplay
		{
			get { return Display( Tags ); }
		}

		public string UsersDisplay
		{
			get { return Display( Users ); }
		}

		private static string Display( string list )
		{
			return string.Join( ", ", ( list ?? "" ).Split( new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries ) );
		}

		/// <summary>Past its due day.</summary>
		public bool Overdue
		{
			get { return DueDate != DateTime.MinValue && DueDate.Date < DateTime.Today; }
		}

		/// <summary>
		/// The Next Actions order of this action and its sub-actions: next actions first, done
		/// actions last, then the place in the outline.
		/// </summary>
		public void ComputeSortScore()
		{
			string rank = Status == ENodeStatus.Next ? "0" : ( Status == ENodeStatus.Done ? "2" : "1" );
			string path = "";
			for ( Node n = this; n.Parent != null; n = n.Parent )
			{
				path = n.Index.ToString( "D5" ) + "." + path;
			}
			SortScore = rank + "." + path;
			foreach ( Node child in Nodes )
			{
				child.ComputeSortScore();
			}
		}
	}
}
