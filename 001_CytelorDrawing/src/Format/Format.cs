using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using Cytelor.Drawing.GraphicsEditor;

namespace Cytelor.Drawing.Format
{
    /// <summary>
    /// representative of color
    /// </summary>
    [Serializable()]
    public class ColorRepresentative : IRepresentative<Color>
    {
        /// <summary>
        /// Stored as four bytes, so each channel stays within 0 to 255 and the colour round-trips
        /// exactly through XML.
        /// </summary>
        byte a, r, g, b;

        /// <summary>
        /// default constructor
        /// </summary>
        public ColorRepresentative()
        {}

        /// <summary>
        /// create representative instance
        /// </summary>
        /// <param name="obj">color to look like</param>
        public ColorRepresentative(Color obj)
        {
            a = obj.A;
            r = obj.R;
            g = obj.G;
            b = obj.B;
        }

        /// <summary>
        /// generate array of originals from representatives
        /// </summary>
        /// <param name="reps">representatives</param>
        /// <returns>originals</returns>
        public static Color[] GenerateOriginals(ColorRepresentative[] reps)
        {
            // A null array throws here; an empty array gives an empty result. The order of the
            // colours is kept.
            List<Color> cols = new List<Color>(reps.Length);

            // A null entry in the array throws when it is turned back into a colour.
            foreach (ColorRepresentative rep in reps)
                cols.Add(rep.GenerateOriginal());

            return cols.ToArray();
        }

        /// <summary>
        /// generate array of representatives from originals
        /// </summary>
        /// <param name="cols">originals</param>
        /// <returns>representatives</returns>
        public static ColorRepresentative[] GenerateRepresentatives(Color[] cols)
        {
            // The output has the same length and order as the input, so the two conversions mirror
            // each other.
            List<ColorRepresentative> reps = new List<ColorRepresentative>(cols.Length);

            foreach (Color col in cols)
                reps.Add(new ColorRepresentative(col));

            return reps.ToArray();
        }

        /// <summary>
        /// transparancy (alpha)
        /// </summary>
        [XmlAttribute()]
        public byte A
        {
            get { return a; }
            set { a = value; }
        }

        /// <summary>
        /// red
        /// </summary>
        [XmlAttribute()]
        public byte R
        {
            get { return r; }
            set { r = value; }
        }

        /// <summary>
        /// green
        /// </summary>
        [XmlAttribute()]
        public byte G
        {
            get { return g; }
            set { g = value; }
        }

        /// <summary>
        /// blue
        /// </summary>
        [XmlAttribute()]
        public byte B
        {
            get { return b; }
            set { b = value; }
        }

        /// <summary>
        /// generate an instance of Color represented
        /// </summary>
        /// <returns>instance</returns>
        public virtual Color GenerateOriginal()
        { return Color.FromArgb(a, r, g, b); }
    }

    /// <summary>
    /// representative of <see cref="Cytelor.Drawing.GraphicsEditor.ToolAppearance"/>
    /// </summary>
    [Serializable()]
    [XmlInclude(typeof(ShapeToolAppearanceRepresentative))]
    [XmlInclude(typeof(ToolAppearanceRepresentative))]
    [XmlInclude(typeof(BlendRepresentative))]
    [XmlInclude(typeof(ColorBlendRepresentative))]
    [XmlInclude(typeof(GraphicsPathRepresentative))]
    [XmlInclude(typeof(MatrixRepresentative))]
    [XmlInclude(typeof(TextToolAppearanceRepresentative))]
    public class ToolAppearanceRepresentative : IRepresentative<ToolAppearance>, IDisposable
    {
        /// <summary>
        /// The base representative stores only the shadow and glow flags; subclasses add their own
        /// state.
        /// </summary>
        bool shadow;
        bool glow;

        /// <summary>
        /// empty constructor
        /// </summary>
        public ToolAppearanceRepresentative()
        { }

        /// <summary>
        /// build a representative of a tool appearance
        /// </summary>
        /// <param name="obj">looked object</param>
        public ToolAppearanceRepresentative(ToolAppearance obj)
        {
            shadow = obj.Shadow;
            glow   = obj.Glow;
        }

        /// <summary>
        /// factory to build the right representative
        /// </summary>
        /// <param name="app">object to look like</param>
        /// <returns>representative</returns>
        public static ToolAppearanceRepresentative Create(ToolAppearance app)
        {
            // The most specific type is checked first, so each appearance gets the representative
            // that saves all of its state. A null appearance gives null.
            ToolAppearanceRepresentative rep = null;
            if (app is TextToolAppearance)
                rep = new TextToolAppearanceRepresentative((TextToolAppearance)app);
            else if (app is ShapeToolAppearance)
                rep = new ShapeToolAppearanceRepresentative((ShapeToolAppearance)app);
            else if (app is BitmapToolAppearance)
                rep = new BitmapToolAppearanceRepresentative((BitmapToolAppearance)app);
            else if (app != null)
                rep = new ToolAppearanceRepresentative(app);

            return rep;
        }

        /// <summary>
        /// factory method to create correct ToolAppearance object
        /// </summary>
        /// <returns>object</returns>
        protected virtual ToolAppearance CreateAppearance()
        { return new ToolAppearance(); }

        /// <summary>
        /// do we have shadow?
        /// </summary>
        [XmlAttribute()]
        public bool Shadow
        {
            get { return shadow; }
            set { shadow = value; }
        }

        /// <summary>
        /// do we have glow?
        /// </summary>
        [XmlAttribute()]
        public bool Glow
        {
            get { return glow; }
            set { glow = value; }
        }

        /// <summary>
        /// generate an instance of ToolAppearance represented
        /// </summary>
        /// <returns>instance</returns>
        public virtual ToolAppearance GenerateOriginal()
        {
            // CreateAppearance is virtual, so each subclass gets back its own appearance type
            // before the shared flags are set.
            ToolAppearance app = CreateAppearance();
            app.Glow = glow;
            app.Shadow = shadow;
            return app;
        }
        #region IDisposable Membres

        /// <summary>
        /// dispose
        /// </summary>
        public virtual void Dispose()
        { }

        #endregion
    }

}
