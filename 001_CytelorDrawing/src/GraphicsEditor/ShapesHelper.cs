using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Cytelor.Drawing.GraphicsEditor;

namespace Cytelor.Drawing.GraphicsEditor {
	/// <summary>
	/// Provides helper methods and properties intended
	/// to assist with displaying complicated shapes ctreations.
	/// </summary>
	public sealed class ShapesHelper {

		/// <summary>
		/// Retrieves the bounds of the provided tools list.
		/// </summary>
		/// <param name="tools">Collection of tools.</param>
		/// <returns>An array of bounds.</returns>
		public static RectangleF[] GetToolsBounds(IEnumerable<Tool> tools) {

			// One bounds rectangle per tool, in the order in which the tools are enumerated.
			List<RectangleF> l = new List<RectangleF>();

			foreach (Tool tool in tools)
				l.Add(tool.Bounds);

			return l.ToArray();
		}

		/// <summary>
		/// Retrieves the common bounds of a provided rectangles.
		/// </summary>
		/// <param name="rects">Array of rectangles.</param>
		/// <returns>common bounds of all the items in the collection.</returns>
		public static RectangleF GetCommonBounds(RectangleF[] rects) {

			// An empty array gives RectangleF.Empty instead of the bounds of an empty path.
			if (rects.Length > 0) {

				using (GraphicsPath g = new GraphicsPath()) {
					g.AddRectangles(rects);

					return g.GetBounds();
				}
			}
			else {
				return RectangleF.Empty;
			}
		}

		/// <summary>
		/// Retrieves the common bounds of a provided tools list.
		/// </summary>
		/// <param name="tools">Collection of tools.</param>
		/// <returns>Common bounds of all the items in the collection.</returns>
		public static RectangleF GetToolsCommonBounds(IEnumerable<Tool> tools) {
			return GetCommonBounds(GetToolsBounds(tools));
		}

		/// <summary>
		/// Enlarges a floating-point rectangle by a specified size.
		/// </summary>
		/// <param name="rect">Source rectangle.</param>
		/// <param name="val">Size.</param>
		/// <returns>A new bigger rectangle.</returns>
		public static RectangleF EnlargeRectangle(RectangleF rect, float val) {
			// The rectangle grows by val on every side, so the size grows by 2 * val; a negative
			// val shrinks it.
			return new RectangleF(rect.X - val, rect.Y - val, rect.Width + val * 2, rect.Height + val * 2);
		}

		/// <summary>
		/// Enlarges an integer rectangle by a specified size.
		/// </summary>
		/// <param name="rect">Source rectangle.</param>
		/// <param name="val">Size.</param>
		/// <returns>A new bigger rectangle.</returns>
		public static Rectangle EnlargeRectangle(Rectangle rect, int val) {
			return new Rectangle(rect.X - val, rect.Y - val, rect.Width + val * 2, rect.Height + val * 2);
		}

		/// <summary>
		/// Scales a floating-point rectangle by a specified size.
		/// </summary>
		/// <param name="rect">Source rectangle.</param>
		/// <param name="scale">Scale.</param>
		/// <returns>A new scaled rectangle.</returns>
		public static RectangleF ScaleRectangle(RectangleF rect, float scale) {
			return new RectangleF(rect.X * scale, rect.Y * scale, rect.Width * scale, rect.Height * scale);
		}

		/// <summary>
		/// Scales an integer rectangle by a specified size.
		/// </summary>
		/// <param name="rect">Source rectangle.</param>
		/// <param name="scale">Scale.</param>
		/// <returns>A new scaled rectangle.</returns>
		public static Rectangle ScaleRectangle(Rectangle rect, float scale) {
			// Each scaled value is truncated toward zero, so a position and size of 2.9 become 2.
			return new Rectangle((int)(rect.X * scale), (int)(rect.Y * scale), (int)(rect.Width * scale), (int)(rect.Height * scale));
		}

		/// <summary>
		/// Retrieves rounded corners version from rectangles.
		/// (A rounded rectangle path can then be pushed with GraphicsPath.AddPath method).
		/// </summary>
		/// <param name="rects">List of rectangles.</param>
		/// <param name="radius">Radius of the rounded corners.</param>
		/// <returns>A new graphic path.</returns>
		public static GraphicsPath GetRoundedRectangle(RectangleF[] rects, float radius) {

			// The caller owns and must dispose the returned path; each rectangle becomes a
			// separate closed figure.
			GraphicsPath path = new GraphicsPath();

			foreach (RectangleF rect in rects) {
				path.StartFigure();
				// radius is used as the arc's box width and height, so the corner's curve radius
				// is radius / 2.
				path.AddArc(rect.X, rect.Y, radius, radius, -180, 90);
				path.AddArc(rect.Right - radius, rect.Y, radius, radius, -90, 90);
				path.AddArc(rect.Right - radius, rect.Bottom - radius, radius, radius, 0, 90);
				path.AddArc(rect.X, rect.Bottom - radius, radius, radius, 90, 90);
				path.CloseFigure();
			}

			return path;
		}

		/// <summary>
		/// Retrieves a rounded corners version from a rectangle.
		/// (A rounded rectangle path can then be pushed with GraphicsPath.AddPath method).
		/// </summary>
		/// <param name="rect">Source rectangle.</param>
		/// <param name="radius">Radius of the rounded corners.</param>
		/// <returns>A new graphic path.</returns>
		public static GraphicsPath GetRoundedRectangle(RectangleF rect, float radius) {

			// Same four corner arcs as the array overload, drawn clockwise from the top left; the
			// caller disposes the path.
			GraphicsPath path = new GraphicsPath();

			path.StartFigure();
			path.AddArc(rect.X, rect.Y, radius, radius, -180, 90);
			path.AddArc(rect.Right - radius, rect.Y, radius, radius, -90, 90);
			path.AddArc(rect.Right - radius, rect.Bottom - radius, radius, radius, 0, 90);
			path.AddArc(rect.X, rect.Bottom - radius, radius, radius, 90, 90);
			path.CloseFigure();
		
			return path;
		}

	} // class ShapesHelper;
}
