using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.GraphicsEditor
{
	/// <summary>
	/// Vertical hue line: the top is red (hue 0) and the hues run through yellow, green, cyan,
	/// blue and magenta back to red at the bottom (hue 360), fully saturated and bright.
	/// </summary>
	public class ColorsLine : ScaleLine<Color>
	{
		public ColorsLine()
		{

		}

		/// <summary>
		/// Colour of a hue in degrees (0 to 360) at full saturation and brightness.
		/// </summary>
		static Color FromHue(float hue)
		{
			hue = ((hue % 360f) + 360f) % 360f;
			float h = hue / 60f;
			int sector = (int)Math.Floor(h);
			float f = h - sector;
			int up = (int)Math.Round(255f * f);
			int down = 255 - up;

			switch (sector)
			{
				case 0: return Color.FromArgb(255, up, 0);
				case 1: return Color.FromArgb(down, 255, 0);
				case 2: return Color.FromArgb(0, 255, up);
				case 3: return Color.FromArgb(0, down, 255);
				case 4: return Color.FromArgb(up, 0, 255);
				default: return Color.FromArgb(255, 0, down);
			}
		}

		public override void Draw(Graphics g)
		{
			// Height + 1 keeps the gradient from wrapping back to its start on the last row.
			Rectangle rect = new Rectangle(0, 0, Math.Max(1, Width), Math.Max(1, Height) + 1);
			using (LinearGradientBrush br = new LinearGradientBrush(rect, Color.Red, Color.Red, LinearGradientMode.Vertical))
			{
				ColorBlend blend = new ColorBlend(7);
				blend.Colors = new Color[] { FromHue(0), FromHue(60), FromHue(120), FromHue(180), FromHue(240), FromHue(300), FromHue(360) };
				blend.Positions = new float[] { 0f, 1f / 6f, 2f / 6f, 3f / 6f, 4f / 6f, 5f / 6f, 1f };
				br.InterpolationColors = blend;
				g.FillRectangle(br, ClientRectangle);
			}
		}

		/// <summary>
		/// Maps a y position to its hue; with Height 360, position 120 gives pure green. Positions
		/// outside the line are clamped to it.
		/// </summary>
		public override Color GetValue(int position)
		{
			if (Height <= 0)
			{
				return FromHue(0);
			}
			int p = Math.Max(0, Math.Min(Height, position));
			return FromHue(360f * p / Height);
		}

		/// <summary>
		/// Inverse of GetValue: the position of the colour's hue; greys have hue 0 and map to the
		/// top.
		/// </summary>
		public override int GetValuePosition(Color val)
		{
			return (int)Math.Round(val.GetHue() / 360f * Height);
		}
	}
}
