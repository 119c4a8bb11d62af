/*
 * Shows Brush values as board items. It accepts IDataObject data that passes either the base check
 * or BrushesHelper.ValidateBrushData, and reads the brush through BrushesHelper.GetBrushData.
 */
using System.Windows.Forms;
using Cytelor.UI;
using System.Drawing;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class BrushDisplay : BoardItemDisplay<Brush>
	{
		public override BoardItem CreateItem(Brush val)
		{
			return new BrushBoardItem(val);
		}

		protected override bool ValidateData(IDataObject data)
		{
			return base.ValidateData(data) || BrushesHelper.ValidateBrushData(data);
		}

		protected override Brush GetData(IDataObject data)
		{
			return BrushesHelper.GetBrushData(data);
		}
	}
}
