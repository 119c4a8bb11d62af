using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.Format
{
	/// <summary>
	/// Provides a serializable representative to <see cref="PathGradientBrush"/>.
	/// </summary>
	[Serializable()]
	public class PathGradientBrushRepresentative : BrushRepresentative
	{
		/// <summary>
		/// Fields mirror the brush's settable properties. Only the bounding rectangle of the path
		/// is kept, not its points.
		/// </summary>
		private BlendRepresentative blend;
		private ColorRepresentative centerColor;
		private PointF centerPoint;
		private PointF focusScales;
		private ColorBlendRepresentative interpolationColors;
		private RectangleF rectangle;
		private ColorRepresentative[] surroundColors;
		private WrapMode wrapMode;

		/// <summary>
		/// Creates a new instance of <see cref="PathGradientBrushRepresentative"/>.
		/// </summary>
		public PathGradientBrushRepresentative()
		{
		}

		/// <summary>
		/// Creates a new instance of <see cref="PathGradientBrushRepresentative"/> with the given <see cref="PathGradientBrush"/>.
		/// </summary>
		public PathGradientBrushRepresentative(PathGradientBrush obj)
		{
			blend = new BlendRepresentative(obj.Blend);
			centerColor = new ColorRepresentative(obj.CenterColor);
			centerPoint = obj.CenterPoint;
			focusScales = obj.FocusScales;
			interpolationColors = new ColorBlendRepresentative(obj.InterpolationColors);
			surroundColors = ColorRepresentative.GenerateRepresentatives(obj.SurroundColors);
			wrapMode = obj.WrapMode;
			// GenerateOriginal rebuilds the path from this rectangle alone.
			rectangle = obj.Rectangle;
		}

		/// <summary>
		/// Gets or sets the blend.
		/// </summary>
		public BlendRepresentative Blend
		{
			get { return blend; }
			set { blend = value; }
		}

		/// <summary>
		/// Gets or sets the center color of the gradient.
		/// </summary>
		public ColorRepresentative CenterColor
		{
			get { return centerColor; }
			set { centerColor = value; }
		}

		/// <summary>
		/// Gets or sets the center point of the gradient in relation to the bounds.
		/// </summary>
		/// <remarks>
		/// Values for x and y combine to specify the center point.
		/// The X and Y properties of the PointF structure are values from zero through one inclusive.
		/// Each value is a percentage of a dimension of the path rectangle.
		/// For example, the values (0.25, 0.5) specify a point that is one-fourth of the
		/// width and one-half the height of the path rectangle.
		/// </remarks>
		public PointF CenterPoint
		{
			get { return centerPoint; }
			set { centerPoint = value; }
		}

		/// <summary>
		/// Gets or sets the focus scales for the gradient.
		/// </summary>
		/// <remarks>
		/// The values can range from 0.0f through 1.0f. You can specify default interpolation
		/// colors that can be interpolated between the center and the edge of a
		/// PathGradientBrush by using the InterpolationColors, FocusScales, CenterColor
		/// and CenterPoint properties.
		/// </remarks>
		public PointF FocusScales
		{
			get { return focusScales; }
			set { focusScales = value; }
		}

		/// <summary>
		/// Gets or sets the colors and positions to use in interpolating between colors in a blended path.
		/// </summary>
		public ColorBlendRepresentative InterpolationColors
		{
			get { return interpolationColors; }
			set { interpolationColors = value; }
		}

		/// <summary>
		/// Gets the bounding rectangle of the path gradient.
		/// </summary>
		public RectangleF Rectangle
		{
			// The setter stays public so XML serialization can restore the value. EditorBrowsable
			// only hides it from code completion.
			get { return rectangle; }
			[EditorBrowsable(EditorBrowsableState.Never)]
			set { rectangle = value; }
		}

		/// <summary>
		/// Gets or sets an array of <see cref="ColorRepresentative"/> objects that correspond to the points in the path gradient.
		/// </summary>
		public ColorRepresentative[] SurroundColors
		{
			get { return surroundColors; }
			set { surroundColors = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="WrapMode"/> of the brush.
		/// </summary>
		[XmlAttribute()]
		public WrapMode WrapMode
		{
			// XmlAttribute writes WrapMode as an attribute of the element rather than as a child
			// element.
			get { return wrapMode; }
			set { wrapMode = value; }
		}

		#region IRepresentative Members

		/// <summary>
		/// Regenerates the original <see cref="Brush"/>.
		/// </summary>
		/// <returns>The regenerated original <see cref="Brush"/>.</returns>
		public override Brush GenerateOriginal()
		{
			PathGradientBrush b;
			// The path is always the four corners of the saved rectangle, clockwise from top-left,
			// so a brush built from an ellipse or any other path comes back rectangular.
			// SurroundColors may therefore hold at most four colours; GDI+ rejects a longer array
			// with ArgumentException.
			PointF[] points = new PointF[4];
			points[0] = rectangle.Location;
			points[1] = new PointF(rectangle.Right, rectangle.Top);
			points[2] = new PointF(rectangle.Right, rectangle.Bottom);
			points[3] = new PointF(rectangle.Left, rectangle.Bottom);

			b = new PathGradientBrush(points);
			// blend and centerColor must be set. An instance made with the parameterless
			// constructor and never filled throws NullReferenceException here.
			if (blend.Positions.Length > 1) b.Blend = blend.GenerateOriginal();
			b.CenterColor = centerColor.GenerateOriginal();
			b.CenterPoint = centerPoint;
			b.FocusScales = focusScales;
			if (interpolationColors.Positions.Length > 1) b.InterpolationColors = interpolationColors.GenerateOriginal();
			b.SurroundColors = ColorRepresentative.GenerateOriginals(surroundColors);
			b.WrapMode = wrapMode;
			return b;
		}

		#endregion
	}
}
