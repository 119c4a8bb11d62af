/*
 * Supplies board items for colors: ColorsBoard wraps any color it is given in a ColorBoardItem,
 * and KnownColorsBoard fills itself from the KnownColor enumeration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class ColorsBoard : Board<Color>
    {

        public ColorsBoard()
            : base()
        {
        }

        public override BoardItem CreateItem(Color val)
        {
            return new ColorBoardItem(val);
        }
    }

    public class KnownColorsBoard : ColorsBoard
    {
        protected override IEnumerable<BoardItem> GetItems()
        {
            // Yields one item per KnownColor member in enum order, each labelled with the member's
            // name.
            foreach (KnownColor kc in Enum.GetValues(typeof(KnownColor)))
                yield return new ColorBoardItem(Color.FromKnownColor(kc), kc.ToString());
        }
    }
}
