using System.Drawing;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class BrushesBoard : Board<Brush>
	{
		public BrushesBoard()
		{
			ItemSize = new Size(24, 24);
		}

		public override BoardItem CreateItem(Brush val)
		{
			return new BrushBoardItem(val);
		}

		/// <summary>
		/// Data carrying any of the brush types is accepted, not only a plain Brush.
		/// </summary>
		protected override bool ValidateData(System.Windows.Forms.IDataObject data)
		{
			return base.ValidateData(data) || BrushesHelper.ValidateBrushData(data);
		}

		protected override Brush GetData(System.Windows.Forms.IDataObject data)
		{
			return BrushesHelper.GetBrushData(data);
		}

		public override int IndexOf(Brush item)
		{
			// Matches by brush equality rather than reference, so an equal brush finds its slot;
			// -1 when none matches.
			for (int i = 0; i < Items.Length; i++)
				if (BrushesHelper.BrushesEquals((Brush)Items[i].Item, item))
					return i;
			return -1;
		}
	}
}
