/*
 * Holds a saved drawing, made of its pages, an information block and a version string, and turns
 * it to and from XML through one shared XmlSerializer. The serializer is built lazily on first use
 * with attribute overrides, so System.Drawing structs are written as compact attributes and brush
 * or image objects as named elements. Code works with pages through a list, but they reach the XML
 * through an array property that the serializer reads on Save and assigns on Load. Dispose passes
 * on to every non-null page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;

namespace Cytelor.Drawing.Format
{
	[Serializable()]
	[XmlRootAttribute("Cytelor.Drawing.GraphicsEditor")]
	[XmlInclude(typeof(FileDrawingInformation))]
	[XmlInclude(typeof(FileCanvas))]
	[XmlInclude(typeof(ToolRepresentative))]
	public class FileDrawing : IDisposable
	{
		/// <summary>
		/// Written as an attribute on the root element; Load keeps whatever value the file carries.
		/// </summary>
		private string version = "1.0";
		private List<FileCanvas> pages = new List<FileCanvas>();
		private FileDrawingInformation information = new FileDrawingInformation();

		private static XmlSerializer serializer;

		public FileDrawing()
		{
		}

		[XmlAttribute]
		public string Version
		{
			get { return this.version; }
			set { this.version = value; }
		}

		[XmlIgnore]
		public List<FileCanvas> Pages
		{
			get { return this.pages; }
			[EditorBrowsable(EditorBrowsableState.Never)]
			set	{ this.pages = value; }
		}

		/// <summary>
		/// XML view of Pages. The getter hands out a fresh array copy, so edits to that array don't
		/// reach the list. The setter replaces the list with a new one built from the array read
		/// from the file.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlArray("Pages"), XmlArrayItem("Page", typeof(FileCanvas))]
		public FileCanvas[] SerializePages
		{
			get { return this.pages.ToArray(); }
			set { this.pages = new List<FileCanvas>(value); }
		}

		public FileDrawingInformation Information
		{
			get { return this.information; }
			[EditorBrowsable(EditorBrowsableState.Never)]
			set { this.information = value; }
		}

		/// <summary>
		/// Shared by every FileDrawing. Assigning a serializer replaces the lazily built one, and
		/// assigning null makes the next read build it again.
		/// </summary>
		public static XmlSerializer Serializer
		{
			get 
			{ 
				if (serializer == null) InitializeSerializer();
				return serializer;
			}
			set { serializer = value; }
		}

		private static void InitializeSerializer()
		{
			// One XmlAttributes object is reused for several members, so each member in a group
			// gets the same setting. This first group hides composite properties such as Size,
			// Location and Color.Name, so only the numeric parts are written.
			XmlAttributeOverrides overrides = new XmlAttributeOverrides();
			XmlAttributes attrs = new XmlAttributes();

			attrs.XmlIgnore = true;
			overrides.Add(typeof(SizeF), "Size", attrs);
			overrides.Add(typeof(PointF), "Location", attrs);
			overrides.Add(typeof(RectangleF), "Size", attrs);
			overrides.Add(typeof(RectangleF), "Location", attrs);
			overrides.Add(typeof(Color), "Name", attrs);

			// Coordinates and sizes become attributes. A RectangleF of 0, 0, 60, 40 is written as
			// X="0" Y="0" Width="60" Height="40" on its element instead of as child elements.
			attrs = new XmlAttributes();
			attrs.XmlAttribute = new XmlAttributeAttribute();
			overrides.Add(typeof(RectangleF), "X", attrs);
			overrides.Add(typeof(RectangleF), "Y", attrs);
			overrides.Add(typeof(RectangleF), "Width", attrs);
			overrides.Add(typeof(RectangleF), "Height", attrs);
	
			overrides.Add(typeof(Rectangle), "X", attrs);
			overrides.Add(typeof(Rectangle), "Y", attrs);
			overrides.Add(typeof(Rectangle), "Width", attrs);
			overrides.Add(typeof(Rectangle), "Height", attrs);

			overrides.Add(typeof(PointF), "X", attrs);
			overrides.Add(typeof(PointF), "Y", attrs);
			overrides.Add(typeof(Point), "X", attrs);
			overrides.Add(typeof(Point), "Y", attrs);

			overrides.Add(typeof(SizeF), "Width", attrs);
			overrides.Add(typeof(SizeF), "Height", attrs);
			overrides.Add(typeof(Size), "Width", attrs);
			overrides.Add(typeof(Size), "Height", attrs);

			// The runtime brush type picks the element name for the Item member of pens and
			// appearances, so a SolidBrushRepresentative is written as SolidBrush. On Load, the
			// element name chooses the type to create.
			attrs = new XmlAttributes();
			attrs.XmlElements.Add(new XmlElementAttribute("SolidBrush", typeof(SolidBrushRepresentative)));
			attrs.XmlElements.Add(new XmlElementAttribute("LinearGradientBrush", typeof(LinearGradientBrushRepresentative)));
			attrs.XmlElements.Add(new XmlElementAttribute("PathGradientBrush", typeof(PathGradientBrushRepresentative)));
			attrs.XmlElements.Add(new XmlElementAttribute("HatchBrush", typeof(HatchBrushRepresentative)));
			attrs.XmlElements.Add(new XmlElementAttribute("TextureBrush", typeof(TextureBrushRepresentative)));
			overrides.Add(typeof(PenRepresentative), "Item", attrs);
			overrides.Add(typeof(ToolAppearanceRepresentative), "Item", attrs);

			// A texture's image is either embedded data or a link, and the two are told apart by
			// element name.
			attrs = new XmlAttributes();
			attrs.XmlElements.Add(new XmlElementAttribute("ImageData", typeof(ImageDataRepresentative)));
			attrs.XmlElements.Add(new XmlElementAttribute("ImageLink", typeof(ImageLinkRepresentative)));
			overrides.Add(typeof(TextureBrushRepresentative), "Image", attrs);

			// Colors are stored as the four channel attributes A, R, G and B.
			attrs = new XmlAttributes();
			attrs.XmlAttribute = new XmlAttributeAttribute();
			overrides.Add(typeof(Color), "A", attrs);
			overrides.Add(typeof(Color), "R", attrs);
			overrides.Add(typeof(Color), "G", attrs);
			overrides.Add(typeof(Color), "B", attrs);

			serializer = new XmlSerializer(typeof(FileDrawing), overrides);
		}

		#region Saving / Loading

		public void Save(Stream stream)
		{
			FileDrawing.Serializer.Serialize(stream, this);
		}

		public static FileDrawing Load(Stream stream)
		{
			FileDrawing serializableObject = null;
			// The cast holds because the serializer was built for FileDrawing; malformed XML makes
			// Deserialize throw InvalidOperationException.
			serializableObject = (FileDrawing)Serializer.Deserialize(stream);
			return serializableObject;
		}

		public void Dispose()
		{
			// A null list and null pages are skipped. The list itself is not cleared, so disposed
			// pages stay referenced.
			if (this.pages != null)
				foreach (FileCanvas page in this.pages)
				{
					if (page != null)
					{
						page.Dispose();
					}
				}
		}

		#endregion
	}
}
