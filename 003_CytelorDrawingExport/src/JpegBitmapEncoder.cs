/*
 * A JPEG encoder that saves one held bitmap through the GDI+ JPEG codec, passing the quality the
 * user set as an encoder parameter.
 */
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;

namespace Cytelor.Drawing.Export
{
	public class JpegBitmapEncoder : BmpBitmapEncoder
	{
		private int quality = 70;

		/// <summary>
		/// Accepts 0 to 100 inclusive. A value outside that range throws and keeps the old value,
		/// which starts at 70.
		/// </summary>
		[DefaultValue(70)]
		public int Quality
		{
			get { return quality; }
			set
			{
				if (value < 0 || value > 100)
				{
					throw new ArgumentOutOfRangeException("Quality value must be between 0 and 100");
				}
				quality = value;
			}
		}

		public override string Name
		{
			get { return "JPEG"; }
		}
		public override string Extension
		{
			get { return "jpg"; }
		}

		public override string FileFilter
		{
			get { return "JPEG images (.jpg) | *.jpg"; }
		}

		/// <summary>
		/// Rejects a null list or a null slot, fails if no image/jpeg codec is found, then writes
		/// the bitmap with quality as a long.
		/// </summary>
		public override void Save(int index, Stream stream)
		{
			if (bitmaps == null || bitmaps[index] == null)
			{
				throw new ArgumentNullException("Bitmap to save can not be null");
			}
			ImageCodecInfo ici = GetEncoderInfo("image/jpeg");
			if (ici == null)
			{
				throw new ArgumentException("Can not find encoder for image/jpeg");
			}
			Encoder enc = Encoder.Quality;
			EncoderParameters eps = new EncoderParameters(1);
			eps.Param[0] = new EncoderParameter(enc, (long)quality);
			GetBitmaps()[index].Save(stream, ici, eps);
		}
	}
}
