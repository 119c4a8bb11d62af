/*
 * Holds one publishable output: the index of its drawing, a name template and its expanded form,
 * an encoder that is a GIF bitmap encoder until replaced, and a lazily created thumbnail item.
 * FormatName expands placeholder words in the template from the drawing at index, while
 * ApplyNameFormat turns a concrete name back into a template. The expanded name feeds GetFileName
 * and is copied into the thumbnail's ParentName whenever either changes. Clone deep-copies the
 * encoder and thumbnail, and Dispose releases the thumbnail.
 */
using System;
using System.Linq;
using System.Text;
using Cytelor.Drawing;
using Cytelor.Drawing.GraphicsEditor;
using Cytelor.Drawing.Format;
using System.Drawing;
using Cytelor.Drawing.Export;
using System.IO;

namespace Cytelor.Drawing.Publish
{
    public class PublishItem : ICloneable, IDisposable
    {

        /// <summary>
        /// Selects the drawing used by the naming methods and is the number substituted for
        /// COUNTER.
        /// </summary>
        protected int index;
        protected string name;
        protected string formattedName;
        private bool hasThumbnail;
        private ThumbnailPublishItem thumbnail;
        private DrawingEncoder encoder = new GifBitmapEncoder();

        public PublishItem()
        {

        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string FormattedName
        {
            get { return formattedName; }
            set 
            {
                formattedName = value;
                // Only an existing thumbnail is updated; the lazy getter copies the name when it
                // creates one.
                if (thumbnail != null)
                {
                    thumbnail.ParentName = formattedName;
                }
            }
        }

        public string GetFileName()
        {
            // Invalid file-name characters are trimmed only from either end, then the encoder's
            // extension is appended after a dot.
            return formattedName.Trim(Path.GetInvalidFileNameChars()) + "." + encoder.Extension;
        }

        public DrawingEncoder Encoder
        {
            get { return encoder; }
            set { encoder = value; }
        }

        public virtual Stream GetStream()
        {
            MemoryStream stream = new MemoryStream();
            encoder.Encode();
            encoder.Save(0, stream);
            // Rewound so the caller reads the encoded data from the start; the caller owns the
            // stream.
            stream.Position = 0;
            return stream;
        }

        public virtual bool HasThumbnail
        {
            get { return hasThumbnail; }
            set { hasThumbnail = value; }
        }
        public virtual ThumbnailPublishItem Thumbnail
        {
            get
            {
                // Created lazily on first read, so this getter never returns null, and tied to this
                // item's formatted name as the setter ties it.
                if (thumbnail == null)
                {
                    thumbnail = new ThumbnailPublishItem();
                    thumbnail.ParentName = formattedName;
                }
                return thumbnail;
            }
            set 
            {
                // Reads the property, so a set before any get takes the encoder of a fresh
                // thumbnail. The old thumbnail's encoder is carried over to the new one, and the
                // new one is tied to this item's formatted name.
                DrawingEncoder e = Thumbnail.Encoder;
                thumbnail = value;
                thumbnail.ParentName = formattedName;
                thumbnail.Encoder = e;
            }
        }

        public string ApplyNameFormat(string name, FileDrawing[] drawings)
        {

            // Reverse of FormatName: the first-page width and height, author and title of
            // drawings[index] found in name become placeholder words. Presence is tested on the
            // original name while replacements build up in result, and the counter comes last, so
            // digits already turned into WIDTH or HEIGHT cannot become COUNTER.
            StringBuilder result = new StringBuilder(name);
            // Zastap znane nazwy
            string sWidth = drawings[index].Pages[0].Size.Width.ToString();
            if (name.Contains(sWidth))
            {
                result.Replace(sWidth, "WIDTH");
            }
            string sHeight = drawings[index].Pages[0].Size.Height.ToString();
            if (name.Contains(sHeight))
            {
                result.Replace(sHeight, "HEIGHT");
            }

            string sAuthor = drawings[index].Information.Author;
            // An empty author or title is skipped, since StringBuilder.Replace rejects an empty
            // old value.
            if (sAuthor.Length > 0 && name.Contains(sAuthor))
            {
                result.Replace(sAuthor, "AUTHOR");
            }

            string sTitle = drawings[index].Information.Title;
            if (sTitle.Length > 0 && name.Contains(sTitle))
            {
                result.Replace(sTitle, "TITLE");
            }

            // Jeżeli COUNTER juz występuje w nazwie, zostaw ją
            if (name.Contains("@COUNTER") || !name.Contains("COUNTER"))
            {
                // Example: index 2, width 640, height 480, empty author, title Map and name
                // Map_640x480_2 give TITLE_WIDTHxHEIGHT_COUNTER, which is stored as the template
                // and expanded back to Map_640x480_2 as FormattedName.
                if (name.Contains(index.ToString()))
                {
                    result.Replace(index.ToString(), "COUNTER");
                }
                // Zapisz zmienioną nazwę
                this.name = result.ToString();
                // Od razu sformatuj nazwę
                FormatName(drawings);
            }
            else
            {
                // A name with a bare COUNTER is returned as a template without being stored or
                // formatted.
                return result.ToString();
            }

            return this.name;
        }

        public string FormatName(FileDrawing[] drawings)
        {
            return FormatName(name, drawings);
        }

        public string FormatName(string name, FileDrawing[] drawings)
        {
            // Each token is handled on its own: if name holds @TOKEN, every @TOKEN just loses its
            // @ and no TOKEN is substituted; otherwise every TOKEN gets the value from
            // drawings[index], which must exist and have a first page. Example: with index 3,
            // width 640 and title Map, TITLE_WIDTH_COUNTER gives Map_640_3, and @WIDTH_WIDTH gives
            // WIDTH_WIDTH.
            StringBuilder result = new StringBuilder(name);
           
            // Zastap znane nazwy
            if (name.Contains("@WIDTH") == false)
            {
                if (name.Contains("WIDTH"))
                {
                    result.Replace("WIDTH", drawings[index].Pages[0].Size.Width.ToString());
                }
            }
            else
            {
                // Zostaw sam tekst @WIDTH
                result.Replace("@WIDTH", "WIDTH");
            }
            
            if (name.Contains("@HEIGHT") == false)
            {
                if (name.Contains("HEIGHT"))
                {
                    result.Replace("HEIGHT", drawings[index].Pages[0].Size.Height.ToString());
                }
            }
            else
            {
                // Zostaw sam tekst @HEIGHT
                result.Replace("@HEIGHT", "HEIGHT");
            }

            if (name.Contains("@AUTHOR") == false)
            {
                if (name.Contains("AUTHOR"))
                {
                    result.Replace("AUTHOR", drawings[index].Information.Author);
                }
            }
            else
            {
                // Zostaw sam tekst @AUTHOR
                result.Replace("@AUTHOR", "AUTHOR");
            }

            if (name.Contains("@TITLE") == false)
            {
                if (name.Contains("TITLE"))
                {
                    result.Replace("TITLE", drawings[index].Information.Title);
                }
            }
            else
            {
                // Zostaw sam tekst @TITLE
                result.Replace("@TITLE", "TITLE");
            }

            if (name.Contains("@COUNTER") == false)
            {
                if (name.Contains("COUNTER"))
                {
                    result.Replace("COUNTER", index.ToString());
                }
            }
            else
            {
                // Zostaw sam tekst @COUNTER
                result.Replace("@COUNTER", "COUNTER");
            }


            // Set through the property so an existing thumbnail gets the new ParentName; the
            // unexpanded name is kept as the template.
            FormattedName = result.ToString();
            this.name = name;
            return formattedName;
        }
        
        public virtual object Clone()
        {
            // The shallow copy shares strings and index; the encoder and thumbnail are cloned so
            // the copy can change or dispose them without affecting this item.
            PublishItem item = (PublishItem)MemberwiseClone();

            if (encoder != null)
            {
                item.encoder = (DrawingEncoder)encoder.Clone();
            }

            if (thumbnail != null)
            {
                item.thumbnail = (ThumbnailPublishItem)thumbnail.Clone();
            }

            return item;
        }


        #region IDisposable Members

        public virtual void Dispose()
        {
            // Reads the field, not the lazy property, so disposing never creates a thumbnail.
            if (thumbnail != null)
            {
                thumbnail.Dispose();
            }
        }

        #endregion
    }
}
