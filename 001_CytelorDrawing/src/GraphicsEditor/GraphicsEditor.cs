/*
 * A Windows Forms control that holds a Canvas inside a CanvasPanel, with a horizontal and a
 * vertical scroll bar. When either the canvas or the panel resizes, the canvas is centred, the
 * bars are shown or hidden, and the bar ranges are reset. Bar movement then places the canvas at
 * negative offsets inside the panel. Zoom, fit and drag-move methods work only through ViewScale
 * and the bar values. The control also forwards the canvas's change event, accepts dropped data
 * and loads drawings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cytelor.Drawing.Format;
using System.Runtime.CompilerServices;

namespace Cytelor.Drawing.GraphicsEditor {
	public class GraphicsEditor : UserControl {
		private IContainer components;
		private Canvas canvas;
		private HScrollBar hScrollBar;
		private VScrollBar vScrollBar;
		private CanvasPanel canvasPanel;

		/// <summary>
		/// The handler forwards the canvas's event with the editor as its sender. Constructing the
		/// editor runs InitializeComponent first, so canvas exists before this.
		/// </summary>
		public GraphicsEditor() {
			InitializeComponent();
			this.AllowDrop = true;
			canvas.CanvasChanged += ( sender, e ) => OnCanvasChanged( e );
			canvasPanel.Canvas = canvas;
		}
		public Canvas Canvas {
			get { return canvas; }
		}
		public Size EditorSize {
			get { return canvasPanel.Size; }
		}

		/// <summary>
		/// The panel's visible area in canvas coordinates. When the canvas is scrolled to Left =
		/// -50, the visible area starts at x = 50.
		/// </summary>
		public Rectangle GetEditorAreaByCanvas() {
			return new Rectangle( -canvas.Left, -canvas.Top, canvasPanel.Width, canvasPanel.Height );
		}

		private EventHandler cl;
		/// <summary>
		/// The synchronized accessors lock the editor instance while the handler list changes.
		/// </summary>
		public event EventHandler CanvasChanged {
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { cl += value; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { cl -= value; }
		}
		protected virtual void OnCanvasChanged( EventArgs e ) {
			if ( cl != null ) cl( this, e );
		}
		/// <summary>
		/// The space kept for the horizontal bar: the system bar height plus the 3D border.
		/// </summary>
		public int HScrollHeight {
			get { return SystemInformation.HorizontalScrollBarHeight + SystemInformation.Border3DSize.Height; }
		}
		public int VScrollWidth {
			get { return SystemInformation.VerticalScrollBarWidth + SystemInformation.Border3DSize.Width; }
		}

		/// <summary>
		/// Passes the dropped data to the canvas with a null second argument; any rejection is left
		/// to the canvas.
		/// </summary>
		protected override void OnDragDrop( DragEventArgs drgevent ) {
			canvas.AddDataObject( drgevent.Data, null );
			base.OnDragDrop( drgevent );
		}
		/// <summary>
		/// Copy is offered only for data that the canvas accepts, so the drop is refused otherwise.
		/// </summary>
		protected override void OnDragEnter( DragEventArgs drgevent ) {
			if ( canvas.IsDataCorrect( drgevent.Data ) ) drgevent.Effect = DragDropEffects.Copy;
			base.OnDragEnter( drgevent );
		}
		protected override void OnDragOver( DragEventArgs drgevent ) {
			if ( canvas.IsDataCorrect( drgevent.Data ) ) drgevent.Effect = DragDropEffects.Copy;
			base.OnDragOver(drgevent);
		}
		#region File

		FileCanvas fileCanvas;

		/// <summary>
		/// Undo history, selection and tools are cleared first. The size is set before the tools
		/// rebuilt from the file are added. The stored FileCanvas remains readable afterwards.
		/// </summary>
		public void LoadDrawing( FileCanvas fc ) {
			canvas.ClearUndo();
			canvas.SelectionGroup = null;
			canvas.SetTools( new Tool[ 0 ] );
			canvas.CanvasSize = fc.Size;
			canvas.SetTools( ToolsGroupRepresentative.GenerateOriginals( fc.Tools ) );
			fileCanvas = fc;
			canvas.Invalidate();
		}
		public FileCanvas FileCanvas {
			get { return fileCanvas; }
		}
		#endregion

		#region Zoom, Scroll

		/// <summary>
		/// A bar's visibility is encoded in the panel's size, not in the bar's Visible property.
		/// The panel is added to Controls first and so sits on top in z-order. When it spans the
		/// full editor width, it covers the vertical bar.
		/// </summary>
		private bool VScrollVisible {
			get { return !( canvasPanel.Width == this.Width ); }
			set {
				// When both bars are shown, each is shortened by the other's thickness so that
				// they do not overlap in the corner.
				if ( value ) {
					if ( !VScrollVisible ) {
						if ( HScrollVisible ) {
							vScrollBar.Height = this.Height - HScrollHeight;
							hScrollBar.Width = this.Width - VScrollWidth;
						}
						else vScrollBar.Height = this.Height;
						canvasPanel.Width = this.Width - VScrollWidth;
					}
				}
				else if ( VScrollVisible ) {
					// Once the bar is hidden, the canvas fits horizontally, so it is centred again
					// in the wider panel.
					canvasPanel.Width = this.Width;
					canvas.Left = ( canvasPanel.Width - canvas.Width ) / 2;
					if ( HScrollVisible ) {
						hScrollBar.Width = this.Width;
						vScrollBar.Height = this.Height - HScrollHeight;
					}
				}
			}
		}
		/// <summary>
		/// The mirror of VScrollVisible: the panel's height shows whether the horizontal bar is
		/// uncovered.
		/// </summary>
		private bool HScrollVisible {
			get { return !( canvasPanel.Height == this.Height ); }
			set {
				if ( value ) {
					if ( !HScrollVisible ) {
						if ( VScrollVisible ) {
							vScrollBar.Height = this.Height - HScrollHeight;
							hScrollBar.Width = this.Width - VScrollWidth;
						}
						else hScrollBar.Width = this.Width;
						canvasPanel.Height = this.Height - HScrollHeight;
					}
				}
				else if ( HScrollVisible ) {
					canvasPanel.Height = this.Height;
					canvas.Top = ( canvasPanel.Height - canvas.Height ) / 2;
					if ( VScrollVisible ) {
						hScrollBar.Width = this.Width - VScrollWidth;
						vScrollBar.Height = this.Height;
					}
				}
			}
		}
		/// <summary>
		/// Bar values run from zero upward, and the canvas moves the opposite way. A value of 40
		/// puts the canvas at Left = -40. Scroll and ValueChanged both set the same location.
		/// </summary>
		private void hScrollBar_Scroll( object sender, ScrollEventArgs e ) {
			canvas.Location = new Point( -hScrollBar.Value, canvas.Top );
		}

		private void hScrollBar_ValueChanged( object sender, EventArgs e ) {
			canvas.Location = new Point( -hScrollBar.Value, canvas.Top );
		}
		private void vScrollBar_Scroll( object sender, ScrollEventArgs e ) {
			canvas.Location = new Point( canvas.Left, -vScrollBar.Value );
		}
		private void vScrollBar_ValueChanged( object sender, EventArgs e ) {
			canvas.Location = new Point( canvas.Left, -vScrollBar.Value );
		}

		/// <summary>
		/// Handles both canvas and panel resizes. The canvas is centred first, so an oversized
		/// canvas gets a negative offset. For example, a 400-high canvas in a 240-high panel gets
		/// Top = -80. The bars are then toggled by comparing sizes on each axis.
		/// </summary>
		private void canvas_Resize( object sender, EventArgs e ) {
			canvas.Left = ( canvasPanel.Width - canvas.Width ) / 2;
			canvas.Top = ( canvasPanel.Height - canvas.Height ) / 2;
			VScrollVisible = canvasPanel.Height < canvas.Height;
			HScrollVisible = canvasPanel.Width < canvas.Width;
			if ( canvas.Top < 0 ) {
				// With LargeChange 30, Maximum becomes 160 + 30 = 190. The user can then scroll
				// roughly over the 160-pixel overflow. The value is then set to 80 to match the
				// centred position.
				vScrollBar.Maximum = canvas.Height - canvasPanel.Height + vScrollBar.LargeChange;
				vScrollBar.Value = -canvas.Top;
			}
			if ( canvas.Left < 0 ) {
				hScrollBar.Maximum = canvas.Width - canvasPanel.Width + hScrollBar.LargeChange;
				hScrollBar.Value = -canvas.Left;
			}
		}
		private void canvas_Move( object sender, EventArgs e ) {

		}
		/// <summary>
		/// Does nothing unless the canvas exceeds the panel on at least one axis. Each axis moves
		/// only if it overflows and the new value lies strictly between Minimum and Maximum -
		/// LargeChange. A move that would reach either end is dropped rather than clamped. For
		/// example, Value 50 with dx 10 gives 40.
		/// </summary>
		public void MoveCanvas( int dx, int dy ) {
			if ( GetCanvasFitted() ) {
				int h = hScrollBar.Value - dx;
				if ( h < hScrollBar.Maximum - hScrollBar.LargeChange & h > hScrollBar.Minimum &
					canvas.Width > canvasPanel.Width ) hScrollBar.Value = h;
				int v = vScrollBar.Value - dy;
				if ( v < vScrollBar.Maximum - vScrollBar.LargeChange & v > vScrollBar.Minimum &
					canvas.Height > canvasPanel.Height ) vScrollBar.Value = v;
			}
		}

		public bool GetCanvasFitted() {
			return canvas.Width > canvasPanel.Width || canvas.Height > canvasPanel.Height;
		}
		/// <summary>
		/// The fit ratio is computed from CanvasSize, not from the scaled Width and Height.
		/// </summary>
		public void FitCanvas() {
			// Sets the scale directly, since the fit ratio is relative to the unscaled
			// CanvasSize.
			canvas.ViewScale = GetFitCanvasScale();
		}

		/// <summary>
		/// Takes the smaller ratio so that both axes fit, rounded to two decimals. A 320x240 panel
		/// with a 640x400 CanvasSize gives min(0.5, 0.6) = 0.5.
		/// </summary>
		public float GetFitCanvasScale() {
			return (float) Math.Round( 
				Math.Min( (float) canvasPanel.Width / (float) canvas.CanvasSize.Width, 
				(float) canvasPanel.Height  / (float) canvas.CanvasSize.Height ), 2 );
		}
		public float GetFitWidthScale() {
			return (float) Math.Round( (float) canvasPanel.Width / (float) canvas.CanvasSize.Width, 2 );
		}
		public float GetFitHeightScale() {
			return (float) Math.Round( (float) canvasPanel.Height / (float) canvas.CanvasSize.Height, 2 );
		}
		/// <summary>
		/// Remembers the canvas centre before scaling. It then shifts each bar by the point's
		/// distance from that centre times the factor, clamped to Minimum..Maximum - LargeChange.
		/// For example, a point at X 300 on a 400-wide canvas (centre 200) with factor 2 adds 200
		/// to the horizontal value.
		/// </summary>
		public void ZoomCanvasAt( Point center, float value ) {
			Point last = new Point( canvas.Width / 2, canvas.Height / 2 );
			canvas.ViewScale *= value;
			int hv = hScrollBar.Value + (int) ( ( center.X - last.X ) * value );
			if ( hv > hScrollBar.Maximum - hScrollBar.LargeChange )
				hv = hScrollBar.Maximum - hScrollBar.LargeChange;
			if ( hv < hScrollBar.Minimum ) hv = hScrollBar.Minimum;
			hScrollBar.Value = hv;
			int vv = vScrollBar.Value + (int) ( ( center.Y - last.Y ) * value );
			if ( vv > vScrollBar.Maximum - vScrollBar.LargeChange )
				vv = vScrollBar.Maximum - vScrollBar.LargeChange;
			if ( vv < vScrollBar.Minimum ) vv = vScrollBar.Minimum;
			vScrollBar.Value = vv;
		}
		#endregion
		/// <summary>
		/// A single dialog is shared by all editors. It is created on first use and starts in the
		/// user's Pictures folder.
		/// </summary>
		public static OpenFileDialog ImageDialog {
			get {
				if ( imageDialog == null ) CreateImageDialog();
				return imageDialog;
			}
		}
		static OpenFileDialog imageDialog;
		private static void CreateImageDialog() {
			imageDialog = new OpenFileDialog();
			imageDialog.Filter = "Image Files(.bmp, .emf, .exif, .gif, .ico, .jpeg, .png, .tiff, .wmf) | \r\n                    *.bmp; *.emf; *.exif; *.gif; *.ico; *.jpeg; *.jpg; *.png; *.tiff; *.tif; *.wmf";
			imageDialog.DefaultExt = @"bmp";
			imageDialog.Title = "Open Image";
			imageDialog.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.MyPictures );
		}
		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the child controls. The canvas gets the editor as its owner. canvas_Resize is
		/// attached to both the canvas's and the panel's Resize events.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager( typeof( GraphicsEditor ) );
			this.hScrollBar = new HScrollBar();
			this.vScrollBar = new VScrollBar();
			this.canvas = new Canvas( this );
			this.canvasPanel = new CanvasPanel();
			this.canvasPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// hScrollBar
			// 
			this.hScrollBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.hScrollBar.LargeChange = 30;
			this.hScrollBar.Location = new Point( 0, 240 );
			this.hScrollBar.Name = "hScrollBar";
			this.hScrollBar.Size = new Size( 320, 16 );
			this.hScrollBar.SmallChange = 10;
			this.hScrollBar.TabIndex = 2;
			this.hScrollBar.ValueChanged += new EventHandler( this.hScrollBar_ValueChanged );
			this.hScrollBar.Scroll += new ScrollEventHandler( this.hScrollBar_Scroll );
			// 
			// vScrollBar
			// 
			this.vScrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.vScrollBar.LargeChange = 30;
			this.vScrollBar.Location = new Point( 320, 0 );
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.Size = new Size( 16, 240 );
			this.vScrollBar.SmallChange = 10;
			this.vScrollBar.TabIndex = 1;
			this.vScrollBar.ValueChanged += new EventHandler( this.vScrollBar_ValueChanged );
			this.vScrollBar.Scroll += new ScrollEventHandler( this.vScrollBar_Scroll );
			// 
			// canvas
			// 
			this.canvas.Anchor = AnchorStyles.None;
			this.canvas.BackColor = Color.White;
			this.canvas.CanvasSize = new Size( 240, 160 );
			this.canvas.Location = new Point( 41, 41 );
			this.canvas.Name = "canvas";
			this.canvas.SelectionBackColor = Color.FromArgb( 17, 0, 0, 0 );
			this.canvas.SelectionBorderColor = Color.Black;
			this.canvas.SelectionGroup = null;
			this.canvas.ServiceElementsVisible = true;
			this.canvas.Size = new Size( 240, 160 );
			this.canvas.SizeBackColor = Color.White;
			this.canvas.SizeBorder = 8f;
			this.canvas.SizeBorderColor = Color.Black;
			this.canvas.TabIndex = 0;
			this.canvas.ViewScale = 1f;
			this.canvas.Resize += new EventHandler( this.canvas_Resize );
			this.canvas.Move += new EventHandler( this.canvas_Move );
			// 
			// canvasPanel
			// 
			this.canvasPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.canvasPanel.BackColor = SystemColors.AppWorkspace;
			this.canvasPanel.Canvas = null;
			this.canvasPanel.Controls.Add( this.canvas );
			this.canvasPanel.Location = new Point( 0, 0 );
			this.canvasPanel.Name = "canvasPanel";
			this.canvasPanel.Size = new Size( 320, 240 );
			this.canvasPanel.TabIndex = 3;
			this.canvasPanel.Resize += new EventHandler( this.canvas_Resize );
			// 
			// GraphicsEditor
			// 
			this.AutoScaleDimensions = new SizeF( 6f, 13f );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add( this.canvasPanel );
			this.Controls.Add( this.hScrollBar );
			this.Controls.Add( this.vScrollBar );
			this.Name = "GraphicsEditor";
			this.Size = new Size( 336, 256 );
			this.canvasPanel.ResumeLayout( false );
			this.ResumeLayout( false );
		}
	}
}
