using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class TextureBrushesComboBox : BrushesComboBox
    {
        /// <summary>
        /// Placeholder texture until Image is set.
        /// </summary>
        private Image image = new Bitmap(10, 10);

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;

                Render();
                Invalidate();
            }
        }

        protected override void FillItems()
        {
            Items.AddRange(Enum.GetNames(typeof(WrapMode)));
            // Removes Clamp, the fifth name; GetBrushes yields the first four modes in the same
            // order so items and brushes line up.
            Items.RemoveAt((int)WrapMode.Clamp);
        }

        public override IEnumerable<Brush> GetBrushes()
        {
            for (int i = 0; i < (int)WrapMode.Clamp; i++)
                yield return new TextureBrush(image, (WrapMode)i);
        }
    }
}
