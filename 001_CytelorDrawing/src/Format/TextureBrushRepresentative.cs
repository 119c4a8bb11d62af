/*
 * Serializable mirror of a texture brush: it keeps the brush's wrap mode and its image as an image
 * representative, either the image data itself or a link to an image path, and builds a new
 * TextureBrush from them on demand. The XmlInclude attributes let the serializer write and read
 * each image subtype.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Cytelor.Drawing.Format
{
    [Serializable()]
    [System.Xml.Serialization.XmlInclude(typeof(ImageRepresentative))]
    [System.Xml.Serialization.XmlInclude(typeof(ImageDataRepresentative))]
    [System.Xml.Serialization.XmlInclude(typeof(ImageLinkRepresentative))]
    public class TextureBrushRepresentative : BrushRepresentative
    {
        public TextureBrushRepresentative()
        {
        }

        /// <summary>
        /// Stores the brush's image itself as data, unlike the constructor below, which keeps only
        /// the given path.
        /// </summary>
        public TextureBrushRepresentative(TextureBrush obj)
        {
            this.image = new ImageDataRepresentative(obj.Image);
            this.wrapMode = obj.WrapMode;
        }

        /// <summary>
        /// Fast constructor
        /// </summary>
        public TextureBrushRepresentative(TextureBrush obj, String imagePath)
        {
            this.image = new ImageLinkRepresentative(imagePath);
            this.wrapMode = obj.WrapMode;
        }

        private ImageRepresentative image;
        public ImageRepresentative Image
        {
            get { return this.image; }
            set { this.image = value; }
        }

        private WrapMode wrapMode;
        [System.Xml.Serialization.XmlAttribute()]
        public WrapMode WrapMode
        {
            get { return this.wrapMode; }
            set { this.wrapMode = value; }
        }
        
        /// <summary>
        /// Each call returns a new brush that the caller owns and must dispose; the image must be
        /// set first, or this throws.
        /// </summary>
        public override Brush GenerateOriginal()
        {
            TextureBrush brush = new TextureBrush(this.image.GenerateOriginal());
            brush.WrapMode = this.wrapMode;
            return brush;
        }

        public override void Dispose()
        {
            if (this.image != null)
            {
                this.image.Dispose();
            }
            base.Dispose();
        }
    }
}
