/*
 * Keeps one list of custom brush items shared by every board of this type. The list is read lazily
 * from the CustomBrushes setting, where each brush is stored as a string. When any board's items
 * change, they become the shared list, and a static event marks every live board as needing to
 * render again. On disposal a board writes its brushes back to the setting, adding only strings
 * that are not already there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
    /// <summary>Represents a custom <see cref="BrushesBoard"/>.</summary>
    public class CustomBrushesBoard : BrushesBoard
    {
        /// <summary>
        /// Holds the enumerable returned by LoadItems; since that method is an iterator, each
        /// enumeration reads the setting again and builds new items.
        /// </summary>
        private static IEnumerable<BoardItem> commonItems;

        /// <summary>Initializes a new instance of the <see cref="CustomBrushesBoard"/> class.</summary>
        public CustomBrushesBoard()
        {
            // This subscribes to a static event, so each board stays referenced by the event until
            // it is disposed.
            CommonItemsChanged += CustomBrushesBoard_CommonItemsChanged;
        }

        private void CustomBrushesBoard_CommonItemsChanged(Object sender, EventArgs e)
        {
            // This also runs for the board whose own change raised the event.
            Rendered = false;
        }

        /// <summary>Raises the <see cref="BoardItemDisplay{T}.ItemsChanged"/> event.</summary>
        protected override void OnItemsChanged(EventArgs e)
        {
            base.OnItemsChanged(e);

            // A null item list leaves the shared list as it is.
            if (Items != null) CommonItems = Items;
        }

        /// <summary>Gets shared items.</summary>
        public static IEnumerable<BoardItem> CommonItems
        {
            get
            {
                if (commonItems == null)
                    commonItems = LoadItems();

                return commonItems;
            }
            protected set
            {
                commonItems = value;

                OnCommonItemsChanged(EventArgs.Empty);
            }
        }

        /// <summary>Occurs when shared items list changed.</summary>
        public static event EventHandler CommonItemsChanged;

        /// <summary>Raises the <see cref="CommonItemsChanged"/> event.</summary>
        protected static void OnCommonItemsChanged(EventArgs e)
        {
            // The event is static, so there is no instance to pass as sender and null is used.
            if (CommonItemsChanged != null)
                CommonItemsChanged(null, e);
        }

        /// <inheritdoc />
        protected override IEnumerable<BoardItem> GetItems()
        {
            return CommonItems;
        }

        private static IEnumerable<BoardItem> LoadItems()
        {
            StringCollection custom = Properties.Settings.Default.CustomBrushes;

            if (custom != null && custom.Count > 0)
                foreach (string str in custom)
                {
                    BrushBoardItem bi = null;
                    // Any exception while parsing a stored string drops that one brush and writes
                    // a trace line, so the remaining entries still load.
                    try
                    {
                        bi = new BrushBoardItem(
                            BrushBoardItem.BrushFromString(str)
                            );
                    }
                    catch
                    {
                        Trace.WriteLine(String.Format("Invalid Item value '{0}' was ignored.", str));
                    }

                    if (bi != null) yield return bi;
                }
        }

        private void SaveCustomBrushes()
        {
            StringCollection custom = Properties.Settings.Default.CustomBrushes;

            // When no collection is stored yet, a new one is created.
            if (custom == null) custom = new StringCollection();

            foreach (BoardItem i in Items)
            {
                string str = BrushBoardItem.BrushToString(BrushesHelper.CloneBrush((Brush)i.Item));

                // Existing strings are kept and duplicates are skipped, so saving never removes a
                // brush from the setting.
                if (!custom.Contains(str))
                    custom.Add(str);
            }

            Properties.Settings.Default.CustomBrushes = custom;
        }

        /// <summary> Releases all resources used by the <see cref="BrushesBoard"/>.</summary>
        /// <param name="disposing">Indicates whether all resources should be released.</param>
        protected override void Dispose(bool disposing)
        {
            // Saving happens only on an explicit dispose, but the static handler is removed on
            // both paths.
            if (disposing)
                SaveCustomBrushes();

            CommonItemsChanged -= CustomBrushesBoard_CommonItemsChanged;

            base.Dispose(disposing);
        }
    }
}
