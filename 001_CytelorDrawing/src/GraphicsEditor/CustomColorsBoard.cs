/*
 * Shows the user's saved custom colours as a colour board and, when the control is disposed,
 * writes the board's colours back to application settings. Colours are stored as strings converted
 * by ColorBoardItem.
 */
using System;
using System.Collections.Generic;
using Cytelor.Drawing;
using System.Collections.Specialized;
using Cytelor.Drawing.Properties;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class CustomColorsBoard : ColorsBoard
    {
        public CustomColorsBoard()
        {
        }

        protected override IEnumerable<BoardItem> GetItems()
        {
            StringCollection customColors = Settings.Default.CustomColors;
            // A null or empty setting yields an empty board.
            if (customColors != null && customColors.Count > 0)
            {
                foreach (string c in customColors)
                {
                    yield return new ColorBoardItem(ColorBoardItem.ColorFromString(c));
                }
            }
        }

        void SaveCustomColors()
        {
            StringCollection customColors = Settings.Default.CustomColors;
            if (customColors == null)
            {
                customColors = new StringCollection();
            }
            // Merges rather than replaces: colours already stored stay even if they are gone from
            // the board, and duplicates are skipped. Each item's Item must be a Color, or the cast
            // throws.
            foreach (BoardItem item in Items)
            {
                string color = ColorBoardItem.ColorToString((System.Drawing.Color)item.Item);
                if (!customColors.Contains(color))
                    customColors.Add(color);
            }
            Settings.Default.CustomColors = customColors;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Saving only when disposing is true keeps the finalizer path away from the board
                // items and the settings.
                SaveCustomColors();
            }
            
            base.Dispose(disposing);
        }
    }
}
