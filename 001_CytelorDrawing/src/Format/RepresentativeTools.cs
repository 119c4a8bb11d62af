using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Windows.Forms;

using Cytelor.Drawing.GraphicsEditor;

namespace Cytelor.Drawing.Format {
	/// <summary>
	/// Represents a callout tool.
	/// </summary>
	[Serializable]
	public class CalloutToolRepresentative : RoundedRectangleToolRepresentative {

		private RectangleF rectangle;
		private PointF[] points;

		/// <summary>
		/// Initializes a new instance of the CalloutToolRepresentative class.
		/// </summary>
		public CalloutToolRepresentative()
			: base() {
		}

		/// <summary>
		/// Initializes a new instance of the CalloutToolRepresentative class.
		/// </summary>
		/// <param name="obj">The object to represent.</param>
		public CalloutToolRepresentative(CalloutTool obj)
			: base(obj) {

				// The points array is kept by reference, not copied.
				this.points = obj.Points;
				this.rectangle = obj.Rectangle;
		}

		/// <summary>
		/// Creates a new tool object of the represented tool's type.
		/// </summary>
		/// <returns>A new tool.</returns>
		protected override Tool CreateTool() {
			return new CalloutTool();
		}

		/// <summary>
		/// Gets or sets the rectangle points.
		/// </summary>
		public RectangleF Rectangle {
			get {
				return this.rectangle;
			}
			set {
				this.rectangle = value;
			}
		}

		/// <summary>
		/// Gets or sets the callout points.
		/// </summary>
		[XmlArray]
		public PointF[] Points {
			get {
				return this.points;
			}
			set {
				this.points = value;
			}
		}

		/// <summary>
		/// Generates the tool from its representative.
		/// </summary>
		/// <returns>The generated tool.</returns>
		public override Tool GenerateOriginal() {

			// The base class creates the tool through CreateTool, so this cast holds and the
			// shared rounded-rectangle state is already restored.
			CalloutTool tool = (CalloutTool)base.GenerateOriginal();

			tool.Rectangle = this.rectangle;
			tool.Points = this.points;

			return tool;
		}
	}

	/// <summary>
	/// Represents a color blend.
	/// </summary>
	[Serializable]
	public class ColorBlendRepresentative : IRepresentative<ColorBlend> {

		private ColorRepresentative[] colors;
		private float[] positions;

		/// <summary>
		/// Initializes a new instance of the ColorBlendRepresentative class.
		/// </summary>
		public ColorBlendRepresentative() {
		}

		/// <summary>
		/// Initializes a new instance of the ColorBlendRepresentative class.
		/// </summary>
		/// <param name="obj">The color blend instance to represent.</param>
		public ColorBlendRepresentative(ColorBlend obj) {
				
			// Positions and colours are paired by index, so both arrays must have the same length.
			this.positions = obj.Positions;
			this.colors = ColorRepresentative.GenerateRepresentatives(obj.Colors);
		}

		/// <summary>
		/// Gets or sets the colors.
		/// </summary>
		public ColorRepresentative[] Colors {
			get {
				return this.colors;
			}
			set {
				this.colors = value;
			}
		}

		/// <summary>
		/// Gets or sets the color bends.
		/// </summary>
		[XmlArrayItem("F")]
		public float[] Positions {
			get {
				return this.positions;
			}
			set {
				this.positions = value;
			}
		}

		/// <summary>
		/// Generates a color blend instance from the representative.
		/// </summary>
		/// <returns>A color blend.</returns>
		public ColorBlend GenerateOriginal() {

			// The blend's size is taken from the positions array; a null positions array throws
			// here.
			ColorBlend blend = new ColorBlend(this.positions.Length);

			blend.Positions = this.positions;
			blend.Colors = ColorRepresentative.GenerateOriginals(this.colors);

			return blend;
		}

	}

}
