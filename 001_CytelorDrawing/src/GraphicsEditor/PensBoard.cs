/*
 * A board of pens drawn as 24×24 items.
 */
using System.Drawing;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class PensBoard : Board<Pen>
	{
		public PensBoard()
		{
			ItemSize = new Size(24, 24);
		}

		public override BoardItem CreateItem(Pen val)
		{
			return new PenBoardItem(val);
		}

		public override int IndexOf(Pen item)
		{
			// Pens are matched with BrushesHelper.PensEquals rather than by reference, and -1
			// means no match.
			for (int i = 0; i < Items.Length; i++)
				if (BrushesHelper.PensEquals((Pen)Items[i].Item, item))
					return i;
			return -1;
		}
	}
}
