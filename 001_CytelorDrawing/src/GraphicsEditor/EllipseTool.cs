/*
 * Draws an ellipse in the bounds inherited from RectangleTool. It can draw a filled and outlined
 * ellipse from the shape appearance, a gray outline preview, or a single-brush version. It also
 * creates its representative.
 */
using System.Drawing;
using Cytelor.Drawing.Format;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class EllipseTool : RectangleTool
	{
		public EllipseTool() { }

		public override void DrawTool(Graphics g)
		{
			ShapeToolAppearance sta = (ShapeToolAppearance)Appearance;
			FitBrushes();
			g.FillEllipse(sta.Brush, bounds);
			// Width and height shrink by one so the outline stays inside bounds.
			if (sta.Pen.Width > 0)
				g.DrawEllipse(sta.Pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
		}

		public override void DrawToolRough(Graphics g)
		{
			g.DrawEllipse(Pens.Gray, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
		}

		public override void DrawToolColored(Graphics g, Brush brush)
		{
			if (NeedToFill)
			{
				g.FillEllipse(brush, bounds);
				return;
			}
			ShapeToolAppearance sta = (ShapeToolAppearance)Appearance;
			// A clone takes the given brush, leaving the appearance's own pen unchanged; using
			// disposes the clone.
			if (sta.Pen.Width > 0)
				using (Pen clonedPen = (Pen)sta.Pen.Clone())
				{
					clonedPen.Brush = brush;
					g.DrawEllipse(clonedPen, bounds);
				}
		}

		public override ToolRepresentative CreateRepresentative()
		{
			return new EllipseToolRepresentative(this);
		}
	}
}
