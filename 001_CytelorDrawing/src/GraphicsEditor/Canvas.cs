using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Cytelor.Drawing.GraphicsEditor.Commands;

namespace Cytelor.Drawing.GraphicsEditor {
	/// <summary>
	/// The drawing surface of the editor. It holds the drawing's tools in z-order (later tools sit
	/// on top), paints them scaled by ViewScale, runs commands by id and keeps the undo history.
	/// CanvasSize is the drawing's logical size; the control's Size is CanvasSize × ViewScale.
	/// </summary>
	public partial class Canvas : Control, IToolsContainer {
		GraphicsEditor editor;
		/// <summary>
		/// The canvas's tools; the group is only a container and is never drawn as a tool.
		/// </summary>
		ToolsGroup tools = new ToolsGroup();
		ToolsGroup selectionGroup = new ToolsGroup();
		Size canvasSize = new Size( 240, 160 );
		float viewScale = 1f;
		Color selectionBackColor = Color.FromArgb( 17, 0, 0, 0 );
		Color selectionBorderColor = Color.Black;
		Color sizeBackColor = Color.White;
		Color sizeBorderColor = Color.Black;
		float sizeBorder = 8f;
		bool serviceElementsVisible = true;
		/// <summary>
		/// Tools drawn with DrawRough while the user drags them.
		/// </summary>
		List<Tool> roughTools = new List<Tool>();
		/// <summary>
		/// Last painted area of each tool in control coordinates, so a moved tool's old place is
		/// repainted too.
		/// </summary>
		Dictionary<Tool, RectangleF> paintedBounds = new Dictionary<Tool, RectangleF>();

		public Canvas( GraphicsEditor editor ) {
			this.editor = editor;
			SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true );
			CanvasContextMenuStrip menu = new CanvasContextMenuStrip( this );
			menu.ItemClicked += new ToolStripItemClickedEventHandler( ContextMenuItemClicked );
			this.ContextMenuStrip = menu;
			Mode = GetMode( typeof( ManipulationMode ) );
		}

		public GraphicsEditor Editor {
			get { return editor; }
		}

		#region Canvas changes

		private EventHandler canvasChanged;
		/// <summary>
		/// Raised on every change of the drawing: tools added, removed, changed or reordered, and
		/// the drawing's size.
		/// </summary>
		public event EventHandler CanvasChanged {
			add { canvasChanged += value; }
			remove { canvasChanged -= value; }
		}
		protected virtual void OnCanvasChanged( EventArgs e ) {
			if ( canvasChanged != null ) canvasChanged( this, e );
		}

		private EventHandler<ToolEventArgs> toolsAdded, toolsRemoved, toolsChanged;
		public event EventHandler<ToolEventArgs> ToolsAdded {
			add { toolsAdded += value; }
			remove { toolsAdded -= value; }
		}
		public event EventHandler<ToolEventArgs> ToolsRemoved {
			add { toolsRemoved += value; }
			remove { toolsRemoved -= value; }
		}
		public event EventHandler<ToolEventArgs> ToolsChanged {
			add { toolsChanged += value; }
			remove { toolsChanged -= value; }
		}
		protected virtual void OnToolsAdded( ToolEventArgs e ) {
			if ( toolsAdded != null ) toolsAdded( this, e );
			OnCanvasChanged( EventArgs.Empty );
		}
		protected virtual void OnToolsRemoved( ToolEventArgs e ) {
			if ( toolsRemoved != null ) toolsRemoved( this, e );
			OnCanvasChanged( EventArgs.Empty );
		}
		protected virtual void OnToolsChanged( ToolEventArgs e ) {
			if ( toolsChanged != null ) toolsChanged( this, e );
			OnCanvasChanged( EventArgs.Empty );
		}
		#endregion

		#region Size and scale

		/// <summary>
		/// The drawing's size in its own units. Setting it resizes the control by ViewScale and
		/// lays docked tools out again.
		/// </summary>
		public Size CanvasSize {
			get { return canvasSize; }
			set {
				if ( value.Width < 1 || value.Height < 1 )
					throw new ArgumentOutOfRangeException( "value", "The drawing must be at least 1x1." );
				canvasSize = value;
				UpdateControlSize();
				ApplyLayout();
				Invalidate();
				OnCanvasChanged( EventArgs.Empty );
			}
		}

		/// <summary>
		/// The zoom factor: 1 shows the drawing at its size, 2 at twice its size.
		/// </summary>
		public float ViewScale {
			get { return viewScale; }
			set {
				if ( !( value > 0 ) || float.IsInfinity( value ) )
					throw new ArgumentOutOfRangeException( "value", "The view scale must be above zero." );
				viewScale = value;
				UpdateControlSize();
				Invalidate();
			}
		}

		private void UpdateControlSize() {
			this.Size = new Size( Math.Max( 1, (int) ( canvasSize.Width * viewScale ) ),
				Math.Max( 1, (int) ( canvasSize.Height * viewScale ) ) );
		}

		/// <summary>
		/// Applies the docking of every tool to the drawing's bounds.
		/// </summary>
		private void ApplyLayout() {
			Rectangle owner = new Rectangle( Point.Empty, canvasSize );
			foreach ( Tool t in tools.EnumerateTools( true ) )
				t.ApplyLayout( owner );
		}

		/// <summary>
		/// Lays the tools out for the current size, repaints and reports the change, then paints
		/// at once.
		/// </summary>
		public new void Update() {
			ApplyLayout();
			selectionGroup.UpdateBounds();
			Invalidate();
			OnCanvasChanged( EventArgs.Empty );
			base.Update();
		}

		/// <summary>
		/// Converts a point of the control to a point of the drawing.
		/// </summary>
		private PointF ToCanvas( Point p ) {
			return new PointF( p.X / viewScale, p.Y / viewScale );
		}
		#endregion

		#region Service elements

		public Color SelectionBackColor {
			get { return selectionBackColor; }
			set { selectionBackColor = value; Invalidate(); }
		}
		public Color SelectionBorderColor {
			get { return selectionBorderColor; }
			set { selectionBorderColor = value; Invalidate(); }
		}
		public Color SizeBackColor {
			get { return sizeBackColor; }
			set { sizeBackColor = value; Invalidate(); }
		}
		public Color SizeBorderColor {
			get { return sizeBorderColor; }
			set { sizeBorderColor = value; Invalidate(); }
		}
		/// <summary>
		/// The side of a resize grip, in pixels of the control.
		/// </summary>
		public float SizeBorder {
			get { return sizeBorder; }
			set {
				if ( value < 0 ) throw new ArgumentOutOfRangeException( "value" );
				sizeBorder = value;
				if ( value > largestSizeBorder ) largestSizeBorder = value;
				Invalidate();
			}
		}
		/// <summary>
		/// Whether the selection frame, the resize grips and the mode's marks are painted.
		/// </summary>
		public bool ServiceElementsVisible {
			get { return serviceElementsVisible; }
			set { serviceElementsVisible = value; Invalidate(); }
		}

		static float largestSizeBorder = 8f;

		/// <summary>
		/// Gives the area a selected tool covers with its frame and grips. The rectangle is already
		/// scaled to the control; the grips stick out by half their side, and the scale adds room
		/// for a scaled outline.
		/// </summary>
		public static RectangleF GetFullBounds( RectangleF rect, float scale ) {
			float border = (float) Math.Ceiling( largestSizeBorder / 2 ) + 2 + Math.Max( 1f, scale );
			return ShapesHelper.EnlargeRectangle( rect, border );
		}

		/// <summary>
		/// The selection's bounds in control coordinates.
		/// </summary>
		private RectangleF GetSelectionScreenBounds() {
			return ShapesHelper.ScaleRectangle( ShapesHelper.GetToolsCommonBounds( selectionGroup.GetTools( true ) ), viewScale );
		}

		/// <summary>
		/// The eight resize grips around a rectangle of the control, clockwise from the top-left
		/// one; see GripEdges.
		/// </summary>
		private RectangleF[] GetGrips( RectangleF r ) {
			float half = sizeBorder / 2;
			float cx = r.Left + r.Width / 2, cy = r.Top + r.Height / 2;
			PointF[] centers = new PointF[] {
				new PointF( r.Left, r.Top ), new PointF( cx, r.Top ), new PointF( r.Right, r.Top ),
				new PointF( r.Right, cy ), new PointF( r.Right, r.Bottom ), new PointF( cx, r.Bottom ),
				new PointF( r.Left, r.Bottom ), new PointF( r.Left, cy ) };
			RectangleF[] grips = new RectangleF[ 8 ];
			for ( int i = 0; i < 8; i++ )
				grips[ i ] = new RectangleF( centers[ i ].X - half, centers[ i ].Y - half, sizeBorder, sizeBorder );
			return grips;
		}
		/// <summary>
		/// Which edges each grip moves: left, top, right, bottom.
		/// </summary>
		static readonly bool[][] GripEdges = new bool[][] {
			new bool[] { true, true, false, false }, new bool[] { false, true, false, false },
			new bool[] { false, true, true, false }, new bool[] { false, false, true, false },
			new bool[] { false, false, true, true }, new bool[] { false, false, false, true },
			new bool[] { true, false, false, true }, new bool[] { true, false, false, false } };

		/// <summary>
		/// The grip under a point of the control, or -1.
		/// </summary>
		private int GetGripAt( Point p ) {
			if ( !serviceElementsVisible || !selectionGroup.HasTools ) return -1;
			RectangleF[] grips = GetGrips( GetSelectionScreenBounds() );
			for ( int i = 0; i < grips.Length; i++ )
				if ( ShapesHelper.EnlargeRectangle( grips[ i ], 1f ).Contains( p ) ) return i;
			return -1;
		}

		private static Cursor GetGripCursor( int grip ) {
			switch ( grip ) {
				case 0:
				case 4: return CustomCursors.SizeNWSE;
				case 2:
				case 6: return CustomCursors.SizeNESW;
				case 1:
				case 5: return CustomCursors.SizeNS;
				default: return CustomCursors.SizeWE;
			}
		}
		#endregion

		#region Painting

		protected override void OnPaint( PaintEventArgs e ) {
			base.OnPaint( e );
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.TextRenderingHint = TextRenderingHint.AntiAlias;
			foreach ( Tool tool in tools.EnumerateTools( true ) ) {
				if ( !tool.Visible ) continue;
				// Draw and DrawRough scale the Graphics and leave it so; each tool gets a fresh
				// state.
				GraphicsState state = g.Save();
				if ( roughTools.Contains( tool ) ) tool.DrawRough( g, viewScale );
				else tool.Draw( g, viewScale );
				g.Restore( state );
				paintedBounds[ tool ] = GetToolScreenArea( tool );
			}
			if ( serviceElementsVisible ) {
				PaintSelection( g );
				if ( mode != null ) {
					GraphicsState state = g.Save();
					mode.Paint( g );
					g.Restore( state );
				}
			}
		}

		/// <summary>
		/// Paints the selection: a frame around each selected tool, one around them all, and the
		/// resize grips on the latter.
		/// </summary>
		private void PaintSelection( Graphics g ) {
			if ( !selectionGroup.HasTools ) return;
			SmoothingMode sm = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.None;
			RectangleF all = GetSelectionScreenBounds();
			using ( Pen dotted = new Pen( selectionBorderColor ) ) {
				dotted.DashStyle = DashStyle.Dot;
				if ( selectionGroup.ToolsCount > 1 )
					foreach ( Tool t in selectionGroup.EnumerateTools( true ) ) {
						RectangleF r = ShapesHelper.ScaleRectangle( t.Bounds, viewScale );
						g.DrawRectangle( dotted, r.X, r.Y, r.Width, r.Height );
					}
			}
			using ( SolidBrush back = new SolidBrush( selectionBackColor ) )
				g.FillRectangle( back, all );
			using ( Pen border = new Pen( selectionBorderColor ) ) {
				border.DashStyle = DashStyle.Dash;
				g.DrawRectangle( border, all.X, all.Y, all.Width, all.Height );
			}
			if ( sizeBorder > 0 )
				using ( SolidBrush gripBack = new SolidBrush( sizeBackColor ) )
				using ( Pen gripBorder = new Pen( sizeBorderColor ) )
					foreach ( RectangleF grip in GetGrips( all ) ) {
						g.FillRectangle( gripBack, grip );
						g.DrawRectangle( gripBorder, grip.X, grip.Y, grip.Width, grip.Height );
					}
			g.SmoothingMode = sm;
		}

		/// <summary>
		/// The area of the control a tool paints over, with its selection frame.
		/// </summary>
		private RectangleF GetToolScreenArea( Tool tool ) {
			return GetFullBounds( ShapesHelper.ScaleRectangle( tool.Bounds, viewScale ), viewScale );
		}

		/// <summary>
		/// Repaints a region given in the drawing's units; null repaints the whole canvas. It may
		/// be called from any thread and does nothing once the canvas is disposed.
		/// </summary>
		public void SafeInvalidate( Region region ) {
			if ( IsDisposed ) return;
			if ( InvokeRequired ) {
				BeginInvoke( new Action<Region>( SafeInvalidate ), region );
				return;
			}
			if ( region == null ) {
				Invalidate();
				return;
			}
			using ( Region r = region.Clone() )
			using ( Matrix m = new Matrix() ) {
				m.Scale( viewScale, viewScale );
				r.Transform( m );
				// Region.GetBounds wants a Graphics; a throwaway bitmap's serves.
				using ( Bitmap bmp = new Bitmap( 1, 1 ) )
				using ( Graphics g = Graphics.FromImage( bmp ) )
					Invalidate( Rectangle.Ceiling( GetFullBounds( r.GetBounds( g ), viewScale ) ) );
			}
		}

		/// <summary>
		/// Repaints a tool's old and new place.
		/// </summary>
		private void InvalidateTool( Tool tool ) {
			RectangleF area = GetToolScreenArea( tool );
			RectangleF old;
			if ( paintedBounds.TryGetValue( tool, out old ) ) area = RectangleF.Union( area, old );
			Invalidate( Rectangle.Ceiling( area ) );
		}

		private void ToolRequestRedraw( object sender, EventArgs e ) {
			Tool tool = (Tool) sender;
			InvalidateTool( tool );
			if ( selectionGroup.Contains( tool ) ) Invalidate();
			OnToolsChanged( new ToolEventArgs( tool ) );
		}

		/// <summary>
		/// Draws the drawing's tools, without selection or marks, into a bitmap of the given size.
		/// </summary>
		public Bitmap GetPreview( Size size ) {
			Bitmap bmp = new Bitmap( Math.Max( 1, size.Width ), Math.Max( 1, size.Height ) );
			using ( Graphics g = Graphics.FromImage( bmp ) ) {
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.TextRenderingHint = TextRenderingHint.AntiAlias;
				g.Clear( BackColor );
				g.ScaleTransform( (float) bmp.Width / canvasSize.Width, (float) bmp.Height / canvasSize.Height );
				foreach ( Tool tool in tools.EnumerateTools( true ) ) {
					if ( !tool.Visible ) continue;
					GraphicsState state = g.Save();
					tool.Draw( g, 1 );
					g.Restore( state );
				}
			}
			return bmp;
		}
		#endregion

		#region Tools container

		private void Attach( Tool t ) {
			// A clone comes with its original's handlers; it is never subscribed twice.
			t.RequestRedraw -= new EventHandler( ToolRequestRedraw );
			t.RequestRedraw += new EventHandler( ToolRequestRedraw );
			t.ApplyLayout( new Rectangle( Point.Empty, canvasSize ) );
		}
		private void Detach( Tool t ) {
			t.RequestRedraw -= new EventHandler( ToolRequestRedraw );
			InvalidateTool( t );
			paintedBounds.Remove( t );
			roughTools.Remove( t );
		}

		public void Add( Tool t, PointF location, SizeF size ) {
			t.Move( location );
			t.ScaleTo( size );
			Add( t );
		}

		public void Add( Tool t ) {
			if ( t == null ) throw new ArgumentNullException( "t" );
			Add( new Tool[] { t } );
		}

		/// <summary>
		/// Puts the tools on top of the drawing; tools already on it are skipped.
		/// </summary>
		public void Add( IEnumerable<Tool> ts ) {
			List<Tool> added = new List<Tool>();
			foreach ( Tool t in ts )
				if ( t != null && !tools.Contains( t ) && !added.Contains( t ) ) added.Add( t );
			if ( added.Count == 0 ) return;
			List<Tool> list = new List<Tool>( tools.GetTools( true ) );
			list.AddRange( added );
			tools.SetTools( list );
			foreach ( Tool t in added ) {
				Attach( t );
				InvalidateTool( t );
			}
			OnToolsAdded( new ToolEventArgs( added ) );
		}

		public void Remove( Tool t ) {
			Remove( new Tool[] { t } );
		}

		/// <summary>
		/// Takes the tools off the drawing and out of the selection; tools not on it are skipped.
		/// The tools are not disposed, since undo may bring them back.
		/// </summary>
		public void Remove( IEnumerable<Tool> ts ) {
			List<Tool> removed = new List<Tool>();
			foreach ( Tool t in ts )
				if ( t != null && tools.Contains( t ) && !removed.Contains( t ) ) removed.Add( t );
			if ( removed.Count == 0 ) return;
			List<Tool> list = new List<Tool>( tools.GetTools( true ) );
			foreach ( Tool t in removed ) {
				list.Remove( t );
				Detach( t );
			}
			tools.SetTools( list );
			DropFromSelection( removed );
			OnToolsRemoved( new ToolEventArgs( removed ) );
		}

		/// <summary>
		/// Replaces all the tools of the drawing, keeping the selection of the tools that stay.
		/// </summary>
		public void SetTools( IEnumerable<Tool> ts ) {
			List<Tool> list = new List<Tool>();
			foreach ( Tool t in ts )
				if ( t != null && !list.Contains( t ) ) list.Add( t );
			Tool[] old = tools.GetTools( true );
			List<Tool> removed = new List<Tool>();
			foreach ( Tool t in old )
				if ( !list.Contains( t ) ) {
					Detach( t );
					removed.Add( t );
				}
			List<Tool> added = new List<Tool>();
			foreach ( Tool t in list )
				if ( Array.IndexOf( old, t ) < 0 ) {
					Attach( t );
					added.Add( t );
				}
			tools.SetTools( list );
			DropFromSelection( removed );
			Invalidate();
			if ( removed.Count > 0 && toolsRemoved != null ) toolsRemoved( this, new ToolEventArgs( removed ) );
			if ( added.Count > 0 && toolsAdded != null ) toolsAdded( this, new ToolEventArgs( added ) );
			OnCanvasChanged( EventArgs.Empty );
		}

		public bool Contains( Tool t ) {
			return tools.Contains( t );
		}
		public bool Contains<T>() where T : Tool {
			return tools.Contains<T>();
		}
		public bool Contains<T, exclutingT>() where T : Tool where exclutingT : Tool {
			return tools.Contains<T, exclutingT>();
		}
		public int GetToolIndex( Tool t ) {
			return tools.GetToolIndex( t );
		}
		public Tool[] GetTools() {
			return tools.GetTools( true );
		}
		public Tool[] GetTools( bool includingLocked ) {
			return tools.GetTools( includingLocked );
		}
		public T[] GetTools<T>() where T : Tool {
			return tools.GetTools<T>();
		}
		public T[] GetTools<T, exclutingT>() where T : Tool where exclutingT : Tool {
			return tools.GetTools<T, exclutingT>();
		}
		public IEnumerable<Tool> EnumerateTools() {
			return tools.EnumerateTools( true );
		}
		public IEnumerable<Tool> EnumerateTools( bool includingLocked ) {
			return tools.EnumerateTools( includingLocked );
		}
		public IEnumerable<T> EnumerateTools<T>() where T : Tool {
			return tools.EnumerateTools<T>();
		}
		public IEnumerable<T> EnumerateTools<T, exclutingT>() where T : Tool where exclutingT : Tool {
			return tools.EnumerateTools<T, exclutingT>();
		}
		public Tool GetTool( float x, float y ) {
			return tools.GetTool( x, y );
		}
		public Tool GetTool( PointF location ) {
			return tools.GetTool( location );
		}
		public Tool GetTool( float x, float y, float border ) {
			return tools.GetTool( x, y, border );
		}
		public Tool GetTool( PointF location, float border ) {
			return tools.GetTool( location, border );
		}
		public int ToolsCount {
			get { return tools.ToolsCount; }
		}
		public bool HasTools {
			get { return tools.HasTools; }
		}

		/// <summary>
		/// The topmost visible, unlocked tool whose bounds, widened by a few pixels of the control,
		/// hold the point of the drawing; null if none.
		/// </summary>
		private Tool HitTest( PointF p ) {
			Tool[] all = tools.GetTools( true );
			float border = 3f / viewScale;
			for ( int i = all.Length - 1; i >= 0; i-- )
				if ( all[ i ].Visible && !all[ i ].Locked &&
					ShapesHelper.EnlargeRectangle( all[ i ].Bounds, border ).Contains( p ) )
					return all[ i ];
			return null;
		}

		/// <summary>
		/// Moves a tool in the z-order.
		/// </summary>
		public void OrderTool( Tool tool, ToolOrderValue order ) {
			List<Tool> list = new List<Tool>( tools.GetTools( true ) );
			int index = list.IndexOf( tool );
			if ( index < 0 ) throw new ArgumentException( "The tool is not on the canvas.", "tool" );
			list.RemoveAt( index );
			switch ( order ) {
				case ToolOrderValue.ToFront: index = list.Count; break;
				case ToolOrderValue.ToBack: index = 0; break;
				case ToolOrderValue.ForwardOne: index = Math.Min( list.Count, index + 1 ); break;
				case ToolOrderValue.BackOne: index = Math.Max( 0, index - 1 ); break;
			}
			list.Insert( index, tool );
			tools.SetTools( list );
			InvalidateTool( tool );
			OnToolsChanged( new ToolEventArgs( tool ) );
		}
		#endregion

		#region Selection

		/// <summary>
		/// The selected tools, in the order they were selected. Setting null empties the selection;
		/// the getter never returns null. The group only points at the canvas's tools and is never
		/// disposed.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ToolsGroup SelectionGroup {
			get { return selectionGroup; }
			set {
				ToolsGroup old = selectionGroup;
				selectionGroup = value ?? new ToolsGroup();
				if ( old.HasTools ) InvalidateSelection( old );
				if ( selectionGroup.HasTools ) InvalidateSelection( selectionGroup );
				OnCanvasChanged( EventArgs.Empty );
			}
		}

		private void InvalidateSelection( ToolsGroup group ) {
			RectangleF r = ShapesHelper.ScaleRectangle( ShapesHelper.GetToolsCommonBounds( group.GetTools( true ) ), viewScale );
			Invalidate( Rectangle.Ceiling( GetFullBounds( r, viewScale ) ) );
			foreach ( Tool t in group.EnumerateTools( true ) ) InvalidateTool( t );
		}

		private void DropFromSelection( List<Tool> removed ) {
			bool any = false;
			foreach ( Tool t in removed )
				if ( selectionGroup.Contains( t ) ) any = true;
			if ( !any ) return;
			List<Tool> kept = new List<Tool>();
			foreach ( Tool t in selectionGroup.EnumerateTools( true ) )
				if ( !removed.Contains( t ) ) kept.Add( t );
			SelectionGroup = new ToolsGroup( kept );
		}

		public void SelectAll() {
			SelectionGroup = new ToolsGroup( GetTools( false ) );
		}
		/// <summary>
		/// Selects the unlocked tools of type T.
		/// </summary>
		public void Select<T>() where T : Tool {
			SelectionGroup = new ToolsGroup( GetTools<T>() );
		}
		/// <summary>
		/// Selects the unlocked tools of type T that are not of type exclutingT.
		/// </summary>
		public void Select<T, exclutingT>() where T : Tool where exclutingT : Tool {
			SelectionGroup = new ToolsGroup( GetTools<T, exclutingT>() );
		}
		#endregion

		#region Commands and undo

		static Dictionary<string, Type> commandTypes;
		Stack<ReverseCommand> undoStack = new Stack<ReverseCommand>();
		Stack<ReverseCommand> redoStack = new Stack<ReverseCommand>();
		/// <summary>
		/// Above zero while a command that records its own undo step runs, or while undo or redo
		/// replays a step: SafelyAdd and SafelyRemove then record nothing themselves.
		/// </summary>
		int recordingSuspended;
		/// <summary>
		/// Collects the steps of one user action that are undone together; null when none is open.
		/// </summary>
		List<ReverseCommand> openStep;

		/// <summary>
		/// Finds the command type for an id among the classes nested in Command.
		/// </summary>
		private Type GetCommandType( string id ) {
			if ( commandTypes == null ) {
				Dictionary<string, Type> types = new Dictionary<string, Type>();
				foreach ( Type t in typeof( Command ).GetNestedTypes() ) {
					if ( t.IsAbstract || !typeof( Command ).IsAssignableFrom( t ) ) continue;
					if ( t.GetConstructor( new Type[] { typeof( Canvas ) } ) == null ) continue;
					Command c = (Command) Activator.CreateInstance( t, new object[] { null } );
					types[ c.CommandId ] = t;
				}
				commandTypes = types;
			}
			Type type;
			commandTypes.TryGetValue( id, out type );
			return type;
		}

		/// <summary>
		/// Runs the command whose CommandId is id with the given parameter. Returns whether the
		/// command did its work.
		/// </summary>
		public bool ExecuteCommand( string id, object parameter ) {
			if ( id == null ) throw new ArgumentNullException( "id" );
			Type type = GetCommandType( id );
			if ( type == null ) throw new ArgumentException( "Unknown command: " + id, "id" );
			Command command = (Command) Activator.CreateInstance( type, this );
			command.Parameter = parameter;
			bool recordsItself = command is UnexecutableCommand;
			if ( recordsItself ) recordingSuspended++;
			try {
				return command.Execute();
			}
			finally {
				if ( recordsItself ) recordingSuspended--;
				if ( Cursor == Cursors.WaitCursor ) Cursor = mode != null ? mode.Cursor : Cursors.Default;
			}
		}

		private void ContextMenuItemClicked( object sender, ToolStripItemClickedEventArgs e ) {
			string id = e.ClickedItem.Tag as string;
			if ( id == null ) return;
			ContextMenuStrip.Close();
			ExecuteCommand( id, null );
		}

		/// <summary>
		/// Records a step that undoes what was just done, and forgets the undone steps.
		/// </summary>
		public void Do( ReverseCommand command ) {
			if ( command == null ) return;
			if ( openStep != null ) {
				openStep.Add( command );
				return;
			}
			undoStack.Push( command );
			redoStack.Clear();
		}

		/// <summary>
		/// Opens a step that gathers what Do receives until EndStep, so it is undone as one.
		/// </summary>
		private void BeginStep() {
			if ( openStep == null ) openStep = new List<ReverseCommand>();
		}
		private void EndStep() {
			List<ReverseCommand> step = openStep;
			openStep = null;
			if ( step == null || step.Count == 0 ) return;
			Do( step.Count == 1 ? step[ 0 ] : new StepsReverseCommand( this, step.ToArray() ) );
		}

		public bool CanUndo {
			get { return undoStack.Count > 0; }
		}
		public bool CanRedo {
			get { return redoStack.Count > 0; }
		}

		public void Undo() {
			if ( undoStack.Count == 0 ) return;
			ReverseCommand command = undoStack.Pop();
			Replay( command );
			redoStack.Push( command.GetDereverseCommand() );
		}

		public void Redo() {
			if ( redoStack.Count == 0 ) return;
			ReverseCommand command = redoStack.Pop();
			Replay( command );
			undoStack.Push( command.GetDereverseCommand() );
		}

		private void Replay( ReverseCommand command ) {
			recordingSuspended++;
			try {
				command.Execute();
			}
			finally {
				recordingSuspended--;
			}
			selectionGroup.UpdateBounds();
			Invalidate();
			OnCanvasChanged( EventArgs.Empty );
		}

		public void ClearUndo() {
			undoStack.Clear();
			redoStack.Clear();
		}

		/// <summary>
		/// Adds tools as an undoable step of the user's; tools already on the canvas are skipped.
		/// </summary>
		public void SafelyAdd( Tool tool ) {
			SafelyAdd( new Tool[] { tool } );
		}
		public void SafelyAdd( IEnumerable<Tool> ts ) {
			List<Tool> list = new List<Tool>();
			foreach ( Tool t in ts )
				if ( t != null && !Contains( t ) && !list.Contains( t ) ) list.Add( t );
			if ( list.Count == 0 ) return;
			Add( list );
			if ( recordingSuspended == 0 ) {
				CreateToolReverseCommand c = new CreateToolReverseCommand( this );
				c.Context = c.ReverseContext = list.ToArray();
				Do( c );
			}
		}

		/// <summary>
		/// Removes tools as an undoable step of the user's; tools not on the canvas are skipped.
		/// </summary>
		public void SafelyRemove( Tool tool ) {
			SafelyRemove( new Tool[] { tool } );
		}
		public void SafelyRemove( IEnumerable<Tool> ts ) {
			List<Tool> list = new List<Tool>();
			foreach ( Tool t in ts )
				if ( t != null && Contains( t ) && !list.Contains( t ) ) list.Add( t );
			if ( list.Count == 0 ) return;
			Remove( list );
			if ( recordingSuspended == 0 ) {
				RemoveToolReverseCommand c = new RemoveToolReverseCommand( this );
				c.Context = c.ReverseContext = list.ToArray();
				Do( c );
			}
		}
		#endregion

		#region Mouse and keys

		protected override void OnMouseDown( MouseEventArgs e ) {
			if ( !Focused ) Focus();
			base.OnMouseDown( e );
			if ( mode != null ) mode.MouseDown( e );
		}
		protected override void OnMouseMove( MouseEventArgs e ) {
			base.OnMouseMove( e );
			if ( mode != null ) mode.MouseMove( e );
		}
		protected override void OnMouseUp( MouseEventArgs e ) {
			base.OnMouseUp( e );
			if ( mode != null ) mode.MouseUp( e );
		}
		protected override void OnMouseDoubleClick( MouseEventArgs e ) {
			base.OnMouseDoubleClick( e );
			if ( mode != null ) mode.DoubleClick( e );
		}
		protected override void OnKeyDown( KeyEventArgs e ) {
			base.OnKeyDown( e );
			if ( mode != null && !e.Handled ) mode.KeyDown( e );
		}
		protected override void OnKeyUp( KeyEventArgs e ) {
			base.OnKeyUp( e );
			if ( mode != null && !e.Handled ) mode.KeyUp( e );
		}
		protected override bool IsInputKey( Keys keyData ) {
			switch ( keyData & Keys.KeyCode ) {
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Tab:
				case Keys.Enter:
				case Keys.Escape:
					return true;
			}
			return base.IsInputKey( keyData );
		}
		#endregion

		protected override void Dispose( bool disposing ) {
			if ( disposing && ContextMenuStrip != null ) {
				ContextMenuStrip.Dispose();
				ContextMenuStrip = null;
			}
			base.Dispose( disposing );
		}
	}
}
