using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor
{
	/// <summary>
	/// Saturation/brightness square for the hue of MainColor: saturation grows from left (grey) to
	/// right (pure hue) and brightness from bottom (black) to top. Clicking or dragging picks the
	/// colour under the mouse.
	/// </summary>
	public class ColorsArea : Control
	{
		public ColorsArea()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer, true);
		}

		private Color color = Color.Red;
		private Color mainColor = Color.Red;
		// Marker as saturation and brightness, each 0 to 1, so it survives resizing.
		private float saturation = 1f;
		private float brightness = 1f;

		/// <summary>
		/// Gets or sets the picked colour; setting it moves the marker to the colour's saturation
		/// and brightness and keeps the colour exactly as given.
		/// </summary>
		public Color Color
		{
			get
			{
				return color;
			}
			set
			{
				float max = Math.Max(value.R, Math.Max(value.G, value.B));
				float min = Math.Min(value.R, Math.Min(value.G, value.B));
				brightness = max / 255f;
				saturation = max == 0 ? 0f : (max - min) / max;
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

		/// <summary>
		/// Gets or sets the colour whose hue the square shows. Changing it only re-tints the
		/// square; Color changes when a point is picked, so a hue slider that re-reads its own
		/// position on resize never alters the picked colour.
		/// </summary>
		public Color MainColor
		{
			get
			{
				return mainColor;
			}
			set
			{
				mainColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Sets the picked colour, as the Color property does.
		/// </summary>
		public void SetColor(Color c)
		{
			Color = c;
		}

		/// <summary>
		/// Colour of a hue (degrees), saturation and brightness (0 to 1), opaque.
		/// </summary>
		internal static Color FromHsv(float hue, float s, float v)
		{
			hue = ((hue % 360f) + 360f) % 360f;
			float c = v * s;
			float h = hue / 60f;
			float x = c * (1 - Math.Abs(h % 2 - 1));
			float r = 0, g = 0, b = 0;
			switch ((int)Math.Floor(h))
			{
				case 0: r = c; g = x; break;
				case 1: r = x; g = c; break;
				case 2: g = c; b = x; break;
				case 3: g = x; b = c; break;
				case 4: r = x; b = c; break;
				default: r = c; b = x; break;
			}
			float m = v - c;
			return Color.FromArgb(
				(int)Math.Round((r + m) * 255f),
				(int)Math.Round((g + m) * 255f),
				(int)Math.Round((b + m) * 255f));
		}

		void PickAt(int x, int y)
		{
			int w = Math.Max(1, Width - 1);
			int h = Math.Max(1, Height - 1);
			saturation = Math.Max(0f, Math.Min(1f, (float)x / w));
			brightness = 1f - Math.Max(0f, Math.Min(1f, (float)y / h));
			color = FromHsv(mainColor.GetHue(), saturation, brightness);
			Invalidate();
			OnColorChanged(EventArgs.Empty);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
			{
				PickAt(e.X, e.Y);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left)
			{
				PickAt(e.X, e.Y);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle rect = ClientRectangle;
			if (rect.Width <= 0 || rect.Height <= 0)
			{
				return;
			}
			Color pure = FromHsv(mainColor.GetHue(), 1f, 1f);
			// White to the pure hue across, then transparent to black downwards.
			using (LinearGradientBrush across = new LinearGradientBrush(new Rectangle(0, 0, rect.Width + 1, rect.Height), Color.White, pure, LinearGradientMode.Horizontal))
			{
				e.Graphics.FillRectangle(across, rect);
			}
			using (LinearGradientBrush down = new LinearGradientBrush(new Rectangle(0, 0, rect.Width, rect.Height + 1), Color.FromArgb(0, Color.Black), Color.Black, LinearGradientMode.Vertical))
			{
				e.Graphics.FillRectangle(down, rect);
			}

			int mx = (int)Math.Round(saturation * (rect.Width - 1));
			int my = (int)Math.Round((1f - brightness) * (rect.Height - 1));
			e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
			using (Pen p = new Pen(brightness > 0.5f ? Color.Black : Color.White))
			{
				e.Graphics.DrawEllipse(p, mx - 4, my - 4, 8, 8);
			}
			using (Pen p = new Pen(SystemColors.ControlDark))
			{
				e.Graphics.DrawRectangle(p, 0, 0, rect.Width - 1, rect.Height - 1);
			}
		}
	}
}
