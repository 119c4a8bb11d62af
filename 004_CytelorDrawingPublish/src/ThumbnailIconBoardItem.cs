/*
 * Board entry for a thumbnail icon image file: the item holds the file path and the displayed text
 * is the file name without its extension. DrawToBitmap renders that file at the requested size,
 * and RemoveFromFileSystem deletes it.
 */
using System;
using System.Drawing;
using Cytelor.UI;
using System.IO;
using Cytelor.Drawing;

namespace Cytelor.Drawing.Publish
{
    public class ThumbnailIconBoardItem : BoardItem
    {
        public ThumbnailIconBoardItem() 
        { 
        }

        public ThumbnailIconBoardItem(string path)
        {
            item = path;
            text = Path.GetFileNameWithoutExtension(path);
        }

        public void RemoveFromFileSystem()
        {
            // Tries the stored path first, then the same path under the thumbnail icon presets
            // directory; if neither file exists, nothing is deleted.
            string path = (string)item;
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            else
            {
                path = Path.Combine(Utility.GetThumbnailIconsPresetsDirectoryName(), path);
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
        }

        protected override Bitmap DrawToBitmap(Size size)
        {
            Bitmap image = null;
            if (item == null) image = new Bitmap(size.Width, size.Height);
            else
            {
                try
                {
                    using (Image source = Image.FromFile((string)item))
                    {
                        // Copied into a new bitmap so the loaded image can be disposed at once,
                        // releasing the file that Image.FromFile keeps open.
                        image = new Bitmap(source);
                    }
                }
                catch (Exception ex)
                {
                    // A failed load gives a white tile with the error text in red instead of an
                    // exception.
                    image = new Bitmap(size.Width, size.Height);
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        using (Font fnt = new Font(FontFamily.GenericSansSerif, 8))
                        {
                            Rectangle bounds = new Rectangle(new Point(0, 0), size);
                            g.FillRectangle(Brushes.White, bounds);
                            g.DrawString("Unable to load: " + ex.Message, fnt, Brushes.Red, bounds);
                        }
                    }
                }
            }
            if (image != null)
            {
                if (image.Size == size)
                {
                    return image;
                }
                // Obrazek w nieprawidłowym rozmiarze. Dodaj tło i zmień wielkość
                Bitmap result = new Bitmap(size.Width, size.Height);
                // An image of another size is centred unscaled on a blank bitmap of the requested
                // size: a 48x48 icon in a 64x64 tile lands at (8,8), while an 80x80 one gets
                // offset (-8,-8) and is cropped by 8 pixels on each side.
                using (Graphics g = Graphics.FromImage(result))
                {
                    // Obrysuj w środku obrazka
                    g.DrawImageUnscaled(image, (size.Width - image.Width) / 2, (size.Height - image.Height) / 2);
                }
                return result;
            }
            return new Bitmap(size.Width, size.Height);
        }
    }

}
