/*
 * Deletes tree nodes with undo and redo, remembering for each node its parent view node and its
 * index there. Redo does the deletion itself, detaching the nodes and dropping them from next
 * actions. Undo puts them back at the recorded positions.
 */
using System;
using Aga.Controls.Tree;

namespace Todo
{
	public class DeleteNodeCommand : Command
	{
		private Todo _todo;
		private TreeNodeAdv[] _deletedNodes;
		private TreeNodeAdv[] _deletedNodeParents;
		private int[] _indexs;

		public DeleteNodeCommand( Todo todo ) : this( todo, null, true ) { }

		public DeleteNodeCommand( Todo todo, TreeNodeAdv[] deletedNodes ) : this( todo, deletedNodes, false ) { }

		private DeleteNodeCommand( Todo todo, TreeNodeAdv[] deletedNodes, bool useSelectedNodes )
		{
			_todo = todo;
			if ( useSelectedNodes )
			{
				_deletedNodes = new TreeNodeAdv[ todo.treeViewOutline.SelectedNodes.Count ];
				_deletedNodeParents = new TreeNodeAdv[ todo.treeViewOutline.SelectedNodes.Count ];
				_indexs = new int[ todo.treeViewOutline.SelectedNodes.Count ];
				for ( int i = 0; i < todo.treeViewOutline.SelectedNodes.Count; i++ )
				{
					_deletedNodes[ i ] = todo.treeViewOutline.SelectedNodes[ i ];
					_deletedNodeParents[ i ] = todo.treeViewOutline.SelectedNodes[ i ].Parent;
					// Parent and index are taken before anything is removed, so they describe the
					// original layout.
					_indexs[ i ] = todo.treeViewOutline.SelectedNodes[ i ].Index;
				}
			}
			else
			{
				_deletedNodes = new TreeNodeAdv[ deletedNodes.Length ];
				_deletedNodeParents = new TreeNodeAdv[ deletedNodes.Length ];
				_indexs = new int[ deletedNodes.Length ];
				for ( int i = 0; i < deletedNodes.Length; i++ )
				{
					_deletedNodes[ i ] = deletedNodes[ i ];
					_deletedNodeParents[ i ] = deletedNodes[ i ].Parent;
					_indexs[ i ] = deletedNodes[ i ].Index;
				}
			}

		}
				
		public override void Redo()
		{
			_deletedNodeParents[ 0 ].ExpandThisAndParents();
			_todo.treeViewOutline.ScrollTo( _todo.treeViewOutline.FindNodeByTag( _deletedNodes[ 0 ].Tag ) );

			foreach ( TreeNodeAdv tna in _deletedNodes )
			{
				Node del = (Node) tna.Tag;
				del.Parent = null;
				_todo.DeleteFromNextActions( del );
			}

		}

		public override void Undo()
		{
			// Nodes go back lowest original index first, whatever order they were selected in. For
			// example, siblings A B C D E with B and D deleted leave A C E; inserting B at 1 and
			// then D at 3 gives A B C D E again.
			int[] order = new int[ _indexs.Length ];
			for ( int k = 0; k < order.Length; k++ )
			{
				order[ k ] = k;
			}
			Array.Sort( (int[]) _indexs.Clone(), order );
			foreach ( int i in order )
			{
				Node n = (Node) _deletedNodes[ i ].Tag;
				// A parent with no Tag means the node sat at the top level, so it goes back into
				// the model's root list instead.
				if ( _deletedNodeParents[ i ].Tag != null)
				{
					((Node)_deletedNodeParents[ i ].Tag).Nodes.Insert( _indexs[ i ], n );
				}
				else
				{
					_todo._model.Nodes.Insert( _indexs[ i ], n );
				}
				_todo.InsertToNextActions( n );				
				n.ComputeSortScore();
			}
			_deletedNodeParents[ 0 ].ExpandThisAndParents();
			_todo.treeViewOutline.ScrollTo( _todo.treeViewOutline.FindNodeByTag( _deletedNodes[ 0 ].Tag ) );

		}


	}
}
