/*
 * Stands in for the tree-grid library's node: the tree part of Node (Text, Image, Parent, Nodes,
 * sibling and index helpers). The organiser's part, with all constructors, is src/Node.cs.
 * Changes of structure are reported to the model the node belongs to and to the trees showing
 * list models; changes of Text or Image repaint the trees that show the node.
 */
using System.Collections.ObjectModel;
using System.Drawing;

namespace Aga.Controls.Tree
{
	public partial class Node
	{
		private string _text = "";
		private Image _image = null;
		private Node _parent = null;
		private NodeCollection _nodes = null;

		// Set only on a model's hidden root.
		internal TreeModel _model = null;
		internal bool _isListRoot = false;

		public string Text
		{
			get { return _text; }
			set
			{
				_text = value;
				TreeViewAdv.RepaintNode( this );
			}
		}

		public Image Image
		{
			get { return _image; }
			set
			{
				_image = value;
				TreeViewAdv.RepaintNode( this );
			}
		}

		public Node Parent
		{
			get { return _parent; }
			set
			{
				if ( _parent != null )
				{
					_parent.Nodes.Remove( this );
				}
				if ( value != null )
				{
					value.Nodes.Add( this );
				}
			}
		}

		public Collection<Node> Nodes
		{
			get
			{
				if ( _nodes == null )
				{
					_nodes = new NodeCollection( this, _isListRoot );
				}
				return _nodes;
			}
		}

		public int Index
		{
			get { return _parent == null ? -1 : _parent.Nodes.IndexOf( this ); }
		}

		public Node PreviousNode
		{
			get
			{
				int i = Index;
				return i > 0 ? _parent.Nodes[ i - 1 ] : null;
			}
		}

		public Node NextNode
		{
			get
			{
				int i = Index;
				return i >= 0 && i + 1 < _parent.Nodes.Count ? _parent.Nodes[ i + 1 ] : null;
			}
		}

		/// <summary>True when n is a descendant of this node at any depth.</summary>
		public bool Contains( Node n )
		{
			for ( Node p = n == null ? null : n._parent; p != null; p = p._parent )
			{
				if ( p == this )
				{
					return true;
				}
			}
			return false;
		}

		public void SetParent( Node parent, int index )
		{
			Parent = null;
			if ( parent != null )
			{
				if ( index < 0 )
				{
					index = 0;
				}
				if ( index > parent.Nodes.Count )
				{
					index = parent.Nodes.Count;
				}
				parent.Nodes.Insert( index, this );
			}
		}

		/// <summary>True when the node's parents lead up to a model's root.</summary>
		internal bool IsInModel
		{
			get
			{
				Node n = this;
				while ( n._parent != null )
				{
					n = n._parent;
				}
				return n._model != null;
			}
		}

		/// <summary>Tells the model this node is in (through its root) that its structure changed.</summary>
		internal void NotifyStructure()
		{
			Node n = this;
			while ( n._parent != null )
			{
				n = n._parent;
			}
			if ( n._model != null )
			{
				n._model.OnStructureChanged();
			}
			// A list showing this node may have to drop or take back its row.
			TreeViewAdv.ListsChanged();
		}

		/// <summary>
		/// The children of a node. Adding sets the child's Parent (after taking it from its old
		/// parent) and removing clears it; in a list model's root nothing touches Parent.
		/// </summary>
		private class NodeCollection : Collection<Node>
		{
			private readonly Node _owner;
			private readonly bool _isList;

			public NodeCollection( Node owner, bool isList )
			{
				_owner = owner;
				_isList = isList;
			}

			protected override void InsertItem( int index, Node item )
			{
				if ( item == null )
				{
					throw new System.ArgumentNullException( "item" );
				}
				if ( !_isList )
				{
					if ( item == _owner || item.Contains( _owner ) )
					{
						throw new System.InvalidOperationException( "A node cannot hold itself or its ancestor." );
					}
					if ( item._parent != null )
					{
						if ( item._parent == _owner && IndexOf( item ) < index )
						{
							index--;
						}
						item._parent.Nodes.Remove( item );
					}
					if ( index > Count )
					{
						index = Count;
					}
					base.InsertItem( index, item );
					item._parent = _owner;
				}
				else
				{
					base.InsertItem( index, item );
				}
				_owner.NotifyStructure();
			}

			protected override void RemoveItem( int index )
			{
				Node item = this[ index ];
				base.RemoveItem( index );
				if ( !_isList )
				{
					item._parent = null;
				}
				_owner.NotifyStructure();
			}

			protected override void SetItem( int index, Node item )
			{
				RemoveItem( index );
				InsertItem( index, item );
			}

			protected override void ClearItems()
			{
				if ( !_isList )
				{
					foreach ( Node n in this )
					{
						n._parent = null;
					}
				}
				base.ClearItems();
				_owner.NotifyStructure();
			}
		}
	}
}
