/*
 * Lists the cursor choices for capture: three fixed entries, (None), (Auto) and (Browse...),
 * followed by the screen cursors from ScreenCursor.GetCursors, built once and added as items when
 * the combo box is created. GetImages yields one bitmap per entry in the same order, so images
 * line up with items by index.
 */
using System.Collections.Generic;
using System.Drawing;
using Cytelor.UI;
using System.Windows.Forms;

namespace Cytelor.Drawing.Capture
{
    public class CursorsComboBox : ImagesComboBox
    {
        public CursorsComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            this.DrawMode = DrawMode.OwnerDrawFixed;
            // Image size starts at the current cursor's size; a designer can set it again
            // afterwards.
            this.ImageSize = Cursor.Current.Size;
            Items.AddRange(this.Cursors);
        }


        private ScreenCursor[] cursors;
        private void PrepareCursors()
        {
            List<ScreenCursor> cursorList = new List<ScreenCursor>();
            cursorList.Add(new ScreenCursor("(None)"));
            cursorList.Add(new ScreenCursor("(Auto)"));
            cursorList.Add(new ScreenCursor("(Browse...)"));
            cursorList.AddRange(ScreenCursor.GetCursors());
            cursors = cursorList.ToArray();
        }

        public ScreenCursor[] Cursors
        {
            get
            {
                if (cursors == null)
                    PrepareCursors();
                return cursors;
            }
        }

        public override IEnumerable<Bitmap> GetImages()
        {
            foreach (ScreenCursor screenCursor in Cursors)
                yield return screenCursor.ToBitmap();
        }
    }
}
