/*
 * Static helpers that paint small bitmaps. One places an image on a coloured background, and the
 * others draw a colour swatch that shows transparency over a checkerboard. Each helper returns a
 * new Bitmap that the caller owns.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.GraphicsEditor
{
    public static class ImagesHelper
    {
        /// <summary>
        /// Create new image with color background and src image at bottom right corner
        /// </summary>
        public static Bitmap CreateBackgroundImage(Image src, Color backColor, Size newBounds)
        {
            Bitmap n = new Bitmap(newBounds.Width , newBounds.Height);
            Rectangle nRect = new Rectangle(new Point(0, 0), newBounds);

            using (Graphics g = Graphics.FromImage(n))
            {
                using (SolidBrush backBrush = new SolidBrush(backColor))
                {
                    g.FillRectangle(
                        backBrush,
                        nRect);
                }

                // The source is not scaled: a 30x20 source on a 100x80 background is drawn at (70,
                // 60), so a source larger than the new size is cut off at its top and left.
                g.DrawImageUnscaled(src, n.Width - src.Width, n.Height - src.Height);
            }
            return n;
        }

        /// <summary>
        /// Данная функция рисует иконку-предустановку, отображая
        /// цвет и прозрачность картинки
        /// </summary>
        /// <param name="c">Выбранный цвет</param>
        /// <param name="size">Размер картинки</param>
        public static Bitmap DrawColor(Color c, Size size)
        {
            // Color.Empty as the border means that no border is drawn.
            return DrawColor(c, size, Color.Empty);
        }

        public static Bitmap DrawColor(Color c, Size size, Color border)
        {
            Bitmap n = new Bitmap(size.Width , size.Height);
            using (Graphics g = Graphics.FromImage(n))
            {
                if (c.A < 255) // Отображается только тогда, когда картинка прозрачная
                {
                    using (HatchBrush backBrush = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.Silver, Color.White))

                    {
                        g.FillRectangle(
                            backBrush,
                            0,
                            0,
                            size.Width,
                            size.Height);
                    }
                }
                // A fully transparent colour draws nothing and leaves only the checkerboard; a
                // partly transparent colour is blended over it.
                if (c.A > 0)
                {
                    using (SolidBrush backBrush = new SolidBrush(c))
                    {
                        g.FillRectangle(
                            backBrush,
                            0,
                            0,
                             size.Width,
                             size.Height);
                    }
                }
                
                if (border != Color.Empty)
                {
                    using (Pen pen = new Pen(border))
                    {
                        // The width and height are reduced by one because DrawRectangle covers one
                        // pixel more than its size; on a 16x16 bitmap the border runs from 0 to
                        // 15.
                        g.DrawRectangle(
                            pen,
                            0, 
                            0,
                            size.Width - 1,
                            size.Height - 1);
                    }
                }
            }
            return n;
        }

    }
}
