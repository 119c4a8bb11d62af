/*
 * Specialises the generic removal display for brushes: a drop is accepted if either the base check
 * or the brush helper accepts it, the brush is then read through that helper, and dragging items
 * out is turned off.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Design;
using System.Xml.Serialization;

using Cytelor.Drawing.Format;
using Cytelor.UI;
using Cytelor.Drawing;

namespace Cytelor.Drawing.GraphicsEditor
{
    /// <summary>
    /// Allow brushes to be removed by dropping them on this display
    /// </summary>
    public class RemoveBrushDisplay : RemoveItemDisplay<Brush>
    {
        protected override bool AllowDropOut { get { return false; } }
        /// <summary>
        /// Either test is enough, so brush data that the base check rejects can still be dropped
        /// here.
        /// </summary>
        protected override bool ValidateData(IDataObject data)
        { return base.ValidateData(data) || BrushesHelper.ValidateBrushData(data); }
        protected override Brush GetData(IDataObject data)
        { return BrushesHelper.GetBrushData(data); }
    }
}
