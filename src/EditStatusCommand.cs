/*
 * Records a status change on one or more tree nodes so it can be undone and redone. Each node
 * keeps its own old status, while all share one new status. The constructor changes nothing; Redo
 * writes the new value and Undo writes the old ones.
 */
using System;
using Aga.Controls.Tree;

namespace Todo
{
	public class EditStatusCommand : Command
	{
		private TreeNodeAdv[] _nodes;
		private Node.ENodeStatus[] _previousStatuss;
		private Node.ENodeStatus _currentStatus;
		private Todo _todo;

		public EditStatusCommand( Todo todo, TreeNodeAdv[] nodes, Node.ENodeStatus[] previousStatuss, Node.ENodeStatus currentStatus )
		{
			// Old statuses are matched to nodes by position, so both arrays must be the same
			// length.
			if ( nodes.Length != previousStatuss.Length )
			{
				throw new Exception();
			}

			_todo = todo;
			_nodes = nodes;

			_previousStatuss = previousStatuss;
			_currentStatus = currentStatus;
		}

		public TreeNodeAdv[] Nodes
		{
			get
			{
				return _nodes;
			}
		}

		public override void Undo()
		{
			// Set it back to the old value regardless of whether it is a different value to the
			// the current value or not.
			_nodes[ 0 ].ExpandParents();
			_todo.treeViewOutline.ScrollTo( _todo.treeViewOutline.FindNodeByTag( _nodes[ 0 ].Tag ) );
			// Last change first: a node changed twice in one command gets its first old status.
			for ( int i = _nodes.Length - 1; i >= 0; i-- )
			{
				((Node)_nodes[ i ].Tag).Status = _previousStatuss[ i ];
			}
		}

		public override void Redo()
		{
			// Set it back to the new value regardless of whether it is a different value to the
			// the current value or not.
			_nodes[ 0 ].ExpandParents();
			_todo.treeViewOutline.ScrollTo( _todo.treeViewOutline.FindNodeByTag( _nodes[ 0 ].Tag ) );

			for ( int i = 0; i < _nodes.Length; i++ )
			{
				((Node)_nodes[ i ].Tag).Status = _currentStatus;
			}
		}
	}
}
