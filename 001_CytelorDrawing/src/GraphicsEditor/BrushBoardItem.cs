using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;

using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class BrushBoardItem : BoardItem
	{
		public BrushBoardItem()
		{
		}

		public BrushBoardItem(object item) : this()
		{
			this.item = item;
			this.text = this.GetItemText();
		}

		protected override string GetItemText()
		{
			return String.Empty;
		}

		/// <summary>
		/// Kind letter, ';', then fields joined by commas, never a colon, because PenToString joins
		/// the brush string with colons. A colour is four fields A,R,G,B, numbers are invariant:
		/// "S;color" (e.g. "S;255,255,255,255"); "L;color1,color2,angle,x,y,width,height" (angle
		/// from the BrushesHelper cache); "P;centerColor,surroundColor,x,y,width,height";
		/// "H;style,foreColor,backColor"; "T;wrapMode,base64 PNG of the image".
		/// </summary>
		public static string BrushToString(Brush brush)
		{
			CultureInfo inv = CultureInfo.InvariantCulture;

			if (brush is SolidBrush)
			{
				return "S;" + FormatColor(((SolidBrush)brush).Color);
			}
			if (brush is LinearGradientBrush)
			{
				LinearGradientBrush lb = (LinearGradientBrush)brush;
				RectangleF r = lb.Rectangle;
				return String.Format(inv, "L;{0},{1},{2},{3},{4},{5},{6}",
									FormatColor(lb.LinearColors[0]),
									FormatColor(lb.LinearColors[1]),
									BrushesHelper.GetBrushAngle(lb),
									r.X, r.Y, r.Width, r.Height);
			}
			if (brush is PathGradientBrush)
			{
				PathGradientBrush pb = (PathGradientBrush)brush;
				RectangleF r = pb.Rectangle;
				return String.Format(inv, "P;{0},{1},{2},{3},{4},{5}",
									FormatColor(pb.CenterColor),
									FormatColor(pb.SurroundColors[0]),
									r.X, r.Y, r.Width, r.Height);
			}
			if (brush is HatchBrush)
			{
				HatchBrush hb = (HatchBrush)brush;
				return String.Format(inv, "H;{0},{1},{2}",
									(int)hb.HatchStyle,
									FormatColor(hb.ForegroundColor),
									FormatColor(hb.BackgroundColor));
			}
			if (brush is TextureBrush)
			{
				TextureBrush tb = (TextureBrush)brush;
				using (MemoryStream ms = new MemoryStream())
				{
					tb.Image.Save(ms, ImageFormat.Png);
					return String.Format(inv, "T;{0},{1}", (int)tb.WrapMode, Convert.ToBase64String(ms.ToArray()));
				}
			}
			throw new ArgumentException("Unsupported brush type", "brush");
		}

		static string FormatColor(Color c)
		{
			return String.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", c.A, c.R, c.G, c.B);
		}

		/// <summary>
		/// The colour whose four A,R,G,B fields start at index i.
		/// </summary>
		static Color ParseColor(string[] f, int i)
		{
			return Color.FromArgb(ParseInt(f[i]), ParseInt(f[i + 1]), ParseInt(f[i + 2]), ParseInt(f[i + 3]));
		}

		static int ParseInt(string s)
		{
			return Int32.Parse(s, CultureInfo.InvariantCulture);
		}

		static float ParseFloat(string s)
		{
			return Single.Parse(s, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Reads what BrushToString wrote. A gradient gets its angle back in the BrushesHelper
		/// cache, so scaling it later keeps the direction. Throws FormatException on a string
		/// of another shape.
		/// </summary>
		public static Brush BrushFromString(string s)
		{
			if (s == null)
				throw new ArgumentNullException("s");

			int sep = s.IndexOf(';');
			string[] f = s.Substring(sep + 1).Split(',');
			try
			{
				switch (sep == 1 ? s[0] : ' ')
				{
					case 'S':
						return new SolidBrush(ParseColor(f, 0));
					case 'L':
						{
							float angle = ParseFloat(f[8]);
							RectangleF r = new RectangleF(ParseFloat(f[9]), ParseFloat(f[10]), ParseFloat(f[11]), ParseFloat(f[12]));
							LinearGradientBrush lb = new LinearGradientBrush(r, ParseColor(f, 0), ParseColor(f, 4), angle);
							BrushesHelper.AddBrushAngle(lb, angle);
							return lb;
						}
					case 'P':
						{
							RectangleF r = new RectangleF(ParseFloat(f[8]), ParseFloat(f[9]), ParseFloat(f[10]), ParseFloat(f[11]));
							// The same closed rectangle outline that BrushesHelper.ScaleGradientBrush
							// builds.
							PointF[] pp = new PointF[5];
							pp[0] = r.Location;
							pp[1] = new PointF(r.Right, r.Top);
							pp[2] = new PointF(r.Right, r.Bottom);
							pp[3] = new PointF(r.Left, r.Bottom);
							pp[4] = r.Location;
							PathGradientBrush pb = new PathGradientBrush(pp);
							pb.CenterPoint = new PointF(r.X + r.Width / 2, r.Y + r.Height / 2);
							pb.CenterColor = ParseColor(f, 0);
							pb.SurroundColors = new Color[] { ParseColor(f, 4) };
							return pb;
						}
					case 'H':
						return new HatchBrush((HatchStyle)ParseInt(f[0]), ParseColor(f, 1), ParseColor(f, 5));
					case 'T':
						{
							byte[] data = Convert.FromBase64String(f[1]);
							// The bitmap is copied out of the stream so the stream can be closed.
							using (MemoryStream ms = new MemoryStream(data))
							using (Image image = Image.FromStream(ms))
							{
								return new TextureBrush(new Bitmap(image), (WrapMode)ParseInt(f[0]));
							}
						}
				}
			}
			catch (IndexOutOfRangeException ex)
			{
				throw new FormatException("Invalid brush string", ex);
			}
			throw new FormatException("Invalid brush string");
		}

		/// <summary>
		/// With no item the bitmap is returned blank, without the checkerboard.
		/// </summary>
		protected override Bitmap DrawToBitmap(Size size)
		{
			Bitmap image = new Bitmap(size.Width, size.Height);
			RectangleF imageRectangle = new RectangleF(0, 0, size.Width, size.Height);

			if (this.item != null)
			{
				// The gradient is fitted to the swatch on a copy, keeping the stored brush's angle.
				Brush brush = BrushesHelper.ScaleGradientBrush(BrushesHelper.CloneBrush((Brush)this.item), imageRectangle, false);

				using (Graphics gr = Graphics.FromImage(image))
				{
					using (HatchBrush hb = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.Silver, Color.White))
					{
						gr.FillRectangle(hb, imageRectangle);
					}

					using (brush)
					{
						gr.FillRectangle(brush, imageRectangle);
					}
				}
			}

			return image;
		}
	}
}
