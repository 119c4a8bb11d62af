/*
 * Holds a Pen's settings as XML-serializable values plus a BrushRepresentative, and builds an
 * equivalent Pen from them through GenerateOriginal. A solid-color pen is stored as a solid-brush
 * representative, and any other pen passes its brush to BrushRepresentative.Create. Dispose passes
 * disposal on to the held brush representative.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.Format
{
	[Serializable]
	public class PenRepresentative : IRepresentative<Pen>, IDisposable
	{
		private PenAlignment alignment;
		private BrushRepresentative brush;
		private DashCap dashCap;
		private float dashOffset;
		private DashStyle dashStyle;
		private LineCap endCap;
		private LineJoin lineJoin;
		private LineCap startCap;
		private float width;

		public PenRepresentative()
		{
			// XmlSerializer uses the parameterless constructor. It starts with a transparent solid
			// brush, so brush is not null when the XML has no Brush element.
			brush = new SolidBrushRepresentative((SolidBrush)Brushes.Transparent);
		}

		public PenRepresentative(Pen obj)
		{
			alignment = obj.Alignment;
			// For a solid pen the color is read from Color and wrapped in a new SolidBrush,
			// instead of being taken from the Brush property.
			if (obj.PenType == PenType.SolidColor)
			{
				brush = new SolidBrushRepresentative(new SolidBrush(obj.Color));
			}
			else
			{
				brush = BrushRepresentative.Create(obj.Brush);
			}
			dashCap = obj.DashCap;
			dashOffset = obj.DashOffset;
			dashStyle = obj.DashStyle;
			endCap = obj.EndCap;
			lineJoin = obj.LineJoin;
			startCap = obj.StartCap;
			width = obj.Width;
		}

		[XmlAttribute]
		public PenAlignment Alignment
		{
			get
			{
				return alignment;
			}
			set
			{
				alignment = value;
			}
		}

		public BrushRepresentative Brush
		{
			get
			{
				return brush;
			}
			set
			{
				// A null value is ignored and the previous representative is kept, so
				// GenerateOriginal always has a brush to call.
				if(value!=null)
				{
					brush = value;
				}
			}
		}

		[XmlAttribute]
		public DashCap DashCap
		{
			get
			{
				return dashCap;
			}
			set
			{
				dashCap = value;
			}
		}

		[XmlAttribute]
		public float DashOffset
		{
			get
			{
				return dashOffset;
			}
			set
			{
				dashOffset = value;
			}
		}

		[XmlAttribute]
		public DashStyle DashStyle
		{
			get
			{
				return dashStyle;
			}
			set
			{
				dashStyle = value;
			}
		}

		[XmlAttribute]
		public LineCap EndCap
		{
			get
			{
				return endCap;
			}
			set
			{
				endCap = value;
			}
		}

		[XmlAttribute]
		public LineJoin LineJoin
		{
			get
			{
				return lineJoin;
			}
			set
			{
				lineJoin = value;
			}
		}

		[XmlAttribute]
		public LineCap StartCap
		{
			get
			{
				return startCap;
			}
			set
			{
				startCap = value;
			}
		}

		[XmlAttribute]
		public float Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}

		public Pen GenerateOriginal()
		{
			// The Pen is built from the brush first, and every other setting is copied onto it
			// afterwards. The caller owns the returned Pen and must dispose it.
			Pen p = new Pen(brush.GenerateOriginal());
			p.Alignment = alignment;
			p.DashCap = dashCap;
			p.DashOffset = dashOffset;
			p.DashStyle = dashStyle;
			p.EndCap = endCap;
			p.LineJoin = lineJoin;
			p.StartCap = startCap;
			p.Width = width;
			return p;
		}

		public void Dispose()
		{
			if (brush != null)
			{
				brush.Dispose();
			}
		}
	}
}
