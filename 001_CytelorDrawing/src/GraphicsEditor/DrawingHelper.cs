/*
 * Draws shadow and glow effects by recoloring a copy of a bitmap to one solid color while keeping
 * its alpha channel, then drawing that copy offset or enlarged. GetMask does the recoloring with
 * pointer access under a 32bpp ARGB lock, and both draw methods dispose the mask after drawing it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.GraphicsEditor
{
	public static class DrawingHelper
	{
		/// <summary>
		/// Draws a black silhouette of the bitmap offset down and right by a tenth of its size; for
		/// bounds 100x50 at origin it lands at 10,5.
		/// </summary>
		public static void DrawShadow(Graphics g, Bitmap bmp, Rectangle bounds)
		{
			using (Bitmap mask = GetMask(bmp, Color.Black))
				g.DrawImage(mask, new Rectangle(bounds.Left + bounds.Width / 10, bounds.Top + bounds.Height / 10, bounds.Width, bounds.Height));
		}

		/// <summary>
		/// Draws a white silhouette enlarged by a fifth and moved up and left by a tenth, so it
		/// stays centered on bounds. For 100x50 at the origin it covers -10,-5 to 110,55.
		/// </summary>
		public static void DrawGlow(Graphics g, Bitmap bmp, Rectangle bounds)
		{
			using (Bitmap mask = GetMask(bmp, Color.White))
				g.DrawImage(mask, new Rectangle(bounds.Left - bounds.Width / 10, bounds.Top - bounds.Height / 10, bounds.Width + bounds.Width / 5, bounds.Height + bounds.Height / 5));
		}

		public static Bitmap GetMask(Bitmap bmp, Color maskColor)
		{

			// The clone is recolored and returned, so the caller's bitmap is unchanged and the
			// caller must dispose the result.
			Bitmap clone = (Bitmap)bmp.Clone();

			System.Drawing.Imaging.BitmapData bitmapData = clone.LockBits(new Rectangle(0, 0,
			clone.Width, clone.Height),
			System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			int bitmapStride = bitmapData.Stride;
			IntPtr scan0 = bitmapData.Scan0;

			unsafe
			{
				byte* ptr = (byte*)(void*)scan0;

				// Bytes past width*4 in a row are skipped, so ptr starts each row at its first
				// pixel. The alpha byte at ptr+3 is never written, so transparent pixels stay
				// transparent.
				int stridePadding = bitmapStride - (clone.Width * 4);

				for (int i = 0; i < clone.Height; i++)
				{
					for (int j = 0; j < clone.Width; j++)
					{
						//b
						*(ptr) = maskColor.B;

						//g
						*(ptr + 1) = maskColor.G;

						//r
						*(ptr + 2) = maskColor.R;


						ptr += 4;
					}

					ptr += stridePadding;
				}
			}

			clone.UnlockBits(bitmapData);
			return clone;
		}
	}
}
