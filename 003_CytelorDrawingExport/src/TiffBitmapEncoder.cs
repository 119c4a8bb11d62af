using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Cytelor.Drawing.Export
{
	public class TiffBitmapEncoder : BmpBitmapEncoder
	{
		/// <summary>
		/// Passed to the codec as its colour depth in bits, so the enum value is the bit count.
		/// </summary>
		protected ColorDepth colorDepth = ColorDepth.Depth24Bit;
		protected TiffCompression compression = TiffCompression.CompressionLZW;

		public override string Name
		{
			get { return "TIFF"; }
		}

		public override string Extension
		{
			get { return "tif"; }
		}

		public override string FileFilter
		{
			get { return "TIFF images (.tif) | *.tif"; }
		}

		public ColorDepth ColorDepth
		{
			get { return colorDepth; }
			set { colorDepth = value; }
		}

		public TiffCompression Compression
		{
			get { return compression; }
			set { compression = value; }
		}

		public override void Save(int index, Stream stream)
		{
			if (bitmaps == null || bitmaps[index] == null)
			{
				throw new ArgumentNullException("Bitmap to save can not be null");
			}
			ImageCodecInfo codec = GetEncoderInfo("image/tiff");
			if (codec == null)
			{
				throw new ArgumentException("Can not find encoder for image/tiff");
			}
			// The enum values of both options are the numbers the codec expects.
			EncoderParameters parameters = new EncoderParameters(2);
			parameters.Param[0] = new EncoderParameter(Encoder.ColorDepth, (long)colorDepth);
			parameters.Param[1] = new EncoderParameter(Encoder.Compression, (long)compression);
			bitmaps[index].Save(stream, codec, parameters);
		}
	}
}
