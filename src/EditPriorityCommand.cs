/*
 * Records a priority change on one or more tree nodes so it can be undone and redone. Each node
 * keeps its own old priority, while all share one new priority. Nothing is changed on
 * construction; Redo applies the new value.
 */
using System;
using Aga.Controls.Tree;

namespace Todo
{
	public class EditPriorityCommand : Command
	{
		private TreeNodeAdv[] _nodes;
		private Node.EPriority[] _previousPrioritys;
		private Node.EPriority _currentPriority;
		private Todo _todo;

		public EditPriorityCommand( Todo todo, TreeNodeAdv[] nodes, Node.EPriority[] previousPrioritys, Node.EPriority currentPriority )
		{
			// Old priorities line up with nodes by position, so a length mismatch is rejected.
			if ( nodes.Length != previousPrioritys.Length )
			{
				throw new Exception();
			}

			_todo = todo;
			_nodes = nodes;

			_previousPrioritys = previousPrioritys;
			_currentPriority = currentPriority;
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
			// The first node is brought into view before writing, so the command needs at least
			// one node.
			_todo.treeViewOutline.ScrollTo( _todo.treeViewOutline.FindNodeByTag( _nodes[ 0 ].Tag ) );
			for ( int i = 0; i < _nodes.Length; i++ )
			{
				((Node)_nodes[ i ].Tag).Priority = _previousPrioritys[ i ];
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
				((Node)_nodes[ i ].Tag).Priority = _currentPriority;
			}
		}
	}
}
