/*
 * Stands in for the tree-grid library's tree view: a control that paints a model's nodes as rows
 * under columns, one cell per NodeControl, with indentation and expand glyphs in the first
 * column, a header row, selection and a vertical scroll bar. This part keeps the rows in step
 * with the model, the selection and the painting; TreeViewAdv.Input.cs handles mouse, keys,
 * dragging, tooltips and in-place editing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
	public partial class TreeViewAdv : Control
	{
		private const int Indent = 16;
		private const int GlyphSize = 9;

		/// <summary>Every live tree, so a node's Text or Image change repaints the trees showing it.</summary>
		private static readonly List<TreeViewAdv> AllTrees = new List<TreeViewAdv>();
		private static long StampCounter;

		private TreeModel _model;
		private readonly Collection<TreeColumn> _columns = new Collection<TreeColumn>();
		private readonly Collection<NodeControl> _nodeControls;
		private bool _useColumns;
		private int _rowHeight = 18;
		private TreeNodeAdv _root;
		private readonly Dictionary<Node, TreeNodeAdv> _map = new Dictionary<Node, TreeNodeAdv>();
		private bool _dirty;
		private List<TreeNodeAdv> _selection = new List<TreeNodeAdv>();
		private ReadOnlyCollection<TreeNodeAdv> _selectionView;
		private int _updateCount;
		/// <summary>
		/// Only a vertical scroll bar is kept here, and it covers the row area below the header.
		/// The library's tree also has a horizontal scroll bar for columns wider than the control;
		/// in this stub, columns past the right edge are simply clipped.
		/// </summary>
		private readonly VScrollBar _vScroll;

		/// <summary>When this tree last had focus or a click; NodeTextBox.BeginEdit picks the latest.</summary>
		internal long ActivationStamp;

		public TreeViewAdv()
		{
			SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.StandardClick |
				ControlStyles.StandardDoubleClick, true );
			BackColor = SystemColors.Window;
			TabStop = true;
			SelectionMode = TreeSelectionMode.Single;
			_nodeControls = new NodeControlList( this );
			_selectionView = _selection.AsReadOnly();
			_root = new TreeNodeAdv( this, null );
			_vScroll = new VScrollBar();
			_vScroll.Visible = false;
			_vScroll.ValueChanged += delegate { EndEdit( true ); Invalidate(); };
			Controls.Add( _vScroll );
			_toolTip = new ToolTip();
			_toolTip.ShowAlways = true;
			AllTrees.Add( this );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				AllTrees.Remove( this );
				Model = null;
				_toolTip.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Properties and events

		public TreeModel Model
		{
			get { return _model; }
			set
			{
				if ( _model == value )
				{
					return;
				}
				EndEdit( false );
				if ( _model != null )
				{
					_model.StructureChanged -= Model_StructureChanged;
				}
				_model = value;
				_map.Clear();
				_root = new TreeNodeAdv( this, null );
				_anchor = null;
				_focusNode = null;
				if ( _selection.Count > 0 )
				{
					SetSelection( new List<TreeNodeAdv>() );
				}
				if ( _model != null )
				{
					// Only StructureChanged is watched here. Any change marks every row dirty, and
					// Sync rebuilds all parents and children the next time the rows are read. The
					// library's tree also listens for NodesInserted, NodesRemoved and NodesChanged
					// and updates just the rows those events name.
					_model.StructureChanged += Model_StructureChanged;
				}
				_dirty = true;
				Repaint();
			}
		}

		public Collection<TreeColumn> Columns
		{
			get { return _columns; }
		}

		public Collection<NodeControl> NodeControls
		{
			get { return _nodeControls; }
		}

		public bool UseColumns
		{
			get { return _useColumns; }
			set { _useColumns = value; Repaint(); }
		}

		public TreeSelectionMode SelectionMode { get; set; }

		public IToolTipProvider DefaultToolTipProvider { get; set; }

		/// <summary>Height given to rows when they are made.</summary>
		public int RowHeight
		{
			get { return _rowHeight; }
			set { _rowHeight = Math.Max( 1, value ); }
		}

		public TreeNodeAdv Root
		{
			get { Sync(); return _root; }
		}

		/// <summary>Every row, depth first, collapsed and hidden ones too.</summary>
		public IEnumerable<TreeNodeAdv> AllNodes
		{
			get
			{
				Sync();
				List<TreeNodeAdv> all = new List<TreeNodeAdv>();
				AddAll( _root, all );
				return all;
			}
		}

		public ReadOnlyCollection<TreeNodeAdv> SelectedNodes
		{
			get { Sync(); return _selectionView; }
		}

		public TreeNodeAdv SelectedNode
		{
			get
			{
				Sync();
				return _selection.Count > 0 ? _selection[ 0 ] : null;
			}
			set
			{
				if ( value == null )
				{
					ClearSelection();
				}
				else
				{
					SelectOnly( value );
				}
			}
		}

		public event EventHandler SelectionChanged;

		public event ItemDragEventHandler ItemDrag;

		#endregion

		#region Keeping in step with the model

		private void Model_StructureChanged( object sender, EventArgs e )
		{
			_dirty = true;
			Repaint();
		}

		/// <summary>Rebuilds the rows' parents and children from the model after a change.</summary>
		internal void Sync()
		{
			if ( !_dirty )
			{
				return;
			}
			_dirty = false;
			HashSet<TreeNodeAdv> seen = new HashSet<TreeNodeAdv>();
			if ( _model != null )
			{
				SyncChildren( _root, _model.Root, seen, _model.IsList );
			}
			else
			{
				_root.SetChildren( new List<TreeNodeAdv>() );
			}

			// Rows whose nodes left the model stay known (so a node put back gets its old row) but
			// are detached and leave the selection.
			foreach ( TreeNodeAdv tna in _map.Values )
			{
				if ( !seen.Contains( tna ) )
				{
					tna._parent = null;
					tna._index = -1;
					if ( tna._children.Count > 0 )
					{
						tna.SetChildren( new List<TreeNodeAdv>() );
					}
				}
			}
			if ( _anchor != null && _anchor._parent == null )
			{
				_anchor = null;
			}
			if ( _focusNode != null && _focusNode._parent == null )
			{
				_focusNode = null;
			}
			if ( _editNode != null && _editNode._parent == null )
			{
				EndEdit( false );
			}
			if ( _selection.Exists( n => n._parent == null ) )
			{
				SetSelection( _selection.FindAll( n => n._parent != null ) );
			}
		}

		private void SyncChildren( TreeNodeAdv tna, Node node, HashSet<TreeNodeAdv> seen, bool flat )
		{
			List<TreeNodeAdv> children = new List<TreeNodeAdv>( node.Nodes.Count );
			foreach ( Node child in node.Nodes )
			{
				if ( flat && !child.IsInModel )
				{
					// A listed node taken out of its outline (mid-move or deleted) has no row.
					continue;
				}
				TreeNodeAdv c;
				if ( !_map.TryGetValue( child, out c ) )
				{
					c = new TreeNodeAdv( this, child );
					_map[ child ] = c;
				}
				if ( !seen.Add( c ) )
				{
					continue;
				}
				c._parent = tna;
				c._index = children.Count;
				children.Add( c );
				if ( flat )
				{
					if ( c._children.Count > 0 )
					{
						c.SetChildren( new List<TreeNodeAdv>() );
					}
				}
				else
				{
					SyncChildren( c, child, seen, false );
				}
			}
			tna.SetChildren( children );
		}

		/// <summary>Marks the trees showing list models for a rebuild: a node they list may have left its outline or come back.</summary>
		internal static void ListsChanged()
		{
			foreach ( TreeViewAdv tree in AllTrees )
			{
				if ( tree._model != null && tree._model.IsList && !tree._dirty )
				{
					tree._dirty = true;
					tree.Repaint();
				}
			}
		}

		private static void AddAll( TreeNodeAdv parent, List<TreeNodeAdv> all )
		{
			foreach ( TreeNodeAdv c in parent._children )
			{
				all.Add( c );
				AddAll( c, all );
			}
		}

		internal static void RepaintNode( Node node )
		{
			foreach ( TreeViewAdv tree in AllTrees )
			{
				if ( tree._map.ContainsKey( node ) )
				{
					tree.Repaint();
				}
			}
		}

		public TreeNodeAdv FindNodeByTag( object tag )
		{
			Sync();
			Node node = tag as Node;
			TreeNodeAdv tna;
			if ( node != null && _map.TryGetValue( node, out tna ) && tna._parent != null )
			{
				return tna;
			}
			return null;
		}

		#endregion

		#region Selection

		internal bool IsNodeSelected( TreeNodeAdv node )
		{
			Sync();
			return _selection.Contains( node );
		}

		internal void SetNodeSelected( TreeNodeAdv node, bool value )
		{
			Sync();
			if ( !value )
			{
				if ( _selection.Contains( node ) )
				{
					List<TreeNodeAdv> list = new List<TreeNodeAdv>( _selection );
					list.Remove( node );
					SetSelection( list );
				}
			}
			else if ( SelectionMode == TreeSelectionMode.Single )
			{
				SelectOnly( node );
			}
			else if ( node._parent != null && !_selection.Contains( node ) )
			{
				List<TreeNodeAdv> list = new List<TreeNodeAdv>( _selection );
				list.Add( node );
				SetSelection( list );
			}
		}

		private void SelectOnly( TreeNodeAdv node )
		{
			Sync();
			if ( node.Tree != this || node._parent == null )
			{
				return;
			}
			if ( _selection.Count != 1 || _selection[ 0 ] != node )
			{
				SetSelection( new List<TreeNodeAdv> { node } );
			}
		}

		private void ClearSelection()
		{
			Sync();
			if ( _selection.Count > 0 )
			{
				SetSelection( new List<TreeNodeAdv>() );
			}
		}

		/// <summary>Selects the visible rows from one row to another, in screen order.</summary>
		private void SelectRange( TreeNodeAdv from, TreeNodeAdv to )
		{
			List<Row> rows = GetRows();
			int a = rows.FindIndex( r => r.Node == from );
			int b = rows.FindIndex( r => r.Node == to );
			if ( a < 0 || b < 0 )
			{
				SelectOnly( to );
				return;
			}
			List<TreeNodeAdv> list = new List<TreeNodeAdv>();
			for ( int i = Math.Min( a, b ); i <= Math.Max( a, b ); i++ )
			{
				list.Add( rows[ i ].Node );
			}
			SetSelection( list );
		}

		/// <summary>Takes a new selection list; the old one is left as it was for callers looping over it.</summary>
		private void SetSelection( List<TreeNodeAdv> list )
		{
			_selection = list;
			_selectionView = list.AsReadOnly();
			Repaint();
			if ( SelectionChanged != null )
			{
				SelectionChanged( this, EventArgs.Empty );
			}
		}

		#endregion

		#region Layout

		private struct Row
		{
			public TreeNodeAdv Node;
			public int Top;
			public int Height;
		}

		private struct Cell
		{
			public NodeControl Control;
			public Rectangle Bounds;
			public Rectangle Clip;
		}

		/// <summary>The shown rows, top to bottom: children of collapsed or hidden rows and rows of height 0 are left out.</summary>
		private List<Row> GetRows()
		{
			Sync();
			List<Row> rows = new List<Row>();
			int y = 0;
			AddRows( _root, rows, ref y );
			return rows;
		}

		private static void AddRows( TreeNodeAdv parent, List<Row> rows, ref int y )
		{
			foreach ( TreeNodeAdv n in parent._children )
			{
				if ( n.Height <= 0 )
				{
					continue;
				}
				rows.Add( new Row { Node = n, Top = y, Height = n.Height } );
				y += n.Height;
				if ( n.IsExpanded )
				{
					AddRows( n, rows, ref y );
				}
			}
		}

		private int HeaderHeight
		{
			get { return _useColumns ? Font.Height + 6 : 0; }
		}

		private int ContentWidth
		{
			get { return ClientSize.Width - ( _vScroll.Visible ? _vScroll.Width : 0 ); }
		}

		private int ViewHeight
		{
			get { return Math.Max( 0, ClientSize.Height - HeaderHeight ); }
		}

		private int ScrollOffset
		{
			get { return _vScroll.Visible ? _vScroll.Value : 0; }
		}

		private Rectangle RowBounds( Row row )
		{
			return new Rectangle( 0, HeaderHeight + row.Top - ScrollOffset, ContentWidth, row.Height );
		}

		/// <summary>Shows the scroll bar when the rows overflow and keeps its range right.</summary>
		private void UpdateScrollBar( List<Row> rows )
		{
			int total = rows.Count == 0 ? 0 : rows[ rows.Count - 1 ].Top + rows[ rows.Count - 1 ].Height;
			int view = ViewHeight;
			bool show = total > view && view > 0;
			if ( show )
			{
				Rectangle bounds = new Rectangle( ClientSize.Width - _vScroll.Width, HeaderHeight, _vScroll.Width, view );
				if ( _vScroll.Bounds != bounds )
				{
					_vScroll.Bounds = bounds;
				}
				if ( _vScroll.Maximum != total - 1 || _vScroll.LargeChange != view )
				{
					_vScroll.Maximum = total - 1;
					_vScroll.LargeChange = view;
					_vScroll.SmallChange = Math.Max( 1, _rowHeight );
				}
				if ( _vScroll.Value > total - view )
				{
					_vScroll.Value = total - view;
				}
			}
			else if ( _vScroll.Value != 0 )
			{
				_vScroll.Value = 0;
			}
			if ( _vScroll.Visible != show )
			{
				_vScroll.Visible = show;
			}
		}

		private void SetScrollValue( int value )
		{
			if ( !_vScroll.Visible )
			{
				return;
			}
			int max = _vScroll.Maximum - _vScroll.LargeChange + 1;
			_vScroll.Value = Math.Max( 0, Math.Min( max, value ) );
		}

		/// <summary>Left edge and width of each column; one full-width column without UseColumns.</summary>
		private List<KeyValuePair<TreeColumn, Rectangle>> GetColumnSpans( int top, int height )
		{
			List<KeyValuePair<TreeColumn, Rectangle>> spans = new List<KeyValuePair<TreeColumn, Rectangle>>();
			if ( _useColumns && _columns.Count > 0 )
			{
				int x = 0;
				foreach ( TreeColumn c in _columns )
				{
					spans.Add( new KeyValuePair<TreeColumn, Rectangle>( c, new Rectangle( x, top, c.Width, height ) ) );
					x += c.Width;
				}
			}
			else
			{
				spans.Add( new KeyValuePair<TreeColumn, Rectangle>( null, new Rectangle( 0, top, ContentWidth, height ) ) );
			}
			return spans;
		}

		private bool ShowsGlyphs
		{
			get { return _model != null && !_model.IsList; }
		}

		private int IndentOf( TreeNodeAdv node )
		{
			return ( node.Level - 1 ) * Indent + ( ShowsGlyphs ? Indent : 0 );
		}

		/// <summary>The expand glyph's square in a row, or empty when the row has no children.</summary>
		private Rectangle GlyphBounds( TreeNodeAdv node, Rectangle row )
		{
			if ( !ShowsGlyphs || node._children.Count == 0 )
			{
				return Rectangle.Empty;
			}
			int x = ( node.Level - 1 ) * Indent + ( Indent - GlyphSize ) / 2;
			return new Rectangle( x, row.Y + ( row.Height - GlyphSize ) / 2, GlyphSize, GlyphSize );
		}

		/// <summary>The cells of a row: each control in its column, side by side; the last in a column takes the rest.</summary>
		private List<Cell> GetCells( TreeNodeAdv node, Rectangle row )
		{
			List<Cell> cells = new List<Cell>();
			List<KeyValuePair<TreeColumn, Rectangle>> spans = GetColumnSpans( row.Y, row.Height );
			for ( int s = 0; s < spans.Count; s++ )
			{
				Rectangle span = spans[ s ].Value;
				List<NodeControl> controls = new List<NodeControl>();
				foreach ( NodeControl c in _nodeControls )
				{
					bool inFirst = c.ParentColumn == null || !_columns.Contains( c.ParentColumn );
					if ( spans[ s ].Key == null || c.ParentColumn == spans[ s ].Key || ( s == 0 && inFirst ) )
					{
						controls.Add( c );
					}
				}
				int x = span.X + ( s == 0 ? IndentOf( node ) : 0 );
				for ( int i = 0; i < controls.Count; i++ )
				{
					int width = i == controls.Count - 1 ? span.Right - x : controls[ i ].MeasureWidth( node, Font );
					Rectangle bounds = new Rectangle( x, row.Y, Math.Max( 0, width ), row.Height );
					cells.Add( new Cell { Control = controls[ i ], Bounds = bounds, Clip = Rectangle.Intersect( bounds, span ) } );
					x += width;
				}
			}
			return cells;
		}

		private bool FindRow( TreeNodeAdv node, out Rectangle bounds )
		{
			foreach ( Row r in GetRows() )
			{
				if ( r.Node == node )
				{
					bounds = RowBounds( r );
					return true;
				}
			}
			bounds = Rectangle.Empty;
			return false;
		}

		public TreeNodeAdv GetNodeAt( Point point )
		{
			if ( point.Y < HeaderHeight || point.X < 0 || point.X >= ContentWidth )
			{
				return null;
			}
			int y = point.Y - HeaderHeight + ScrollOffset;
			foreach ( Row r in GetRows() )
			{
				if ( y >= r.Top && y < r.Top + r.Height )
				{
					return r.Node;
				}
			}
			return null;
		}

		private NodeControl GetControlAt( TreeNodeAdv node, Point point )
		{
			Rectangle row;
			if ( node != null && FindRow( node, out row ) )
			{
				foreach ( Cell c in GetCells( node, row ) )
				{
					if ( c.Clip.Contains( point ) )
					{
						return c.Control;
					}
				}
			}
			return null;
		}

		public void ScrollTo( TreeNodeAdv node )
		{
			if ( node == null )
			{
				return;
			}
			List<Row> rows = GetRows();
			UpdateScrollBar( rows );
			int i = rows.FindIndex( r => r.Node == node );
			if ( i < 0 || !_vScroll.Visible )
			{
				return;
			}
			int top = rows[ i ].Top;
			int bottom = top + rows[ i ].Height;
			int value = _vScroll.Value;
			if ( top < value )
			{
				value = top;
			}
			else if ( bottom > value + ViewHeight )
			{
				value = bottom - ViewHeight;
			}
			SetScrollValue( value );
		}

		public void BeginUpdate()
		{
			_updateCount++;
		}

		public void EndUpdate()
		{
			if ( _updateCount > 0 )
			{
				_updateCount--;
			}
			Repaint();
		}

		public void ExpandAll()
		{
			foreach ( TreeNodeAdv n in AllNodes )
			{
				n.IsExpanded = true;
			}
		}

		public void CollapseAll()
		{
			foreach ( TreeNodeAdv n in AllNodes )
			{
				n.IsExpanded = false;
			}
		}

		/// <summary>Called when rows were expanded, collapsed or resized.</summary>
		internal void LayoutChanged()
		{
			Repaint();
		}

		private void Repaint()
		{
			if ( _updateCount == 0 )
			{
				Invalidate();
			}
		}

		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );
			if ( _vScroll != null )
			{
				UpdateScrollBar( GetRows() );
			}
		}

		#endregion

		#region Painting

		protected override void OnPaint( PaintEventArgs e )
		{
			List<Row> rows = GetRows();
			UpdateScrollBar( rows );
			Graphics g = e.Graphics;
			int header = HeaderHeight;
			Rectangle view = new Rectangle( 0, header, ContentWidth, ViewHeight );
			g.SetClip( view );
			foreach ( Row r in rows )
			{
				Rectangle row = RowBounds( r );
				if ( row.Bottom <= header || row.Top >= view.Bottom )
				{
					continue;
				}
				if ( !row.IntersectsWith( e.ClipRectangle ) )
				{
					continue;
				}
				if ( _selection.Contains( r.Node ) )
				{
					using ( Brush b = new SolidBrush( SystemColors.Highlight ) )
					{
						g.FillRectangle( b, row );
					}
				}
				DrawGlyph( g, r.Node, row );
				foreach ( Cell c in GetCells( r.Node, row ) )
				{
					Rectangle clip = Rectangle.Intersect( c.Clip, view );
					if ( clip.Width <= 0 || clip.Height <= 0 )
					{
						continue;
					}
					GraphicsState state = g.Save();
					g.SetClip( clip );
					c.Control.Draw( r.Node, g, c.Bounds, this );
					g.Restore( state );
				}
			}
			DrawDropMark( g, rows );
			g.ResetClip();
			if ( _useColumns )
			{
				DrawHeader( g );
			}
			base.OnPaint( e );
		}

		/// <summary>
		/// The stub draws only the plus/minus box. The library's tree can also draw the dotted
		/// lines joining rows to their parents (its ShowLines setting), and this stub never draws
		/// them.
		/// </summary>
		private void DrawGlyph( Graphics g, TreeNodeAdv node, Rectangle row )
		{
			Rectangle r = GlyphBounds( node, row );
			if ( r.IsEmpty )
			{
				return;
			}
			g.FillRectangle( SystemBrushes.Window, r );
			g.DrawRectangle( SystemPens.ControlDark, r );
			int midY = r.Y + r.Height / 2;
			int midX = r.X + r.Width / 2;
			g.DrawLine( SystemPens.ControlText, r.X + 2, midY, r.Right - 2, midY );
			if ( !node.IsExpanded )
			{
				g.DrawLine( SystemPens.ControlText, midX, r.Y + 2, midX, r.Bottom - 2 );
			}
		}

		private void DrawDropMark( Graphics g, List<Row> rows )
		{
			if ( !_dragOver || _dropPosition.Node == null )
			{
				return;
			}
			int i = rows.FindIndex( r => r.Node == _dropPosition.Node );
			if ( i < 0 )
			{
				return;
			}
			Rectangle row = RowBounds( rows[ i ] );
			int left = IndentOf( rows[ i ].Node );
			using ( Pen pen = new Pen( SystemColors.HotTrack, 2 ) )
			{
				switch ( _dropPosition.Position )
				{
					case NodePosition.Before:
						g.DrawLine( pen, left, row.Top + 1, row.Right, row.Top + 1 );
						break;
					case NodePosition.After:
						g.DrawLine( pen, left, row.Bottom - 1, row.Right, row.Bottom - 1 );
						break;
					default:
						g.DrawRectangle( pen, left + 1, row.Top + 1, row.Right - left - 3, row.Height - 3 );
						break;
				}
			}
		}

		private void DrawHeader( Graphics g )
		{
			int height = HeaderHeight;
			g.FillRectangle( SystemBrushes.Control, 0, 0, ClientSize.Width, height );
			foreach ( KeyValuePair<TreeColumn, Rectangle> span in GetColumnSpans( 0, height ) )
			{
				Rectangle r = span.Value;
				if ( span.Key != null )
				{
					TextRenderer.DrawText( g, span.Key.Header, Font, new Rectangle( r.X + 3, r.Y, Math.Max( 0, r.Width - 6 ), r.Height ),
						SystemColors.ControlText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine |
						TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix );
				}
				g.DrawLine( SystemPens.ControlDark, r.Right - 1, r.Y + 2, r.Right - 1, r.Bottom - 3 );
			}
			g.DrawLine( SystemPens.ControlDark, 0, height - 1, ClientSize.Width, height - 1 );
		}

		#endregion

		/// <summary>NodeControls of one tree: records in each control which trees it belongs to.</summary>
		private class NodeControlList : Collection<NodeControl>
		{
			private readonly TreeViewAdv _tree;

			public NodeControlList( TreeViewAdv tree )
			{
				_tree = tree;
			}

			protected override void InsertItem( int index, NodeControl item )
			{
				base.InsertItem( index, item );
				if ( !item.Trees.Contains( _tree ) )
				{
					item.Trees.Add( _tree );
				}
				_tree.Repaint();
			}

			protected override void RemoveItem( int index )
			{
				NodeControl item = this[ index ];
				base.RemoveItem( index );
				if ( !Contains( item ) )
				{
					item.Trees.Remove( _tree );
				}
				_tree.Repaint();
			}

			protected override void SetItem( int index, NodeControl item )
			{
				RemoveItem( index );
				InsertItem( index, item );
			}

			protected override void ClearItems()
			{
				foreach ( NodeControl c in this )
				{
					c.Trees.Remove( _tree );
				}
				base.ClearItems();
				_tree.Repaint();
			}
		}
	}
}
