using System;
using System.Xml.Serialization;

namespace Cytelor.Drawing.Format
{
    /// <summary>
    /// representative of <see cref="Cytelor.Drawing.GraphicsEditor.TextToolAppearance"/>
    /// </summary>
    [Serializable()]
    public class TextToolAppearanceRepresentative : ShapeToolAppearanceRepresentative
    {
        /// <summary>
        /// The font goes through FontRepresentative; the alignment is kept by name.
        /// </summary>
        FontRepresentative font;
        Cytelor.Drawing.GraphicsEditor.ContentAlignment alignment;

        /// <summary>
        /// empty constructor
        /// </summary>
        public TextToolAppearanceRepresentative()
        { }

        /// <summary>
        /// build a representative for text appearance
        /// </summary>
        /// <param name="obj">object to look like</param>
        public TextToolAppearanceRepresentative(Cytelor.Drawing.GraphicsEditor.TextToolAppearance obj)
            : base(obj)
        {
            font = new FontRepresentative(obj.Font);
            alignment = obj.Alignment;
        }

        /// <summary>
        /// factory method to create correct ToolAppearance object
        /// </summary>
        /// <returns>object</returns>
        protected override Cytelor.Drawing.GraphicsEditor.ToolAppearance CreateAppearance()
        { return new Cytelor.Drawing.GraphicsEditor.TextToolAppearance(); }

        /// <summary>
        /// font representative
        /// </summary>
        public FontRepresentative Font
        {
            get { return font; }
            set { font = value; }
        }

        /// <summary>
        /// alignment of the text
        /// </summary>
        [XmlAttribute()]
        public Cytelor.Drawing.GraphicsEditor.ContentAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }

        /// <summary>
        /// generate an instance of ToolAppearance represented
        /// </summary>
        /// <returns>instance</returns>
        public override Cytelor.Drawing.GraphicsEditor.ToolAppearance GenerateOriginal()
        {
            // The cast holds because the overridden CreateAppearance returns a
            // TextToolAppearance. A file without a font keeps the default one.
            Cytelor.Drawing.GraphicsEditor.TextToolAppearance app = (Cytelor.Drawing.GraphicsEditor.TextToolAppearance)base.GenerateOriginal();
            if (font != null)
                app.Font = font.GenerateOriginal();
            app.Alignment = alignment;
            return app;
        }

        /// <summary>
        /// dispose
        /// </summary>
        public override void Dispose()
        {
            if (font != null) font.Dispose();
            base.Dispose();
        }
    }
}
