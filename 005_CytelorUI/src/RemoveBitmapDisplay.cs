/*
 * Closes the generic RemoveItemDisplay over Bitmap with no added behavior.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Cytelor.UI
{
    public class RemoveBitmapDisplay : RemoveItemDisplay<Bitmap>
    {
        public RemoveBitmapDisplay()
        {
        }
    }
}
