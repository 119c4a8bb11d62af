using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Cytelor.Drawing.Format;
using Cytelor.Drawing.GraphicsEditor;

namespace Cytelor.Drawing.Export
{
	/// <summary>
	/// Base for the export formats: holds the drawings to encode, renders the first page of each
	/// drawing into a bitmap and writes it to a stream in the format of the subclass.
	/// </summary>
	public abstract class DrawingEncoder : ICloneable
	{
		private FileDrawing[] drawings;
		/// <summary>
		/// Length in bytes of the file the last preview wrote.
		/// </summary>
		private long fileSize;

		/// <summary>
		/// The drawings to encode. Assigning a new set drops whatever was encoded from the old one.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual FileDrawing[] Drawings
		{
			get { return drawings; }
			set { drawings = value; }
		}

		public abstract string Name { get; }

		/// <summary>
		/// File extension without the leading dot, such as "gif".
		/// </summary>
		public abstract string Extension { get; }

		public abstract string FileFilter { get; }

		/// <summary>
		/// True for formats that write every drawing into one file.
		/// </summary>
		public virtual bool SupportsMultiFrame
		{
			get { return false; }
		}

		public virtual bool SupportsPreview
		{
			get { return true; }
		}

		/// <summary>
		/// Renders the drawings so Save can write them.
		/// </summary>
		public abstract void Encode();

		/// <summary>
		/// True once Encode has run for the current drawings.
		/// </summary>
		protected abstract bool Encoded { get; }

		/// <summary>
		/// Writes drawing number index to the stream. Encode must have run first.
		/// </summary>
		public abstract void Save(int index, Stream stream);

		/// <summary>
		/// Renders the first page of the drawing: every visible tool is rebuilt from its saved
		/// representative and drawn in list order on a white 32 bpp bitmap of the page size, the page
		/// as the canvas shows it.
		/// </summary>
		protected static Bitmap RenderDrawing(FileDrawing drawing)
		{
			if (drawing == null || drawing.Pages.Count == 0)
			{
				throw new ArgumentException("The drawing has no page to encode");
			}
			FileCanvas page = drawing.Pages[0];
			Size size = page.Size;
			Bitmap bitmap = new Bitmap(Math.Max(size.Width, 1), Math.Max(size.Height, 1), PixelFormat.Format32bppArgb);
			Tool[] tools = ToolsGroupRepresentative.GenerateOriginals(page.Tools);
			try
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.White);
					g.SmoothingMode = SmoothingMode.AntiAlias;
					foreach (Tool tool in tools)
					{
						if (!tool.Visible)
						{
							continue;
						}
						// Tool.Draw leaves its transform on the Graphics, so each tool starts
						// from a clean state.
						GraphicsState state = g.Save();
						tool.Draw(g);
						g.Restore(state);
					}
				}
			}
			finally
			{
				foreach (Tool tool in tools)
				{
					tool.Dispose();
				}
			}
			return bitmap;
		}

		#region Preview and file size
		public event EventHandler FileSizeChanged;
		protected virtual void OnFileSizeChanged(EventArgs e)
		{
			if (FileSizeChanged != null)
				FileSizeChanged(this, e);
		}

		/// <summary>
		/// Encodes when needed, writes the drawing to memory as the real file would be written,
		/// records its length as the file size and returns the decoded result, so the preview
		/// shows the losses of the format.
		/// </summary>
		public Bitmap GetPreview(int index)
		{
			if (!Encoded)
			{
				Encode();
			}
			using (MemoryStream stream = new MemoryStream())
			{
				Save(index, stream);
				fileSize = stream.Length;
				OnFileSizeChanged(EventArgs.Empty);
				stream.Position = 0;
				using (Image decoded = Image.FromStream(stream))
				{
					// A copy, because an image read from a stream needs the stream for its whole
					// life.
					return new Bitmap(decoded);
				}
			}
		}

		/// <summary>
		/// The file size for display, for example "512 bytes", "12.5 KB" or "1.25 MB".
		/// </summary>
		public string FormatFileSize()
		{
			if (fileSize < 1024)
			{
				return fileSize.ToString(CultureInfo.CurrentCulture) + " bytes";
			}
			if (fileSize < 1024 * 1024)
			{
				return (fileSize / 1024.0).ToString("0.0", CultureInfo.CurrentCulture) + " KB";
			}
			return (fileSize / (1024.0 * 1024.0)).ToString("0.00", CultureInfo.CurrentCulture) + " MB";
		}
		#endregion

		#region Cloning
		/// <summary>
		/// A copy with the same settings and drawings. It encodes on its own when needed and has
		/// no FileSizeChanged listeners.
		/// </summary>
		public virtual object Clone()
		{
			DrawingEncoder copy = (DrawingEncoder)MemberwiseClone();
			copy.FileSizeChanged = null;
			copy.Drawings = drawings;
			return copy;
		}

		/// <summary>
		/// A copy with the same settings but no drawings.
		/// </summary>
		public object CloneWithoutDrawing()
		{
			DrawingEncoder copy = (DrawingEncoder)Clone();
			copy.Drawings = null;
			copy.fileSize = 0;
			return copy;
		}
		#endregion

		#region Settings string
		/// <summary>
		/// Used when a settings string is missing or cannot be read: GIF with 255 colours.
		/// </summary>
		private const string DefaultEncoderString = "G,255";

		/// <summary>
		/// Writes the encoder and its options as a short string: a letter for the format followed
		/// by its options, for example "G,255" (GIF, 255 colours), "J,70" (JPEG, quality 70),
		/// "T,32,2" (TIFF, 32 bit, LZW), "A,255,100" (animated GIF, 255 colours, 100 ms).
		/// </summary>
		public static string EncoderToString(DrawingEncoder encoder)
		{
			if (encoder == null)
			{
				return DefaultEncoderString;
			}
			CultureInfo ci = CultureInfo.InvariantCulture;
			// Derived formats are tested before their bases.
			if (encoder is AnimatedGifBitmapEncoder)
			{
				AnimatedGifBitmapEncoder gif = (AnimatedGifBitmapEncoder)encoder;
				return "A," + gif.MaxColors.ToString(ci) + "," + gif.DelayTime.ToString(ci);
			}
			if (encoder is PngBitmapEncoder)
			{
				return "P";
			}
			if (encoder is GifBitmapEncoder)
			{
				return "G," + ((GifBitmapEncoder)encoder).MaxColors.ToString(ci);
			}
			if (encoder is JpegBitmapEncoder)
			{
				return "J," + ((JpegBitmapEncoder)encoder).Quality.ToString(ci);
			}
			if (encoder is TiffBitmapEncoder)
			{
				TiffBitmapEncoder tiff = (TiffBitmapEncoder)encoder;
				return (encoder is MultiframeTiffBitmapEncoder ? "M," : "T,") +
					((int)tiff.ColorDepth).ToString(ci) + "," + ((int)tiff.Compression).ToString(ci);
			}
			if (encoder is BmpBitmapEncoder)
			{
				return "B";
			}
			throw new ArgumentException("Unknown encoder " + encoder.GetType().Name);
		}

		/// <summary>
		/// Rebuilds an encoder from EncoderToString's text. Never returns null: an empty or
		/// unreadable string gives the default GIF encoder with 255 colours.
		/// </summary>
		public static DrawingEncoder EncoderFromString(string value)
		{
			if (!string.IsNullOrEmpty(value))
			{
				try
				{
					DrawingEncoder encoder = ParseEncoder(value.Split(','));
					if (encoder != null)
					{
						return encoder;
					}
				}
				catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException)
				{
					// An option out of range, such as 300 colours, falls back to the default.
				}
			}
			return new GifBitmapEncoder();
		}

		private static DrawingEncoder ParseEncoder(string[] parts)
		{
			switch (parts[0].Trim())
			{
				case "B":
					return new BmpBitmapEncoder();
				case "G":
					if (parts.Length != 2)
						return null;
					GifBitmapEncoder gif = new GifBitmapEncoder();
					gif.MaxColors = ParseInt(parts[1]);
					return gif;
				case "J":
					if (parts.Length != 2)
						return null;
					JpegBitmapEncoder jpeg = new JpegBitmapEncoder();
					jpeg.Quality = ParseInt(parts[1]);
					return jpeg;
				case "P":
					return new PngBitmapEncoder();
				case "T":
				case "M":
					if (parts.Length != 3)
						return null;
					TiffBitmapEncoder tiff = parts[0].Trim() == "M" ? new MultiframeTiffBitmapEncoder() : new TiffBitmapEncoder();
					tiff.ColorDepth = ParseEnum<ColorDepth>(parts[1]);
					tiff.Compression = ParseEnum<TiffCompression>(parts[2]);
					return tiff;
				case "A":
					if (parts.Length != 3)
						return null;
					AnimatedGifBitmapEncoder animated = new AnimatedGifBitmapEncoder();
					animated.MaxColors = ParseInt(parts[1]);
					animated.DelayTime = ParseInt(parts[2]);
					return animated;
				default:
					return null;
			}
		}

		private static int ParseInt(string text)
		{
			return int.Parse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Accepts only values the enum defines, so a stray number cannot reach the codec.
		/// </summary>
		private static T ParseEnum<T>(string text)
		{
			int number = ParseInt(text);
			if (!Enum.IsDefined(typeof(T), number))
			{
				throw new FormatException("Not a " + typeof(T).Name + " value: " + text);
			}
			return (T)Enum.ToObject(typeof(T), number);
		}
		#endregion
	}
}
