/*
 * Vertical alpha scale drawn over a checkerboard, with fully opaque color at the top and full
 * transparency at the bottom; it maps positions to alpha bytes and back.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class TransparencyLine : ScaleLine<byte>
	{
		public TransparencyLine()
		{

		}

		private Color color = Color.Red;

		public Color Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
				Invalidate();
				OnColorChanged(EventArgs.Empty);
			}
		}

		public event EventHandler ColorChanged;

		protected virtual void OnColorChanged(EventArgs e)
		{
			if (ColorChanged != null)
			{
				ColorChanged(this, e);
			}
		}

		public override void Draw(Graphics g)
		{
			using (HatchBrush hb = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.Silver, Color.White))
			{
				g.FillRectangle(hb, ClientRectangle);
			}

			using (LinearGradientBrush br = new LinearGradientBrush(ClientRectangle, Color.FromArgb(255, color), Color.FromArgb(0, color), LinearGradientMode.Vertical))
			{
				g.FillRectangle(br, ClientRectangle);
			}
		}

		public override byte GetValue(int position)
		{
			if (position >= Height)
			{
				return 0;
			}
			// Maps position 0 to 255 and falls linearly from there. With Height 100, position 50
			// gives 255 - 127.5 = 127.5, which the byte cast truncates to 127.
			return (byte)(255f - ((255f / (float)Height) * position));
		}

		public override int GetValuePosition(byte val)
		{
			if (val == 0)
			{
				return Height;
			}
			// Inverse of GetValue, with 0 mapped straight to Height. With Height 100, value 128
			// gives 100 - 50.2 = 49.8, which the int cast truncates to 49.
			return (int)(Height - ((float)val / 255f) * Height);
		}

		/// <summary>
		/// Applies the same mapping to the alpha of Color, giving the position of the current
		/// color's own transparency.
		/// </summary>
		public int GetValuePosition()
		{
			if (color.A == 0)
			{
				return Height;
			}
			return (int)(Height - ((float)color.A / 255f) * Height);
		}
	}
}
