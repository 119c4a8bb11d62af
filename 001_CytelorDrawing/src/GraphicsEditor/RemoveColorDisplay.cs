using System.Drawing;

using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
    /// <summary>
    /// Allow colors to be removed by dropping them on this display
    /// </summary>
    public class RemoveColorDisplay : RemoveItemDisplay<Color>
    {
        public RemoveColorDisplay()
        {
        }
    }
}
