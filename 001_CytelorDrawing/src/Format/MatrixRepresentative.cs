/*
 * Stores a Matrix as its element array and offsets so it can be written to XML, and rebuilds a
 * Matrix from them.
 */
using System;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace Cytelor.Drawing.Format
{
	[Serializable()]
	public class MatrixRepresentative : IRepresentative<Matrix>
	{
		public MatrixRepresentative()
		{
		}

		public MatrixRepresentative(Matrix obj)
		{
			this.Elements = obj.Elements;
			this.OffsetX = obj.OffsetX;
			this.OffsetY = obj.OffsetY;
		}

		private float[] elements;
		[XmlArrayItem("F")]
		public float[] Elements
		{
			get { return this.elements; }
			set { this.elements = value; }
		}

		private float offsetX;
		[XmlAttribute]
		public float OffsetX
		{
			get { return this.offsetX; }
			set { this.offsetX = value; }
		}

		private float offsetY;
		[XmlAttribute]
		public float OffsetY
		{
			get { return this.offsetY; }
			set { this.offsetY = value; }
		}

		public Matrix GenerateOriginal()
		{
			// Only the first four elements are read, as m11, m12, m21 and m22, and the translation
			// comes from OffsetX and OffsetY. A null or shorter Elements array throws.
			return new Matrix(
				this.elements[0],
				this.elements[1],
				this.elements[2],
				this.elements[3],
				this.offsetX,
				this.offsetY
				);
		}
	}
}
