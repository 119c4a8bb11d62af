/*
 * Pen board whose items are one list shared by every board and kept in application settings. The
 * list is loaded lazily from the stored pen strings on first read. Whenever a board's items
 * change, they replace the shared list and each subscribed board is marked for redraw. On disposal
 * a board appends its pens, as strings, to the stored collection.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Windows.Forms;

using Cytelor.Drawing;
using Cytelor.Drawing.Format;
using Cytelor.Drawing.Properties;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class CustomPensBoard : PensBoard
    {
        static IEnumerable<BoardItem> commonItems = null;
        public CustomPensBoard()
        {
            // The handler is static and holds each board until it is disposed; clearing
            // Rendered makes every board redraw after the shared list changes.
            CommonItemsChanged += new EventHandler(CustomPensBoard_CommonItemsChanged);
        }

        private void CustomPensBoard_CommonItemsChanged(object sender, EventArgs e)
        {
            Rendered = false;
        }

        protected override void OnItemsChanged(EventArgs e)
        {
            base.OnItemsChanged(e);
            // Pushing Items into the shared list raises CommonItemsChanged, which also clears
            // Rendered on this board itself.
            if (Items != null) CommonItems = Items;
        }

        public static IEnumerable<BoardItem> CommonItems
        {
            get 
            { 
                // LoadItems is an iterator, so the settings are parsed each time the returned
                // sequence is enumerated, not at this assignment.
                if (commonItems == null) commonItems = LoadItems();
                return commonItems; 
            }
            protected set 
            { 
                commonItems = value;
                OnCommonItemsChanged(EventArgs.Empty);
            }
        }

        public static event EventHandler CommonItemsChanged;

        protected static void OnCommonItemsChanged(EventArgs e)
        {
            // The sender is null because the event is static.
            if (CommonItemsChanged != null) CommonItemsChanged(null, e);
        }

        protected override IEnumerable<BoardItem> GetItems()
        {
            return CommonItems;
        }

        static IEnumerable<BoardItem> LoadItems()
        {
            if (Settings.Default.CustomPens != null && 
                Settings.Default.CustomPens.Count > 0)
            {
                foreach (string s in Settings.Default.CustomPens)
                {
                    PenBoardItem result = null;
                    // A string that fails to parse is traced and skipped, so one bad entry does
                    // not stop the rest from loading.
                    try
                    {
                        result = new PenBoardItem(PenBoardItem.PenFromString(s));
                    }
                    catch
                    {
                        Trace.WriteLine(String.Format("Invalid Pen value '{0}' was ignored.", s));
                    }
                    if (result != null) yield return result;
                }
            }
        }

        void SaveCustomPens()
        {
            StringCollection collection = Settings.Default.CustomPens;
            if (collection == null) collection = new StringCollection();
            string s;
            foreach (BoardItem item in Items)
            {
                s = PenBoardItem.PenToString(BrushesHelper.ClonePen((Pen)item.Item));
                // The Contains check stops the same pen string from being stored twice.
                if (!collection.Contains(s)) collection.Add(s);
            }
            Settings.Default.CustomPens = collection;
        }

        protected override void Dispose(bool disposing)
        {
            // Pens are saved only on explicit disposal, not on the finalizer path.
            if (disposing) SaveCustomPens();
            CommonItemsChanged -= CustomPensBoard_CommonItemsChanged;
            base.Dispose(disposing);
        }
    }
}
