using System.Drawing;

using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
    /// <summary>
    /// Allow pens to be removed by dropping them on this display
    /// </summary>
    public class RemovePenDisplay : RemoveItemDisplay<Pen>
    {
        public RemovePenDisplay()
        {
        }
    }
}
