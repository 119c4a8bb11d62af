using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cytelor.Drawing.GraphicsEditor;
using Cytelor.Drawing.Format;

namespace Cytelor.Drawing.Capture
{
    /// <summary>
    /// This class takes an area from the screen using a rectangle frame that the user controls.
    /// </summary>
    public class CustomCapturer :
        Capturer
    {
        /// <summary>
        /// True only while a change coming from the frame itself is being forwarded.
        /// OnBoundsChanged then skips writing the bounds back to the frame, which would raise Move
        /// or Resize again.
        /// </summary>
        private bool safeAction = false;
        private FloatingFrame frame;
        private Rectangle bounds;
        /// <summary>
        /// Constructs a new instance of CustomCapturer.
        /// </summary>
        public CustomCapturer()
        {
            frame = new FloatingFrame();
            frame.Move += new EventHandler(frame_BoundsChanged);
            frame.Resize += new EventHandler(frame_BoundsChanged);
            // The frame's start and end are routed through the base handlers so WaitingForCapture,
            // and with it TinyMode, follows the frame.
            frame.CaptureStart += new EventHandler(delegate(object sender, EventArgs e)
            {
                OnCaptureStart(EventArgs.Empty);
            });
            frame.CaptureEnd += new EventHandler(delegate(object sender, EventArgs e)
            {
                OnCaptureEnd(EventArgs.Empty);
            });
        }
        /// <summary>
        /// Gets or sets the value indicating whether unauthorized captures are allowed.
        /// </summary>
        public override bool AllowCapture
        {
            get
            {
                return base.AllowCapture;
            }
            set
            {
                base.AllowCapture = value;
                // The frame keeps its own copy of the setting, so both must change together.
                frame.AllowCapture = value;
            }
        }
        protected override void OnWaitingForCaptureChanged(EventArgs e)
        {
            // TinyMode is set before handlers run, so they see the frame already in its state for
            // a pending capture.
            frame.TinyMode = WaitingForCapture;
            base.OnWaitingForCaptureChanged(e);
        }
        void frame_BoundsChanged(object sender, EventArgs e)
        {
            bounds = frame.Bounds;
            safeAction = true;
            OnBoundsChanged(EventArgs.Empty);
            safeAction = false;
        }
        /// <summary>
        /// This method makes the control visible on top of the other windows.
        /// </summary>
        public override void Activate()
        {
            base.Activate();
            frame.Show();
        }
        /// <summary>
        /// This method makes the control invisible and stops the use of the capturer.
        /// </summary>
        public override void Deactivate()
        {
            base.Deactivate();
            frame.Hide();
        }
        /// <summary>
        /// The FloatingFrame for this capturer.
        /// </summary>
        public FloatingFrame Frame { get { return frame; } }
        /// <summary>
        /// Gets or sets the lastest rectangle that the control was located (in relation of the screen). If it is changed, the FloatingFrame is also moved.
        /// </summary>
        public Rectangle Bounds
        {
            get { return bounds; }
            set
            {
                bounds = value;
                OnBoundsChanged(EventArgs.Empty);
            }
        }
        /// <summary>
        /// Raised when the size or position of the control has changed.
        /// </summary>
        public event EventHandler BoundsChanged;
        /// <summary>
        /// Raises the BoundsChanged event and, unless the change came from the frame, moves the frame to the new bounds.
        /// </summary>
        protected virtual void OnBoundsChanged(EventArgs e)
        {
            if (!safeAction) frame.Bounds = bounds;
            if (BoundsChanged != null) BoundsChanged(this, e);
        }

        /// <summary>
        /// Captures the amount of zone specified for the capturer and returns the result depending on the technique. In this class returns an array of Bitmaps to tools.
        /// </summary>
        /// <returns>The drawings of the capture.</returns>
        public override FileDrawing[] Capture()
        {
            // If is a bad capture (as to small) return.
            if (bounds.Width == 0 || bounds.Height == 0)
                return new FileDrawing[0];

            // The base call clears WaitingForCapture and supplies the empty list the new drawing
            // is added to.
            List<FileDrawing> drawings = new List<FileDrawing>(base.Capture());
            // The page title records position and size. Example: bounds at (10,20) sized 300 by
            // 200 give "(10,20), (300,200)".
            drawings.Add(
                BuildDrawing(bounds.Size,
                    CaptureBoundsToTools(bounds),
                    String.Format("({0},{1}), ({2},{3})",
                        bounds.X, bounds.Y,
                        bounds.Width, bounds.Height)));
            return drawings.ToArray();
        }
    }
}
