/*
 * Shows pens as board items pictured by a sample stroke, and turns pens to and from a
 * colon-separated string of brush, width, start cap and end cap. The brush text comes from
 * BrushBoardItem's converters. The item text is always empty, so a pen item shows only its picture
 * unless text is passed in.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class PenBoardItem : BoardItem
	{
		public PenBoardItem()
		{
		}

		public PenBoardItem(object item, string text) : this()
		{
			this.item = item;
			this.text = text;
		}

		public PenBoardItem(object item) : this()
		{
			this.item = item;
			this.text = this.GetItemText();
		}

		protected override  string GetItemText()
		{
			return String.Empty;
		}

		/// <summary>
		/// For example, a pen of width 2 with round caps gives "&lt;brush&gt;:2:2:2", since
		/// LineCap.Round is 2.
		/// </summary>
		public static string PenToString(Pen pen)
		{
			return String.Format("{0}:{1}:{2}:{3}",
									BrushBoardItem.BrushToString(pen.Brush),
									pen.Width.ToString(),
									((int)pen.StartCap).ToString(),
									((int)pen.EndCap).ToString()
								);
		}

		public static Pen PenFromString(string s)
		{
			// The parts must follow PenToString's order. Alignment, dash cap and line join aren't
			// stored in the string and are always set to inset and round.
			string[] parts = s.Split(':');
			Pen ret = new Pen(BrushBoardItem.BrushFromString(parts[0]) as Brush, Single.Parse(parts[1]));
			ret.StartCap = (LineCap)Int32.Parse(parts[2]);
			ret.EndCap = (LineCap)Int32.Parse(parts[3]);
			ret.Alignment = PenAlignment.Inset;
			ret.DashCap = DashCap.Round;
			ret.LineJoin = LineJoin.Round;

			return ret;
		}

		protected override Bitmap DrawToBitmap(Size size)
		{
			Bitmap image = new Bitmap(size.Width, size.Height);
			RectangleF imageRectangle = new RectangleF(0, 0, size.Width, size.Height);

			// A null item gives a blank bitmap.
			if (this.item != null)
			{
				Pen pen = BrushesHelper.ClonePen((Pen)this.item);
				// Width is capped at 5 so that wide pens still fit the preview.
				if (pen.Width > 5) pen.Width = 5;

				pen = BrushesHelper.ScaleGradientPen(pen, imageRectangle, false);

				using (Graphics gr = Graphics.FromImage(image))
				{
					if (Renderer.VisualStylesEnabled) gr.SmoothingMode = SmoothingMode.HighQuality;

					using (HatchBrush hb = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.Silver, Color.White))
					{
						gr.FillRectangle(hb, imageRectangle);
					}

					// The stroke runs from the lower-left to the upper-right quarter point, so for
					// a 40 by 20 bitmap it goes from (10, 15) to (30, 5), over a checkerboard that
					// shows through transparent parts.
					int w = (size.Width / 4);
					int h = (size.Height / 4);

					using (pen)
					{
						gr.DrawLine(pen, w, size.Height - h, size.Width - w, h);
					}
				}
			}

			return image;
		}
	}
}
