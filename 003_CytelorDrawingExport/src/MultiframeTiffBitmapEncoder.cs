/*
 * A TIFF encoder that writes every bitmap from GetBitmaps as a page of one multi-page TIFF, using
 * the GDI+ Save, SaveAdd and Flush sequence. Color depth and compression come from the inherited
 * fields.
 */
using System;
using System.Drawing.Imaging;
using System.IO;

namespace Cytelor.Drawing.Export
{
	public class MultiframeTiffBitmapEncoder : TiffBitmapEncoder
	{
		public override bool SupportsMultiFrame
		{
			get { return true; }
		}

		public override string Name
		{
			get { return "Multiframe TIFF"; }
		}

		public override void Save(int index, Stream stream)
		{
			// && binds tighter than ||, so with index -1 only a null or empty array is rejected;
			// otherwise bitmaps[index] must also be non-null.
			if ((bitmaps == null) || (bitmaps.Length == 0) || (index != -1) && (bitmaps[index] == null))
				throw new ArgumentNullException("Bitmap to save can not be null");

			ImageCodecInfo codec = BitmapEncoder.GetEncoderInfo("image/tiff");
			if (codec == null)
				throw new ArgumentException("Can not find encoder for image/png");

			EncoderParameters parameters;
			Encoder colorDepthEncoder = Encoder.ColorDepth;
			Encoder compressionEncoder = Encoder.Compression;
			// There are three slots: color depth, compression, and a save flag that is replaced at
			// each stage.
			parameters = new EncoderParameters(3);
			parameters.Param[0] = new EncoderParameter(colorDepthEncoder, (long)colorDepth);
			parameters.Param[1] = new EncoderParameter(compressionEncoder, (long)compression);

			var images = GetBitmaps();
			Encoder encoderParameter = Encoder.SaveFlag;
			parameters.Param[2] = new EncoderParameter(encoderParameter, (long)EncoderValue.MultiFrame);
			images[0].Save(stream, codec, parameters);

			// Pages are appended to images[0], which holds the open stream, and the loop starts at
			// 1 because that image is already page one.
			for (int i = 1; i < images.Length; i++)
			{
				parameters.Param[2] = new EncoderParameter(encoderParameter, (long)EncoderValue.FrameDimensionPage);
				images[0].SaveAdd(images[i], parameters);
			}

			// The Flush call finishes the multi-frame file; without it the stream would be left
			// incomplete.
			parameters.Param[2] = new EncoderParameter(encoderParameter, (long)EncoderValue.Flush);
			images[0].SaveAdd(parameters);
		}
	}
}
