using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cytelor.Drawing.Capture
{
    /// <summary>
    /// A borderless, topmost frame the user moves and resizes over the screen to mark the area to
    /// capture. Its Bounds are the area; only a ring around the area and a caption strip with the
    /// Start button belong to the window, the inside is left out of its region.
    /// </summary>
    public class FloatingFrame : Form
    {
        private const int BorderWidth = 6;
        private const int CaptionHeight = 28;
        private static readonly Rectangle startBounds = new Rectangle(BorderWidth, 2, 24, 24);

        private bool allowCapture = true;
        private bool tinyMode = false;
        private bool startHover = false;
        private bool startPushed = false;

        /// <summary>
        /// The edges moved by the current drag: all four when the caption strip is dragged, none
        /// when nothing is dragged.
        /// </summary>
        private AnchorStyles dragEdges = AnchorStyles.None;
        private Point dragStart;
        private Rectangle dragStartBounds;

        public FloatingFrame()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            KeyPreview = true;
            DoubleBuffered = true;
            BackColor = SystemColors.Highlight;
            MinimumSize = new Size(startBounds.Right + BorderWidth, CaptionHeight + BorderWidth + 1);
            Bounds = new Rectangle(100, 100, 320, 240);
            Text = "Capture area";
            UpdateRegion();
        }

        public event EventHandler CaptureStart;
        protected virtual void OnCaptureStart(EventArgs e)
        {
            if (CaptureStart != null) CaptureStart(this, e);
        }

        public event EventHandler CaptureEnd;
        protected virtual void OnCaptureEnd(EventArgs e)
        {
            if (CaptureEnd != null) CaptureEnd(this, e);
        }

        /// <summary>
        /// If false, the Start button is drawn disabled and clicking it starts no capture.
        /// </summary>
        public bool AllowCapture
        {
            get { return allowCapture; }
            set
            {
                allowCapture = value;
                Invalidate();
            }
        }

        /// <summary>
        /// While a capture is pending the frame keeps its bounds but shows nothing of itself (an
        /// empty window region), so a capture of its bounds doesn't hold it. The change is painted
        /// at once, since the capture follows right after.
        /// </summary>
        public bool TinyMode
        {
            get { return tinyMode; }
            set
            {
                tinyMode = value;
                startPushed = startHover = false;
                UpdateRegion();
                Invalidate();
                Update();
            }
        }

        private Rectangle InnerBounds
        {
            get
            {
                return new Rectangle(BorderWidth, CaptionHeight,
                    Math.Max(0, Width - 2 * BorderWidth), Math.Max(0, Height - CaptionHeight - BorderWidth));
            }
        }

        private void UpdateRegion()
        {
            Region region = new Region(new Rectangle(0, 0, Width, Height));
            if (tinyMode)
                region.MakeEmpty();
            else
                region.Exclude(InnerBounds);
            Region old = Region;
            Region = region;
            if (old != null) old.Dispose();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            UpdateRegion();
            Invalidate();
            base.OnSizeChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (tinyMode)
                return;
            // The resource manager hands out the same images each time, so they are not disposed.
            Image image = startPushed ? Properties.Resources.StartPushed
                : startHover ? Properties.Resources.StartHover
                : Properties.Resources.Start;
            if (allowCapture)
                e.Graphics.DrawImage(image, startBounds);
            else
                ControlPaint.DrawImageDisabled(e.Graphics, image, startBounds.X, startBounds.Y, BackColor);
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, Width, Height), Border3DStyle.Raised);
        }

        /// <summary>
        /// The edges a drag from this point resizes: those within the border width of the point.
        /// Elsewhere on the caption strip the whole frame is moved.
        /// </summary>
        private AnchorStyles HitEdges(Point p)
        {
            AnchorStyles edges = AnchorStyles.None;
            if (p.X < BorderWidth) edges |= AnchorStyles.Left;
            if (p.X >= Width - BorderWidth) edges |= AnchorStyles.Right;
            if (p.Y < BorderWidth) edges |= AnchorStyles.Top;
            if (p.Y >= Height - BorderWidth) edges |= AnchorStyles.Bottom;
            if (edges == AnchorStyles.None)
                edges = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            return edges;
        }

        private static Cursor CursorFor(AnchorStyles edges)
        {
            switch (edges)
            {
                case AnchorStyles.Left:
                case AnchorStyles.Right:
                    return Cursors.SizeWE;
                case AnchorStyles.Top:
                case AnchorStyles.Bottom:
                    return Cursors.SizeNS;
                case AnchorStyles.Left | AnchorStyles.Top:
                case AnchorStyles.Right | AnchorStyles.Bottom:
                    return Cursors.SizeNWSE;
                case AnchorStyles.Right | AnchorStyles.Top:
                case AnchorStyles.Left | AnchorStyles.Bottom:
                    return Cursors.SizeNESW;
                default:
                    return Cursors.SizeAll;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || tinyMode)
                return;
            if (startBounds.Contains(e.Location))
            {
                startPushed = allowCapture;
                Invalidate(startBounds);
                return;
            }
            dragEdges = HitEdges(e.Location);
            dragStart = Control.MousePosition;
            dragStartBounds = Bounds;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragEdges != AnchorStyles.None)
            {
                Point mouse = Control.MousePosition;
                int dx = mouse.X - dragStart.X, dy = mouse.Y - dragStart.Y;
                Rectangle r = dragStartBounds;
                bool move = dragEdges == (AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom);
                if (move)
                    r.Offset(dx, dy);
                else
                {
                    // A moved left or top edge keeps the opposite edge in place, down to the
                    // minimum size.
                    if ((dragEdges & AnchorStyles.Left) != 0)
                        r = Rectangle.FromLTRB(Math.Min(r.Left + dx, r.Right - MinimumSize.Width), r.Top, r.Right, r.Bottom);
                    if ((dragEdges & AnchorStyles.Right) != 0)
                        r.Width = Math.Max(MinimumSize.Width, r.Width + dx);
                    if ((dragEdges & AnchorStyles.Top) != 0)
                        r = Rectangle.FromLTRB(r.Left, Math.Min(r.Top + dy, r.Bottom - MinimumSize.Height), r.Right, r.Bottom);
                    if ((dragEdges & AnchorStyles.Bottom) != 0)
                        r.Height = Math.Max(MinimumSize.Height, r.Height + dy);
                }
                Bounds = r;
                return;
            }
            bool hover = startBounds.Contains(e.Location);
            if (hover != startHover)
            {
                startHover = hover;
                Invalidate(startBounds);
            }
            Cursor = hover ? Cursors.Hand : CursorFor(HitEdges(e.Location));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragEdges = AnchorStyles.None;
            if (startPushed)
            {
                startPushed = false;
                Invalidate(startBounds);
                // The capture starts when the button is released over it.
                if (allowCapture && startBounds.Contains(e.Location))
                    OnCaptureStart(EventArgs.Empty);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (startHover)
            {
                startHover = false;
                Invalidate(startBounds);
            }
        }

        /// <summary>
        /// Escape ends a pending capture.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape && tinyMode)
                OnCaptureEnd(EventArgs.Empty);
        }

        /// <summary>
        /// Closing by the user only hides the frame, so its capturer can show it again.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
