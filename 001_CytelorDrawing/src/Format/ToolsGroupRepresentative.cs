/*
 * Serializable mirror of a group of tools that holds one representative per child tool, with
 * nested groups written recursively. GenerateRepresentatives turns a tool container into
 * representatives by asking each tool for its own, and GenerateOriginals turns them back into
 * tools in the same order. CreateTool rebuilds the group from that array.
 */
using System;
using System.Collections.Generic;
using Cytelor.Drawing.GraphicsEditor;

namespace Cytelor.Drawing.Format
{
    [Serializable()]
    public class ToolsGroupRepresentative : ToolRepresentative
    {
        public ToolsGroupRepresentative()
        {

        }

        public ToolsGroupRepresentative(ToolsGroup obj)
            : base(obj)
        {
            this.tools = GenerateRepresentatives(obj);
        }

        protected override Tool CreateTool()
        {
            return new ToolsGroup(GenerateOriginals(this.tools));
        }

        /// <summary>
        /// The list's capacity comes from ToolsCount, and each tool picks its own representative
        /// type through CreateRepresentative.
        /// </summary>
        public static ToolRepresentative[] GenerateRepresentatives(IToolsContainer tools)
        {
            List<ToolRepresentative> list = new List<ToolRepresentative>(tools.ToolsCount);
            foreach (Tool t in tools.EnumerateTools(true))
            {
                list.Add(t.CreateRepresentative());
            }
            return list.ToArray();
        }

        /// <summary>
        /// A null array or a null element throws; an empty array gives an empty tool array.
        /// </summary>
        public static Tool[] GenerateOriginals(ToolRepresentative[] reps)
        {
            List<Tool> list = new List<Tool>(reps.Length);
            foreach (ToolRepresentative t in reps)
            {
                list.Add(t.GenerateOriginal());
            }
            return list.ToArray();
        }

        private ToolRepresentative[] tools;
        /// <summary>
        /// Each element name maps to one representative type so that the serializer can read a
        /// mixed array back; a representative type missing from this list cannot be serialized
        /// inside a group.
        /// </summary>
        [System.Xml.Serialization.XmlArray(ElementName = "Tools")]
        [System.Xml.Serialization.XmlArrayItem(ElementName = "Group", Type = typeof(ToolsGroupRepresentative))]
        [System.Xml.Serialization.XmlArrayItem(ElementName = "Curves", Type = typeof(CurvesToolRepresentative))]
        [System.Xml.Serialization.XmlArrayItem(ElementName = "Rectangle", Type = typeof(RectangleToolRepresentative))]
        [System.Xml.Serialization.XmlArrayItem(ElementName = "Text", Type = typeof(TextToolRepresentative))]
        [System.Xml.Serialization.XmlArrayItem(ElementName = "Bitmap", Type = typeof(BitmapToolRepresentative))]
        [System.Xml.Serialization.XmlArrayItem(ElementName = "Ellipse", Type = typeof(EllipseToolRepresentative))]
        [System.Xml.Serialization.XmlArrayItem(ElementName = "RoundedRectangle", Type = typeof(RoundedRectangleToolRepresentative))]
        [System.Xml.Serialization.XmlArrayItem(ElementName = "Callout", Type = typeof(CalloutToolRepresentative))]
        public ToolRepresentative[] Tools
        {
            get { return this.tools; }
            set { this.tools = value; }
        }

        public override void Dispose()
        {
            // Null entries are skipped, so an array with gaps can still be disposed.
            if (this.tools != null)
            {
                foreach (ToolRepresentative t in this.tools)
                {
                    if (t != null)
                    {
                        t.Dispose();
                    }
                }
            }
            base.Dispose();
        }
    }
}
