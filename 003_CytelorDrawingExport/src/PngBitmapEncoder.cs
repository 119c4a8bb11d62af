/*
 * A PNG encoder that reuses the GIF encoder's bitmap handling but writes the chosen bitmap with
 * the built-in GDI+ PNG format.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Cytelor.Drawing;

namespace Cytelor.Drawing.Export
{
	public class PngBitmapEncoder : GifBitmapEncoder
	{
		public override string Extension
		{
			get { return "png"; }
		}

		public override string Name
		{
			get { return "PNG"; }
		}

		public override string FileFilter
		{
			get { return "PNG images (.png) | *.png"; }
		}

		/// <summary>
		/// Only null checks come before the save, and no encoder parameters are supplied.
		/// </summary>
		public override void Save(int index, Stream stream)
		{
			if (bitmaps == null || bitmaps[index] == null)
			{
				throw new ArgumentNullException("Bitmap to save can not be null");
			}
			GetBitmaps()[index].Save(stream, ImageFormat.Png);
		}
	}
}
