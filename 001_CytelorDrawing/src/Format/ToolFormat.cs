using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.Format
{
    /// <summary>
    /// representative of <see cref="Cytelor.Drawing.GraphicsEditor.ShapeToolAppearance"/>
    /// </summary>
    [Serializable()]
    [XmlInclude(typeof(TextureBrushRepresentative))]
    [XmlInclude(typeof(PathGradientBrushRepresentative))]
    [XmlInclude(typeof(HatchBrushRepresentative))]
    [XmlInclude(typeof(LinearGradientBrushRepresentative))]
    [XmlInclude(typeof(PenRepresentative))]
    [XmlInclude(typeof(PenRepresentative))]
    [XmlInclude(typeof(BrushRepresentative))]
    [XmlInclude(typeof(SolidBrushRepresentative))]
    public class ShapeToolAppearanceRepresentative : ToolAppearanceRepresentative
    {
        /// <summary>
        /// The XmlElement names on Brush let the serializer record which kind of brush is stored
        /// and rebuild that kind when loading.
        /// </summary>
        BrushRepresentative brush;
        PenRepresentative pen;

        /// <summary>
        /// empty constructor
        /// </summary>
        public ShapeToolAppearanceRepresentative()
        { }

        /// <summary>
        /// build a representative for shape appearance
        /// </summary>
        /// <param name="obj">object to look like</param>
        public ShapeToolAppearanceRepresentative(Cytelor.Drawing.GraphicsEditor.ShapeToolAppearance obj)
            : base(obj)
        {
            // The pen is always wrapped, but the brush goes through a factory so the right brush
            // subtype is chosen.
            pen = new PenRepresentative(obj.Pen);
            brush = BrushRepresentative.Create(obj.Brush);
        }

        /// <summary>
        /// factory method to create correct ToolAppearance object
        /// </summary>
        /// <returns>object</returns>
        protected override Cytelor.Drawing.GraphicsEditor.ToolAppearance CreateAppearance()
        { return new Cytelor.Drawing.GraphicsEditor.ShapeToolAppearance(); }

        /// <summary>
        /// brush representative
        /// </summary>
        [XmlElement("LinearGradientBrush", typeof(LinearGradientBrushRepresentative)),
        XmlElement("HatchBrush", typeof(HatchBrushRepresentative)),
        XmlElement("PathGradientBrush", typeof(PathGradientBrushRepresentative)),
        XmlElement("TextureBrush", typeof(TextureBrushRepresentative)),
        XmlElement("SolidBrush", typeof(SolidBrushRepresentative))]
        public BrushRepresentative Brush
        {
            get { return brush; }
            set { brush = value; }
        }

        /// <summary>
        /// pen representative
        /// </summary>
        public PenRepresentative Pen
        {
            get { return pen; }
            set { pen = value; }
        }

        /// <summary>
        /// generate an instance of ToolAppearance represented
        /// </summary>
        /// <returns>instance</returns>
        public override Cytelor.Drawing.GraphicsEditor.ToolAppearance GenerateOriginal()
        {
            // The cast holds because the overridden CreateAppearance returns a
            // ShapeToolAppearance.
            Cytelor.Drawing.GraphicsEditor.ShapeToolAppearance app = (Cytelor.Drawing.GraphicsEditor.ShapeToolAppearance)base.GenerateOriginal();
            // Throws if the brush or pen was never set, for example when it is missing from the
            // loaded XML.
            app.Brush = brush.GenerateOriginal();
            app.Pen = pen.GenerateOriginal();
            return app;
        }

        /// <summary>
        /// dispose
        /// </summary>
        public override void Dispose()
        {
            // Null checks are needed because an instance made by the empty constructor may have no
            // pen or brush.
            if (pen != null) pen.Dispose();
            if (brush != null) brush.Dispose();
            base.Dispose();
        }
    }

    /// <summary>
    /// representative of <see cref="Cytelor.Drawing.GraphicsEditor.BitmapToolAppearance"/>
    /// </summary>
    [Serializable()]
    public class BitmapToolAppearanceRepresentative : ToolAppearanceRepresentative
    {
        float transparency;

        /// <summary>
        /// empty constructor
        /// </summary>
        public BitmapToolAppearanceRepresentative()
        { }

        /// <summary>
        /// build a representative for shape appearance
        /// </summary>
        /// <param name="obj">object to look like</param>
        public BitmapToolAppearanceRepresentative(Cytelor.Drawing.GraphicsEditor.BitmapToolAppearance obj)
            : base(obj)
        {
            // Transparency is the only state this subclass adds.
            transparency = obj.Transparency;
        }

        /// <summary>
        /// factory method to create correct ToolAppearance object
        /// </summary>
        /// <returns>object</returns>
        protected override Cytelor.Drawing.GraphicsEditor.ToolAppearance CreateAppearance()
        { return new Cytelor.Drawing.GraphicsEditor.BitmapToolAppearance(); }

        /// <summary>
        /// image transparency
        /// </summary>
        [XmlAttribute()]
        public float Transparency
        {
            get { return transparency; }
            set { transparency = value; }
        }

        /// <summary>
        /// generate an instance of ToolAppearance represented
        /// </summary>
        /// <returns>instance</returns>
        public override Cytelor.Drawing.GraphicsEditor.ToolAppearance GenerateOriginal()
        {
            // The cast holds because the overridden CreateAppearance returns a
            // BitmapToolAppearance.
            Cytelor.Drawing.GraphicsEditor.BitmapToolAppearance app = (Cytelor.Drawing.GraphicsEditor.BitmapToolAppearance)base.GenerateOriginal();
            app.Transparency = transparency;
            return app;
        }
    }
}
