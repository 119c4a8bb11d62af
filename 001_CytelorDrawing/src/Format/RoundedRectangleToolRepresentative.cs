/*
 * Serializable mirror of a rounded rectangle tool: the base carries the rectangle data, and this
 * class adds the corner radius, which is written as an XML attribute and copied back onto the
 * rebuilt tool.
 */
using System;
using Cytelor.Drawing.GraphicsEditor;

namespace Cytelor.Drawing.Format
{
    [Serializable()]
    public class RoundedRectangleToolRepresentative : RectangleToolRepresentative
    {
        public RoundedRectangleToolRepresentative()
        {

        }

        public RoundedRectangleToolRepresentative(RoundedRectangleTool obj)
            : base(obj)
        {
            this.radius = obj.Radius;
        }

        protected override Cytelor.Drawing.GraphicsEditor.Tool CreateTool()
        {
            return new RoundedRectangleTool();
        }

        private float radius;
        [System.Xml.Serialization.XmlAttribute()]
        public float Radius
        {
            get { return this.radius; }
            set { this.radius = value; }
        }

        /// <summary>
        /// The radius is set after the base has built and filled the tool, so it replaces the
        /// radius the new RoundedRectangleTool started with.
        /// </summary>
        public override Tool GenerateOriginal()
        {
            RoundedRectangleTool tool = (RoundedRectangleTool) base.GenerateOriginal();
            tool.Radius = this.radius;
            return tool;
        }
    }
}
