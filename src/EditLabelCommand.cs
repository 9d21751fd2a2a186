/*
 * Records an in-place edit of one text cell of a tree node (the action's text, or its duration),
 * so it can be undone and redone. The edit itself is made by the tree before the command is used.
 */
using Aga.Controls.Tree;

namespace Todo
{
	public class EditLabelCommand : Command
	{
		private Todo _todo;
		private TreeNodeAdv _node;
		private string _oldLabel;
		private string _newLabel;
		private string _property;

		public EditLabelCommand( Todo todo, TreeNodeAdv node, string oldLabel, string newLabel, string property = "Text" )
		{
			_todo = todo;
			_node = node;
			_oldLabel = oldLabel;
			_newLabel = newLabel;
			_property = property;
		}

		public override void Undo()
		{
			SetLabel( _oldLabel );
		}

		public override void Redo()
		{
			SetLabel( _newLabel );
		}

		private void SetLabel( string label )
		{
			_node.ExpandParents();
			_todo.treeViewOutline.ScrollTo( _todo.treeViewOutline.FindNodeByTag( _node.Tag ) );
			typeof( Node ).GetProperty( _property ).SetValue( _node.Tag, label, null );
		}
	}
}
