/*
 * Holds one due-date alert: the tree node, its text, its parent's text and a ready-made "Due on"
 * line, all copied when the alert is made.
 */
using System;
using Aga.Controls.Tree;

namespace Todo
{
	public class Alert
	{
		private TreeNodeAdv _tna;
		private Node _n;
		private string _text;
		private string _parentText;
		private string _dueOn;

		public Alert( TreeNodeAdv tna )
		{
			_tna = tna;
			_n = (Node) _tna.Tag;
			_text = _n.Text;
			// This needs a node whose Tag is a Node with a parent. The strings are snapshots and
			// do not follow later edits.
			_parentText = _n.Parent.Text;
			_dueOn = _n.DueDate == DateTime.MinValue ? "Starts on " + _n.BeginDate.ToLongDateString() : "Due on " + _n.DueDate.ToLongDateString();
		}

		public Alert( string text, string parentText, string dueOn )
		{
			_n = new Node();
			_tna = new TreeNodeAdv( _n );
			_text = text;
			_parentText = parentText;
			_dueOn = dueOn;
		}

		public bool StartsToday()
		{
			// Compares calendar days only, so any time on today's date counts.
			return _n.BeginDate.Date == DateTime.Today.Date;
		}

		public TreeNodeAdv Node
		{
			get
			{
				return _tna;
			}
		}

		public string Text
		{
			get
			{
				return _text;
			}
		}

		public string ParentText
		{
			get
			{
				return _parentText;
			}
		}

		public string Due
		{
			get
			{
				return _dueOn;
			}
		}
	}
}
