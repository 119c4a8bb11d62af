/*
 * Board item display for pens, which wraps each Pen in a PenBoardItem when an item is created.
 */
using System.Drawing;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
    /// <summary>A DrawingboardItemDisplay that show Pens.</summary>
    public class PenDisplay : BoardItemDisplay<Pen>
    {
        public override BoardItem CreateItem(Pen val)
        {
            return new PenBoardItem(val);
        }
    }
}
