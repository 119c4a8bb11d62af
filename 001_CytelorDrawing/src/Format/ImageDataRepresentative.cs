using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace Cytelor.Drawing.Format
{
	/// <summary>
	/// Provides a serializable representative to <see cref="Image"/>.
	/// </summary>
	[Serializable()]
	public class ImageDataRepresentative : ImageRepresentative
	{
		/// <summary>
		/// Holds PNG bytes when built from an image. The Data setter accepts any bytes, and they
		/// are only decoded by GenerateOriginal.
		/// </summary>
		private byte[] data;

		/// <summary>
		/// Creates a new instance of <see cref="ImageDataRepresentative"/>.
		/// </summary>
		public ImageDataRepresentative()
		{
		}

		/// <summary>
		/// Creates a new instance of <see cref="ImageDataRepresentative"/> with the given <see cref="Image"/>.
		/// </summary>
		public ImageDataRepresentative(Image obj)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				lock (this)
				{
					// Copying into a Bitmap and saving as PNG means the stored bytes are PNG
					// whatever the source format was.
					new Bitmap(obj).Save(ms, ImageFormat.Png);
				}
				data = ms.ToArray();
			}
		}

		/// <summary>
		/// Gets or sets the binary data.
		/// </summary>
		public byte[] Data
		{
			get { return data; }
			set { data = value; }
		}

		#region IRepresentative Members

		/// <summary>
		/// Regenerates the original <see cref="Image"/>.
		/// </summary>
		/// <returns>The regenerated original <see cref="Image"/>.</returns>
		public override Image GenerateOriginal()
		{
			Image image = null;
			// A null Data throws ArgumentNullException here, and bytes that are not a valid image
			// make Image.FromStream throw ArgumentException.
			using (MemoryStream ms = new MemoryStream(data))
			{
				lock (this)
				{
					using (Image decoded = Image.FromStream(ms))
					{
						image = new Bitmap(decoded);
					}
				}
			}
			return image;
		}

		#endregion
	}
}
