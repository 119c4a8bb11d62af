using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Cytelor.Drawing.GraphicsEditor
{
	/// <summary>
	/// Provides the base class for convolution filter operations.
	/// </summary>
	public abstract class MatrixBitmapFilter : BitmapFilter
	{
		/// <summary>
		/// Represents a convolution matrix.
		/// </summary>
		public class ConvMatrix
		{
			/// <summary>
			/// Upper-left value.
			/// </summary>
			public int TopLeft = 0;
			/// <summary>
			/// Upper-middle value.
			/// </summary>
			public int TopMid = 0;
			/// <summary>
			/// Upper-right value.
			/// </summary>
			public int TopRight = 0;
			/// <summary>
			/// Middle-left value.
			/// </summary>
			public int MidLeft = 0;
			/// <summary>
			/// Middle value.
			/// </summary>
			public int Pixel = 1;
			/// <summary>
			/// Middle-right value.
			/// </summary>
			public int MidRight = 0;
			/// <summary>
			/// Lower-left value.
			/// </summary>
			public int BottomLeft = 0;
			/// <summary>
			/// Lower-middle value.
			/// </summary>
			public int BottomMid = 0;
			/// <summary>
			/// Lower-right value.
			/// </summary>
			public int BottomRight = 0;
			/// <summary>
			/// Factor to apply.
			/// </summary>
			public int Factor = 1;
			/// <summary>
			/// Offset to apply.
			/// </summary>
			public int Offset = 0;

			/// <summary>
			/// Sets every value in the matrix to the provided <see cref="int"/>.
			/// </summary>
			public void SetAll(int nVal)
			{
				TopLeft = TopMid = TopRight = MidLeft = Pixel = MidRight = BottomLeft = BottomMid =
					BottomRight = nVal;
			}
		}

		/// <summary>
		/// Convolutes the given <see cref="Bitmap"/>.
		/// </summary>
		/// <param name="b">The old <see cref="Bitmap"/>.</param>
		/// <param name="m">The <see cref="ConvMatrix"/> to apply.</param>
		/// <returns>A new <see cref="Bitmap"/> with the convolution applied to <paramref name="b"/>.</returns>
		protected unsafe Bitmap Conv3x3(Bitmap b, ConvMatrix m)
		{
			// Avoid divide by zero errors
			if (0 == m.Factor) return b;

			// Filters b in place and returns the same instance. A Factor of zero returns it
			// untouched. The clone keeps the unfiltered pixels, so every window reads original
			// neighbours rather than values already written in this pass.
			Bitmap bSrc = (Bitmap)b.Clone();

			// GDI+ still lies to us - the return format is BGR, NOT RGB.
			BitmapData bmData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height),
				ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			// Both are locked as 24 bpp, three bytes per pixel stored blue, green, red: offset +2
			// is red, +1 green, +0 blue.
			BitmapData bmSrc = bSrc.LockBits(new Rectangle(0, 0, bSrc.Width, bSrc.Height),
				ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			int stride = bmData.Stride;
			int stride2 = stride * 2;

			IntPtr Scan0 = bmData.Scan0;
			IntPtr SrcScan0 = bmSrc.Scan0;

			byte* p = (byte*)(void*)Scan0;
			byte* pSrc = (byte*)(void*)SrcScan0;

			// The inner loop advances 3 × (Width − 2) bytes per row, so this brings the total to
			// one stride. Example: width 100 and stride 300 give 294 + 6 = 300.
			int nOffset = (stride + 6 - b.Width * 3);
			// The window's centre is written at p + stride + 3, so the one-pixel border is never
			// changed. A bitmap under 3 pixels in either dimension comes back as it was.
			int nWidth = b.Width - 2;
			int nHeight = b.Height - 2;

			for (int x = 0; x < nHeight; ++x)
			{
				for (int y = 0; y < nWidth; ++y)
				{
					// x counts rows and y columns. Integer division by Factor truncates toward
					// zero before Offset is added, and the result is clamped to 0..255.
					int nPixel = (((*(pSrc + 2)) * m.TopLeft) +
								((*(pSrc + 5)) * m.TopMid) +
								((*(pSrc + 8)) * m.TopRight) +
								((*(pSrc + 2 + stride)) * m.MidLeft) +
								((*(pSrc + 5 + stride)) * m.Pixel) +
								((*(pSrc + 8 + stride)) * m.MidRight) +
								((*(pSrc + 2 + stride2)) * m.BottomLeft) +
								((*(pSrc + 5 + stride2)) * m.BottomMid) +
								((*(pSrc + 8 + stride2)) * m.BottomRight)) / m.Factor + m.Offset;
					if (nPixel < 0) nPixel = 0;
					if (nPixel > 255) nPixel = 255;
					p[5 + stride] = (byte)nPixel;
					nPixel = (((*(pSrc + 1)) * m.TopLeft) +
							((*(pSrc + 4)) * m.TopMid) +
							((*(pSrc + 7)) * m.TopRight) +
							((*(pSrc + 1 + stride)) * m.MidLeft) +
							((*(pSrc + 4 + stride)) * m.Pixel) +
							((*(pSrc + 7 + stride)) * m.MidRight) +
							((*(pSrc + 1 + stride2)) * m.BottomLeft) +
							((*(pSrc + 4 + stride2)) * m.BottomMid) +
							((*(pSrc + 7 + stride2)) * m.BottomRight)) / m.Factor + m.Offset;
					if (nPixel < 0) nPixel = 0;
					if (nPixel > 255) nPixel = 255;
					p[4 + stride] = (byte)nPixel;
					nPixel = (((*(pSrc)) * m.TopLeft) +
							((*(pSrc + 3)) * m.TopMid) +
							((*(pSrc + 6)) * m.TopRight) +
							((*(pSrc + stride)) * m.MidLeft) +
							((*(pSrc + 3 + stride)) * m.Pixel) +
							((*(pSrc + 6 + stride)) * m.MidRight) +
							((*(pSrc + stride2)) * m.BottomLeft) +
							((*(pSrc + 3 + stride2)) * m.BottomMid) +
							((*(pSrc + 6 + stride2)) * m.BottomRight)) / m.Factor + m.Offset;
					if (nPixel < 0) nPixel = 0;
					if (nPixel > 255) nPixel = 255;
					p[3 + stride] = (byte)nPixel;

					p += 3;
					pSrc += 3;
				}
				p += nOffset;
				pSrc += nOffset;
			}

			b.UnlockBits(bmData);
			bSrc.UnlockBits(bmSrc);
			bSrc.Dispose();
			return b;
		}
	}
}
