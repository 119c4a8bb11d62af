/*
 * A board item display for string values; each value becomes a ThumbnailIconBoardItem built from
 * that string.
 */
using System.Windows.Forms;
using Cytelor.UI;
using Cytelor.Drawing.GraphicsEditor;

namespace Cytelor.Drawing.Publish
{
    public class ThumbnailIconDisplay : BoardItemDisplay<string>
    {
        public ThumbnailIconDisplay()
            : base()
        {
        }

        public override BoardItem CreateItem(string val)
        {
            return new ThumbnailIconBoardItem(val);
        }
    }
}
