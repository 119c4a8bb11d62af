using System;
using System.Drawing;
using System.Drawing.Imaging;
using Cytelor.Drawing.Format;

namespace Cytelor.Drawing.Export
{
	/// <summary>
	/// Base for the formats written through GDI+ codecs: each drawing is rendered into one bitmap,
	/// kept until the drawings change.
	/// </summary>
	public abstract class BitmapEncoder : DrawingEncoder
	{
		/// <summary>
		/// One bitmap per drawing, in the order of Drawings; null until Encode runs.
		/// </summary>
		protected Bitmap[] bitmaps;

		public override FileDrawing[] Drawings
		{
			get { return base.Drawings; }
			set
			{
				base.Drawings = value;
				// Dropped rather than disposed: a clone may still show them.
				bitmaps = null;
			}
		}

		protected override bool Encoded
		{
			get { return bitmaps != null; }
		}

		public override void Encode()
		{
			FileDrawing[] drawings = Drawings;
			if (drawings == null)
			{
				throw new InvalidOperationException("There are no drawings to encode");
			}
			Bitmap[] rendered = new Bitmap[drawings.Length];
			for (int i = 0; i < drawings.Length; i++)
			{
				rendered[i] = RenderDrawing(drawings[i]);
			}
			bitmaps = rendered;
		}

		/// <summary>
		/// The rendered drawings, encoding them first when needed.
		/// </summary>
		public Bitmap[] GetBitmaps()
		{
			if (bitmaps == null)
			{
				Encode();
			}
			return bitmaps;
		}

		/// <summary>
		/// The installed codec for a MIME type such as "image/jpeg", or null when there is none.
		/// </summary>
		public static ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
			{
				if (string.Equals(codec.MimeType, mimeType, StringComparison.OrdinalIgnoreCase))
				{
					return codec;
				}
			}
			return null;
		}
	}
}
