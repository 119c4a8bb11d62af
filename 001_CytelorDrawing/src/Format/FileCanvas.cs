/*
 * Wraps a Canvas so it can be written to and read from XML, with the canvas itself excluded and
 * described only by its title, size and tool representatives. Size and Tools are derived from the
 * canvas on first read and cached, and replacing the canvas clears both caches. Dispose releases
 * whatever representatives are cached.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Cytelor.Drawing.GraphicsEditor;
using System.Drawing;

namespace Cytelor.Drawing.Format
{
    [Serializable]
    public class FileCanvas : IDisposable
    {
        private Canvas canvas;
        private string title;
        private Size size = Size.Empty;
        private ToolRepresentative[] tools;

        public FileCanvas()
        {

        }

        public FileCanvas(Canvas canvas)
        {
            this.canvas = canvas;
        }

        [XmlIgnore]
        public Canvas Canvas
        {
            get
            {
                return canvas;
            }
            set
            {
                this.canvas = value;
                // Clearing both caches makes the next read of Size and Tools derive them from the
                // new canvas.
                size = Size.Empty;
                tools = null;
            }
        }

        [XmlAttribute]
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                 title = value;
            }
        }

        public Size Size
        {
            get
            {
                // Size.Empty marks a size not yet read, so a canvas whose size is 0x0 is queried
                // again on every read.
                if (size == Size.Empty)
                {
                    this.size = canvas.CanvasSize;
                }
                return this.size;
            }
            set
            {
                 this.size = value;
            }
        }
        
        /// <summary>
        /// Each item attribute ties an element name to a concrete type, so an
        /// EllipseToolRepresentative is written as an Ellipse element and read back as that type.
        /// </summary>
        [XmlArray("Tools")]
        [XmlArrayItem("Callout", typeof(CalloutToolRepresentative))]
        [XmlArrayItem("Ellipse", typeof(EllipseToolRepresentative))]
        [XmlArrayItem("Rectangle", typeof(RectangleToolRepresentative))]
        [XmlArrayItem("RoundedRectangle", typeof(RoundedRectangleToolRepresentative))]
        [XmlArrayItem("Group", typeof(ToolsGroupRepresentative))]
        [XmlArrayItem("Text", typeof(TextToolRepresentative))]
        [XmlArrayItem("Curves", typeof(CurvesToolRepresentative))]
        [XmlArrayItem("Bitmap", typeof(BitmapToolRepresentative))]
        public ToolRepresentative[] Tools
        {
            get
            {
                // The representatives are generated once; an array set directly, such as one
                // filled from XML, is returned unchanged.
                return tools = tools ?? Format.ToolsGroupRepresentative.GenerateRepresentatives(canvas);
            }
            set
            {
                this.tools = value;
            }
        }

        public void Dispose()
        {
            if (tools != null)
            {
                foreach (ToolRepresentative rep in tools)
                {
                    if (rep != null)
                    {
                        rep.Dispose();
                    }
                }
            }
        }
    }
}
