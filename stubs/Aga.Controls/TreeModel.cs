/*
 * Stands in for the tree-grid library's model: a hidden root Node whose Nodes are the top-level
 * nodes. An outline model owns its nodes (adding sets their Parent); a list model only holds
 * references to nodes that live in another model, and shows only those still in one. Also
 * holds the small shared types of the tree view (drop position, selection mode, tooltip
 * provider, column, mouse event arguments).
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Aga.Controls.Tree
{
	public class TreeModel
	{
		private readonly Node _root;
		private readonly bool _isList;

		public TreeModel() : this( false ) { }

		public TreeModel( bool isList )
		{
			_isList = isList;
			_root = new Node();
			_root._model = this;
			_root._isListRoot = isList;
		}

		public Node Root
		{
			get { return _root; }
		}

		public Collection<Node> Nodes
		{
			get { return _root.Nodes; }
		}

		internal bool IsList
		{
			get { return _isList; }
		}

		/// <summary>Raised whenever a node is added to or removed from this model at any depth.</summary>
		internal event EventHandler StructureChanged;

		internal void OnStructureChanged()
		{
			if ( StructureChanged != null )
			{
				StructureChanged( this, EventArgs.Empty );
			}
		}
	}

	public enum NodePosition
	{
		Before,
		Inside,
		After
	}

	public class DropPosition
	{
		public TreeNodeAdv Node { get; internal set; }
		public NodePosition Position { get; internal set; }
	}

	public enum TreeSelectionMode
	{
		Single,
		Multi
	}

	public interface IToolTipProvider
	{
		string GetToolTip( TreeNodeAdv node, NodeControls.NodeControl nodeControl );
	}

	public class TreeColumn : System.ComponentModel.Component
	{
		private string _header = "";
		private int _width = 50;

		public TreeColumn() { }

		public string Header
		{
			get { return _header; }
			set { _header = value ?? ""; }
		}

		public int Width
		{
			get { return _width; }
			set { _width = Math.Max( 0, value ); }
		}
	}

	/// <summary>A click on a cell; Location is in the client coordinates of the tree's top-level form.</summary>
	public class TreeNodeAdvMouseEventArgs : MouseEventArgs
	{
		private readonly TreeNodeAdv _node;

		internal TreeNodeAdvMouseEventArgs( TreeNodeAdv node, MouseButtons button, int clicks, int x, int y )
			: base( button, clicks, x, y, 0 )
		{
			_node = node;
		}

		public TreeNodeAdv Node
		{
			get { return _node; }
		}
	}
}
