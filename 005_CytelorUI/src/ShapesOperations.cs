/*
 * Builds closed rounded-rectangle paths from four corner arcs. The float and integer overloads add
 * the same arcs.
 */
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Cytelor.UI
{
    public sealed class ShapesOperations
    {
        public static GraphicsPath GetRoundedRectangle( RectangleF rect, float radius )
        {
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();

            // radius is passed as the arc's width and height, so it acts as the corner's diameter;
            // for rect (0, 0, 100, 50) with radius 10, the top-left arc lies in (0, 0, 10, 10).
            // The arcs go clockwise from the left edge, the path joins consecutive arcs with
            // straight edges, and CloseFigure adds the final edge.
            path.AddArc( rect.X, rect.Y, radius, radius, -180.0f, 90.0f );
            path.AddArc( rect.Right - radius, rect.Y, radius, radius, -90.0f, 90.0f );
            path.AddArc( rect.Right - radius, rect.Bottom - radius, radius, radius, 0.0f, 90.0f );
            path.AddArc( rect.X, rect.Bottom - radius, radius, radius, 90.0f, 90.0f );
            
            path.CloseFigure();
            return path;
        }

        public static GraphicsPath GetRoundedRectangle( Rectangle rect, int radius )
        {
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();

            // Same corner arcs as the float overload, with radius again acting as the diameter.
            path.AddArc( rect.X, rect.Y, radius, radius, -180.0f, 90.0f );
            path.AddArc( rect.Right - radius, rect.Y, radius, radius, -90.0f, 90.0f );
            path.AddArc( rect.Right - radius, rect.Bottom - radius, radius, radius, 0.0f, 90.0f );
            path.AddArc( rect.X, rect.Bottom - radius, radius, radius, 90.0f, 90.0f );

            path.CloseFigure();
            return path;
        }
    }
}
