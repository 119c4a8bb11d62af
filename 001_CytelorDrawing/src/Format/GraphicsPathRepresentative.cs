/*
 * Turns a GraphicsPath into plain point, type-byte and fill-mode values that XmlSerializer can
 * write, and builds a new path from them again with GenerateOriginal.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.Format
{
	public class GraphicsPathRepresentative : IRepresentative<GraphicsPath>, IDisposable
	{
		private PointF[] pathPoints;
		private byte[] pathTypes;
		private FillMode fillMode;

		public GraphicsPathRepresentative()
		{

		}

		public GraphicsPathRepresentative(GraphicsPath obj)
		{
			// The two arrays are paired by index, so point i goes with type byte i; both must keep
			// the same length.
			pathPoints = obj.PathPoints;
			pathTypes = obj.PathTypes;
			fillMode = obj.FillMode;
		}

		[XmlArrayItem("P")]
		public PointF[] PathPoints
		{
			get
			{
				return pathPoints;
			}
			set
			{
				pathPoints = value;
			}
		}

		[XmlArrayItem("B")]
		public byte[] PathTypes
		{
			get
			{
				return pathTypes;
			}
			set
			{
				pathTypes = value;
			}
		}

		[XmlAttribute]
		public FillMode FillMode
		{
			get
			{
				return fillMode;
			}
			set
			{
				fillMode = value;
			}
		}

		public GraphicsPath GenerateOriginal()
		{
			// Both arrays must be set before this call, because the parameterless constructor
			// leaves them null.
			return new GraphicsPath(pathPoints, pathTypes, fillMode);
		}

		public void Dispose()
		{
		}
	}
}
