using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.GraphicsEditor {
	/// <summary>
	/// Combobox for selection of a hatch style; Color1 is the hatch colour, Color2 the background.
	/// </summary>
	public class HatchBrushesComboBox : BrushesComboBox {

		/// <summary>
		/// Initializes a new instance of the HatchBrushesComboBox class.
		/// </summary>
		public HatchBrushesComboBox() {
		}

		/// <summary>
		/// One item per HatchStyle in value order (0 to 52), so an item's index is its style's
		/// value. HatchStyle.Max is only an alias of LargeGrid (4), so the last style, SolidDiamond,
		/// bounds the loop. A value with aliases may give back any of its names, so Min and Max are
		/// named by the styles they stand for.
		/// </summary>
		protected override void FillItems() {
			for (int i = (int)HatchStyle.Horizontal; i <= (int)HatchStyle.SolidDiamond; i++) {
				string name = Enum.GetName(typeof(HatchStyle), (HatchStyle)i);
				this.Items.Add(name == "Min" ? "Horizontal" : name == "Max" ? "LargeGrid" : name);
			}
		}

		/// <summary>
		/// Makes one hatch brush per style, in the same order as the items.
		/// </summary>
		public override IEnumerable<Brush> GetBrushes() {
			for (int i = (int)HatchStyle.Horizontal; i <= (int)HatchStyle.SolidDiamond; i++) {
				yield return new HatchBrush((HatchStyle)i, this.Color1, this.Color2);
			}
		}
	}
}
