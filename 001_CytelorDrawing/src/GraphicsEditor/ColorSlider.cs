/*
 * Shows a vertical colour strip (colorsLine) with an arrow marker to its right, and lets the user
 * pick a colour by clicking or dragging on either one. Position is a row in colorsLine
 * coordinates. Setting it reads the colour at that row from colorsLine.GetValue, stores it in
 * Color, repaints and raises ColorChanged. SetColor goes the other way, turning a colour into a
 * row through GetValuePosition, and a resize runs it again so the marker follows the current
 * colour. The 6 px top and bottom padding makes control rows 6 larger than strip rows, and the
 * mouse and paint code convert between the two.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor
{
    ///<summary>Provides a GUI to select an arbitary color.</summary>
    public partial class ColorSlider : UserControl
    {
        /// <summary>Initializes a new instance of the <see cref="ColorSlider"/> class.</summary>
        public ColorSlider()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);

            // The handlers are attached after InitializeComponent because colorsLine only exists
            // once that call has run.
            InitializeComponent();
            colorsLine.MouseClick += colorsLine_MouseClick;
            colorsLine.MouseMove += colorsLine_MouseMove;
        }

        /// <summary>Raises the <see cref="Control.Resize"/> event.</summary>
        protected override void OnResize(EventArgs e)
        {
            // Working out the row again for the current colour keeps the marker on that colour
            // when the strip height changes; Color is then read back from the new row, so it
            // becomes the strip's value there.
            SetColor(Color);
            
            base.OnResize(e);
        }

        private void colorsLine_MouseClick(object sender, MouseEventArgs e)
        {
            // e.Y is already relative to the strip, so it is used as the row as it is, without
            // clamping.
            Position = e.Y;
        }

        private void colorsLine_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging over the strip moves the marker only while the left button is held and the
            // row lies between 0 and Height - 6.
            if (e.Button == MouseButtons.Left && e.Y >= 0 && e.Y <= Height - 6)
                Position = e.Y;
        }

        ///<summary>Gets or sets the selected <see cref="Color"/>.</summary>
        public Color Color
        {
            get { return color; }
            protected set
            {
                color = value;

                // Invalidate repaints the arrow, which OnPaint places from the current position.
                Invalidate();

                OnColorChanged(EventArgs.Empty);
            }
        }

        ///<summary>Occurs when the <see cref="Color"/> property changed.</summary>
        public event EventHandler ColorChanged;

        /// <summary>Raises the <see cref="ColorChanged"/> event.</summary>
        protected virtual void OnColorChanged(EventArgs e)
        {
            if (ColorChanged != null)
                ColorChanged(this, e);
        }

        /// <summary>Gets or sets the position.</summary>
        /// <value>The position.</value>
        public Int32 Position
        {
            get { return position; }
            set
            {
                // The value is stored as given, without clamping, and the colour is taken from the
                // strip at that row.
                position = value;
                Color = colorsLine.GetValue(position);
            }
        }

        private Color color;
        private Int32 position;

        /// <summary>Raises the <see cref="Control.MouseClick"/> event.</summary>
        /// <param name="e">An <see cref="T:System.Windows.Forms.MouseEventArgs" /> that contains the event data.</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Clicks in the arrow area right of colorsLine turn control rows into strip rows: with
            // Height 246, y 100 gives 94, y 3 gives 0, and y 243 gives Height - 13 = 233, the last
            // row of the 234 px strip.
            if (e.X > colorsLine.Width)
                Position = e.Y <= 6 ? 0 : e.Y >= Height - 6 ? Height - 13 : e.Y - 6;
        }

        /// <summary>Raises the <see cref="Control.MouseMove"/> event.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // This is the same mapping as OnMouseClick, applied only while the left button drags.
            if (e.Button == MouseButtons.Left && e.X > colorsLine.Width)
                Position = e.Y <= 6 ? 0 : e.Y >= Height - 6 ? Height - 13 : e.Y - 6;
        }

        /// <summary>Raises the <see cref="Control.Paint"/> event.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int cx = colorsLine.Width;
            // The strip row plus the 6 px top padding gives the arrow tip's row in control
            // coordinates.
            int cy = position + 6;

            GraphicsPath arrow = new GraphicsPath();
            // Two Bezier curves form a rounded pointer 8 px wide and 12 px tall, whose tip touches
            // the right edge of the strip.
            arrow.AddBezier(cx, cy, cx + 8, cy - 6, cx + 8, cy - 6, cx + 8, cy);
            arrow.AddBezier(cx + 8, cy, cx + 8, cy + 6, cx + 8, cy + 6, cx, cy);
            arrow.CloseFigure();

            // The gradient fill is drawn only when visual styles are on; the outline below is
            // drawn in both cases.
            if (Cytelor.UI.Renderer.VisualStylesEnabled)
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(cx, cy - 6, 8, 12),
                    SystemColors.ControlDark, SystemColors.Control, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillPath(brush, arrow);
                }
            }

            using (Pen p = new Pen(SystemColors.ControlText))
            {
                e.Graphics.DrawPath(p, arrow);
            }
        }

        /// <summary>Sets the color.</summary>
        public void SetColor(Color c)
        {
            // colorsLine.Draw runs on a bitmap the size of this control before the lookup; the
            // bitmap is discarded without being shown.
            using (Bitmap comp = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(comp))
                {
                    colorsLine.Draw(g);
                }
                Position = colorsLine.GetValuePosition(c);
            }
        }
    }
}
