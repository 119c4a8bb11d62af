/*
 * Serializable mirror of an ellipse tool; it stores nothing beyond the rectangle data kept by the
 * base, so only the type of the created tool differs.
 */
using System;
using Cytelor.Drawing.GraphicsEditor;

namespace Cytelor.Drawing.Format
{
    [Serializable()]
    public class EllipseToolRepresentative : RectangleToolRepresentative
    {
        public EllipseToolRepresentative()
        {

        }

        public EllipseToolRepresentative(EllipseTool obj)
            : base(obj)
        {
        }

        protected override Cytelor.Drawing.GraphicsEditor.Tool CreateTool()
        {
            return new EllipseTool();
        }

        /// <summary>
        /// The cast throws if the base returns anything other than the tool made by CreateTool.
        /// </summary>
        public override Tool GenerateOriginal()
        {
            EllipseTool tool = (EllipseTool) base.GenerateOriginal();
                        
            return tool;
        }
    }
}
