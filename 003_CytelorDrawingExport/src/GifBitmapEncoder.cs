/*
 * GIF encoder built on the BMP encoder. Save takes the bitmap at the given index, reduces its
 * colors with an octree quantizer using MaxColors, and writes the result through the GDI+ GIF
 * format.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;


namespace Cytelor.Drawing.Export
{
    public class GifBitmapEncoder : BmpBitmapEncoder
    {
        public override string Name
        {
            get
            {
                return "GIF";
            }
        }

        public override string Extension
        {
            get
            {
                return "gif";
            }
        }

        public override string FileFilter
        {
            get
            {
                return "GIF images (.gif) | *.gif";
            }
        }
        /// <summary>
        /// Accepted range is 2 to 255 inclusive; outside it the setter throws
        /// ArgumentOutOfRangeException and keeps the old value.
        /// </summary>
        int maxColors = 255;
        public int MaxColors
        {
            get { return maxColors; }
            set
            {
                if (value < 2 || value > 255)
                {
                    throw new System.ArgumentOutOfRangeException("MaxColros value should be between 2 and 255");
                }
                maxColors = value;
            }
        }

        public override void Save(
            int index,
            System.IO.Stream stream)
        {
            // The null check covers the list and the chosen entry; an index outside the range
            // throws from the indexer itself.
            if (bitmaps == null || bitmaps[index] == null)
            {
                throw new System.ArgumentNullException("Bitmap to save can not be null");
            }

            // Save fails with ArgumentException when GDI+ reports no encoder for image/gif.
            ImageCodecInfo ImageEncoder = BitmapEncoder.GetEncoderInfo("image/gif");
            if (ImageEncoder == null)
            {
                throw new System.ArgumentException("Can not find encoder for image/gif");
            }

            Quantizer quantizer = new OctreeQuantizer(this.MaxColors, 8);

            // Only the quantized copy is disposed after saving; the source bitmap from GetBitmaps
            // is left alone.
            using (Bitmap quantized = quantizer.Quantize(GetBitmaps()[index]))
            {
                quantized.Save(stream, ImageFormat.Gif);
            }
        }
    }
}
