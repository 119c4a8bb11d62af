using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Cytelor.Drawing.Export
{
	/// <summary>
	/// Turns an image into an 8 bpp indexed bitmap for palette formats such as GIF. Subclasses
	/// choose the palette for the opaque colours; pixels less than half opaque all share one
	/// transparent entry added after that palette.
	/// </summary>
	public abstract class Quantizer
	{
		/// <summary>
		/// Pixels with a lower alpha are written as the transparent entry.
		/// </summary>
		private const int AlphaThreshold = 128;

		public Bitmap Quantize(Image source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			int width = source.Width;
			int height = source.Height;
			int[] pixels = ReadPixels(source);

			// First pass: the subclass sees every opaque colour.
			Clear();
			bool hasTransparent = false;
			foreach (int argb in pixels)
			{
				if (IsOpaque(argb))
					AddColor(argb);
				else
					hasTransparent = true;
			}

			Color[] colors = GetPalette();
			int transparentIndex = colors.Length;
			if (colors.Length + (hasTransparent ? 1 : 0) > 256)
			{
				throw new InvalidOperationException("A palette holds at most 256 colors");
			}

			Bitmap result = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
			ColorPalette palette = result.Palette;
			for (int i = 0; i < palette.Entries.Length; i++)
			{
				if (i < colors.Length)
					palette.Entries[i] = colors[i];
				else if (i == transparentIndex && hasTransparent)
					palette.Entries[i] = Color.FromArgb(0, 0, 0, 0);
				else
					palette.Entries[i] = Color.Black;
			}
			result.Palette = palette;

			// Second pass: every pixel becomes the index of its palette entry.
			BitmapData data = result.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
			try
			{
				byte[] row = new byte[width];
				for (int y = 0; y < height; y++)
				{
					for (int x = 0; x < width; x++)
					{
						int argb = pixels[y * width + x];
						row[x] = (byte)(IsOpaque(argb) ? GetPaletteIndex(argb) : transparentIndex);
					}
					Marshal.Copy(row, 0, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), width);
				}
			}
			finally
			{
				result.UnlockBits(data);
			}
			return result;
		}

		/// <summary>
		/// Forgets the colours of the previous image.
		/// </summary>
		protected abstract void Clear();

		/// <summary>
		/// Takes one opaque pixel into account; called for every pixel of the image.
		/// </summary>
		protected abstract void AddColor(int argb);

		/// <summary>
		/// The palette chosen for the colours added since Clear.
		/// </summary>
		protected abstract Color[] GetPalette();

		/// <summary>
		/// The index in GetPalette's result that stands for an added colour.
		/// </summary>
		protected abstract int GetPaletteIndex(int argb);

		private static bool IsOpaque(int argb)
		{
			return ((argb >> 24) & 0xFF) >= AlphaThreshold;
		}

		/// <summary>
		/// The pixels as 32 bpp ARGB values, row after row.
		/// </summary>
		private static int[] ReadPixels(Image source)
		{
			int width = source.Width;
			int height = source.Height;
			Bitmap bitmap = source as Bitmap;
			bool copied = bitmap == null;
			if (copied)
			{
				bitmap = new Bitmap(source);
			}
			try
			{
				int[] pixels = new int[width * height];
				BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				try
				{
					for (int y = 0; y < height; y++)
					{
						Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), pixels, y * width, width);
					}
				}
				finally
				{
					bitmap.UnlockBits(data);
				}
				return pixels;
			}
			finally
			{
				if (copied)
				{
					bitmap.Dispose();
				}
			}
		}
	}
}
