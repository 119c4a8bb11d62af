/*
 * Serializable mirror of a curves tool: it keeps the tool's path as a path representative and
 * rebuilds a CurvesTool from it in CreateTool, while the base class handles the shared shape data.
 */
using System;
using Cytelor.Drawing.GraphicsEditor;

namespace Cytelor.Drawing.Format
{
    [Serializable()]
    public class CurvesToolRepresentative : ShapeToolRepresentative
    {
        /// <summary>
        /// The XML serializer needs this constructor and then fills the object through its
        /// properties, so graphicsPath stays null until GraphicsPath is set.
        /// </summary>
        public CurvesToolRepresentative()
        {

        }

        public CurvesToolRepresentative(CurvesTool obj)
            : base(obj)
        {
            this.graphicsPath = new GraphicsPathRepresentative(obj.GraphicsPath);
        }

        protected override Cytelor.Drawing.GraphicsEditor.Tool CreateTool()
        {
            return new CurvesTool(this.graphicsPath.GenerateOriginal());
        }

        private GraphicsPathRepresentative graphicsPath;
        public GraphicsPathRepresentative GraphicsPath
        {
            get { return this.graphicsPath; }
            set { this.graphicsPath = value; }
        }

        public override void Dispose()
        {
            if (this.graphicsPath != null)
            {
                this.graphicsPath.Dispose();
            }
            base.Dispose();
        }
    }
}
