/*
 * Grayscale filter that rewrites a bitmap's pixels in place through a locked 24-bit buffer and
 * returns the same bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class GrayscaleBitmapFilter : BitmapFilter
    {
        /// <summary>
        /// Converts the bitmap to grayscale in place and returns the same bitmap instance
        /// </summary>
        /// <param name="b">Source Bitmap</param>
        /// <returns>Grayscaled bitmap</returns>
        public unsafe override Bitmap Apply(Bitmap b)
        {
            BitmapData sourceData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height),
                                           ImageLockMode.ReadWrite,
                                           PixelFormat.Format24bppRgb);

            int offset = sourceData.Stride;

            IntPtr scanline = sourceData.Scan0;

            byte* p = (byte*)(void*)scanline;

            int nWidth = b.Width;
            int nHeight = b.Height;
            // Padding bytes at the end of each row. Stride is rounded up to a multiple of 4, so
            // for width 5 a row uses 15 bytes, Stride is 16, and 1 byte is skipped per row.
            int nOffset = offset - nWidth * 3;

            for (int y = 0; y < nHeight; ++y)
            {
                for (int x = 0; x < nWidth; ++x, p+=3)
                {
                    byte blue = p[0];
                    byte green = p[1];
                    byte red = p[2];
                    // Bytes are in blue, green, red order. The weighted sum becomes all three
                    // channels; for example, pure red 255 gives 76.
                    p[0] = p[1] = p[2] = (byte)(.299f * red + .587f * green + .114f * blue);
                }
                p += nOffset;
            }

            b.UnlockBits(sourceData);

            return b;
        }
    }
}
