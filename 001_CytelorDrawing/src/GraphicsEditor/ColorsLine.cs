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

		public override void Draw(Graphics g)
		{
			// Height + 1 keeps the gradient from wrapping back to its start on the last row.
			Rectangle rect = new Rectangle(0, 0, Math.Max(1, Width), Math.Max(1, Height) + 1);
			using (LinearGradientBrush br = new LinearGradientBrush(rect, Color.Red, Color.Red, LinearGradientMode.Vertical))
			{
				ColorBlend blend = new ColorBlend(7);
				blend.Colors = new Color[7];
				for (int i = 0; i < 7; i++)
					blend.Colors[i] = ColorsArea.FromHsv(60 * i, 1f, 1f);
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
				return ColorsArea.FromHsv(0, 1f, 1f);
			}
			int p = Math.Max(0, Math.Min(Height, position));
			return ColorsArea.FromHsv(360f * p / Height, 1f, 1f);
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
