using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Cytelor.Drawing.Format;
using Cytelor.Drawing.GraphicsEditor.Commands;

namespace Cytelor.Drawing.GraphicsEditor {
	public partial class Canvas {
		/// <summary>
		/// Clipboard format of tools copied in the program: a drawing file with one page, as text.
		/// </summary>
		const string ToolsDataFormat = "Cytelor.Drawing.Tools";
		/// <summary>
		/// How far a duplicate, or a paste over its own original, is set off from the original.
		/// </summary>
		const float PasteOffset = 10f;
		static readonly string[] ImageExtensions = new string[] {
			".bmp", ".emf", ".exif", ".gif", ".ico", ".jpeg", ".jpg", ".png", ".tiff", ".tif", ".wmf" };

		ToolAppearance cachedAppearance;

		#region Tool geometry

		/// <summary>
		/// Places a tool in a rectangle of the drawing. A group places its members proportionally;
		/// a curve's path is transformed, so a straight line, with no width or no height, scales
		/// along its length. Other tools with no width or height are only moved.
		/// </summary>
		internal static void SetToolBounds( Tool t, RectangleF r ) {
			RectangleF b = t.Bounds;
			if ( b == r ) return;
			ToolsGroup group = t as ToolsGroup;
			CurvesTool curves = t as CurvesTool;
			if ( group != null ) {
				foreach ( Tool member in group.EnumerateTools( true ) )
					MapToolBounds( member, b, r );
				// A move by nothing makes the group take its bounds from all its members again.
				group.SimpleMove( b.X, b.Y );
			}
			else if ( curves != null ) {
				curves.SimpleScaleTo( r.Width, r.Height );
				curves.SimpleMove( r.X, r.Y );
			}
			else {
				if ( b.Width > 0 && b.Height > 0 && r.Width >= 1 && r.Height >= 1 &&
					( b.Width != r.Width || b.Height != r.Height ) )
					t.SimpleScaleTo( r.Width, r.Height );
				t.SimpleMove( r.X, r.Y );
			}
			t.OnRequestRedraw( EventArgs.Empty );
		}

		/// <summary>
		/// Places a tool as the rectangle from maps to the rectangle to.
		/// </summary>
		internal static void MapToolBounds( Tool t, RectangleF from, RectangleF to ) {
			float sx = from.Width > 0 ? to.Width / from.Width : 1;
			float sy = from.Height > 0 ? to.Height / from.Height : 1;
			RectangleF b = t.Bounds;
			SetToolBounds( t, new RectangleF( to.X + ( b.X - from.X ) * sx, to.Y + ( b.Y - from.Y ) * sy,
				b.Width * sx, b.Height * sy ) );
		}

		/// <summary>
		/// Records, as one undoable step, that the tools were moved or resized from the given
		/// bounds to where they are now. Nothing is recorded if none of them changed.
		/// </summary>
		private void RecordBounds( Tool[] ts, RectangleF[] before ) {
			RectangleF[] after = ShapesHelper.GetToolsBounds( ts );
			bool changed = false;
			for ( int i = 0; i < ts.Length; i++ )
				if ( before[ i ] != after[ i ] ) changed = true;
			if ( !changed ) return;
			ToolsBoundsReverseCommand c = new ToolsBoundsReverseCommand( this );
			c.Parameter = ts;
			c.Context = before;
			c.ReverseContext = after;
			Do( c );
			selectionGroup.UpdateBounds();
			Invalidate();
			OnCanvasChanged( EventArgs.Empty );
		}

		/// <summary>
		/// The selected tools that may be moved, in z-order.
		/// </summary>
		private Tool[] GetSelectedInOrder() {
			List<Tool> list = new List<Tool>();
			foreach ( Tool t in tools.EnumerateTools( false ) )
				if ( selectionGroup.Contains( t ) ) list.Add( t );
			return list.ToArray();
		}
		#endregion

		#region Layout

		/// <summary>
		/// Moves each selected tool so that place(tool bounds, selection bounds) is its new
		/// location, as one undoable step. Needs two tools at least.
		/// </summary>
		private void AlignSelection( Func<RectangleF, RectangleF, PointF> place ) {
			Tool[] ts = GetSelectedInOrder();
			if ( ts.Length < 2 ) return;
			RectangleF all = ShapesHelper.GetToolsCommonBounds( ts );
			RectangleF[] before = ShapesHelper.GetToolsBounds( ts );
			foreach ( Tool t in ts ) {
				RectangleF b = t.Bounds;
				SetToolBounds( t, new RectangleF( place( b, all ), b.Size ) );
			}
			RecordBounds( ts, before );
		}

		public void AlignLefts() {
			AlignSelection( ( b, all ) => new PointF( all.Left, b.Top ) );
		}
		public void AlignCenters() {
			AlignSelection( ( b, all ) => new PointF( all.Left + ( all.Width - b.Width ) / 2, b.Top ) );
		}
		public void AlignRights() {
			AlignSelection( ( b, all ) => new PointF( all.Right - b.Width, b.Top ) );
		}
		public void AlignTops() {
			AlignSelection( ( b, all ) => new PointF( b.Left, all.Top ) );
		}
		public void AlignMiddles() {
			AlignSelection( ( b, all ) => new PointF( b.Left, all.Top + ( all.Height - b.Height ) / 2 ) );
		}
		public void AlignBottoms() {
			AlignSelection( ( b, all ) => new PointF( b.Left, all.Bottom - b.Height ) );
		}

		/// <summary>
		/// Fits each selected tool other than the selected grid, in z-order, into the grid's next
		/// cell, keeping its proportions and centring it there; one undoable step.
		/// </summary>
		public void FitToGrid() {
			GridTool[] grids = selectionGroup.GetTools<GridTool>();
			if ( grids.Length == 0 ) return;
			GridTool grid = grids[ 0 ];
			List<Tool> list = new List<Tool>( GetSelectedInOrder() );
			list.Remove( grid );
			Tool[] ts = list.ToArray();
			RectangleF[] cells = grid.GetCells();
			RectangleF[] before = ShapesHelper.GetToolsBounds( ts );
			for ( int i = 0; i < ts.Length && i < cells.Length; i++ ) {
				RectangleF b = ts[ i ].Bounds, cell = cells[ i ];
				float scale = b.Width > 0 && b.Height > 0 ? Math.Min( cell.Width / b.Width, cell.Height / b.Height ) : 1;
				SizeF size = new SizeF( b.Width * scale, b.Height * scale );
				SetToolBounds( ts[ i ], new RectangleF( cell.X + ( cell.Width - size.Width ) / 2,
					cell.Y + ( cell.Height - size.Height ) / 2, size.Width, size.Height ) );
			}
			RecordBounds( ts, before );
		}

		/// <summary>
		/// Scales every tool as the drawing goes from the old size to the new one; the caller
		/// refreshes the canvas with Update.
		/// </summary>
		public void ScaleTools( Size oldSize, Size newSize ) {
			RectangleF from = new RectangleF( PointF.Empty, oldSize ), to = new RectangleF( PointF.Empty, newSize );
			foreach ( Tool t in tools.EnumerateTools( true ) )
				MapToolBounds( t, from, to );
		}

		/// <summary>
		/// Moves every tool as the canvas goes from the old size to the new one, keeping the drawing
		/// at the given anchor: TopLeft keeps the tools where they are, Center moves them by half
		/// the change, BottomRight by all of it.
		/// </summary>
		public void AlignTools( Size oldSize, Size newSize, Alignment alignment ) {
			float dx = newSize.Width - oldSize.Width, dy = newSize.Height - oldSize.Height;
			switch ( alignment ) {
				case Alignment.TopLeft:
				case Alignment.Left:
				case Alignment.BottomLeft:
					dx = 0;
					break;
				case Alignment.Top:
				case Alignment.Center:
				case Alignment.Bottom:
					dx /= 2;
					break;
			}
			switch ( alignment ) {
				case Alignment.TopLeft:
				case Alignment.Top:
				case Alignment.TopRight:
					dy = 0;
					break;
				case Alignment.Left:
				case Alignment.Center:
				case Alignment.Right:
					dy /= 2;
					break;
			}
			if ( dx != 0 || dy != 0 )
				foreach ( Tool t in tools.EnumerateTools( true ) ) {
					RectangleF b = t.Bounds;
					SetToolBounds( t, new RectangleF( b.X + dx, b.Y + dy, b.Width, b.Height ) );
				}
		}
		#endregion

		#region Appearance

		/// <summary>
		/// The appearance copied by CacheAppearance, or null.
		/// </summary>
		public ToolAppearance CachedAppearance {
			get { return cachedAppearance; }
		}

		/// <summary>
		/// Copies the selection's appearance: the common one, or the first selected tool's.
		/// </summary>
		public void CacheAppearance() {
			if ( !selectionGroup.HasTools ) return;
			ToolAppearance app = selectionGroup.GetCommonAppearance() ?? selectionGroup[ 0 ].Appearance;
			// A group whose members look different has no appearance to copy.
			if ( app == null ) return;
			cachedAppearance = (ToolAppearance) app.Clone();
		}

		/// <summary>
		/// Gives the copied appearance to the selected tools whose appearance is of its kind, as
		/// one undoable step.
		/// </summary>
		public void ApplyCachedAppearance() {
			if ( cachedAppearance == null ) return;
			// ChangeToolAppearance reads the tools' common appearance, so tools that look alike are
			// changed together.
			List<List<Tool>> sets = new List<List<Tool>>();
			foreach ( Tool t in GetSelectedInOrder() ) {
				if ( t.Appearance == null || t.Appearance.GetType() != cachedAppearance.GetType() ) continue;
				List<Tool> set = sets.Find( s => s[ 0 ].Appearance.Equals( t.Appearance ) );
				if ( set == null ) sets.Add( new List<Tool>( new Tool[] { t } ) );
				else set.Add( t );
			}
			if ( sets.Count == 0 ) return;
			BeginStep();
			try {
				foreach ( List<Tool> set in sets )
					ExecuteCommand( "ChangeToolAppearance", new object[] { cachedAppearance, set.ToArray() } );
			}
			finally {
				EndStep();
			}
			Invalidate();
		}
		#endregion

		#region Clipboard and data

		/// <summary>
		/// Copies the selected tools to the clipboard, as tools for the program and as a picture
		/// for others.
		/// </summary>
		public void Copy() {
			Tool[] ts = GetSelectedInOrder();
			if ( ts.Length == 0 ) return;
			DataObject data = new DataObject();
			data.SetData( ToolsDataFormat, ToolsToText( ts ) );
			data.SetData( DataFormats.Bitmap, true, DrawTools( ts ) );
			Clipboard.SetDataObject( data, true );
		}

		public void Cut() {
			Copy();
			Delete();
		}

		/// <summary>
		/// Adds what the clipboard holds: tools copied in the program, a picture, image files or
		/// text.
		/// </summary>
		public void Paste() {
			IDataObject data = GetClipboardData();
			if ( data != null ) AddDataObject( data, null );
		}

		public bool CanPaste {
			get {
				IDataObject data = GetClipboardData();
				return data != null && IsDataCorrect( data );
			}
		}

		private static IDataObject GetClipboardData() {
			try {
				return Clipboard.GetDataObject();
			}
			catch ( ExternalException ) {
				return null;
			}
		}

		/// <summary>
		/// Removes the selected tools, undoably.
		/// </summary>
		public void Delete() {
			Tool[] ts = GetSelectedInOrder();
			if ( ts.Length == 0 ) return;
			SafelyRemove( ts );
			SelectionGroup = null;
		}

		/// <summary>
		/// Adds copies of the selected tools, set off a little, and selects them; undoable.
		/// </summary>
		public void Duplicate() {
			Tool[] ts = GetSelectedInOrder();
			if ( ts.Length == 0 ) return;
			List<Tool> copies = new List<Tool>();
			foreach ( Tool t in ts ) {
				Tool copy = (Tool) t.Clone();
				RectangleF b = copy.Bounds;
				SetToolBounds( copy, new RectangleF( b.X + PasteOffset, b.Y + PasteOffset, b.Width, b.Height ) );
				copies.Add( copy );
			}
			SafelyAdd( copies );
			SelectionGroup = new ToolsGroup( copies );
		}

		/// <summary>
		/// Says whether the data holds something the canvas can add: tools of the program, a
		/// picture, an image file or text.
		/// </summary>
		public bool IsDataCorrect( IDataObject data ) {
			if ( data == null ) return false;
			if ( data.GetDataPresent( ToolsDataFormat ) || data.GetDataPresent( DataFormats.Bitmap ) ) return true;
			if ( data.GetDataPresent( DataFormats.FileDrop ) ) {
				string[] files = data.GetData( DataFormats.FileDrop ) as string[];
				if ( files != null )
					foreach ( string file in files )
						if ( IsImageFile( file ) ) return true;
				return false;
			}
			return data.GetDataPresent( DataFormats.UnicodeText ) || data.GetDataPresent( DataFormats.Text );
		}

		/// <summary>
		/// Adds the data's content as tools, undoably, and selects them: tools of the program,
		/// else the image files or picture as bitmaps, else the text as a text tool. A location of
		/// the control places them there; without one, copied tools keep their place and the rest
		/// is centred on the drawing.
		/// </summary>
		public void AddDataObject( IDataObject data, Point? location ) {
			if ( data == null ) return;
			List<Tool> added = new List<Tool>();
			bool placed = false;
			if ( data.GetDataPresent( ToolsDataFormat ) ) {
				string text = data.GetData( ToolsDataFormat ) as string;
				if ( text != null ) {
					added.AddRange( ToolsFromText( text ) );
					placed = true;
				}
			}
			if ( added.Count == 0 && data.GetDataPresent( DataFormats.FileDrop ) ) {
				string[] files = data.GetData( DataFormats.FileDrop ) as string[];
				if ( files != null )
					foreach ( string file in files )
						if ( IsImageFile( file ) ) {
							Image image;
							try {
								using ( Image fromFile = Image.FromFile( file ) ) image = new Bitmap( fromFile );
							}
							catch ( OutOfMemoryException ) { continue; }
							catch ( IOException ) { continue; }
							added.Add( CreateBitmapTool( image ) );
						}
			}
			if ( added.Count == 0 && data.GetDataPresent( DataFormats.Bitmap ) ) {
				Image image = data.GetData( DataFormats.Bitmap, true ) as Image;
				if ( image != null ) added.Add( CreateBitmapTool( new Bitmap( image ) ) );
			}
			if ( added.Count == 0 ) {
				string text = ( data.GetData( DataFormats.UnicodeText ) ?? data.GetData( DataFormats.Text ) ) as string;
				if ( !string.IsNullOrEmpty( text ) ) added.Add( CreateTextTool( text ) );
			}
			if ( added.Count == 0 ) return;

			Tool[] ts = added.ToArray();
			RectangleF all = ShapesHelper.GetToolsCommonBounds( ts );
			PointF to;
			if ( location.HasValue ) to = ToCanvas( location.Value );
			else if ( !placed ) to = new PointF( ( canvasSize.Width - all.Width ) / 2, ( canvasSize.Height - all.Height ) / 2 );
			else if ( CoversExisting( ts ) ) to = new PointF( all.X + PasteOffset, all.Y + PasteOffset );
			else to = all.Location;
			if ( to != all.Location )
				foreach ( Tool t in ts ) {
					RectangleF b = t.Bounds;
					SetToolBounds( t, new RectangleF( b.X + to.X - all.X, b.Y + to.Y - all.Y, b.Width, b.Height ) );
				}
			SafelyAdd( ts );
			SelectionGroup = new ToolsGroup( ts );
		}

		/// <summary>
		/// Whether some tool on the canvas has the bounds of one of the given tools.
		/// </summary>
		private bool CoversExisting( Tool[] ts ) {
			foreach ( Tool t in ts )
				foreach ( Tool existing in tools.EnumerateTools( true ) )
					if ( existing.Bounds == t.Bounds ) return true;
			return false;
		}

		private static bool IsImageFile( string file ) {
			string ext = Path.GetExtension( file );
			return ext != null && Array.IndexOf( ImageExtensions, ext.ToLowerInvariant() ) >= 0 && File.Exists( file );
		}

		/// <summary>
		/// A bitmap tool of the image's size, shrunk to fit the drawing if it is larger.
		/// </summary>
		private BitmapTool CreateBitmapTool( Image image ) {
			BitmapTool tool = new BitmapTool();
			tool.Image = image;
			tool.FitToImage();
			float scale = Math.Min( 1f, Math.Min( (float) canvasSize.Width / image.Width, (float) canvasSize.Height / image.Height ) );
			if ( scale < 1 )
				SetToolBounds( tool, new RectangleF( 0, 0, Math.Max( 1, image.Width * scale ), Math.Max( 1, image.Height * scale ) ) );
			return tool;
		}

		/// <summary>
		/// A text tool holding the text, sized to it.
		/// </summary>
		private static TextTool CreateTextTool( string text ) {
			TextTool tool = new TextTool();
			tool.Content = text;
			Font font = ( (TextToolAppearance) tool.Appearance ).Font;
			Size size = TextRenderer.MeasureText( text, font );
			SetToolBounds( tool, new RectangleF( 0, 0, Math.Max( 10, size.Width + 4 ), Math.Max( 10, size.Height + 4 ) ) );
			return tool;
		}

		/// <summary>
		/// The tools as the text of a drawing file with one page the size of the canvas.
		/// </summary>
		private string ToolsToText( Tool[] ts ) {
			FileDrawing drawing = new FileDrawing();
			FileCanvas page = new FileCanvas();
			page.Size = canvasSize;
			page.Tools = ToolsGroupRepresentative.GenerateRepresentatives( new ToolsGroup( ts ) );
			drawing.Pages.Add( page );
			using ( MemoryStream stream = new MemoryStream() ) {
				drawing.Save( stream );
				return Encoding.UTF8.GetString( stream.ToArray() );
			}
		}

		private static Tool[] ToolsFromText( string text ) {
			using ( MemoryStream stream = new MemoryStream( Encoding.UTF8.GetBytes( text ) ) ) {
				FileDrawing drawing = FileDrawing.Load( stream );
				List<Tool> list = new List<Tool>();
				foreach ( FileCanvas page in drawing.Pages )
					list.AddRange( ToolsGroupRepresentative.GenerateOriginals( page.Tools ) );
				return list.ToArray();
			}
		}

		/// <summary>
		/// A picture of the tools, cut to their bounds.
		/// </summary>
		private static Bitmap DrawTools( Tool[] ts ) {
			Rectangle all = Rectangle.Ceiling( ShapesHelper.GetToolsCommonBounds( ts ) );
			Bitmap bmp = new Bitmap( Math.Max( 1, all.Width ), Math.Max( 1, all.Height ) );
			using ( Graphics g = Graphics.FromImage( bmp ) ) {
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.TextRenderingHint = TextRenderingHint.AntiAlias;
				g.Clear( Color.White );
				g.TranslateTransform( -all.X, -all.Y );
				foreach ( Tool t in ts ) {
					if ( !t.Visible ) continue;
					GraphicsState state = g.Save();
					t.Draw( g, 1 );
					g.Restore( state );
				}
			}
			return bmp;
		}
		#endregion

		#region Bitmap cropping

		/// <summary>
		/// Crops a bitmap tool to a rectangle of the drawing: its image keeps the part under the
		/// rectangle and its bounds become the rectangle's part within them; one undoable step.
		/// </summary>
		private bool CropBitmap( BitmapTool tool, RectangleF r ) {
			RectangleF b = tool.Bounds;
			r.Intersect( b );
			if ( r.Width < 1 || r.Height < 1 || tool.Image == null ) return false;
			Image image = tool.Image;
			float sx = image.Width / b.Width, sy = image.Height / b.Height;
			Rectangle source = Rectangle.Round( new RectangleF( ( r.X - b.X ) * sx, ( r.Y - b.Y ) * sy, r.Width * sx, r.Height * sy ) );
			source.Intersect( new Rectangle( Point.Empty, image.Size ) );
			if ( source.Width < 1 || source.Height < 1 ) return false;
			Bitmap cropped = new Bitmap( source.Width, source.Height );
			using ( Graphics g = Graphics.FromImage( cropped ) )
				g.DrawImage( image, new Rectangle( Point.Empty, source.Size ), source, GraphicsUnit.Pixel );
			Tool[] ts = new Tool[] { tool };
			RectangleF[] before = new RectangleF[] { b };
			BeginStep();
			try {
				ExecuteCommand( "ChangeBitmapToolsImage", new object[] { new Image[] { cropped }, ts } );
				SetToolBounds( tool, r );
				RecordBounds( ts, before );
			}
			finally {
				EndStep();
			}
			return true;
		}
		#endregion
	}
}
