using System;
using System.Drawing;
using System.Xml.Serialization;

namespace Cytelor.Drawing.Format
{
    /// <summary>
    /// representative of font
    /// </summary>
    [Serializable()]
    public class FontRepresentative : IRepresentative<Font>, IDisposable
    {
        /// <summary>
        /// These four fields are all that is kept of a font, so anything else on the original font
        /// is not saved. A file without a unit reads its size as pixels.
        /// </summary>
        private string familyName;
        private float size;
        private FontStyle style;
        private GraphicsUnit unit = GraphicsUnit.Pixel;

        /// <summary>
        /// empty constructor
        /// </summary>
        public FontRepresentative()
        {}

        /// <summary>
        /// build representaitve of font
        /// </summary>
        /// <param name="obj">font to look like</param>
        public FontRepresentative(Font obj)
        {
            // Only the family name is stored; the font is rebuilt later by looking that name up
            // again.
            familyName = obj.FontFamily.Name;
            size = obj.Size;
            unit = obj.Unit;
            style = obj.Style;
        }

        /// <summary>
        /// name of the font family
        /// </summary>
        [XmlAttribute("Family")]
        public string FamilyName
        {
            get { return familyName; }
            set { familyName = value; }
        }

        /// <summary>
        /// size of the font
        /// </summary>
        [XmlAttribute()]
        public float Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// style of the font
        /// </summary>
        [XmlAttribute()]
        public FontStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// unit of the size
        /// </summary>
        [XmlAttribute()]
        public GraphicsUnit Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        /// <summary>
        /// generate an instance of Font represented
        /// </summary>
        /// <returns>instance</returns>
        public Font GenerateOriginal()
        {
            // The size is read back in the unit it was saved in.
            return new Font(familyName, size, style, unit);
        }

        #region IDisposable Membres

        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {}

        #endregion
    }
}
