/*
 * Stands in for the tree-grid library's view node: one row of a tree view for one model node
 * (its Tag). A tree keeps the same TreeNodeAdv for a node for the node's whole life; Parent,
 * Index and Children are brought up to date from the model on first use after a change.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Aga.Controls.Tree
{
	public class TreeNodeAdv
	{
		private readonly object _tag;
		private readonly TreeViewAdv _tree;
		internal TreeNodeAdv _parent;
		internal int _index = -1;
		internal List<TreeNodeAdv> _children = new List<TreeNodeAdv>();
		private ReadOnlyCollection<TreeNodeAdv> _readOnlyChildren;
		private bool _isExpanded;
		private int _height = 18;

		public TreeNodeAdv( object tag ) : this( null, tag ) { }

		internal TreeNodeAdv( TreeViewAdv tree, object tag )
		{
			_tree = tree;
			_tag = tag;
			_readOnlyChildren = _children.AsReadOnly();
			if ( tree != null )
			{
				_height = tree.RowHeight;
			}
		}

		/// <summary>
		/// Takes a new children list, unless it holds the same rows; the old list is left as it
		/// was, so a caller looping over the old Children is not disturbed.
		/// </summary>
		internal void SetChildren( List<TreeNodeAdv> children )
		{
			if ( children.Count == _children.Count )
			{
				bool same = true;
				for ( int i = 0; i < children.Count && same; i++ )
				{
					same = children[ i ] == _children[ i ];
				}
				if ( same )
				{
					return;
				}
			}
			_children = children;
			_readOnlyChildren = children.AsReadOnly();
		}

		public object Tag
		{
			get { return _tag; }
		}

		public TreeViewAdv Tree
		{
			get { return _tree; }
		}

		private void Sync()
		{
			if ( _tree != null )
			{
				_tree.Sync();
			}
		}

		public TreeNodeAdv Parent
		{
			get { Sync(); return _parent; }
		}

		public int Index
		{
			get { Sync(); return _parent == null ? -1 : _index; }
		}

		public ReadOnlyCollection<TreeNodeAdv> Children
		{
			get { Sync(); return _readOnlyChildren; }
		}

		public int Level
		{
			get
			{
				Sync();
				int level = 0;
				for ( TreeNodeAdv p = _parent; p != null; p = p._parent )
				{
					level++;
				}
				return level;
			}
		}

		public TreeNodeAdv PreviousNode
		{
			get
			{
				int i = Index;
				return i > 0 ? _parent._children[ i - 1 ] : null;
			}
		}

		public TreeNodeAdv NextNode
		{
			get
			{
				int i = Index;
				return i >= 0 && i + 1 < _parent._children.Count ? _parent._children[ i + 1 ] : null;
			}
		}

		public bool IsExpanded
		{
			get { return _isExpanded; }
			set
			{
				if ( _isExpanded != value )
				{
					_isExpanded = value;
					if ( _tree != null )
					{
						_tree.LayoutChanged();
					}
				}
			}
		}

		public bool IsSelected
		{
			get { return _tree != null && _tree.IsNodeSelected( this ); }
			set
			{
				if ( _tree != null )
				{
					_tree.SetNodeSelected( this, value );
				}
			}
		}

		/// <summary>Row height in pixels; 0 hides the row.</summary>
		public int Height
		{
			get { return _height; }
			set
			{
				value = System.Math.Max( 0, value );
				if ( _height != value )
				{
					_height = value;
					if ( _tree != null )
					{
						_tree.LayoutChanged();
					}
				}
			}
		}

		public void Expand()
		{
			IsExpanded = true;
		}

		public void Collapse()
		{
			IsExpanded = false;
		}

		public void ExpandParents()
		{
			for ( TreeNodeAdv p = Parent; p != null; p = p._parent )
			{
				p.IsExpanded = true;
			}
		}

		public void ExpandThisAndParents()
		{
			IsExpanded = true;
			ExpandParents();
		}
	}
}
