using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace Cytelor.Drawing.Format
{
    /// <summary>Represents a <see cref="HatchBrush"/>.</summary>
    [Serializable]
    public class HatchBrushRepresentative : BrushRepresentative
    {
        private ColorRepresentative backgroundColor;
        /// <summary>
        /// Kept as its own field. The foreground and background stay separate because the
        /// HatchBrush constructor takes the foreground first.
        /// </summary>
        private ColorRepresentative foregroundsColor;
        private HatchStyle hatchStyle;

        /// <summary>Initializes a new instance of the <see cref="HatchBrushRepresentative" /> class.</summary>
        public HatchBrushRepresentative()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="HatchBrushRepresentative" /> class.</summary> 
        /// <param name="obj">A <see cref="HatchBrush"/> to represent.</param>
        public HatchBrushRepresentative(HatchBrush obj)
        {
            backgroundColor = new ColorRepresentative(obj.BackgroundColor);
            foregroundsColor = new ColorRepresentative(obj.ForegroundColor);
            hatchStyle = obj.HatchStyle;
        }

        /// <summary>Gets or sets the background color for this <see cref="HatchBrush" />.</summary>
        public ColorRepresentative BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        /// <summary>Gets or sets the foreground color for this <see cref="HatchBrush"/>.</summary>
        public ColorRepresentative ForegroundColor
        {
            get { return foregroundsColor; }
            set { foregroundsColor = value; }
        }

        /// <summary>Gets or sets a <see cref="HatchStyle"/> enumeration that represents the pattern drawn by this <see cref="HatchBrush"/>.</summary>
        [XmlAttribute]
        public HatchStyle HatchStyle
        {
            get { return hatchStyle; }
            set { hatchStyle = value; }
        }

        /// <summary>Generates original brush.</summary>
        /// <returns>A brush.</returns>
        public override Brush GenerateOriginal()
        {
            // Both colors must be set, otherwise this throws. A deserialized instance with a
            // missing element will fail here.
            return new HatchBrush(hatchStyle, foregroundsColor.GenerateOriginal(), backgroundColor.GenerateOriginal());
        }
    }
}
