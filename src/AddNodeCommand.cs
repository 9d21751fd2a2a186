/*
 * Adds a new action after or under each selected tree node, or at the root when nothing is
 * selected, and can undo and redo that. Do builds the nodes, records their view nodes in
 * _addedNodes and registers them with next actions. Undo detaches them, and Redo runs Do again,
 * which puts the same Node objects back, so later commands that hold them still find them. The
 * _done flag forces strict alternation and throws otherwise.
 */
using System;
using Aga.Controls.Tree;
using System.Collections.ObjectModel;

namespace Todo
{
	public class AddNodeCommand : Command
	{
		private Todo _todo;
		private TreeNodeAdv[] _addedNodes;
		private bool _done;
		private EActionType _option;
		/// <summary>
		/// Copied from the live selection when the command is made, so later selection changes do
		/// not move where a redo adds nodes.
		/// </summary>
		private Collection<TreeNodeAdv> _selectedNodes;
		private Node _originalNode;

		public enum EActionType
		{
			EAT_Action,
			EAT_SubAction
		}

		public AddNodeCommand( Todo todo, Node original, EActionType option )
		{
			_option = option;
			_originalNode = original;
			_done = false;
			_todo = todo;

			_selectedNodes = new Collection<TreeNodeAdv>();

			foreach ( TreeNodeAdv tna in todo.treeViewOutline.SelectedNodes )
			{
				_selectedNodes.Add( tna );
			}
		}

		public override void Undo()
		{
			if ( !_done )
			{
				throw new Exception();
			}

			_todo.treeViewOutline.ScrollTo( _addedNodes[0] );

			foreach ( TreeNodeAdv tna in _addedNodes )
			{
				Node del = (Node) tna.Tag;
				del.Parent = null;
				_todo.DeleteFromNextActions( del );
			}

			_done = false;
		}

		public override void Redo()
		{
			if ( _done )
			{
				throw new Exception();
			}

			Do( false );
		}

		/// <summary>The node added at place i the last time, or a new one the first time.</summary>
		private Node NewNode( TreeNodeAdv[] previous, int i )
		{
			if ( previous != null )
			{
				return (Node) previous[ i ].Tag;
			}
			if ( _originalNode != null )
			{
				return new Node( _originalNode, false );
			}
			return new Node( "New Action.", Node.ENodeStatus.ENS_Planned );
		}

		/// <summary>Adds the nodes; the first time (edit true) a single new node is put into text editing.</summary>
		public void Do( bool edit = true )
		{
			if ( _done )
			{
				throw new Exception();
			}

			_done = true;

			if ( _selectedNodes.Count > 0 )
			{
				int i = 0;
				TreeNodeAdv[] previous = _addedNodes;
				_addedNodes = new TreeNodeAdv[ _selectedNodes.Count ];
				TreeNodeAdv last = null;

				foreach ( TreeNodeAdv tna in _selectedNodes )
				{
					Node n = (Node) tna.Tag;
					Node newNode = NewNode( previous, i );

					_todo.SetImage( newNode );

					if ( _option == EActionType.EAT_Action )
					{
						if ( n.Parent != null )
						{
							// EAT_Action puts the new node just after the selected one among its
							// siblings: a node at index 2 gets its new sibling at index 3. A
							// selected node without a parent gets no new node here.
							n.Parent.Nodes.Insert( n.Index + 1, newNode );
						}
					}
					else
					{
						n.Nodes.Add( newNode );
					}

					last = _todo.treeViewOutline.FindNodeByTag( newNode );

					if ( _selectedNodes.Count == 1 )
					{
						_todo.treeViewOutline.ScrollTo( last );
					}

					_todo.SetHeight( newNode, last );

					tna.Expand();
					last.Expand();


					_addedNodes[ i ] = last;
					_todo.InsertToNextActions( newNode );
					_todo.NodeChanged( newNode );
					i++;
				}

				if ( _selectedNodes.Count == 1 )
				{
					// Deselect everything.
					while ( _todo.treeViewOutline.SelectedNodes.Count > 0 )
					{
						// The loop relies on unselecting a node removing it from SelectedNodes, so
						// it always reads index 0 until the list is empty.
						_todo.treeViewOutline.SelectedNodes[ 0 ].IsSelected = false;
					}
					last.IsSelected = true;
					_todo.treeViewOutline.ScrollTo( last );
					if ( edit ) _todo._nodeTextBox.BeginEdit();
				}
			}
			else
			{
				Node newNode = NewNode( _addedNodes, 0 );
				_todo.SetImage( newNode );
				// With no selection, the node goes to the end of the model's root list and is
				// always selected and put into text editing.
				_todo._model.Nodes.Add( newNode );

				TreeNodeAdv last = _todo.treeViewOutline.FindNodeByTag( newNode );

				_todo.SetHeight( newNode, last );

				// Deselect everything.
				while ( _todo.treeViewOutline.SelectedNodes.Count > 0 )
				{
					_todo.treeViewOutline.SelectedNodes[ 0 ].IsSelected = false;
				}
				last.IsSelected = true;
				_todo.treeViewOutline.ScrollTo( last );
				if ( edit ) _todo._nodeTextBox.BeginEdit();

				_addedNodes = new TreeNodeAdv[ 1 ];
				_addedNodes[ 0 ] = last;
				_todo.InsertToNextActions( newNode );
				_todo.NodeChanged( newNode );
			}
		}
	}
}
