/*
 * Pairs a Windows Forms cursor with a display name and renders it to a bitmap, either stretched to
 * a requested size or drawn at its own size. GetCursors builds one instance per stock cursor, and
 * ToString returns the name so a list control can show it. When no cursor is set, both render
 * methods skip drawing and return a blank bitmap sized from the current cursor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Cytelor.Drawing.Capture
{
    public class ScreenCursor
    {
        /// <summary>
        /// Stays null when the name-only constructor is used, and the render methods then return a
        /// blank image.
        /// </summary>
        private Cursor cursor;
        private string name;

        public ScreenCursor(Cursor cursor, string name)
        {
            this.cursor = cursor;
            this.name = name;
        }

        /// <summary>
        /// Leaves the cursor null until the Cursor property is set.
        /// </summary>
        public ScreenCursor(string name)
        {
            this.name = name;
        }

        public Cursor Cursor
        {
            get { return cursor; }
            set { cursor = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Returns the bare name, which is null if null was passed in.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Scales the cursor to fill the given size, so a 32x32 cursor drawn into 64x64 comes out
        /// doubled. The caller owns the returned bitmap and must dispose it. A size with a zero or
        /// negative side makes the Bitmap constructor throw.
        /// </summary>
        public Bitmap ToBitmap(Size size)
        {
            if (Cursor != null)
            {
                Bitmap image = new Bitmap(size.Width, size.Height);
                using (Graphics gr = Graphics.FromImage(image))
                {
                    // High-quality interpolation smooths the stretched image.
                    gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                    Cursor.DrawStretched(gr, new Rectangle(0, 0, size.Width, size.Height));
                }
                return image;
            }
            // Without a cursor, the requested size is ignored and the blank image takes the
            // current cursor's size.
            return new Bitmap(Cursor.Current.Size.Width, Cursor.Current.Size.Height);
        }

        /// <summary>
        /// Draws the cursor unscaled on a canvas of its own size, with the size taken through
        /// SizeOf so a reported 0x0 falls back to the system cursor size.
        /// </summary>
        public Bitmap ToBitmap()
        {
            if (Cursor != null)
            {
                Bitmap image = new Bitmap(SizeOf(Cursor).Width, SizeOf(Cursor).Height);
                using (Graphics gr = Graphics.FromImage(image))
                {
                    gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                    Cursor.Draw(gr, new Rectangle(0, 0, image.Width, image.Height));
                }
                return image;
            }
            // Sizes the blank image from the current cursor, again through SizeOf.
            return new Bitmap(SizeOf(Cursor.Current).Width, SizeOf(Cursor.Current).Height);
        }

        /// <summary>
        /// The cursor's size, or the system cursor size where the platform reports none (Mono
        /// gives the stock cursors a size of 0x0, which no bitmap can have).
        /// </summary>
        private static Size SizeOf(Cursor cursor)
        {
            return cursor.Size.IsEmpty ? SystemInformation.CursorSize : cursor.Size;
        }

        /// <summary>
        /// As an iterator, each enumeration creates 28 fresh instances in this fixed order, so
        /// callers get the same names and order every time but never the same objects.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<ScreenCursor> GetCursors()
        {
            yield return new ScreenCursor(Cursors.AppStarting, "Application Starting");
            yield return new ScreenCursor(Cursors.Arrow, "Arrow");
            yield return new ScreenCursor(Cursors.Cross, "Cross");
            yield return new ScreenCursor(Cursors.Default, "Default");
            yield return new ScreenCursor(Cursors.Hand, "Hand");
            yield return new ScreenCursor(Cursors.Help, "Help");
            yield return new ScreenCursor(Cursors.HSplit, "Horizontal Split");
            yield return new ScreenCursor(Cursors.IBeam, "I Beam");
            yield return new ScreenCursor(Cursors.No, "No");
            yield return new ScreenCursor(Cursors.NoMove2D, "No Move 2D");
            yield return new ScreenCursor(Cursors.NoMoveHoriz, "No Move Horizontal");
            yield return new ScreenCursor(Cursors.NoMoveVert, "No Move Vert");
            yield return new ScreenCursor(Cursors.PanEast, "Pan East");
            yield return new ScreenCursor(Cursors.PanNE, "Pan NorthEast");
            yield return new ScreenCursor(Cursors.PanNorth, "Pan North");
            yield return new ScreenCursor(Cursors.PanNW, "Pan NorthWest");
            yield return new ScreenCursor(Cursors.PanSE, "Pan SouthEast");
            yield return new ScreenCursor(Cursors.PanSouth, "Pan South");
            yield return new ScreenCursor(Cursors.PanSW, "Pan SouthWest");
            yield return new ScreenCursor(Cursors.PanWest, "Pan West");
            yield return new ScreenCursor(Cursors.SizeAll, "Size All");
            yield return new ScreenCursor(Cursors.SizeNESW, "Size NorthEast-SouthWest");
            yield return new ScreenCursor(Cursors.SizeNS, "Size North-South");
            yield return new ScreenCursor(Cursors.SizeNWSE, "Size NorthWest-SouthEast");
            yield return new ScreenCursor(Cursors.SizeWE, "Size West-East");
            yield return new ScreenCursor(Cursors.UpArrow, "Up Arrow");
            yield return new ScreenCursor(Cursors.VSplit, "Vertical Split");
            yield return new ScreenCursor(Cursors.WaitCursor, "Wait Cursor");
        }
    }
}
