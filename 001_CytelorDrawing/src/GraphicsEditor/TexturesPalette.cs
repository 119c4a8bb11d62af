/*
 * A palette of texture presets keyed by image file path, with a combo box for the wrap mode of the
 * current texture brush. The Brush setter pushes the brush's image and wrap mode into the combo
 * box, and choosing another mode builds a new brush from the same image. safeAction stops that new
 * brush from being written back into the combo box. New presets come from an image picked in a
 * file dialog and are saved as PNG into the textures directory.
 */
using System;
using Cytelor.UI;
using System.Drawing;
using System.IO;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class TexturePalette : Palette<String>
    {
        public TexturePalette()
            : base()
        {
            this.addtionalComboBox = new TextureBrushesComboBox();
            this.AdditionalOptionsControl = this.addtionalComboBox;
            this.addtionalComboBox.SelectedIndexChanged += new EventHandler(this.addtionalComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// A wrap mode chosen in the combo box gives a new brush of the same image; safeAction
        /// keeps the setter from writing the index back.
        /// </summary>
        void addtionalComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo box index is cast straight to WrapMode, so its entries must follow the
            // enum's order. The same-mode check also ends the echo when the Brush setter writes
            // SelectedIndex itself.
            if (brush == null || brush.WrapMode == (System.Drawing.Drawing2D.WrapMode)this.addtionalComboBox.SelectedIndex)
                return;
            safeAction = true;
            this.Brush = new TextureBrush(brush.Image, (System.Drawing.Drawing2D.WrapMode)this.addtionalComboBox.SelectedIndex);
            safeAction = false;
        }

        bool safeAction = false;

        TextureBrushesComboBox addtionalComboBox;

        TextureBrush brush;
        public TextureBrush Brush
        {
            get { return brush; }
            set
            {
                this.brush = value;
                // BrushChanged is raised even for a null brush or while safeAction is set; only
                // the combo box update is skipped.
                if (brush != null && !safeAction)
                {
                    this.addtionalComboBox.Image = this.brush.Image;
                    this.addtionalComboBox.SelectedIndex =
                        (int)this.brush.WrapMode;
                }
                this.OnBrushChanged(EventArgs.Empty);
            }
        }

        public event EventHandler BrushChanged;
        protected virtual void OnBrushChanged(EventArgs e)
        {
            if (this.BrushChanged != null)
            {
                this.BrushChanged(this, e);
            }
        }

        protected override void OnItemChanged(EventArgs e)
        {
            base.OnItemChanged(e);

            // A path whose file does not exist changes the item without announcing a new brush.
            if (this.Item != null && Item.Length > 0 
                && File.Exists(this.Item))
            {
                this.OnBrushChanged(EventArgs.Empty);
            }
        }

        protected override Board<string> CreateBoard()
        {
            return new TexturesBoard();
        }

        protected override BoardItemDisplay<string> CreateBoardItemDisplay()
        {
            return new TextureDisplay();
        }

        protected override RemoveItemDisplay<string> CreateRemoveItemDisplay()
        {
            return new RemoveTextureDisplay();
        }

        protected override string ChangeItem()
        {
            System.Windows.Forms.OpenFileDialog dialog = GraphicsEditor.ImageDialog;

            if (dialog.ShowDialog(this.ParentForm) == System.Windows.Forms.DialogResult.OK)
            {
                string dirName = Paths.GetTexturesPresetsDirectoryName();
                if (dirName == null)
                {
                    throw new DirectoryNotFoundException("Cannot locate Textures directory");
                }

                // The preset keeps the chosen file's name with a .png extension but goes in the
                // textures directory. Its content is always saved as PNG.
                string newPreset = Path.Combine(dirName, Path.ChangeExtension(Path.GetFileName(dialog.FileName), ".png"));

                try
                {
                    using (System.Drawing.Image im = System.Drawing.Image.FromFile(dialog.FileName))
                    {
                        im.Save(newPreset, System.Drawing.Imaging.ImageFormat.Png);
                    }
                }
                catch (Exception)
                {
                    // Any failure to read or save the image is reported to the user and returns
                    // null, the same result as cancelling the dialog, and no preset is added.
                    System.Windows.Forms.MessageBox.Show(
                        this.ParentForm,
                        "Please try other image. \n"
                        + "If it will be continue, address to support.",
                        "Cannot load image",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return null;
                }
                // The preset is added to the board only after the PNG has been written.
                this.AddPreset(new TextureBoardItem(newPreset));
                return newPreset;
            }
            else
            {
                return null;
            }
        }
    }

    public class TextureDisplay : BoardItemDisplay<String>
    {
        /// <summary>
        /// Each texture path becomes a TextureBoardItem for display.
        /// </summary>
        public override BoardItem CreateItem(String val)
        {
            return new TextureBoardItem(val);
        }
    }
}
