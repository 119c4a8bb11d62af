using System;
using System.Drawing.Imaging;
using System.IO;

namespace Cytelor.Drawing.Export
{
	public class BmpBitmapEncoder : BitmapEncoder
	{
		public override string Name
		{
			get { return "BMP"; }
		}

		public override string Extension
		{
			get { return "bmp"; }
		}

		public override string FileFilter
		{
			get { return "Bitmap images (.bmp) | *.bmp"; }
		}

		public override void Save(int index, Stream stream)
		{
			// Encode must have run; an index outside the drawings throws from the array access.
			if (bitmaps == null || bitmaps[index] == null)
			{
				throw new ArgumentNullException("Bitmap to save can not be null");
			}
			bitmaps[index].Save(stream, ImageFormat.Bmp);
		}
	}
}
