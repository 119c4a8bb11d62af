/*
 * Supplies board items for colors by wrapping each Color value in a ColorBoardItem.
 */
using System.Drawing;

using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class ColorDisplay : BoardItemDisplay<Color>
	{
		public override BoardItem CreateItem(Color val)
		{
			return new ColorBoardItem(val);
		}
	}
}
