/*
 * Records a change of tags, or of users, on one or more tree nodes for undo and redo. Each node
 * keeps its own old and new comma-wrapped list; the caller has already made the change.
 */
using System;
using Aga.Controls.Tree;

namespace Todo
{
	public class EditTagsCommand : Command
	{
		private Todo _todo;
		private TreeNodeAdv[] _nodes;
		private string[] _oldTags;
		private string[] _newTags;
		private bool _isUsers;

		public EditTagsCommand( Todo todo, TreeNodeAdv[] nodes, string[] oldTags, string[] newTags, bool isUsers = false )
		{
			if ( nodes.Length != oldTags.Length || nodes.Length != newTags.Length )
			{
				throw new Exception();
			}

			_todo = todo;
			_nodes = nodes;
			_oldTags = oldTags;
			_newTags = newTags;
			_isUsers = isUsers;
		}

		public override void Undo()
		{
			Set( _oldTags );
		}

		public override void Redo()
		{
			Set( _newTags );
		}

		private void Set( string[] values )
		{
			for ( int i = 0; i < _nodes.Length; i++ )
			{
				Node node = (Node)_nodes[ i ].Tag;
				if ( _isUsers )
				{
					node.Users = values[ i ];
				}
				else
				{
					node.Tags = values[ i ];
				}
			}
		}
	}
}
