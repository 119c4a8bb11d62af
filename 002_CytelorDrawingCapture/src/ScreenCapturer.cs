/*
 * Captures screens into drawings made of bitmap layers, following the chosen CaptureScreen mode.
 * Capture starts from whatever drawings the base Capture returns. It then adds one of three
 * things: one drawing per screen, one composite drawing laying all screens in a row, a column or a
 * cascade, or one drawing of a single screen. Each screen is grabbed through GetScreen, which
 * takes the full bounds or only the working area depending on WorkingAreaOnly, and each screen
 * layer gets the Transparency value. When ShowCursor and CursorOnNewLayer are both set, the cursor
 * becomes its own layer, placed relative to the captured area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cytelor.Drawing.GraphicsEditor;
using System.Drawing.Drawing2D;
using Cytelor.Drawing;
using Cytelor.Drawing.Format;

namespace Cytelor.Drawing.Capture
{
    public class ScreenCapturer : Capturer
    {
        /// <summary>
        /// Static, so every instance shares it: the screen index used by the AutoScreen mode and by
        /// any mode CaptureCustomScreen doesn't match by name. It indexes Screen.AllScreens, so a
        /// value outside 0 to count-1 makes that capture throw.
        /// </summary>
        private static int autoScreen;
        public static int AutoScreen
        {
            get { return ScreenCapturer.autoScreen; }
            set { ScreenCapturer.autoScreen = value; }
        }

        /// <summary>
        /// Chooses which branch of Capture runs; the setter raises CaptureTypeChanged on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        private CaptureScreen captureScreen;
        public CaptureScreen CaptureScreen
        {
            get { return captureScreen; }
            set
            {
                captureScreen = value;
                OnCaptureTypeChanged(EventArgs.Empty);
            }
        }
        public event EventHandler CaptureTypeChanged;
        protected virtual void OnCaptureTypeChanged(EventArgs e)
        {
            if (CaptureTypeChanged != null) CaptureTypeChanged(this, e);
        }

        /// <summary>
        /// When true, every capture path uses Screen.WorkingArea, which leaves out the taskbar and
        /// docked bars, instead of Screen.Bounds; this sets both the bitmap size and the area
        /// tested for the cursor.
        /// </summary>
        private bool workingAreaOnly;
        public bool WorkingAreaOnly
        {
            get { return workingAreaOnly; }
            set
            {
                workingAreaOnly = value;
                OnWorkingAreaOnlyChanged(EventArgs.Empty);
            }
        }
        public event EventHandler WorkingAreaOnlyChanged;
        protected virtual void OnWorkingAreaOnlyChanged(EventArgs e)
        {
            if (WorkingAreaOnlyChanged != null) WorkingAreaOnlyChanged(this, e);
        }

        /// <summary>
        /// Index into Screen.AllScreens for the CustomScreen mode; it isn't range-checked here, so
        /// an index past the last screen throws at capture time.
        /// </summary>
        private int customScreen;
        public int CustomScreen
        {
            get { return customScreen; }
            set
            {
                customScreen = value;
                OnCustomScreenChanged(EventArgs.Empty);
            }
        }
        public event EventHandler CustomScreenChanged;
        protected virtual void OnCustomScreenChanged(EventArgs e)
        {
            if (CustomScreenChanged != null) CustomScreenChanged(this, e);
        }

        /// <summary>
        /// Applied to the appearance of each screen layer; starts at 1.
        /// </summary>
        private float transparency = 1f;
        public float Transparency
        {
            get { return transparency; }
            set
            {
                transparency = value;
                OnTransparencyChanged(EventArgs.Empty);
            }
        }
        public event EventHandler TransparencyChanged;
        protected virtual void OnTransparencyChanged(EventArgs e)
        {
            if (TransparencyChanged != null) TransparencyChanged(this, e);
        }

        /// <summary>
        /// Keeps the base drawings first and appends the screen drawings; a CaptureScreen value
        /// that no case matches adds nothing.
        /// </summary>
        public override FileDrawing[] Capture()
        {
            List<FileDrawing> list = new List<FileDrawing>(base.Capture());

            switch (captureScreen)
            {
                case CaptureScreen.AllScreensSet:
                    list.AddRange(CaptureAllScreensSet());
                    break;
                case CaptureScreen.AllScreensCascade:
                case CaptureScreen.AllScreensLeftToRight:
                case CaptureScreen.AllScreensTopToBottom:
                    list.AddRange(CaptureAllScreens());
                    break;
                case CaptureScreen.PrimaryScreen:
                case CaptureScreen.AutoScreen:
                case CaptureScreen.CustomScreen:
                    list.AddRange(CaptureCustomScreen());
                    break;
            }

            return list.ToArray();
        }

        /// <summary>
        /// Returns one drawing per screen, in Screen.AllScreens order, each sized to that screen's
        /// bounds or working area and holding the layers from GetTools.
        /// </summary>
        private FileDrawing[] CaptureAllScreensSet()
        {
            List<FileDrawing> result = new List<FileDrawing>();

            Screen[] allScreens = Screen.AllScreens;
            foreach (Screen screen in allScreens)
            {
                Rectangle bounds = workingAreaOnly ? screen.WorkingArea : screen.Bounds;
                Size size = bounds.Size;

                BitmapTool[] tools = GetTools(screen);

                result.Add(BuildDrawing(size, tools, string.Empty));
            }

            return result.ToArray();
        }
        /// <summary>
        /// Builds one drawing that holds every screen as its own layer, placed by the current mode.
        /// The first loop grabs each screen and, if the cursor lies on it, stores that screen's
        /// index and the cursor's offset from its top-left corner; the layout loops then add the
        /// screen's canvas offset. Bitmaps follow Screen.AllScreens order, which also supplies each
        /// layer's title.
        /// </summary>
        private FileDrawing[] CaptureAllScreens()
        {
            List<Bitmap> bitmaps = new List<Bitmap>();

            // Cursor Position
            int cursorScreenNumber = -1;
            Point cursorPosition = Point.Empty;

            for (int i = 0; i < Screen.AllScreens.Length; i++)
            {
                Screen screen = Screen.AllScreens[i];
                bitmaps.Add(GetScreen(screen));

                Rectangle bounds = workingAreaOnly ? screen.WorkingArea : screen.Bounds;
                if (ShowCursor && CursorOnNewLayer && bounds.Contains(Cursor.Position))
                {
                    cursorScreenNumber = i;
                    // Cursor.Position is in desktop coordinates, so the screen origin is
                    // subtracted; on a screen at x=1920, a cursor at x=2000 gives x=80.
                    cursorPosition = new Point(Cursor.Position.X - bounds.X, Cursor.Position.Y - bounds.Y);
                }
            }

            Size finalSize = new Size(0, 0);

            if (captureScreen == CaptureScreen.AllScreensLeftToRight)
            {
                // draw in a row

                foreach (Bitmap b in bitmaps)
                {
                    // Row layout: the canvas width is the sum of the screen widths and its height
                    // is the tallest screen, so 1920x1080 and 1280x1024 give 3200x1080.
                    finalSize.Width += b.Width;

                    if (b.Height > finalSize.Height)
                        finalSize.Height = b.Height;
                }

                Bitmap finalBitmap = new Bitmap(finalSize.Width, finalSize.Height);

                int widthMove = 0;
                List<BitmapTool> tools = new List<BitmapTool>();
                using (Graphics g = Graphics.FromImage(finalBitmap))
                {
                    for (int i = 0; i < bitmaps.Count; i++)
                    {
                        BitmapTool tool = new BitmapTool();
                        tool.Image = bitmaps[i];
                        tool.FitToImage();
                        // Each screen is shifted right by the total width of the screens before
                        // it, with its top at 0.
                        tool.SimpleMove(widthMove, 0);
                        tool.Title = Screen.AllScreens[i].DeviceName;
                        ((BitmapToolAppearance)tool.Appearance).Transparency = transparency;

                        tools.Add(tool);

                        widthMove += bitmaps[i].Width;

                        //Cursor
                        if (cursorScreenNumber == i)
                        {
                            // By now widthMove already includes this screen's width, so
                            // subtracting it gets back the screen's left edge; a cursor at x=100
                            // on the second screen above lands at 100 + 3200 - 1280 = 2020.
                            tools.Add(GetCursor(new Point(cursorPosition.X + widthMove - bitmaps[i].Width, cursorPosition.Y)));
                        }
                    }
                }

                return new FileDrawing[] { BuildDrawing(finalSize, tools.ToArray(), string.Empty) }; 
            }
            else if (captureScreen == CaptureScreen.AllScreensTopToBottom)
            {
                // draw in a collumn

                foreach (Bitmap b in bitmaps)
                {
                    // Column layout: the heights add up and the width is the widest screen, so the
                    // same two screens give 1920x2104.
                    finalSize.Height += b.Height;

                    if (b.Width > finalSize.Width)
                        finalSize.Width = b.Width;
                }

                Bitmap finalBitmap = new Bitmap(finalSize.Width, finalSize.Height);

                int heightMove = 0;
                List<BitmapTool> toolsList = new List<BitmapTool>();
                using (Graphics g = Graphics.FromImage(finalBitmap))
                {
                    for (int i = 0; i < bitmaps.Count; i++)
                    {
                        BitmapTool tool = new BitmapTool();
                        tool.Image = bitmaps[i];
                        tool.FitToImage();
                        tool.SimpleMove(0, heightMove);
                        tool.Title = Screen.AllScreens[i].DeviceName;
                        ((BitmapToolAppearance)tool.Appearance).Transparency = transparency;
                        toolsList.Add(tool);

                        heightMove += bitmaps[i].Height;

                        //Cursor
                        if (cursorScreenNumber == i)
                        {
                            // As in the row case, heightMove has already moved past this screen,
                            // so its height is subtracted to get back to the screen's top.
                            toolsList.Add(GetCursor(new Point(cursorPosition.X, cursorPosition.Y + heightMove - bitmaps[i].Height)));
                        }
                    }

                    return new FileDrawing[] { BuildDrawing(finalSize, toolsList.ToArray(), string.Empty) };       
                }
            }
            else
            {
                // draw in a cascade

                finalSize = bitmaps[0].Size;
                // Cascade: each screen is offset by tenths of the earlier screens' sizes and the
                // canvas covers the farthest edge; 1920x1080 then 1280x1024 gives 1920x1132.
                // With no screens, bitmaps[0] would throw.
                int offsetX = 0;
                int offsetY = 0;
                for (int i = 1; i < bitmaps.Count; i++)
                {
                    offsetX += bitmaps[i - 1].Width / 10;
                    offsetY += bitmaps[i - 1].Height / 10;
                    finalSize.Width = Math.Max(finalSize.Width, offsetX + bitmaps[i].Width);
                    finalSize.Height = Math.Max(finalSize.Height, offsetY + bitmaps[i].Height);
                }

                Bitmap finalBitmap = new Bitmap(finalSize.Width, finalSize.Height);

                int widthMove = 0;
                int heightMove = 0;
                List<BitmapTool> toolsList = new List<BitmapTool>();
                using (Graphics g = Graphics.FromImage(finalBitmap))
                {
                    for (int i = 0; i < bitmaps.Count; i++)
                    {
                        BitmapTool tool = new BitmapTool();
                        tool.Image = bitmaps[i];
                        tool.FitToImage();
                        // Screen i sits at the summed tenths of the earlier screens' sizes,
                        // matching the canvas size worked out above; the second screen above
                        // starts at 192,108.
                        tool.SimpleMove(widthMove, heightMove);
                        tool.Title = Screen.AllScreens[i].DeviceName;
                        ((BitmapToolAppearance)tool.Appearance).Transparency = transparency;
                        toolsList.Add(tool);

                        widthMove += bitmaps[i].Width / 10;
                        heightMove += bitmaps[i].Height / 10;

                        //Cursor
                        if (cursorScreenNumber == i)
                        {
                            // Subtracting this screen's own tenth undoes the step just added,
                            // which gives the offset of the screen itself.
                            toolsList.Add(GetCursor(new Point(cursorPosition.X + widthMove - bitmaps[i].Width / 10, cursorPosition.Y + heightMove - bitmaps[i].Height / 10)));
                        }
                    }
                    return new FileDrawing[] { BuildDrawing(finalSize, toolsList.ToArray(), string.Empty) };
                }
            }
        }
        /// <summary>
        /// Picks one screen: the primary screen, AllScreens[customScreen], or
        /// AllScreens[autoScreen] for AutoScreen and any other value. It then builds one drawing
        /// sized to that screen's bounds or working area.
        /// </summary>
        private FileDrawing[] CaptureCustomScreen()
        {
            Screen s;
            switch (captureScreen)
            {
                case CaptureScreen.PrimaryScreen:
                    s = Screen.PrimaryScreen;
                    break;
                case CaptureScreen.CustomScreen:
                    s = Screen.AllScreens[customScreen];
                    break;
                case CaptureScreen.AutoScreen:
                default:
                    s = Screen.AllScreens[autoScreen];
                    break;
            }
            Rectangle bounds = workingAreaOnly ? s.WorkingArea : s.Bounds;
            Size size = bounds.Size;
            return new FileDrawing[] { BuildDrawing(size, GetTools(s), string.Empty) };   
        }

        /// <summary>
        /// Returns the screen bitmap layer, made by CreateTool with the current transparency. A
        /// cursor layer follows only when ShowCursor and CursorOnNewLayer are set and the cursor is
        /// inside the captured area.
        /// </summary>
        protected BitmapTool[] GetTools(Screen screen)
        {
            List<BitmapTool> tools = new List<BitmapTool>();

            tools.Add(CreateTool(GetScreen(screen), transparency));

            Rectangle bounds = workingAreaOnly ? screen.WorkingArea : screen.Bounds;
            if (ShowCursor && CursorOnNewLayer && bounds.Contains(Cursor.Position)) 
                tools.Add(GetCursor(bounds));

            return tools.ToArray();
        }
        /// <summary>
        /// Grabs either the full bounds or the working area, so the bitmap size matches the size
        /// the callers pass to BuildDrawing.
        /// </summary>
        private Bitmap GetScreen(Screen screen)
        {
            Rectangle bounds = workingAreaOnly ? screen.WorkingArea : screen.Bounds;

            return CaptureBounds(bounds);
        }
    }
}
