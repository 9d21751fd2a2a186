/*
 * Stands in for the tree-grid library's cell controls: NodeControl (a column's cell kind, bound
 * to a property of the node by name), NodeIcon (draws an image) and NodeTextBox (draws text,
 * lets the host restyle it through DrawText, and edits it in place), with their event arguments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Aga.Controls.Tree.NodeControls
{
	public abstract class NodeControl : Component
	{
		private string _dataPropertyName = "";

		/// <summary>The trees whose NodeControls hold this control, in the order it was added to them.</summary>
		internal readonly List<TreeViewAdv> Trees = new List<TreeViewAdv>();

		public TreeColumn ParentColumn { get; set; }

		public string DataPropertyName
		{
			get { return _dataPropertyName; }
			set { _dataPropertyName = value ?? ""; }
		}

		public event EventHandler<TreeNodeAdvMouseEventArgs> MouseClick;
		public event EventHandler<TreeNodeAdvMouseEventArgs> MouseDoubleClick;

		internal void OnMouseClick( TreeNodeAdvMouseEventArgs e )
		{
			if ( MouseClick != null )
			{
				MouseClick( this, e );
			}
		}

		internal void OnMouseDoubleClick( TreeNodeAdvMouseEventArgs e )
		{
			if ( MouseDoubleClick != null )
			{
				MouseDoubleClick( this, e );
			}
		}

		internal PropertyInfo GetProperty( TreeNodeAdv node )
		{
			if ( node == null || node.Tag == null || _dataPropertyName.Length == 0 )
			{
				return null;
			}
			return node.Tag.GetType().GetProperty( _dataPropertyName );
		}

		/// <summary>The bound property's value for the row, or null.</summary>
		internal object GetValue( TreeNodeAdv node )
		{
			PropertyInfo p = GetProperty( node );
			return p == null || !p.CanRead ? null : p.GetValue( node.Tag, null );
		}

		/// <summary>Width the cell needs when it is not the last one in its column.</summary>
		internal abstract int MeasureWidth( TreeNodeAdv node, Font font );

		internal abstract void Draw( TreeNodeAdv node, Graphics g, Rectangle bounds, TreeViewAdv tree );
	}

	public class NodeIcon : NodeControl
	{
		private const int Size = 16;

		public NodeIcon()
		{
			DataPropertyName = "Image";
		}

		internal override int MeasureWidth( TreeNodeAdv node, Font font )
		{
			return Size + 4;
		}

		internal override void Draw( TreeNodeAdv node, Graphics g, Rectangle bounds, TreeViewAdv tree )
		{
			Image image = GetValue( node ) as Image;
			if ( image != null )
			{
				g.DrawImage( image, bounds.X + 2, bounds.Y + ( bounds.Height - Size ) / 2, Size, Size );
			}
		}
	}

	public class NodeTextBox : NodeControl
	{
		private const TextFormatFlags Format = TextFormatFlags.Left | TextFormatFlags.VerticalCenter |
			TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;

		public bool EditEnabled { get; set; }
		public bool IsDate { get; set; }
		public bool IsDueDate { get; set; }
		public bool IsTags { get; set; }
		public bool IsUsers { get; set; }
		public bool IsPriority { get; set; }

		public event EventHandler<DrawEventArgs> DrawText;
		public event EventHandler<LabelEventArgs> LabelChanging;

		/// <summary>
		/// Edits the selected row's cell in the tree (among those showing this control) that most
		/// recently had focus or a click, else in the first.
		/// </summary>
		public void BeginEdit()
		{
			TreeViewAdv best = null;
			foreach ( TreeViewAdv tree in Trees )
			{
				if ( best == null || tree.ActivationStamp > best.ActivationStamp )
				{
					best = tree;
				}
			}
			if ( best != null )
			{
				best.BeginEdit( this, best.SelectedNode );
			}
		}

		/// <summary>The text shown for the row: dates as short dates (blank when unset).</summary>
		internal string GetText( TreeNodeAdv node )
		{
			object value = GetValue( node );
			if ( value is DateTime )
			{
				DateTime d = (DateTime) value;
				return d == DateTime.MinValue ? "" : d.ToShortDateString();
			}
			return value == null ? "" : value.ToString();
		}

		internal override int MeasureWidth( TreeNodeAdv node, Font font )
		{
			return TextRenderer.MeasureText( GetText( node ), font ).Width + 6;
		}

		internal override void Draw( TreeNodeAdv node, Graphics g, Rectangle bounds, TreeViewAdv tree )
		{
			DrawEventArgs args = new DrawEventArgs( node, tree.Font, tree.ForeColor );
			if ( DrawText != null )
			{
				DrawText( this, args );
			}
			if ( args.BackgroundBrush != null )
			{
				g.FillRectangle( args.BackgroundBrush, bounds );
			}
			Rectangle textBounds = new Rectangle( bounds.X + 2, bounds.Y, Math.Max( 0, bounds.Width - 2 ), bounds.Height );
			TextRenderer.DrawText( g, GetText( node ), args.Font ?? tree.Font, textBounds, args.TextColor, Format );
		}

		/// <summary>Takes an edited text: tells LabelChanging, then stores it in a string property.</summary>
		internal void Commit( TreeNodeAdv node, string newText )
		{
			string oldText = GetText( node );
			if ( newText == oldText )
			{
				return;
			}
			if ( LabelChanging != null )
			{
				LabelChanging( this, new LabelEventArgs( node, oldText, newText ) );
			}
			PropertyInfo p = GetProperty( node );
			if ( p != null && p.CanWrite && p.PropertyType == typeof( string ) )
			{
				p.SetValue( node.Tag, newText, null );
			}
		}
	}

	public class DrawEventArgs : EventArgs
	{
		private readonly TreeNodeAdv _node;

		internal DrawEventArgs( TreeNodeAdv node, Font font, Color textColor )
		{
			_node = node;
			Font = font;
			TextColor = textColor;
		}

		public TreeNodeAdv Node
		{
			get { return _node; }
		}

		public Font Font { get; set; }
		public Color TextColor { get; set; }
		public Brush BackgroundBrush { get; set; }
	}

	public class LabelEventArgs : EventArgs
	{
		internal LabelEventArgs( TreeNodeAdv node, string oldLabel, string newLabel )
		{
			Node = node;
			OldLabel = oldLabel;
			NewLabel = newLabel;
		}

		public TreeNodeAdv Node { get; private set; }
		public string OldLabel { get; private set; }
		public string NewLabel { get; private set; }
	}
}
