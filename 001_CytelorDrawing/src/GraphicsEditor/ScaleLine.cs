/*
 * Base control for a bar that maps between pixel positions and values of type T; subclasses supply
 * the drawing and both mappings. OnPaint clips the subclass drawing to a rounded frame path and
 * then strokes that frame in the renderer's border color. The frame is built lazily and discarded
 * on resize, so it matches the current size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
	public abstract class ScaleLine<T> : Control
	{
		private GraphicsPath frame;
		public abstract void Draw(Graphics graphics);
		public abstract T GetValue(int position);
		public abstract int GetValuePosition(T val);

		public ScaleLine()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (frame != null)
			{
				frame.Dispose();
				frame = null;
			}
		}

		public GraphicsPath Frame
		{
			get
			{
				if (frame == null)
				{
					frame = ShapesOperations.GetRoundedRectangle(new Rectangle(0, 0, Width - 1, Height - 1), 6);
				}
				return frame;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (Renderer.VisualStylesEnabled)
			{
				e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
			}
			e.Graphics.SetClip(Frame);
			Draw(e.Graphics);
			e.Graphics.ResetClip();
			using (Pen p = new Pen(Renderer.BorderColor))
			{
				p.Alignment = PenAlignment.Inset;
				// The field is used directly because reading Frame for the clip has already filled
				// it, so the border matches the clip region.
				e.Graphics.DrawPath(p, frame);
			}
		}

		public T this[int position]
		{
			get
			{
				return GetValue(position);
			}
		}

		public int this[T val]
		{
			get
			{
				return GetValuePosition(val);
			}
		}

	}
}
