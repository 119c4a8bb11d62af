using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Cytelor.Drawing.GraphicsEditor;

namespace Cytelor.Drawing.Format
{
    /// <summary>Represents a <see cref="LinearGradientBrush"/>.</summary>
    [Serializable]
    public class LinearGradientBrushRepresentative : BrushRepresentative
    {
        private BlendRepresentative blend;
        private Boolean gammaCorrection;
        private Single angle;
        private ColorRepresentative[] linearColors;
        private RectangleF rectangle;
        private WrapMode wrapMode;

        /// <summary>Initializes a new instance of the <see cref="LinearGradientBrushRepresentative" /> class.</summary>
        public LinearGradientBrushRepresentative()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="LinearGradientBrushRepresentative" /> class.</summary> 
        /// <param name="obj">A <see cref="LinearGradientBrush"/> to represent.</param>
        public LinearGradientBrushRepresentative(LinearGradientBrush obj)
        {
            // Snapshots the brush values into serializable form. The angle comes from
            // BrushesHelper, because LinearGradientBrush does not expose the angle it was created
            // with.
            blend = new BlendRepresentative(obj.Blend);
            gammaCorrection = obj.GammaCorrection;
            linearColors = ColorRepresentative.GenerateRepresentatives(obj.LinearColors);
            angle = BrushesHelper.GetBrushAngle(obj);
            wrapMode = obj.WrapMode;
            rectangle = obj.Rectangle;
        }


        /// <summary>Gets or sets a <see cref="BlendRepresentative"/> that defines a custom falloff for the gradient.</summary>
        public BlendRepresentative Blend
        {
            get { return blend; }
            set { blend = value; }
        }

        /// <summary>Gets or sets a value indicating whether the <see cref="LinearGradientBrush"/> has gamma correction enabled.</summary>
        [XmlAttribute]
        public Boolean GammaCorrection
        {
            get { return gammaCorrection; }
            set { gammaCorrection = value; }
        }

        /// <summary>Gets or sets the angle of the gradient.</summary>
        [XmlAttribute]
        public Single Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        /// <summary>Gets or sets the starting and ending colors of the gradient.</summary>
        public ColorRepresentative[] LinearColors
        {
            get { return linearColors; }
            set { linearColors = value; }
        }

        /// <summary>Gets the rectangle that defines the boundaries of the gradient.</summary>
        public RectangleF Rectangle
        {
            get { return rectangle; }
            [EditorBrowsable(EditorBrowsableState.Never)]
            set { rectangle = value; }
        }

        /// <summary>Gets or sets a <see cref="WrapMode"/> that indicates the wrap mode for this <see cref="LinearGradientBrush"/>.</summary>
        [XmlAttribute]
        public WrapMode WrapMode
        {
            get { return wrapMode; }
            set { wrapMode = value; }
        }

        /// <summary>Generates original brush.</summary>
        /// <returns>A brush.</returns>
        public override Brush GenerateOriginal()
        {
            // Needs at least two linear colors and a non-null Blend, otherwise this throws. Only
            // the first two colors are used.
            LinearGradientBrush brush = new LinearGradientBrush(rectangle, linearColors[0].GenerateOriginal(),
                linearColors[1].GenerateOriginal(), angle);
            if (blend.Positions.Length > 1) brush.Blend = blend.GenerateOriginal();
            brush.GammaCorrection = gammaCorrection;
            brush.WrapMode = wrapMode;
            // Records the angle for the new brush, so it can be read back when this brush is
            // represented again.
            BrushesHelper.AddBrushAngle(brush,angle);
            return brush;
        }
    }
}
