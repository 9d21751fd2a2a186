/*
 * Records a move of tree nodes under a new parent for undo and redo. For each moved node it keeps
 * its old parent view node and index, and the index it got under the new parent. Both directions
 * take all the nodes out first and then put them back one by one in the recorded order, which is
 * how the moves themselves were made.
 */
using System.Collections;
using Aga.Controls.Tree;

namespace Todo
{
	public class MoveCommand : Command
	{
		private Todo _todo;
		private ArrayList _nodes;
		private TreeNodeAdv _newParent;
		private ArrayList _oldParents;
		private ArrayList _oldIndexes;
		private ArrayList _newIndexes;

		public MoveCommand( Todo todo, ArrayList nodes, TreeNodeAdv newParent, ArrayList oldParents, ArrayList oldIndexes, ArrayList newIndexes )
		{
			_todo = todo;
			_nodes = nodes;
			_newParent = newParent;
			_oldParents = oldParents;
			_oldIndexes = oldIndexes;
			_newIndexes = newIndexes;
		}

		public override void Undo()
		{
			Move( _oldIndexes, true );
		}

		public override void Redo()
		{
			Move( _newIndexes, false );
		}

		private Node ParentNode( TreeNodeAdv tna )
		{
			// A parent view node with no Tag is the tree's root: the model's top level.
			return tna.Tag != null ? (Node)tna.Tag : _todo._model.Root;
		}

		private void Move( ArrayList indexes, bool back )
		{
			for ( int i = _nodes.Count - 1; i >= 0; i-- )
			{
				((Node)((TreeNodeAdv)_nodes[ i ]).Tag).Parent = null;
			}
			for ( int i = 0; i < _nodes.Count; i++ )
			{
				TreeNodeAdv tna = (TreeNodeAdv)_nodes[ i ];
				Node node = (Node)tna.Tag;
				TreeNodeAdv parent = back ? (TreeNodeAdv)_oldParents[ i ] : _newParent;
				node.SetParent( ParentNode( parent ), (int)indexes[ i ] );
				_todo.NodeChanged( node );
				_todo.SetHeight( node, tna );
				parent.Expand();
			}
			if ( _nodes.Count > 0 )
			{
				_todo.treeViewOutline.ScrollTo( (TreeNodeAdv)_nodes[ 0 ] );
			}
		}
	}
}
