using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor {
	public partial class TransparencySlider : UserControl {
		public TransparencySlider() {
			SetStyle(	ControlStyles.UserPaint
					  | ControlStyles.ResizeRedraw
					  | ControlStyles.AllPaintingInWmPaint
					  | ControlStyles.OptimizedDoubleBuffer,
					  true);
			InitializeComponent();
			transparencyLine.MouseClick += transparencyLine_MouseClick;
			transparencyLine.MouseMove += transparencyLine_MouseMove;
		}

		/// <summary>
		/// Re-derives the arrow position from the line after a resize. Only the field is set:
		/// going through Position would round the colour's alpha to a pixel and change it.
		/// </summary>
		protected override void OnResize(EventArgs e) {
			position = transparencyLine.GetValuePosition();
			base.OnResize(e);
		}

		#region child events
		void transparencyLine_MouseClick(object sender, MouseEventArgs e) {
			// The line sits below the 6-pixel top padding, so e.Y in its coordinates is already
			// the slider position.
			Position = e.Y;
		}

		void transparencyLine_MouseMove(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Left && e.Y >= 0 && e.Y <= this.Height - 6)
				Position = e.Y;
		}
		#endregion

		#region public properties
		Color color;
		public Color Color {
			get { return color; }
			set {
				color = value;
				transparencyLine.Color = color;
				// Writes the field, not Position, since the Position setter calls this setter.
				position = transparencyLine.GetValuePosition();
				this.Invalidate();
				OnColorChanged(EventArgs.Empty);
			}
		}
		#endregion

		#region public events

		public event EventHandler ColorChanged;

		protected virtual void OnColorChanged(EventArgs e) {
			if (ColorChanged != null)
				ColorChanged(this, e);
		}
		#endregion

		int position;
		/// <summary>
		/// Get or set the slider position.
		/// </summary>
		public int Position {
			get {
				return position;
			}
			set {
				position = value;
				// Keeps the RGB of the current colour and replaces only alpha with the line's
				// value here.
				Color = Color.FromArgb(transparencyLine.GetValue(position), color);
			}
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.MouseClick"></see> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.Windows.Forms.MouseEventArgs"></see> that contains the event data.</param>
		protected override void OnMouseClick(MouseEventArgs e) {
			if (e.X > transparencyLine.Width) {
				// Clicks in the strip right of the line: drop the top padding and clamp; with
				// Height 246, y of 240 or more gives 233.
				Position = e.Y <= 6
						? 0
						: e.Y >= Height - 6 ? (Height - 13) : e.Y - 6;
			}
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.MouseMove"></see> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.Windows.Forms.MouseEventArgs"></see> that contains the event data.</param>
		protected override void OnMouseMove(MouseEventArgs e) {
			if (e.Button == MouseButtons.Left && e.X > transparencyLine.Width) {
				Position = e.Y <= 6
						? 0
						: e.Y >= Height - 6 ? (Height - 13) : e.Y - 6;
			}

		}

		protected override void OnPaint(PaintEventArgs e) {
			int x = transparencyLine.Width;
			// Adds back the top padding to draw in slider coordinates.
			int y = position + 6;
			GraphicsPath shape = new GraphicsPath();
			// Two curves form a pointer 8 pixels wide and 12 tall, its tip on the line at y.
			shape.AddBezier(x, y, x + 8, y - 6, x + 8, y - 6, x + 8, y);
			shape.AddBezier(x + 8, y, x + 8, y + 6, x + 8, y + 6, x, y);
			shape.CloseFigure();
			if (Renderer.VisualStylesEnabled) {
				e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
				using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(x, y - 6, 8, 12), SystemColors.ControlDark, SystemColors.Control, LinearGradientMode.Vertical)) {
					e.Graphics.FillPath(brush, shape);
				}
			}
			using (Pen pen = new Pen(SystemColors.ControlText)) {
				e.Graphics.DrawPath(pen, shape);
			}
		}


	}
}
