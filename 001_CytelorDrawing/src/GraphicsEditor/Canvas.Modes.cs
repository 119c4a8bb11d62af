using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor {
	public partial class Canvas {
		CanvasMode mode;
		Dictionary<Type, CanvasMode> modes = new Dictionary<Type, CanvasMode>();
		/// <summary>
		/// Modifier keys as the last key event left them; joined with Control.ModifierKeys.
		/// </summary>
		Keys keyModifiers = Keys.None;

		/// <summary>
		/// What the mouse and keys do on the canvas. Get a mode with GetMode.
		/// </summary>
		public CanvasMode Mode {
			get { return mode; }
			set {
				if ( value == null ) throw new ArgumentNullException( "value" );
				if ( value.Canvas != this ) throw new ArgumentException( "The mode belongs to another canvas.", "value" );
				if ( mode == value ) return;
				if ( mode != null ) mode.Deactivate();
				mode = value;
				mode.Activate();
				Invalidate();
			}
		}

		/// <summary>
		/// The canvas's one instance of a mode class nested in Canvas, created on first use.
		/// </summary>
		public CanvasMode GetMode( Type type ) {
			if ( type == null ) throw new ArgumentNullException( "type" );
			if ( type.IsAbstract || !typeof( CanvasMode ).IsAssignableFrom( type ) )
				throw new ArgumentException( "Not a canvas mode: " + type.Name, "type" );
			CanvasMode m;
			if ( !modes.TryGetValue( type, out m ) ) {
				m = (CanvasMode) Activator.CreateInstance( type, this );
				modes[ type ] = m;
			}
			return m;
		}

		/// <summary>
		/// The modifier keys held: Shift, Control, Alt.
		/// </summary>
		private ServiceKey GetServiceKey() {
			Keys keys = Control.ModifierKeys | keyModifiers;
			ServiceKey result = ServiceKey.None;
			if ( ( keys & Keys.Shift ) != 0 ) result |= ServiceKey.Shift;
			if ( ( keys & Keys.Control ) != 0 ) result |= ServiceKey.Control;
			if ( ( keys & Keys.Alt ) != 0 ) result |= ServiceKey.Alt;
			return result;
		}

		protected override void OnLostFocus( EventArgs e ) {
			keyModifiers = Keys.None;
			base.OnLostFocus( e );
		}

		/// <summary>
		/// Base of the canvas's modes. A mode may track a rectangle of the drawing, painted dashed.
		/// </summary>
		public abstract class CanvasMode {
			readonly Canvas canvas;
			/// <summary>
			/// The rectangle the user drags, in the drawing's units; null when none.
			/// </summary>
			protected RectangleF? trackRect;

			protected CanvasMode( Canvas canvas ) {
				if ( canvas == null ) throw new ArgumentNullException( "canvas" );
				this.canvas = canvas;
			}

			public Canvas Canvas {
				get { return canvas; }
			}

			/// <summary>
			/// The cursor the mode shows for the keys held now.
			/// </summary>
			public virtual Cursor Cursor {
				get { return CustomCursors.Default; }
			}

			public abstract void MouseDown( MouseEventArgs e );
			public abstract void MouseMove( MouseEventArgs e );
			public abstract void MouseUp( MouseEventArgs e );

			/// <summary>
			/// A double-click ends what the mode was doing.
			/// </summary>
			public virtual void DoubleClick( MouseEventArgs e ) {
				Cancel();
			}

			/// <summary>
			/// Escape ends what the mode was doing; a modifier key changes the cursor.
			/// </summary>
			public virtual void KeyDown( KeyEventArgs e ) {
				canvas.keyModifiers = e.Modifiers;
				if ( e.KeyCode == Keys.Escape ) {
					Cancel();
					e.Handled = true;
				}
				UpdateCursor();
			}
			public virtual void KeyUp( KeyEventArgs e ) {
				canvas.keyModifiers = e.Modifiers;
				UpdateCursor();
			}

			public virtual void Activate() {
				UpdateCursor();
			}
			public virtual void Deactivate() {
				Cancel();
				canvas.Cursor = Cursors.Default;
			}

			/// <summary>
			/// Drops what the mode was doing.
			/// </summary>
			public virtual void Cancel() {
				trackRect = null;
				canvas.Invalidate();
			}

			protected void UpdateCursor() {
				canvas.Cursor = Cursor;
			}

			/// <summary>
			/// Paints the mode's marks over the drawing; the Graphics is not scaled.
			/// </summary>
			public virtual void Paint( Graphics g ) {
				if ( trackRect == null ) return;
				RectangleF r = ShapesHelper.ScaleRectangle( trackRect.Value, canvas.ViewScale );
				using ( Pen pen = new Pen( canvas.SelectionBorderColor ) ) {
					pen.DashStyle = DashStyle.Dash;
					g.DrawRectangle( pen, r.X, r.Y, r.Width, r.Height );
				}
			}

			protected PointF ToCanvas( Point p ) {
				return canvas.ToCanvas( p );
			}

			/// <summary>
			/// The rectangle spanned by two points.
			/// </summary>
			protected static RectangleF GetRectangle( PointF a, PointF b ) {
				return RectangleF.FromLTRB( Math.Min( a.X, b.X ), Math.Min( a.Y, b.Y ), Math.Max( a.X, b.X ), Math.Max( a.Y, b.Y ) );
			}

			/// <summary>
			/// The rectangle dragged from start to p: a square with Square, spanning from start as
			/// its centre with FromCenter.
			/// </summary>
			protected static RectangleF GetRectangle( PointF start, PointF p, RectangleType type ) {
				float dx = p.X - start.X, dy = p.Y - start.Y;
				if ( ( type & RectangleType.Square ) != 0 ) {
					float side = Math.Max( Math.Abs( dx ), Math.Abs( dy ) );
					dx = dx < 0 ? -side : side;
					dy = dy < 0 ? -side : side;
				}
				if ( ( type & RectangleType.FromCenter ) != 0 )
					return new RectangleF( start.X - Math.Abs( dx ), start.Y - Math.Abs( dy ), 2 * Math.Abs( dx ), 2 * Math.Abs( dy ) );
				return GetRectangle( start, new PointF( start.X + dx, start.Y + dy ) );
			}

			/// <summary>
			/// The rectangle type the held keys ask for: Shift a square, Control from the centre.
			/// </summary>
			protected RectangleType GetRectangleType() {
				ServiceKey keys = canvas.GetServiceKey();
				RectangleType type = 0;
				if ( ( keys & ServiceKey.Shift ) != 0 ) type |= RectangleType.Square;
				if ( ( keys & ServiceKey.Control ) != 0 ) type |= RectangleType.FromCenter;
				return type;
			}
		}

		/// <summary>
		/// Selecting by click and rubber band, moving, resizing by the grips, arrow keys, and
		/// starting a tool's own editor by double-click.
		/// </summary>
		public class ManipulationMode : CanvasMode {
			enum Action { None, Moving, Resizing, Selecting }
			Action action;
			PointF start;
			int grip;
			Tool[] tools;
			RectangleF[] before;
			RectangleF startBounds;
			bool adding;

			public ManipulationMode( Canvas canvas )
				: base( canvas ) {
			}

			public override void MouseDown( MouseEventArgs e ) {
				Canvas c = Canvas;
				PointF p = ToCanvas( e.Location );
				if ( e.Button == MouseButtons.Right ) {
					// The context menu acts on the tool under the mouse.
					Tool under = c.HitTest( p );
					if ( under != null && !c.SelectionGroup.Contains( under ) ) c.SelectionGroup = new ToolsGroup( under );
					return;
				}
				if ( e.Button != MouseButtons.Left || e.Clicks > 1 ) return;
				start = p;
				adding = ( c.GetServiceKey() & ( ServiceKey.Control | ServiceKey.Shift ) ) != 0;
				grip = adding ? -1 : c.GetGripAt( e.Location );
				if ( grip >= 0 ) {
					Begin( Action.Resizing );
					return;
				}
				Tool hit = c.HitTest( p );
				if ( hit == null ) {
					action = Action.Selecting;
					trackRect = new RectangleF( p, SizeF.Empty );
					if ( !adding ) c.SelectionGroup = null;
					return;
				}
				if ( adding ) {
					List<Tool> selected = new List<Tool>( c.SelectionGroup.GetTools( true ) );
					if ( selected.Contains( hit ) ) {
						selected.Remove( hit );
						c.SelectionGroup = new ToolsGroup( selected );
						return;
					}
					selected.Add( hit );
					c.SelectionGroup = new ToolsGroup( selected );
				}
				else if ( !c.SelectionGroup.Contains( hit ) ) c.SelectionGroup = new ToolsGroup( hit );
				Begin( Action.Moving );
			}

			void Begin( Action a ) {
				tools = Canvas.GetSelectedInOrder();
				if ( tools.Length == 0 ) return;
				before = ShapesHelper.GetToolsBounds( tools );
				startBounds = ShapesHelper.GetToolsCommonBounds( tools );
				action = a;
			}

			public override void MouseMove( MouseEventArgs e ) {
				Canvas c = Canvas;
				PointF p = ToCanvas( e.Location );
				switch ( action ) {
					case Action.Moving:
						for ( int i = 0; i < tools.Length; i++ )
							SetToolBounds( tools[ i ], new RectangleF( before[ i ].X + p.X - start.X, before[ i ].Y + p.Y - start.Y, before[ i ].Width, before[ i ].Height ) );
						Drag();
						break;
					case Action.Resizing:
						bool[] edges = GripEdges[ grip ];
						float left = startBounds.Left, top = startBounds.Top, right = startBounds.Right, bottom = startBounds.Bottom;
						if ( edges[ 0 ] ) left = Math.Min( p.X, right - 1 );
						if ( edges[ 1 ] ) top = Math.Min( p.Y, bottom - 1 );
						if ( edges[ 2 ] ) right = Math.Max( p.X, left + 1 );
						if ( edges[ 3 ] ) bottom = Math.Max( p.Y, top + 1 );
						RectangleF to = RectangleF.FromLTRB( left, top, right, bottom );
						float sx = startBounds.Width > 0 ? to.Width / startBounds.Width : 1;
						float sy = startBounds.Height > 0 ? to.Height / startBounds.Height : 1;
						for ( int i = 0; i < tools.Length; i++ )
							SetToolBounds( tools[ i ], new RectangleF( to.X + ( before[ i ].X - startBounds.X ) * sx,
								to.Y + ( before[ i ].Y - startBounds.Y ) * sy, before[ i ].Width * sx, before[ i ].Height * sy ) );
						Drag();
						break;
					case Action.Selecting:
						trackRect = GetRectangle( start, p );
						c.Invalidate();
						break;
					default:
						int g = c.GetGripAt( e.Location );
						Tool hit = c.HitTest( p );
						c.Cursor = g >= 0 ? GetGripCursor( g ) : hit != null ? CustomCursors.Move : Cursor;
						break;
				}
			}

			/// <summary>
			/// Dragged tools are drawn rough until the mouse is let go.
			/// </summary>
			void Drag() {
				Canvas c = Canvas;
				c.roughTools.Clear();
				c.roughTools.AddRange( tools );
				c.selectionGroup.UpdateBounds();
				c.Invalidate();
			}

			public override void MouseUp( MouseEventArgs e ) {
				Canvas c = Canvas;
				switch ( action ) {
					case Action.Moving:
					case Action.Resizing:
						c.roughTools.Clear();
						c.RecordBounds( tools, before );
						c.Invalidate();
						break;
					case Action.Selecting:
						RectangleF band = trackRect.Value;
						List<Tool> selected = new List<Tool>();
						if ( adding ) selected.AddRange( c.SelectionGroup.GetTools( true ) );
						if ( band.Width > 0 || band.Height > 0 )
							foreach ( Tool t in c.EnumerateTools( false ) )
								if ( t.Visible && band.Contains( t.Bounds ) && !selected.Contains( t ) ) selected.Add( t );
						c.SelectionGroup = new ToolsGroup( selected );
						trackRect = null;
						c.Invalidate();
						break;
				}
				action = Action.None;
			}

			/// <summary>
			/// Starts the editor of the tool under the mouse, if it has one.
			/// </summary>
			public override void DoubleClick( MouseEventArgs e ) {
				base.DoubleClick( e );
				if ( e.Button != MouseButtons.Left ) return;
				Tool hit = Canvas.HitTest( ToCanvas( e.Location ) );
				if ( hit == null || !hit.Editable ) return;
				Canvas.SelectionGroup = new ToolsGroup( hit );
				Canvas.ExecuteCommand( "Tool.Edit", null );
			}

			/// <summary>
			/// Arrows move the selection by one unit (ten with Shift), Tab selects the next tool
			/// (Shift+Tab the previous one), Enter starts the selected tool's editor.
			/// </summary>
			public override void KeyDown( KeyEventArgs e ) {
				base.KeyDown( e );
				if ( e.Handled || action != Action.None ) return;
				Canvas c = Canvas;
				float step = e.Shift ? 10 : 1;
				float dx = 0, dy = 0;
				switch ( e.KeyCode ) {
					case Keys.Left: dx = -step; break;
					case Keys.Right: dx = step; break;
					case Keys.Up: dy = -step; break;
					case Keys.Down: dy = step; break;
					case Keys.Tab:
						Tool[] all = c.GetTools( false );
						if ( all.Length == 0 ) return;
						int index = c.SelectionGroup.ToolsCount == 1 ? Array.IndexOf( all, c.SelectionGroup[ 0 ] ) : -1;
						index = index < 0 ? ( e.Shift ? all.Length - 1 : 0 ) : ( index + ( e.Shift ? all.Length - 1 : 1 ) ) % all.Length;
						c.SelectionGroup = new ToolsGroup( all[ index ] );
						e.Handled = true;
						return;
					case Keys.Enter:
						if ( c.SelectionGroup.ToolsCount == 1 && c.SelectionGroup[ 0 ].Editable ) {
							c.ExecuteCommand( "Tool.Edit", null );
							e.Handled = true;
						}
						return;
					default:
						return;
				}
				Tool[] ts = c.GetSelectedInOrder();
				if ( ts.Length == 0 ) return;
				RectangleF[] old = ShapesHelper.GetToolsBounds( ts );
				foreach ( Tool t in ts ) {
					RectangleF b = t.Bounds;
					SetToolBounds( t, new RectangleF( b.X + dx, b.Y + dy, b.Width, b.Height ) );
				}
				c.RecordBounds( ts, old );
				e.Handled = true;
			}

			public override void Cancel() {
				if ( action == Action.Moving || action == Action.Resizing )
					for ( int i = 0; i < tools.Length; i++ )
						SetToolBounds( tools[ i ], before[ i ] );
				action = Action.None;
				Canvas.roughTools.Clear();
				Canvas.selectionGroup.UpdateBounds();
				base.Cancel();
			}
		}

		/// <summary>
		/// Dragging pans the canvas in the editor.
		/// </summary>
		public class HandMode : CanvasMode {
			Point? last;

			public HandMode( Canvas canvas )
				: base( canvas ) {
			}

			public override Cursor Cursor {
				get { return CustomCursors.Hand; }
			}

			public override void MouseDown( MouseEventArgs e ) {
				if ( e.Button == MouseButtons.Left ) last = Canvas.PointToScreen( e.Location );
			}

			/// <summary>
			/// The mouse's move on the screen, not on the canvas, is what pans, since the canvas
			/// moves under it.
			/// </summary>
			public override void MouseMove( MouseEventArgs e ) {
				if ( last == null || Canvas.Editor == null ) return;
				Point now = Canvas.PointToScreen( e.Location );
				Canvas.Editor.MoveCanvas( now.X - last.Value.X, now.Y - last.Value.Y );
				last = now;
			}

			public override void MouseUp( MouseEventArgs e ) {
				last = null;
			}

			public override void Cancel() {
				last = null;
				base.Cancel();
			}
		}

		/// <summary>
		/// Base of the modes that drag out a new tool's bounds. Shift drags a square, Control from
		/// the centre. On mouse-up the tool is added undoably and selected.
		/// </summary>
		public abstract class CreatorMode : CanvasMode {
			PointF start;
			bool dragging;
			Tool preview;

			protected CreatorMode( Canvas canvas )
				: base( canvas ) {
			}

			/// <summary>
			/// A new tool of the mode's kind.
			/// </summary>
			protected abstract Tool CreateTool();

			/// <summary>
			/// The cursor for a rectangle type.
			/// </summary>
			protected abstract Cursor GetCursor( RectangleType type );

			public override Cursor Cursor {
				get { return GetCursor( GetRectangleType() ); }
			}

			/// <summary>
			/// Whether a click without a drag creates the tool too.
			/// </summary>
			protected virtual bool CreatesOnClick {
				get { return false; }
			}

			/// <summary>
			/// Finishes the new tool before it is added; false drops it.
			/// </summary>
			protected virtual bool Complete( Tool tool, bool clicked ) {
				return tool != null;
			}

			public override void MouseDown( MouseEventArgs e ) {
				if ( e.Button != MouseButtons.Left || e.Clicks > 1 ) return;
				start = ToCanvas( e.Location );
				dragging = true;
			}

			public override void MouseMove( MouseEventArgs e ) {
				UpdateCursor();
				if ( !dragging ) return;
				RectangleF rect = GetRectangle( start, ToCanvas( e.Location ), GetRectangleType() );
				DropPreview();
				// A fresh tool per move is placed from its default bounds each time.
				if ( rect.Width >= 2 && rect.Height >= 2 ) {
					preview = CreateTool();
					SetToolBounds( preview, rect );
				}
				Canvas.Invalidate();
			}

			public override void MouseUp( MouseEventArgs e ) {
				if ( !dragging || e.Button != MouseButtons.Left ) return;
				dragging = false;
				Tool tool = preview;
				preview = null;
				bool clicked = tool == null;
				if ( clicked && CreatesOnClick ) {
					tool = CreateTool();
					SetToolBounds( tool, new RectangleF( start, tool.Bounds.Size ) );
				}
				Canvas.Invalidate();
				if ( !Complete( tool, clicked ) ) {
					if ( tool != null ) tool.Dispose();
					return;
				}
				Canvas.SafelyAdd( tool );
				Canvas.SelectionGroup = new ToolsGroup( tool );
			}

			void DropPreview() {
				if ( preview == null ) return;
				preview.Dispose();
				preview = null;
			}

			public override void Paint( Graphics g ) {
				base.Paint( g );
				if ( preview == null ) return;
				preview.DrawRough( g, Canvas.ViewScale );
			}

			public override void Cancel() {
				dragging = false;
				DropPreview();
				base.Cancel();
			}
		}

		public class RectangleCreatorMode : CreatorMode {
			public RectangleCreatorMode( Canvas canvas ) : base( canvas ) {
			}
			protected override Tool CreateTool() {
				return new RectangleTool();
			}
			protected override Cursor GetCursor( RectangleType type ) {
				switch ( type ) {
					case RectangleType.Square: return CustomCursors.Square;
					case RectangleType.FromCenter: return CustomCursors.RectangleCenter;
					case RectangleType.Square | RectangleType.FromCenter: return CustomCursors.SquareCenter;
					default: return CustomCursors.Rectangle;
				}
			}
		}

		public class RoundedRectangleCreatorMode : CreatorMode {
			public RoundedRectangleCreatorMode( Canvas canvas ) : base( canvas ) {
			}
			protected override Tool CreateTool() {
				return new RoundedRectangleTool();
			}
			protected override Cursor GetCursor( RectangleType type ) {
				switch ( type ) {
					case RectangleType.Square: return CustomCursors.RoundedSquare;
					case RectangleType.FromCenter: return CustomCursors.RoundedRectangleCenter;
					case RectangleType.Square | RectangleType.FromCenter: return CustomCursors.RoundedSquareCenter;
					default: return CustomCursors.RoundedRectangle;
				}
			}
		}

		public class EllipseCreatorMode : CreatorMode {
			public EllipseCreatorMode( Canvas canvas ) : base( canvas ) {
			}
			protected override Tool CreateTool() {
				return new EllipseTool();
			}
			protected override Cursor GetCursor( RectangleType type ) {
				switch ( type ) {
					case RectangleType.Square: return CustomCursors.Circle;
					case RectangleType.FromCenter: return CustomCursors.EllipseCenter;
					case RectangleType.Square | RectangleType.FromCenter: return CustomCursors.CircleCenter;
					default: return CustomCursors.Ellipse;
				}
			}
		}

		/// <summary>
		/// Drags out the callout's box; its tail points down and left from the box.
		/// </summary>
		public class CalloutCreatorMode : CreatorMode {
			public CalloutCreatorMode( Canvas canvas ) : base( canvas ) {
			}
			protected override Tool CreateTool() {
				return new CalloutTool();
			}
			protected override Cursor GetCursor( RectangleType type ) {
				switch ( type ) {
					case RectangleType.Square: return CustomCursors.CalloutSquare;
					case RectangleType.FromCenter: return CustomCursors.CalloutCenter;
					case RectangleType.Square | RectangleType.FromCenter: return CustomCursors.CalloutSquareCenter;
					default: return CustomCursors.Callout;
				}
			}
			protected override bool Complete( Tool tool, bool clicked ) {
				if ( tool == null ) return false;
				CalloutTool callout = (CalloutTool) tool;
				RectangleF box = callout.Rectangle;
				callout.Points = new PointF[] { new PointF( box.Left + box.Width / 4, box.Bottom + box.Height / 2 ) };
				callout.Render();
				return true;
			}
		}

		public class TextCreatorMode : CreatorMode {
			public TextCreatorMode( Canvas canvas ) : base( canvas ) {
			}
			protected override Tool CreateTool() {
				return new TextTool();
			}
			protected override Cursor GetCursor( RectangleType type ) {
				switch ( type ) {
					case RectangleType.Square: return CustomCursors.TextSquare;
					case RectangleType.FromCenter: return CustomCursors.TextCenter;
					case RectangleType.Square | RectangleType.FromCenter: return CustomCursors.TextSquareCenter;
					default: return CustomCursors.Text;
				}
			}
		}

		public class RulerCreatorMode : CreatorMode {
			public RulerCreatorMode( Canvas canvas ) : base( canvas ) {
			}
			protected override Tool CreateTool() {
				return new RulerTool();
			}
			protected override Cursor GetCursor( RectangleType type ) {
				return CustomCursors.Cross;
			}
		}

		public class GridCreatorMode : CreatorMode {
			public GridCreatorMode( Canvas canvas ) : base( canvas ) {
			}
			protected override Tool CreateTool() {
				return new GridTool();
			}
			protected override Cursor GetCursor( RectangleType type ) {
				return CustomCursors.Cross;
			}
		}

		/// <summary>
		/// Asks for an image with GraphicsEditor.ImageDialog and puts it in the dragged rectangle,
		/// or, after a click, at its own size.
		/// </summary>
		public class BitmapCreatorMode : CreatorMode {
			public BitmapCreatorMode( Canvas canvas ) : base( canvas ) {
			}
			protected override Tool CreateTool() {
				return new BitmapTool();
			}
			protected override Cursor GetCursor( RectangleType type ) {
				switch ( type ) {
					case RectangleType.Square: return CustomCursors.BitmapSquare;
					case RectangleType.FromCenter: return CustomCursors.BitmapCenter;
					case RectangleType.Square | RectangleType.FromCenter: return CustomCursors.BitmapSquareCenter;
					default: return CustomCursors.Bitmap;
				}
			}
			protected override bool CreatesOnClick {
				get { return true; }
			}
			protected override bool Complete( Tool tool, bool clicked ) {
				BitmapTool bitmap = (BitmapTool) tool;
				if ( !bitmap.StartEdit( Canvas ) ) return false;
				if ( clicked ) bitmap.FitToImage();
				return true;
			}
		}

		/// <summary>
		/// Dragging draws a straight line; Shift keeps it to steps of 45 degrees.
		/// </summary>
		public class LineCreatorMode : CanvasMode {
			PointF? start;
			PointF end;

			public LineCreatorMode( Canvas canvas )
				: base( canvas ) {
			}
			public override Cursor Cursor {
				get { return CustomCursors.Line; }
			}
			public override void MouseDown( MouseEventArgs e ) {
				if ( e.Button != MouseButtons.Left || e.Clicks > 1 ) return;
				start = end = ToCanvas( e.Location );
			}
			public override void MouseMove( MouseEventArgs e ) {
				if ( start == null ) return;
				PointF p = ToCanvas( e.Location );
				if ( ( Canvas.GetServiceKey() & ServiceKey.Shift ) != 0 ) {
					double angle = Math.Round( Math.Atan2( p.Y - start.Value.Y, p.X - start.Value.X ) / ( Math.PI / 4 ) ) * ( Math.PI / 4 );
					double length = Math.Sqrt( Math.Pow( p.X - start.Value.X, 2 ) + Math.Pow( p.Y - start.Value.Y, 2 ) );
					p = new PointF( start.Value.X + (float) ( Math.Cos( angle ) * length ), start.Value.Y + (float) ( Math.Sin( angle ) * length ) );
				}
				end = p;
				Canvas.Invalidate();
			}
			public override void MouseUp( MouseEventArgs e ) {
				if ( start == null || e.Button != MouseButtons.Left ) return;
				PointF a = start.Value;
				start = null;
				Canvas.Invalidate();
				if ( Math.Abs( end.X - a.X ) < 2 && Math.Abs( end.Y - a.Y ) < 2 ) return;
				GraphicsPath path = new GraphicsPath();
				path.AddLine( a, end );
				AddCurve( Canvas, path );
			}
			public override void Paint( Graphics g ) {
				base.Paint( g );
				if ( start == null ) return;
				float s = Canvas.ViewScale;
				g.DrawLine( Pens.Gray, start.Value.X * s, start.Value.Y * s, end.X * s, end.Y * s );
			}
			public override void Cancel() {
				start = null;
				base.Cancel();
			}
		}

		/// <summary>
		/// Adds a curves tool made of a path, undoably, and selects it.
		/// </summary>
		private static void AddCurve( Canvas canvas, GraphicsPath path ) {
			CurvesTool tool = new CurvesTool();
			tool.GraphicsPath = path;
			canvas.SafelyAdd( tool );
			canvas.SelectionGroup = new ToolsGroup( tool );
		}

		/// <summary>
		/// Each click adds a corner of a polyline; a double-click or Enter ends it.
		/// </summary>
		public class LinesCreatorMode : CanvasMode {
			List<PointF> points = new List<PointF>();
			PointF current;

			public LinesCreatorMode( Canvas canvas )
				: base( canvas ) {
			}
			public override Cursor Cursor {
				get { return CustomCursors.Lines; }
			}
			public override void MouseDown( MouseEventArgs e ) {
				if ( e.Button != MouseButtons.Left || e.Clicks > 1 ) return;
				current = ToCanvas( e.Location );
				if ( points.Count == 0 || points[ points.Count - 1 ] != current ) points.Add( current );
				Canvas.Invalidate();
			}
			public override void MouseMove( MouseEventArgs e ) {
				if ( points.Count == 0 ) return;
				current = ToCanvas( e.Location );
				Canvas.Invalidate();
			}
			public override void MouseUp( MouseEventArgs e ) {
				UpdateCursor();
			}
			public override void DoubleClick( MouseEventArgs e ) {
				Finish();
			}
			public override void KeyDown( KeyEventArgs e ) {
				if ( e.KeyCode == Keys.Enter ) {
					Finish();
					e.Handled = true;
					return;
				}
				base.KeyDown( e );
			}
			/// <summary>
			/// Adds the polyline if it has two corners at least.
			/// </summary>
			void Finish() {
				PointF[] corners = points.ToArray();
				points.Clear();
				Canvas.Invalidate();
				if ( corners.Length < 2 ) return;
				GraphicsPath path = new GraphicsPath();
				path.AddLines( corners );
				AddCurve( Canvas, path );
			}
			public override void Paint( Graphics g ) {
				base.Paint( g );
				if ( points.Count == 0 ) return;
				float s = Canvas.ViewScale;
				PointF[] scaled = new PointF[ points.Count + 1 ];
				for ( int i = 0; i < points.Count; i++ ) scaled[ i ] = new PointF( points[ i ].X * s, points[ i ].Y * s );
				scaled[ points.Count ] = new PointF( current.X * s, current.Y * s );
				g.DrawLines( Pens.Gray, scaled );
			}
			public override void Cancel() {
				points.Clear();
				base.Cancel();
			}
		}

		/// <summary>
		/// Dragging draws a freehand curve through the mouse's way.
		/// </summary>
		public class CurveCreatorMode : CanvasMode {
			List<PointF> points = new List<PointF>();
			bool drawing;

			public CurveCreatorMode( Canvas canvas )
				: base( canvas ) {
			}
			public override Cursor Cursor {
				get { return CustomCursors.Curve; }
			}
			public override void MouseDown( MouseEventArgs e ) {
				if ( e.Button != MouseButtons.Left || e.Clicks > 1 ) return;
				points.Clear();
				points.Add( ToCanvas( e.Location ) );
				drawing = true;
			}
			/// <summary>
			/// Points closer than two pixels of the control to the last one are skipped.
			/// </summary>
			public override void MouseMove( MouseEventArgs e ) {
				if ( !drawing ) return;
				PointF p = ToCanvas( e.Location ), last = points[ points.Count - 1 ];
				float min = 2 / Canvas.ViewScale;
				if ( Math.Abs( p.X - last.X ) < min && Math.Abs( p.Y - last.Y ) < min ) return;
				points.Add( p );
				Canvas.Invalidate();
			}
			public override void MouseUp( MouseEventArgs e ) {
				if ( !drawing || e.Button != MouseButtons.Left ) return;
				drawing = false;
				PointF[] way = points.ToArray();
				points.Clear();
				Canvas.Invalidate();
				if ( way.Length < 2 ) return;
				GraphicsPath path = new GraphicsPath();
				if ( way.Length == 2 ) path.AddLines( way );
				else path.AddCurve( way );
				AddCurve( Canvas, path );
			}
			public override void Paint( Graphics g ) {
				base.Paint( g );
				if ( points.Count < 2 ) return;
				float s = Canvas.ViewScale;
				PointF[] scaled = points.ConvertAll( p => new PointF( p.X * s, p.Y * s ) ).ToArray();
				g.DrawLines( Pens.Gray, scaled );
			}
			public override void Cancel() {
				drawing = false;
				points.Clear();
				base.Cancel();
			}
		}

		/// <summary>
		/// Bitmap.Crop: a rectangle dragged on the selected bitmap (or the bitmap under the mouse)
		/// crops it, undoably; then the canvas goes back to manipulation.
		/// </summary>
		public class BitmapCropperMode : CanvasMode {
			BitmapTool target;
			PointF start;

			public BitmapCropperMode( Canvas canvas )
				: base( canvas ) {
			}
			public override Cursor Cursor {
				get { return CustomCursors.CropBitmap; }
			}
			public override void MouseDown( MouseEventArgs e ) {
				if ( e.Button != MouseButtons.Left || e.Clicks > 1 ) return;
				Canvas c = Canvas;
				start = ToCanvas( e.Location );
				target = null;
				foreach ( BitmapTool t in c.SelectionGroup.EnumerateTools<BitmapTool>() )
					if ( t.Bounds.Contains( start ) ) target = t;
				if ( target == null ) {
					target = c.HitTest( start ) as BitmapTool;
					if ( target == null ) return;
					c.SelectionGroup = new ToolsGroup( target );
				}
				trackRect = new RectangleF( start, SizeF.Empty );
			}
			public override void MouseMove( MouseEventArgs e ) {
				if ( target == null ) return;
				RectangleF r = GetRectangle( start, ToCanvas( e.Location ) );
				r.Intersect( target.Bounds );
				trackRect = r;
				Canvas.Invalidate();
			}
			public override void MouseUp( MouseEventArgs e ) {
				if ( target == null || e.Button != MouseButtons.Left ) return;
				BitmapTool t = target;
				RectangleF r = trackRect.Value;
				target = null;
				trackRect = null;
				Canvas.Invalidate();
				if ( Canvas.CropBitmap( t, r ) ) Canvas.Mode = Canvas.GetMode( typeof( ManipulationMode ) );
			}
			public override void Cancel() {
				target = null;
				base.Cancel();
			}
		}
	}
}
