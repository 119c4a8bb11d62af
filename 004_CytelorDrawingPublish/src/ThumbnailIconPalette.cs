using System;
using System.IO;
using System.Windows.Forms;
using Cytelor.Drawing.GraphicsEditor;
using Cytelor.UI;

namespace Cytelor.Drawing.Publish
{
    /// <summary>
    /// Palette of thumbnail overlay icons, stored as files in the presets directory.
    /// </summary>
    public class ThumbnailIconPalette : Palette<string>
    {
        public ThumbnailIconPalette()
            : base()
        {
        }

        protected override Board<string> CreateBoard()
        {
            return new ThumbnailIconsBoard();
        }

        protected override BoardItemDisplay<string> CreateBoardItemDisplay()
        {
            return new ThumbnailIconDisplay();
        }

        protected override RemoveItemDisplay<string> CreateRemoveItemDisplay()
        {
            return new RemoveThumbnailIconDisplay();
        }

        protected override string ChangeItem()
        {
            OpenFileDialog dialog = GraphicsEditor.GraphicsEditor.ImageDialog;
            if (dialog.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                string imagesPath = Utility.GetThumbnailIconsPresetsDirectoryName();
				if (imagesPath == null)
				{
					throw new DirectoryNotFoundException("Cannot locate Icons directory");
				}
				// A chosen file with the same name as an existing preset replaces it. The preset
				// takes a .png extension, as the board lists only PNG files.
				string newFile = Path.Combine(imagesPath, Path.ChangeExtension(Path.GetFileName(dialog.FileName), ".png"));
				try
				{
					using (System.Drawing.Image img = System.Drawing.Image.FromFile(dialog.FileName))
					{
						// The image is saved as PNG data whatever its file extension.
						img.Save(newFile, System.Drawing.Imaging.ImageFormat.Png);
					}
				}
				catch (Exception)
				{
					MessageBox.Show(this.ParentForm, "Please try other image. \nIf it will be continue, address to support.", "Cannot load image", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return null;
				}
				// The preset is added and its path returned only when loading and saving succeeded
				// above.
				this.AddPreset(new ThumbnailIconBoardItem(newFile));
                return newFile;
            }
            return null;
        }
    }
}
