/*
 * Records a change of begin or due date on one or more tree nodes for undo and redo, with
 * _isStartDate choosing which date for the whole command. Each node keeps its own old date while
 * all share one new date, and the constructor changes no node.
 */
using System;
using Aga.Controls.Tree;

namespace Todo
{
	public class EditDateCommand : Command
	{
		private TreeNodeAdv[] _nodes;
		private DateTime[] _previousDates;
		private DateTime _currentDate;
		private bool _isStartDate;
		private Todo _todo;

		public EditDateCommand( Todo todo, TreeNodeAdv[] nodes, DateTime[] previousDates, DateTime currentDate, bool isStartDate )
		{
			if ( nodes.Length != previousDates.Length )
			{
				throw new Exception();
			}

			_nodes = nodes;
			_isStartDate = isStartDate;
			_previousDates = previousDates;
			_currentDate = currentDate;

			_todo = todo;
		}

		public TreeNodeAdv[] Nodes
		{
			get
			{
				return _nodes;
			}
		}

		public bool IsBeginDate
		{
			get
			{
				return _isStartDate;
			}
		}

		public override void Undo()
		{
			// Set it back to the old value regardless of whether it is a different value to the
			// the current value or not.
			_nodes[ 0 ].ExpandParents();
			// Both directions first scroll to the first node, found again through its Tag, so at
			// least one node is required.
			_todo.treeViewOutline.ScrollTo( _todo.treeViewOutline.FindNodeByTag( _nodes[ 0 ].Tag ) );
			for ( int i = 0; i < _nodes.Length; i++ )
			{
				Node node = (Node)_nodes[ i ].Tag;
				if ( _isStartDate )
				{
					node.BeginDate = _previousDates[ i ];
				}
				else
				{
					node.DueDate = _previousDates[ i ];
				}
			}
		}

		public override void Redo()
		{
			// Set it back to the new value regardless of whether it is a different value to the
			// the current date or not.
			_nodes[ 0 ].ExpandParents();
			_todo.treeViewOutline.ScrollTo( _todo.treeViewOutline.FindNodeByTag( _nodes[ 0 ].Tag ) );
			
			// Example: two nodes whose dates were the 3rd and the 9th, set to the 12th, both get
			// the 12th here and go back to the 3rd and the 9th on Undo.
			for ( int i = 0; i < _nodes.Length; i++ )
			{
				Node node = (Node)_nodes[ i ].Tag;
				if ( _isStartDate )
				{
					node.BeginDate = _currentDate;
				}
				else
				{
					node.DueDate = _currentDate;
				}
			}
		}
	}
}
