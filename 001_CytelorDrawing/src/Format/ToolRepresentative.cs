/*
 * Defines the saved form of drawing tools. Each representative copies a tool's title, visibility,
 * lock, dock, bounds and appearance in its constructor, and GenerateOriginal rebuilds a live tool
 * from those values. Each concrete subclass supplies the abstract CreateTool as its factory step,
 * so the base can apply the shared settings to the right tool type. XmlInclude lists the
 * subclasses so the serializer can record and restore the concrete type. The text tool adds its
 * content and applies it after the base has built the tool.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace Cytelor.Drawing.Format
{
	[Serializable()]
	[XmlInclude(typeof(CalloutToolRepresentative))]
	[XmlInclude(typeof(EllipseToolRepresentative))]
	[XmlInclude(typeof(CurvesToolRepresentative))]
	[XmlInclude(typeof(ShapeToolRepresentative))]
	[XmlInclude(typeof(ToolsGroupRepresentative))]
	[XmlInclude(typeof(TextToolRepresentative))]
	[XmlInclude(typeof(RoundedRectangleToolRepresentative))]
	[XmlInclude(typeof(BitmapToolRepresentative))]
	[XmlInclude(typeof(RectangleToolRepresentative))]
	public abstract class ToolRepresentative : IRepresentative<GraphicsEditor.Tool>, IDisposable
	{
		public ToolRepresentative()
		{
		}

		public ToolRepresentative(GraphicsEditor.Tool obj)
		{
			this.bounds = this.defaultBounds;
			this.Title = obj.Title;
			this.Visible = obj.Visible;
			this.Bounds = obj.Bounds;
			this.Locked = obj.Locked;
			this.Dock = obj.Dock;
			this.Appearance = ToolAppearanceRepresentative.Create(obj.Appearance);
		}

		private ToolAppearanceRepresentative appearance;
		/// <summary>
		/// The element name follows the runtime type of the appearance, so a
		/// ShapeToolAppearanceRepresentative is written as ShapeAppearance, and reading that name
		/// back creates that type.
		/// </summary>
		[XmlElement("Appearance", Type = typeof(ToolAppearanceRepresentative))]
		[XmlElement("ShapeAppearance", Type = typeof(ShapeToolAppearanceRepresentative))]
		[XmlElement("TextAppearance", Type = typeof(TextToolAppearanceRepresentative))]
		[XmlElement("BitmapAppearance", Type = typeof(BitmapToolAppearanceRepresentative))]
		public ToolAppearanceRepresentative Appearance
		{
			get { return this.appearance; }
			set { this.appearance = value; }
		}

		private string title = string.Empty;
		[XmlAttribute]
		public string Title
		{
			get { return this.title; }
			set { this.title = value; }
		}
	
		private bool visible = true;
		[XmlAttribute]
		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; }
		}

		private bool locked = false;
		[XmlAttribute]
		public bool Locked
		{
			get { return this.locked; }
			set { this.locked = value; }
		}

		private ToolDockStyle dock = ToolDockStyle.None;
		[XmlAttribute]
		public ToolDockStyle Dock
		{
			get { return this.dock; }
			set { this.dock = value; }
		}

		/// <summary>
		/// ResetBounds restores this 60 by 40 frame at the origin. Bounds has no XmlAttribute, so
		/// it is written as a child element whose X, Y, Width and Height become attributes through
		/// the FileDrawing serializer's overrides.
		/// </summary>
		protected readonly RectangleF defaultBounds = new RectangleF(0, 0, 60, 40);
		protected RectangleF bounds;
		public RectangleF Bounds
		{
			get { return this.bounds; }
			[EditorBrowsable(EditorBrowsableState.Never)]
			set { this.bounds = value; }
		}
		private bool ShouldSerializeBounds()
		{
			return this.bounds.Equals(this.defaultBounds);
		}
		private void ResetBounds()
		{
			this.bounds = this.defaultBounds;
		}

		/// <summary>
		/// Returns a new default tool of the concrete type, to which GenerateOriginal then applies
		/// the saved settings.
		/// </summary>
		protected abstract GraphicsEditor.Tool CreateTool();
		/// <summary>
		/// A missing Appearance (a group whose members look different saves none) leaves the tool's
		/// own. The tool is moved first, then scaled to width and height.
		/// </summary>
		public virtual GraphicsEditor.Tool GenerateOriginal()
		{
			GraphicsEditor.Tool tool = this.CreateTool();
			if (this.appearance != null) tool.Appearance = this.appearance.GenerateOriginal();
			tool.SimpleMove(this.bounds.X, this.bounds.Y);
			tool.SimpleScaleTo(this.bounds.Width, this.bounds.Height);
			tool.Title = this.title;
			tool.Visible = this.visible;
			tool.Locked = this.locked;
			tool.Dock = this.dock;
			return tool;
		}

		/// <summary>
		/// Virtual so that subclasses holding more resources can extend it; only the appearance is
		/// released here.
		/// </summary>
		public virtual void Dispose()
		{
			if (this.appearance != null)
				this.appearance.Dispose();
		}
	}

	/// <summary>
	/// Adds no state of its own and stays abstract, so a concrete subclass still has to supply
	/// CreateTool.
	/// </summary>
	[Serializable()]
	public abstract class ShapeToolRepresentative : ToolRepresentative
	{
		public ShapeToolRepresentative()
		{
		}

		public ShapeToolRepresentative(GraphicsEditor.ShapeTool obj) : base(obj)
		{
		}
	}

	/// <summary>
	/// Rebuilds as a plain RectangleTool and saves nothing beyond the shared tool settings.
	/// </summary>
	[Serializable()]
	public class RectangleToolRepresentative : ShapeToolRepresentative
	{
		public RectangleToolRepresentative()
		{
		}

		public RectangleToolRepresentative(GraphicsEditor.RectangleTool obj) : base(obj)
		{
		}

		protected override GraphicsEditor.Tool CreateTool()
		{
			return new GraphicsEditor.RectangleTool();
		}
	}

	[Serializable()]
	public class TextToolRepresentative : RectangleToolRepresentative
	{
		public TextToolRepresentative()
		{
		}

		public TextToolRepresentative(GraphicsEditor.TextTool obj) : base(obj)
		{
			this.Content = obj.Content;
		}

		protected override GraphicsEditor.Tool CreateTool()
		{
			return new GraphicsEditor.TextTool();
		}

		/// <summary>
		/// Kept when the XML has no Content element. Without XmlAttribute, the serializer writes it
		/// as a child element.
		/// </summary>
		private string content = "Text";
		public string Content
		{
			get { return this.content; }
			set { this.content = value; }
		}

		public override GraphicsEditor.Tool GenerateOriginal()
		{
			// The cast holds because base.GenerateOriginal gets its tool from this class's
			// CreateTool, which returns a TextTool.
			GraphicsEditor.TextTool tool = (GraphicsEditor.TextTool)base.GenerateOriginal();
			tool.Content = this.content;
			return tool;
		}
	}
}
