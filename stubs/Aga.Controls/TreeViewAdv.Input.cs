/*
 * Stands in for the tree-grid library's tree view, second part: mouse selection and cell clicks,
 * expand glyphs, arrow keys, the mouse wheel, dragging rows out and dropping onto rows (with
 * DropPosition), tooltips and the in-place text editor of NodeTextBox cells.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
	public partial class TreeViewAdv
	{
		/// <summary>
		/// Handles the tree's mouse, key, drag-and-drop and in-place editing input, with shared
		/// fields tracking the selection anchor, the focused row, a deferred selection, the drag
		/// start point and the open editor. A left press selects the row alone, toggles it with
		/// Ctrl, or selects the range from the anchor with Shift in Multi mode. Pressing an already
		/// selected row keeps the whole selection until the button comes up, so that several rows
		/// can be dragged together. Moving the pointer more than half the system drag size raises
		/// ItemDrag with the selected nodes. While dragging over the tree, the drop target is
		/// worked out from the row under the pointer. Double-clicking an editable NodeTextBox cell
		/// opens a text box over it: Enter or leaving the box commits the text, and Escape cancels
		/// it when the key comes up.
		/// </summary>
		private TreeNodeAdv _anchor;
		private TreeNodeAdv _focusNode;
		private TreeNodeAdv _pendingSelect;
		private Point? _dragStart;
		private DropPosition _dropPosition = new DropPosition();
		private bool _dragOver;
		private readonly ToolTip _toolTip;
		private string _toolTipText = "";
		private EditTextBox _editor;
		private TreeNodeAdv _editNode;
		private NodeTextBox _editControl;

		public DropPosition DropPosition
		{
			get { return _dropPosition; }
		}

		private void Stamp()
		{
			ActivationStamp = ++StampCounter;
		}

		protected override void OnGotFocus( EventArgs e )
		{
			Stamp();
			base.OnGotFocus( e );
		}

		#region Mouse

		protected override void OnMouseDown( MouseEventArgs e )
		{
			Stamp();
			EndEdit( true );
			if ( !Focused )
			{
				Focus();
			}
			_dragStart = null;
			_pendingSelect = null;
			TreeNodeAdv node = GetNodeAt( e.Location );
			Rectangle row;
			if ( node == null || !FindRow( node, out row ) )
			{
				if ( e.Button == MouseButtons.Left && ModifierKeys == Keys.None && e.Y >= HeaderHeight )
				{
					ClearSelection();
				}
			}
			else if ( e.Button == MouseButtons.Left && IsOnGlyph( node, row, e.Location ) )
			{
				node.IsExpanded = !node.IsExpanded;
			}
			else if ( e.Button == MouseButtons.Left )
			{
				bool multi = SelectionMode == TreeSelectionMode.Multi;
				if ( multi && ( ModifierKeys & Keys.Control ) != 0 )
				{
					node.IsSelected = !node.IsSelected;
					_anchor = node;
				}
				else if ( multi && ( ModifierKeys & Keys.Shift ) != 0 && _anchor != null )
				{
					SelectRange( _anchor, node );
				}
				else if ( node.IsSelected )
				{
					// Keep a multiple selection so it can be dragged; a plain click without a drag
					// selects only this row when the button comes up.
					_pendingSelect = node;
					_anchor = node;
				}
				else
				{
					SelectOnly( node );
					_anchor = node;
				}
				_focusNode = node;
				if ( node.IsSelected )
				{
					_dragStart = e.Location;
				}
			}
			else if ( e.Button == MouseButtons.Right && !node.IsSelected )
			{
				SelectOnly( node );
				_anchor = node;
				_focusNode = node;
			}
			base.OnMouseDown( e );
		}

		private bool IsOnGlyph( TreeNodeAdv node, Rectangle row, Point p )
		{
			Rectangle glyph = GlyphBounds( node, row );
			if ( glyph.IsEmpty )
			{
				return false;
			}
			int left = ( node.Level - 1 ) * Indent;
			return p.X >= left && p.X < left + Indent;
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( _dragStart != null && ( MouseButtons & MouseButtons.Left ) != 0 )
			{
				Size drag = SystemInformation.DragSize;
				Point start = _dragStart.Value;
				if ( Math.Abs( e.X - start.X ) > drag.Width / 2 || Math.Abs( e.Y - start.Y ) > drag.Height / 2 )
				{
					_dragStart = null;
					_pendingSelect = null;
					TreeNodeAdv[] items = new TreeNodeAdv[ SelectedNodes.Count ];
					SelectedNodes.CopyTo( items, 0 );
					if ( items.Length > 0 && ItemDrag != null )
					{
						ItemDrag( this, new ItemDragEventArgs( MouseButtons.Left, items ) );
					}
				}
			}
			else if ( MouseButtons == MouseButtons.None )
			{
				UpdateToolTip( e.Location );
			}
			base.OnMouseMove( e );
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			if ( _pendingSelect != null && e.Button == MouseButtons.Left )
			{
				SelectOnly( _pendingSelect );
			}
			_pendingSelect = null;
			_dragStart = null;
			base.OnMouseUp( e );
		}

		protected override void OnMouseClick( MouseEventArgs e )
		{
			// Some runtimes report the click before the button-up: settle the selection first.
			if ( _pendingSelect != null && e.Button == MouseButtons.Left )
			{
				SelectOnly( _pendingSelect );
				_pendingSelect = null;
			}
			TreeNodeAdv node = GetNodeAt( e.Location );
			NodeControl control = GetControlAt( node, e.Location );
			if ( control != null )
			{
				control.OnMouseClick( MakeArgs( node, e ) );
			}
			base.OnMouseClick( e );
		}

		protected override void OnMouseDoubleClick( MouseEventArgs e )
		{
			TreeNodeAdv node = GetNodeAt( e.Location );
			NodeControl control = GetControlAt( node, e.Location );
			if ( control != null )
			{
				control.OnMouseDoubleClick( MakeArgs( node, e ) );
				NodeTextBox textBox = control as NodeTextBox;
				if ( textBox != null && textBox.EditEnabled )
				{
					BeginEdit( textBox, node );
				}
			}
			base.OnMouseDoubleClick( e );
		}

		/// <summary>Cell event arguments, with the location in the top-level form's client coordinates.</summary>
		private TreeNodeAdvMouseEventArgs MakeArgs( TreeNodeAdv node, MouseEventArgs e )
		{
			Point p = e.Location;
			Control top = TopLevelControl;
			if ( top != null && top != this )
			{
				p = top.PointToClient( PointToScreen( p ) );
			}
			return new TreeNodeAdvMouseEventArgs( node, e.Button, e.Clicks, p.X, p.Y );
		}

		protected override void OnMouseWheel( MouseEventArgs e )
		{
			if ( _vScroll.Visible )
			{
				SetScrollValue( _vScroll.Value - e.Delta / 120 * 3 * Math.Max( 1, _rowHeight ) );
			}
			base.OnMouseWheel( e );
		}

		private void UpdateToolTip( Point p )
		{
			string text = "";
			TreeNodeAdv node = GetNodeAt( p );
			NodeControl control = GetControlAt( node, p );
			if ( control != null && DefaultToolTipProvider != null )
			{
				text = DefaultToolTipProvider.GetToolTip( node, control ) ?? "";
			}
			if ( text != _toolTipText )
			{
				_toolTipText = text;
				_toolTip.Hide( this );
				_toolTip.SetToolTip( this, text );
			}
		}

		#endregion

		#region Keys

		protected override bool IsInputKey( Keys keyData )
		{
			Keys key = keyData & Keys.KeyCode;
			if ( key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right )
			{
				return true;
			}
			return base.IsInputKey( keyData );
		}

		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			if ( e.Handled || e.Control || ( e.KeyCode != Keys.Up && e.KeyCode != Keys.Down ) )
			{
				return;
			}
			System.Collections.Generic.List<Row> rows = GetRows();
			TreeNodeAdv current = _focusNode != null && _selection.Contains( _focusNode ) ? _focusNode : SelectedNode;
			int i = rows.FindIndex( r => r.Node == current );
			if ( rows.Count == 0 )
			{
				return;
			}
			int next = i < 0 ? 0 : ( e.KeyCode == Keys.Up ? Math.Max( 0, i - 1 ) : Math.Min( rows.Count - 1, i + 1 ) );
			TreeNodeAdv node = rows[ next ].Node;
			if ( e.Shift && SelectionMode == TreeSelectionMode.Multi )
			{
				if ( _anchor == null )
				{
					_anchor = current ?? node;
				}
				SelectRange( _anchor, node );
			}
			else
			{
				SelectOnly( node );
				_anchor = node;
			}
			_focusNode = node;
			ScrollTo( node );
			e.Handled = true;
		}

		#endregion

		#region Drag and drop

		protected override void OnDragOver( DragEventArgs e )
		{
			UpdateDropPosition( PointToClient( new Point( e.X, e.Y ) ) );
			base.OnDragOver( e );
		}

		protected override void OnDragLeave( EventArgs e )
		{
			_dragOver = false;
			Invalidate();
			base.OnDragLeave( e );
		}

		protected override void OnDragDrop( DragEventArgs e )
		{
			UpdateDropPosition( PointToClient( new Point( e.X, e.Y ) ) );
			_dragOver = false;
			Invalidate();
			// With no row at all there is nowhere to drop.
			if ( _dropPosition.Node != null )
			{
				base.OnDragDrop( e );
			}
		}

		/// <summary>
		/// The row under the point and where on it: top quarter Before, bottom quarter After, else
		/// Inside (a list has only Before and After). Below the last row counts as after it.
		/// </summary>
		private void UpdateDropPosition( Point p )
		{
			System.Collections.Generic.List<Row> rows = GetRows();
			DropPosition pos = new DropPosition();
			int y = p.Y - HeaderHeight + ScrollOffset;
			if ( rows.Count > 0 )
			{
				int i = rows.FindIndex( r => y >= r.Top && y < r.Top + r.Height );
				if ( i < 0 )
				{
					bool below = y >= rows[ rows.Count - 1 ].Top;
					pos.Node = below ? rows[ rows.Count - 1 ].Node : rows[ 0 ].Node;
					pos.Position = below ? NodePosition.After : NodePosition.Before;
				}
				else
				{
					Row r = rows[ i ];
					int offset = y - r.Top;
					pos.Node = r.Node;
					if ( !ShowsGlyphs )
					{
						pos.Position = offset < r.Height / 2 ? NodePosition.Before : NodePosition.After;
					}
					else if ( offset < r.Height / 4 )
					{
						pos.Position = NodePosition.Before;
					}
					else if ( offset >= r.Height - r.Height / 4 )
					{
						pos.Position = NodePosition.After;
					}
					else
					{
						pos.Position = NodePosition.Inside;
					}
				}
			}
			if ( !_dragOver || pos.Node != _dropPosition.Node || pos.Position != _dropPosition.Position )
			{
				_dropPosition = pos;
				_dragOver = true;
				Invalidate();
			}
		}

		#endregion

		#region Editing

		/// <summary>Puts a text box over the row's cell of the control, holding its text, selected.</summary>
		internal void BeginEdit( NodeTextBox control, TreeNodeAdv node )
		{
			Sync();
			if ( node == null || node.Tree != this || node._parent == null || !control.EditEnabled )
			{
				return;
			}
			if ( _editor != null )
			{
				if ( _editNode == node && _editControl == control )
				{
					return;
				}
				EndEdit( true );
			}
			ScrollTo( node );
			Rectangle row;
			if ( !FindRow( node, out row ) )
			{
				return;
			}
			Rectangle cell = Rectangle.Empty;
			foreach ( Cell c in GetCells( node, row ) )
			{
				if ( c.Control == control )
				{
					cell = Rectangle.Intersect( c.Bounds, c.Clip );
				}
			}
			if ( cell.Width <= 0 )
			{
				return;
			}
			_editNode = node;
			_editControl = control;
			_editor = new EditTextBox();
			_editor.Font = Font;
			_editor.Text = control.GetText( node );
			_editor.Bounds = new Rectangle( cell.X, cell.Y + ( cell.Height - _editor.Height ) / 2, Math.Min( cell.Width, ContentWidth - cell.X ), _editor.Height );
			_editor.KeyDown += Editor_KeyDown;
			_editor.KeyUp += Editor_KeyUp;
			_editor.LostFocus += Editor_LostFocus;
			Controls.Add( _editor );
			_editor.Focus();
			_editor.SelectAll();
			// A menu that closes after this may take the focus back; take it again afterwards.
			if ( IsHandleCreated )
			{
				EditTextBox editor = _editor;
				BeginInvoke( (MethodInvoker) delegate
				{
					if ( _editor == editor && !editor.Focused )
					{
						editor.Focus();
						editor.SelectAll();
					}
				} );
			}
		}

		/// <summary>Removes the editor, storing its text when commit is true.</summary>
		private void EndEdit( bool commit )
		{
			if ( _editor == null )
			{
				return;
			}
			EditTextBox editor = _editor;
			TreeNodeAdv node = _editNode;
			NodeTextBox control = _editControl;
			_editor = null;
			_editNode = null;
			_editControl = null;
			bool hadFocus = editor.Focused;
			string text = editor.Text;
			Controls.Remove( editor );
			editor.Dispose();
			if ( hadFocus )
			{
				Focus();
			}
			if ( commit )
			{
				control.Commit( node, text );
			}
			Invalidate();
		}

		private void Editor_KeyDown( object sender, KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Enter )
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
				EndEdit( true );
			}
			else if ( e.KeyCode == Keys.Escape )
			{
				// Ended on key up, so the key's release does not reach the tree.
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		private void Editor_KeyUp( object sender, KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Escape )
			{
				EndEdit( false );
			}
		}

		private void Editor_LostFocus( object sender, EventArgs e )
		{
			// Decided a moment later: a closing menu may hand the focus back to the editor.
			EditTextBox editor = sender as EditTextBox;
			if ( IsHandleCreated && !IsDisposed )
			{
				BeginInvoke( (MethodInvoker) delegate
				{
					if ( _editor == editor && !editor.Focused )
					{
						EndEdit( true );
					}
				} );
			}
		}

		/// <summary>A text box that receives Enter and Escape itself.</summary>
		private class EditTextBox : TextBox
		{
			protected override bool IsInputKey( Keys keyData )
			{
				Keys key = keyData & Keys.KeyCode;
				return key == Keys.Enter || key == Keys.Escape || base.IsInputKey( keyData );
			}
		}

		#endregion
	}
}
