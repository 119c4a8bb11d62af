/*
 * Board item display for Bitmap values: each bitmap set through Item or dropped onto it becomes a
 * BitmapBoardItem.
 */
namespace Cytelor.UI {
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class BitmapDisplay : BoardItemDisplay<Bitmap> {
        public BitmapDisplay()
            : base() {
        }

        public override BoardItem CreateItem(Bitmap val) {
            return new BitmapBoardItem(val);
        }
    }
}
