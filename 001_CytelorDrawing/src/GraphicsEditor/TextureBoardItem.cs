/*
 * Represents a texture image file on a board. The item field holds the path and the text field
 * holds the file name without extension. GetFileName resolves the path first as given, then inside
 * the texture presets directory, and returns null when neither exists. RemoveFromFileSystem
 * deletes the resolved file. DrawToBitmap loads the image and tiles it to the requested size,
 * drawing the error message instead when loading fails.
 */
using System;
using System.Drawing;
using System.IO;
using Cytelor.Drawing;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class TextureBoardItem : BoardItem
    {
        public TextureBoardItem()
        { }

        public TextureBoardItem(string path)
        {
            item = path;
            // For example, "textures/wood.png" is shown as "wood".
            text = Path.GetFileNameWithoutExtension(path);
        }

        public void RemoveFromFileSystem()
        {
            string fileName = GetFileName();
            // When neither location holds the file, nothing is deleted and no error is raised.
            if (fileName != null)
            {
                File.Delete(fileName);
            }
        }

        public string GetFileName()
        {
            // The item must be a string path, or null.
            string result = (string)item;

            if (File.Exists(result))
            {
                return result;
            }

            // Check in presets
            result = Path.Combine(Paths.GetTexturesPresetsDirectoryName(), result);
            // This second check lets bare preset names resolve. Path.Combine returns an absolute
            // path unchanged, so those are simply checked again.
            if (File.Exists(result))
            {
                return result;
            }

            return null;
        }

        protected override Bitmap DrawToBitmap(Size size)
        {
            Bitmap image = null;

            // Load
            if (item == null)
            {
                // Without an item the result is an empty bitmap of the requested size.
                image = new Bitmap(size.Width, size.Height);
            }
            else
            {
                try
                {
                    // A null file name makes FromFile throw, which the catch turns into the error
                    // image. Copying into a new Bitmap lets the loaded image be disposed,
                    // releasing the file so it can later be deleted.
                    using (System.Drawing.Image loaded = System.Drawing.Image.FromFile(GetFileName()))
                    {
                        image = new Bitmap(loaded);
                    }
                }
                catch (Exception ex)
                {
                    // Any load failure becomes a white tile carrying the exception message in red,
                    // so drawing goes on.
                    image = new Bitmap(size.Width, size.Height);
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        using (Font f = new Font(FontFamily.GenericSansSerif, 8))
                        {
                            Rectangle rect = new Rectangle(new Point(0, 0), size);
                            g.FillRectangle(Brushes.White, rect);
                            g.DrawString("Unable to load: " + ex.Message, f, Brushes.Red, rect);
                        }
                    }
                }
            }

            // Scale if needed
            if (image != null)
            {
                // An image already at the requested size is returned without copying.
                if (image.Size == size)
                {
                    return image;
                }

                Bitmap result = new Bitmap(size.Width, size.Height);
                using (Graphics g = Graphics.FromImage(result))
                {
                    // The texture brush tiles from the origin instead of stretching. A 32x32
                    // texture filling 100x100 draws 3 whole tiles plus a 4-pixel strip per row and
                    // column (3×32+4=100), and a larger image is cropped to its top-left corner.
                    using (TextureBrush b = new TextureBrush(image))
                    {
                        g.FillRectangle(b, new Rectangle(0, 0, size.Width, size.Height));
                    }
                }
                return result;
            }
            return new Bitmap(size.Width, size.Height);
        }
    }
}
