using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace Cytelor.Drawing.GraphicsEditor
{
	/// <summary>
	/// Represents a bitmap filter which pixelates the original <see cref="Bitmap"/>.
	/// </summary>
	public class PixelateBitmapFilter : BitmapFilter
	{
		/// <summary>
		/// Creates a new instance of <see cref="PixelateBitmapFilter"/>.
		/// </summary>
		public PixelateBitmapFilter()
		{
		}

		/// <summary>
		/// Creates a new instance of <see cref="PixelateBitmapFilter"/> with the given <see cref="Pixel"/> value.
		/// </summary>
		/// <param name="pixel">The pixel value.</param>
		public PixelateBitmapFilter(short pixel)
		{
			this.pixel = pixel;
		}

		short pixel;
		/// <summary>
		/// Gets or sets the pixel value.
		/// </summary>
		public short Pixel
		{
			get { return pixel; }
			set
			{
				pixel = value;
				OnPixelChanged(EventArgs.Empty);
			}
		}

		private EventHandler pixelChanged;
		/// <summary>
		/// Occurs when <see cref="Pixel"/> is changed.
		/// </summary>
		public event EventHandler PixelChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { pixelChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { pixelChanged -= value; }
		}
		/// <summary>
		/// Raises the <see cref="PixelChanged"/> event.
		/// </summary>
		protected virtual void OnPixelChanged(EventArgs e)
		{
			if (pixelChanged != null)
				pixelChanged (this, e);
		}

		/// <summary>
		/// Applies the <see cref="BitmapFilter"/> to the given <see cref="Bitmap"/>.
		/// </summary>
		/// <param name="b">The original <see cref="Bitmap"/>.</param>
		/// <returns>A new <see cref="Bitmap"/> with the <see cref="BitmapFilter"/> applied.</returns>
		public override Bitmap Apply(Bitmap b)
		{
			// height holds the width and weight the height, so offset is indexed [column, row].
			int height = b.Width;
			int weight = b.Height;

			// initialization of mask filling array
			Point[,] offset = new Point[height, weight];

			for (int i = 0; i < height; i++)
			{
				for (int j = 0; j < weight; j++)
				{
					// mask filling for current pixel
					int xOffset = pixel == 0 ? 0 : pixel - (i % pixel);
					if (i + xOffset > 0 && i + xOffset < height)
						offset[i, j].X = xOffset;
					else
						offset[i, j].X = 0;

					int yOffset = pixel == 0 ? 0 : pixel - (j % pixel);
					if (j + yOffset > 0 && j + yOffset < weight)
						offset[i, j].Y = yOffset;
					else
						offset[i, j].Y = 0;
				}
			}

			return OffsetFilter(b, offset);
		}

		private unsafe Bitmap OffsetFilter(Bitmap bitmap, Point[,] offset)
		{
			// Output goes to a clone, so the caller's bitmap keeps its pixels. The second clone is
			// only read, so earlier writes never feed later reads.
			Bitmap newBitmap = (Bitmap)bitmap.Clone();
			Bitmap newBitmapCopy = (Bitmap)newBitmap.Clone();

			BitmapData newBitmapData = newBitmap.LockBits(
				new Rectangle(0, 0, newBitmap.Width, newBitmap.Height),
				ImageLockMode.ReadWrite,
				PixelFormat.Format24bppRgb);

			BitmapData newBitmapCopyData = newBitmapCopy.LockBits(
				new Rectangle(0, 0, newBitmapCopy.Width, newBitmapCopy.Height),
				ImageLockMode.ReadWrite,
				PixelFormat.Format24bppRgb);

			int bytes = newBitmapData.Stride;

			IntPtr newBitmapDataScan0 = newBitmapData.Scan0;
			IntPtr newBitmapCopyDataScan0 = newBitmapCopyData.Scan0;

			byte* ptrNew = (byte*)(void*)newBitmapDataScan0;
			byte* ptrNewCopy = (byte*)(void*)newBitmapCopyDataScan0;

			// Padding bytes at the end of each row, skipped so ptrNew starts each row at its first
			// pixel.
			int nOffset = (newBitmapData.Stride - newBitmap.Width * 3);

			int height = newBitmap.Width;
			int weight = newBitmap.Height;

			for (int h = 0; h < weight; h++)
			{
				for (int w = 0; w < height; w++)
				{
					int xOffset = offset[w, h].X;
					int yOffset = offset[w, h].Y;

					if (h + yOffset >= 0 && h + yOffset < weight &&
						w + xOffset >= 0 && w + xOffset < height)
					{
						// The source address is row × stride + column × 3. Only ptrNew walks; the
						// copy is always indexed from its start.
						ptrNew[0] = ptrNewCopy[(h + yOffset) * bytes + (w + xOffset) * 3 + 0];
						ptrNew[1] = ptrNewCopy[(h + yOffset) * bytes + (w + xOffset) * 3 + 1];
						ptrNew[2] = ptrNewCopy[(h + yOffset) * bytes + (w + xOffset) * 3 + 2];
					}

					ptrNew += 3;
				}
				ptrNew += nOffset;
			}

			newBitmap.UnlockBits(newBitmapData);
			newBitmapCopy.UnlockBits(newBitmapCopyData);

			return newBitmap;
		}
	}
}
