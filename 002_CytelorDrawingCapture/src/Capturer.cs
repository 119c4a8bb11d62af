using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cytelor.Drawing.GraphicsEditor;
using Cytelor.Drawing.Format;

namespace Cytelor.Drawing.Capture
{
    /// <summary>
    /// This class captures the screen content and builds drawings with BitmapTool instances that contain all the information needed to paint the capture.
    /// </summary>
    public abstract class Capturer
    {
        /// <summary>
        /// Plain flags. ShowCursor and CursorOnNewLayer are read at capture time, so changing them
        /// affects only later captures.
        /// </summary>
        private bool
            active = false,
            showCursor = false,
            cursorOnNewLayer = false;
        private Cursor cursor;
        private Bitmap cursorBitmap;
        /// <summary>
        /// Determines if the capturer is active.
        /// </summary>
        public virtual void Activate() { this.active = true; }
        /// <summary>
        /// Determines if the capturer is inactive.
        /// </summary>
        public virtual void Deactivate() { this.active = false; }
        /// <summary>
        /// If the capturer is active or not.
        /// </summary>
        public bool Active { get { return active; } }
        /// <summary>
        /// If the cursor must be shown in the capture. If not, the current cursor is hide.
        /// </summary>
        public bool ShowCursor
        {
            get { return showCursor; }
            set { showCursor = value; }
        }
        /// <summary>
        /// If capture cursor in a new tool. This allows to move it, change it's attributes or delete it using a tool editor.
        /// </summary>
        public bool CursorOnNewLayer
        {
            get { return cursorOnNewLayer; }
            set { cursorOnNewLayer = value; }
        }

        public Cursor Cursor
        {
            get { return cursor; }
            set 
            { 
                cursor = value; 
                // CursorChanged is raised on every set, even when the same cursor is assigned
                // again.
                OnCursorChanged(new EventArgs()); 
            }
        }

        public event EventHandler CursorChanged;

        protected virtual void OnCursorChanged(EventArgs e)
        {
            if (CursorChanged != null) CursorChanged(this, e);
        }

        /// <summary>
        /// The bitmap that overrides the capture of the Cursor (useful when holding a null Cursor object)
        /// </summary>
        public Bitmap CursorBitmap
        {
            get { return cursorBitmap; }
            set
            {
                cursorBitmap = value;
                OnCursorBitmapChanged(new EventArgs());
            }
        }

        public event EventHandler CursorBitmapChanged;

        protected virtual void OnCursorBitmapChanged(EventArgs e)
        {
            if (CursorBitmapChanged != null) CursorBitmapChanged(this, e);
        }

        public event EventHandler CaptureStart;
        protected virtual void OnCaptureStart(EventArgs e)
        {
            // The flag is set before the event is raised, so CaptureStart handlers already see
            // WaitingForCapture as true. WaitingForCaptureChanged fires before CaptureStart.
            WaitingForCapture = true;
            if (CaptureStart != null) CaptureStart(this, e);
        }

        public event EventHandler CaptureEnd;
        protected virtual void OnCaptureEnd(EventArgs e)
        {
            WaitingForCapture = false;
            if (CaptureEnd != null) CaptureEnd(this, e);
        }

        /// <summary>
        /// Captures the amount of zone specified for the capturer and returns the result depending on the technique. In this class it ends the wait for the capture, returns no drawings and is called by descendents.
        /// </summary>
        /// <returns>The drawings of the capture.</returns>
        public virtual FileDrawing[] Capture()
        {
            // Derived Capture overrides call this to clear the wait flag. What it returns (an
            // empty array) is the start of their result list.
            WaitingForCapture = false;
            return new FileDrawing[0];
        }

        private bool allowCapture = true;
        /// <summary>
        /// Gets or sets the value indicating whether unauthorized captures are allowed.
        /// </summary>
        public virtual bool AllowCapture
        {
            get { return allowCapture; }
            set { allowCapture = value; }
        }
        private bool waitingForCapture = false;
        /// <summary>
        /// Determines if the capturer is still working.
        /// </summary>
        public bool WaitingForCapture
        {
            get { return waitingForCapture; }
            set 
            { 
                waitingForCapture = value; 
                OnWaitingForCaptureChanged(new EventArgs()); 
            }
        }
        /// <summary>
        /// Raised when the WaitingForCapture property has changed.
        /// </summary>
        public event EventHandler WaitingForCaptureChanged;
        /// <summary>
        /// Raises the WaitingForCaptureChanged event.
        /// </summary>
        protected virtual void OnWaitingForCaptureChanged(EventArgs e)
        {
            if (WaitingForCaptureChanged != null) WaitingForCaptureChanged(this, e);
        }

        /// <summary>
        /// Captures a rectangle of the screen into a bitmap (with the cursor drawn on it, if the cursor is shown and not placed on a new layer).
        /// </summary>
        /// <param name="bounds">The rectangle in the screen to capture</param>
        /// <returns>The bitmap with the capture.</returns>
        public Bitmap CaptureBounds(Rectangle bounds)
        {
            // Cursor.Position is in screen coordinates, so the test is made against the screen
            // rectangle before anything is drawn. The cursor is only drawn when it lies inside the
            // captured area.
            bool drawCursor = bounds.Contains(Cursor.Position) && showCursor;

            // The caller owns the returned bitmap. A zero width or height makes the Bitmap
            // constructor throw, so callers must reject empty bounds first.
            Bitmap bmp = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Capture Screen
                g.CopyFromScreen(bounds.Location, new Point(0, 0), bounds.Size, CopyPixelOperation.SourceCopy);

                // Capture cursor as image
                if (drawCursor && !cursorOnNewLayer)
                    DrawCursor(
                        g,
                        new Point(Cursor.Position.X - bounds.X, Cursor.Position.Y - bounds.Y));
            }

            // Create the instance of Bitmap to add to a tool
            return bmp;
        }

        /// <summary>
        /// Source precedence: the Cursor property, then CursorBitmap, then the system's current
        /// cursor. CaptureCursor uses the same order. Position is relative to the target surface,
        /// not to the screen.
        /// </summary>
        protected void DrawCursor(Graphics g, Point position)
        {
            if (Cursor != null)
            {
                Cursor.Draw(g, new Rectangle(
                        position.X,
                        position.Y,
                        Cursor.Size.Width, Cursor.Size.Height));
            }
            else
            {
                if (CursorBitmap != null)
                    g.DrawImageUnscaled(CursorBitmap, position);
                else
                {
                    Cursor.Current.Draw(g, new Rectangle(
                         position.X, position.Y,
                         Cursor.Current.Size.Width, Cursor.Current.Size.Height));
                }
            }
        }

        /// <summary>
        /// Converts the screen cursor position into coordinates inside the bounds. Example: cursor
        /// at (500,300) with bounds at (400,200) draws at (100,100).
        /// </summary>
        protected void DrawCursor(Graphics g, Rectangle bounds)
        {
            DrawCursor(g,
                       new Point(
                           Cursor.Position.X - bounds.X,
                           Cursor.Position.Y - bounds.Y));
        }

        /// <summary>
        /// Returns a new bitmap sized to the cursor image, which the caller owns. A set
        /// CursorBitmap is copied, not returned, so disposing the result leaves CursorBitmap
        /// usable.
        /// </summary>
        public Bitmap CaptureCursor()
        {
            Bitmap cursorBitmap = null;
            if (Cursor != null)
            {
                cursorBitmap = new Bitmap(Cursor.Size.Width, Cursor.Size.Height);
                using (Graphics g = Graphics.FromImage(cursorBitmap))
                {
                    Cursor.Draw(g, new Rectangle(
                        0, 0,
                        cursorBitmap.Width, cursorBitmap.Height));
                }
            }
            else
            {
                if (CursorBitmap != null)
                {
                    cursorBitmap = new Bitmap(CursorBitmap.Width, CursorBitmap.Height);
                    using (Graphics g = Graphics.FromImage(cursorBitmap))
                    {
                        g.DrawImageUnscaled(CursorBitmap, 0, 0);
                    }
                }
                else
                {
                    cursorBitmap = new Bitmap(Cursor.Current.Size.Width, Cursor.Current.Size.Height);
                    using (Graphics g = Graphics.FromImage(cursorBitmap))
                    {
                        Cursor.Current.Draw(g, new Rectangle(
                        0, 0,
                        cursorBitmap.Width, cursorBitmap.Height));
                    }
                }
            }
            return cursorBitmap;
        }

        /// <summary>
        /// Builds the cursor as its own tool so the editor can move or delete it apart from the
        /// screen image. Position is relative to the page.
        /// </summary>
        protected Cytelor.Drawing.GraphicsEditor.BitmapTool GetCursor(Point position)
        {
            Cytelor.Drawing.GraphicsEditor.BitmapTool result = new Cytelor.Drawing.GraphicsEditor.BitmapTool();
            result.Image = CaptureCursor();
            result.FitToImage();
            result.SimpleMove(position.X, position.Y);
            return result;
        }

        protected Cytelor.Drawing.GraphicsEditor.BitmapTool GetCursor(Rectangle bounds)
        {
            return GetCursor(
                new Point(
                    Cursor.Position.X - bounds.X,
                    Cursor.Position.Y - bounds.Y));
        }

        /// <summary>
        /// The tool is sized to the bitmap and placed at the page origin, so a page of the bitmap's
        /// size is exactly covered.
        /// </summary>
        protected Cytelor.Drawing.GraphicsEditor.BitmapTool CreateTool(Bitmap bmp, float transparency)
        {
            Cytelor.Drawing.GraphicsEditor.BitmapTool bmpTool = new BitmapTool();
            ((BitmapToolAppearance)bmpTool.Appearance).Transparency = transparency;
            bmpTool.Image = bmp;
            bmpTool.FitToImage();
            bmpTool.SimpleMove(0, 0);
            return bmpTool;
        }

        protected BitmapTool[] CaptureBoundsToTools(Rectangle bounds)
        {
            List<BitmapTool> tools = new List<BitmapTool>();

            tools.Add(CreateTool(CaptureBounds(bounds), 1f));
            // Mirrors the test in CaptureBounds with CursorOnNewLayer inverted, so the cursor ends
            // up exactly once: either burnt into the screen image or as this second, upper tool.
            if (ShowCursor && CursorOnNewLayer && bounds.Contains(Cursor.Position))
                tools.Add(GetCursor(bounds));
            return tools.ToArray();
        }

        /// <summary>
        /// Static, so one background colour applies to every capturer and every drawing built
        /// afterwards.
        /// </summary>
        private static Color backgroundColor = Color.Transparent;

        public static Color BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        /// <summary>
        /// The rectangle is locked and docked to the whole page so the user cannot move it off the
        /// capture. A zero pen width leaves no outline around it.
        /// </summary>
        private static ToolRepresentative CreateBackgroundTool(Size size)
        {
            RectangleTool background = null;
            background = new RectangleTool();
            background.SimpleMove(0, 0);
            background.SimpleScaleTo(size.Width, size.Height);
            background.Locked = true;
            background.Dock = ToolDockStyle.Fill;
            ShapeToolAppearance appearance = (ShapeToolAppearance)background.Appearance;
            appearance.Brush = new SolidBrush(backgroundColor);
            appearance.Pen.Width = 0;
            return new RectangleToolRepresentative(background);
        }
        public static FileDrawing BuildDrawing(Size canvasSize) 
        {
            // Build the Drawing
            FileCanvas page = new FileCanvas();
            page.Size = canvasSize;
            // Both Transparent and Empty mean "no background"; only then is the page left without
            // a background tool.
            if (backgroundColor != Color.Transparent && backgroundColor != Color.Empty)
                page.Tools = new ToolRepresentative[1] { CreateBackgroundTool(canvasSize) };
            else
                page.Tools = new ToolRepresentative[0];
            FileDrawing drawing = new FileDrawing();
            // The author is the Windows user name of the running process.
            drawing.Information.Author = Environment.UserName;
            drawing.Pages.Add(page);
            return drawing;
        }
        public static FileDrawing BuildDrawing(Bitmap bmp, float transparency, string title)
        {
            BitmapTool bmpTool = new BitmapTool();
            ((BitmapToolAppearance)bmpTool.Appearance).Transparency = transparency;
            bmpTool.Image = bmp;
            bmpTool.FitToImage();
            bmpTool.SimpleMove(0, 0);

            FileCanvas page = new FileCanvas();
            page.Size = bmp.Size;
            page.Title = title;
            if (backgroundColor == Color.Transparent || backgroundColor == Color.Empty)
                page.Tools = new ToolRepresentative[1] { new BitmapToolRepresentative(bmpTool) };
            else
                page.Tools = new ToolRepresentative[2] { CreateBackgroundTool(bmp.Size), new BitmapToolRepresentative(bmpTool) };
            FileDrawing drawing = new FileDrawing();
            drawing.Information.Author = Environment.UserName;
            drawing.Information.Title = page.Title;
            drawing.Pages.Add(page);
            return drawing;
        }
        public static FileDrawing BuildDrawing(Size canvasSize, BitmapTool[] tools, string title)
        {
            FileCanvas page = new FileCanvas();
            page.Size = canvasSize;
            page.Title = title;
            List<ToolRepresentative> toolList = new List<ToolRepresentative>();
            // The optional background is added before the capture tools, so it stays beneath the
            // screen image and any cursor layer.
            if (backgroundColor != Color.Transparent && backgroundColor != Color.Empty)
                toolList.Add(CreateBackgroundTool(canvasSize));
            foreach (BitmapTool tool in tools)
                toolList.Add(new BitmapToolRepresentative(tool));
            page.Tools = toolList.ToArray();
            FileDrawing drawing = new FileDrawing();
            drawing.Information.Author = Environment.UserName;
            drawing.Information.Title = page.Title;
            drawing.Pages.Add(page);
            return drawing;
        }
        public static FileDrawing BuildDrawing(Bitmap bmp, string title)
        {
            return Capturer.BuildDrawing(bmp, 1, title);
        }
    }
}
