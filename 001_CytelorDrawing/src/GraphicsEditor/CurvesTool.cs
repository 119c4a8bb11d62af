/*
 * A drawable shape defined by a GDI+ path. Each change to the path, whether through the setter or
 * by scaling, moving or rotating, ends by recomputing Bounds from the path, so Bounds tracks the
 * shape's current box. Drawing fills the path and outlines it with the appearance's pen. Hit tests
 * build a region from the path, and cloning and representatives carry the path along.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class CurvesTool : ShapeTool
    {
        protected GraphicsPath graphicsPath;

        public CurvesTool()
        {
            this.graphicsPath = new GraphicsPath();
        }

        /// <summary>
        /// The given path is taken over without a copy. Bounds follow the path, as with the property
        /// setter.
        /// </summary>
        public CurvesTool(GraphicsPath path)
        {
            // A null path throws, because the setter reads its bounds straight away.
            this.GraphicsPath = path;
        }

        public GraphicsPath GraphicsPath
        {
            get { return graphicsPath; }
            set
            {
                this.graphicsPath = value;
                this.Bounds = this.graphicsPath.GetBounds();
            }
        }

        public override void DrawTool(Graphics g)
        {
            ShapeToolAppearance appearance = (ShapeToolAppearance) this.Appearance;
            this.FitBrushes();
            g.FillPath(appearance.Brush, this.graphicsPath);

            // A zero-width pen means the path is filled but has no outline.
            if (appearance.Pen.Width > 0F)
            {
                g.DrawPath(appearance.Pen, this.graphicsPath);
            }
        }

        public override void DrawToolRough(Graphics g)
        {
            g.DrawPath(Pens.Gray, this.graphicsPath);
        }

        public override void DrawToolColored(Graphics g , Brush brush)
        {
            if (this.NeedToFill)
            {
                g.FillPath(brush, this.graphicsPath);
            }

            ShapeToolAppearance appearance = (ShapeToolAppearance)this.Appearance;
            if (appearance.Pen.Width > 0F)
            {
                // The pen is cloned so that swapping in the given brush leaves the appearance's
                // pen untouched, and the clone is disposed after drawing.
                using (Pen pen = (Pen)appearance.Pen.Clone())
                {
                    pen.Brush = brush;
                    g.DrawPath(pen, this.graphicsPath);
                }
            }
        }

        public override bool ContainsPoint(PointF p)
        {
            // The region covers the filled interior, so a point inside a closed curve counts even
            // when it is far from the outline.
            return new Region(this.graphicsPath).IsVisible(p);
        }

        public override bool ContainsRectangle(RectangleF r)
        {
            // Returns true when any part of the rectangle lies in the region, not only when the
            // whole rectangle is inside.
            return new Region(this.graphicsPath).IsVisible(r);
        }

        public override PointF[] GetPoints()
        {
            return this.graphicsPath.PathPoints;
        }

        public override float FitTo(RectangleF rect)
        {
            // The size is set first, and the move then puts the scaled path's top-left corner on
            // the rectangle's corner; for a rectangle at (50, 60) sized 30x40, the path ends up
            // 30x40 with its corner at (50, 60).
            this.SimpleScaleTo(rect.Width, rect.Height);
            this.SimpleMove(rect.X, rect.Y);
            return base.FitTo(rect);
        }

        public override void SimpleScaleTo(float sizeX, float sizeY)
        {
            if (!this.rendered)
            {
                this.Render();
            }

            Matrix matrix = new Matrix();
            RectangleF originalBounds = this.graphicsPath.GetBounds();
            // For example, 10x20 bounds scaled to 30x40 give factors 3 and 2. A zero width or
            // height (a straight line) keeps factor 1 on that axis.
            matrix.Scale(originalBounds.Width == 0 ? 1 : sizeX / originalBounds.Width,
                originalBounds.Height == 0 ? 1 : sizeY / originalBounds.Height);
            this.graphicsPath.Transform(matrix);


            // Пересчет начала координат после масштабирования
            RectangleF newBounds = this.graphicsPath.GetBounds();
            matrix = new Matrix();
            // Scaling about the origin shifts the path, and this translation returns its corner to
            // the old Bounds. For example, bounds at (5, 5) scaled by 3 and 2 land at (15, 10), so
            // the path moves by (-10, -5).
            matrix.Translate(
                -(newBounds.X - this.Bounds.X),
                -(newBounds.Y - this.Bounds.Y)
            );
            this.graphicsPath.Transform(matrix);
            
            this.Bounds = this.graphicsPath.GetBounds();
        }

        public override void SimpleMove(float moveX, float moveY)
        {
            if (!this.rendered)
            {
                this.Render();
            }

            Matrix matrix = new Matrix();
            RectangleF sourceBounds = this.graphicsPath.GetBounds();
            // moveX and moveY give the new top-left position, not offsets: a path whose bounds
            // start at (5, 5) and is moved with (20, 30) is shifted by (15, 25).
            matrix.Translate(moveX - sourceBounds.X, moveY - sourceBounds.Y);
            this.graphicsPath.Transform(matrix);

            this.Bounds = this.graphicsPath.GetBounds();
        }

        public virtual void SimpleRotate(float angle)
        {
            if (!this.rendered)
            {
                this.Render();
            }

            Matrix matrix = new Matrix();
            // The rotation is about the coordinate origin, not the shape, so the shape can also
            // change position; Bounds becomes the axis-aligned box of the rotated path.
            matrix.Rotate(angle);
            this.graphicsPath.Transform(matrix);

            this.Bounds = this.graphicsPath.GetBounds();
        }

        public virtual void SimpleRotateAt(float angle, PointF point)
        {
            if (!this.rendered)
            {
                this.Render();
            }

            Matrix matrix = new Matrix();
            matrix.RotateAt(angle, point);
            this.graphicsPath.Transform(matrix);

            this.Bounds = this.graphicsPath.GetBounds();
        }

        public virtual void Rotate(float angle)
        {
            this.SimpleRotate(angle);
            this.OnRequestRedraw(EventArgs.Empty);
        }

        public virtual void RotateAt(float angle, PointF point)
        {
            this.SimpleRotateAt(angle, point);
            this.OnRequestRedraw(EventArgs.Empty);
        }

        public override CurvesTool ToCurves()
        {
            return (CurvesTool) this.Clone();
        }

        public override Format.ToolRepresentative CreateRepresentative()
        {
            return new Format.CurvesToolRepresentative(this);
        }

        public override object Clone()
        {
            CurvesTool tool = (CurvesTool)base.Clone();
            // The copy gets its own clone of the path, set through the property so that its Bounds
            // follow that path; transforming one tool leaves the other tool's path unchanged.
            tool.GraphicsPath = (GraphicsPath) this.graphicsPath.Clone();
            return tool;
        }

        public override void Dispose()
        {
            if (this.graphicsPath != null)
            {
                this.graphicsPath.Dispose();
            }
            base.Dispose();
        }
    }
}
