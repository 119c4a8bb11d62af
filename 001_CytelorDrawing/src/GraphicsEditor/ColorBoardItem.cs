using System;
using System.Drawing;

using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class ColorBoardItem : BoardItem
	{
		public ColorBoardItem()
		{
		}

		public ColorBoardItem(Color color, string text) : this()
		{
			this.item = color;
			this.text = text;
		}

		public ColorBoardItem(Color color) : this()
		{
			this.item = color;
			this.text = this.GetItemText();
		}

		/// <summary>
		/// A named colour shows its name, any other its ARGB hex.
		/// </summary>
		protected override string GetItemText()
		{
			Color color = (Color)this.item;
			return color.IsNamedColor ? color.Name : ColorToString(color);
		}

		/// <summary>
		/// Eight hex digits, alpha first, as ColorCombo.FormatColor writes them; a named colour
		/// is stored by its value, so it comes back unnamed.
		/// </summary>
		public static string ColorToString(Color color)
		{
			return ColorCombo.FormatColor(color);
		}

		/// <summary>
		/// Reads what ColorToString wrote (or any form ColorCombo.ParseColor accepts); throws
		/// FormatException otherwise.
		/// </summary>
		public static Color ColorFromString(string s)
		{
			return ColorCombo.ParseColor(s, Color.Empty, true);
		}

		protected override Bitmap DrawToBitmap(Size size)
		{
			return ImagesHelper.DrawColor((Color)this.item, size);
		}
	}
}
