/*
 * Supplies tree tooltips: text-box cells show the node's text followed by its tags display, and
 * every other control gets an empty string.
 */
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;

namespace Todo
{
	public class NodeToolTip : IToolTipProvider
	{
		#region IToolTipProvider Members

		string IToolTipProvider.GetToolTip( TreeNodeAdv node, NodeControl nodeControl)
		{
			if ( nodeControl is NodeTextBox )
			{
				Node n = (Node)node.Tag;
				return n.Text + " " + n.TagsDisplay;
			}
			else
			{
				return "";
			}
		}
		#endregion
	}
}
