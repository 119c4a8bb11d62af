/*
 * Shows preview items as owner-drawn rounded tiles, each with a thumbnail, a bold name, a size
 * line and rows of property icons. Each row's Tag holds a PreviewItemData that wraps one
 * IPreviewItem and caches its bitmaps. AddItem and Fill create rows and subscribe to each item's
 * change events. The handlers find the row again by scanning Items, clear the cached data and
 * repaint that one row, and OnDrawItem paints from the cache.
 */
namespace Cytelor.UI
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using Cytelor.UI.Properties;

    /// <summary>
    /// Every row must be created through AddItem, because the lookups and the drawing code cast
    /// each Tag to PreviewItemData without checking.
    /// </summary>
    public class PreviewListView : ListView
    {

        /// <summary>
        /// Size.Empty marks the size as not yet loaded, so the getter reads it from the settings on
        /// first use.
        /// </summary>
        private Size thumbnailSize = Size.Empty;

        public PreviewListView()
        {
            // Double buffering together with OwnerDraw stops the tiles from flickering, because
            // OnDrawItem repaints the whole tile each time.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            OwnerDraw = true;
            View = View.Tile;
            AllowDrop = true;
            HideSelection = false;
            MultiSelect = false;

            // Assigning through the property rather than the field also sets TileSize, so the
            // tiles start at the stored thumbnail size.
            this.ThumbnailSize = Settings.Default.PreviewListView_ThumbnailSize;

            Columns.Add("Name");
            Columns.Add("Description");
            Columns.Add("Size");
        }

        public Size ThumbnailSize
        {
            get 
            {
                if (this.thumbnailSize == Size.Empty)
                {
                    // This goes through the setter so that TileSize is kept in step with the
                    // reloaded value.
                    this.ThumbnailSize = Settings.Default.PreviewListView_ThumbnailSize;
                }
                return this.thumbnailSize;
            }
            set
            {
                this.thumbnailSize = value;

                // Tile dimensions equal the thumbnail size, and OnDrawItem takes its bitmap size
                // from the tile width.
                this.TileSize = this.thumbnailSize;
            }
        }

        /// <summary>
        /// Selects an item
        /// </summary>
        /// <param name="item">The item to select</param>
        public void SelectItem(IPreviewItem item)
        {
            // The selection is cleared first, so afterwards only rows that wrap this exact item
            // instance (compared by reference) are selected and scrolled into view.
            this.SelectedItems.Clear();

            foreach (ListViewItem lvItem in Items)
            {                
                if (((PreviewItemData)lvItem.Tag).Item == item)
                {
                    lvItem.Selected = true;
                    EnsureVisible(lvItem.Index);
                }
            }
        }

        public ListViewItem FindItem(IPreviewItem item)
        {
            foreach (ListViewItem lvItem in Items)
            {                
                if (((PreviewItemData)lvItem.Tag).Item == item)
                {
                    return lvItem;
                }
            }

            return null;
        }

        public PreviewItemData FindItemData(IPreviewItem item)
        {
            PreviewItemData data = null;

            foreach (ListViewItem lvItem in Items)
            {
                data = (PreviewItemData)lvItem.Tag;
                if (data.Item == item)
                {
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// Unsubscribes every old item before the rows are cleared, so the old items stop calling
        /// into this view, and then adds the new items with layout suspended.
        /// </summary>
        public void Fill(IPreviewItem[] items)
        {
            SelectedListViewItemCollection selectedItems = null;

            if (SelectedItems.Count > 0)
            {
                selectedItems = SelectedItems;
            }
            
            foreach (ListViewItem oldItem in Items)
            {
                IPreviewItem oldPreview = ((PreviewItemData)oldItem.Tag).Item;
                oldPreview.BitmapChanged -= new EventHandler(item_BitmapChanged);
                oldPreview.PropertyChanged -= new EventHandler<PropertyChangedEventArgs>(item_PropertyChanged);
                oldPreview.TextChanged -= new EventHandler(item_TextChanged);
            }

            Items.Clear();
            SuspendLayout();

            foreach (IPreviewItem item in items)
            {
                AddItem(item);
            }

            ResumeLayout();

            if (selectedItems != null)
            {
                foreach (ListViewItem lvi in selectedItems)
                {
                    if (Items.Contains(lvi))
                    {
                        lvi.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts an item
        /// </summary>
        public void AddItem(IPreviewItem item)
        {
            // The row's first subitem holds the text, and the size string added below becomes
            // SubItems[1]. That is the index the text handler updates and OnDrawItem reads.
            var lvItem = new ListViewItem();
            var lvItemData = new PreviewItemData(item);

            lvItem.Tag = lvItemData;
            lvItem.ImageKey = item.ImageKey;
            lvItem.Text = item.Text;
            lvItem.ToolTipText = item.ToString();

            lvItem.SubItems.AddRange(new string[]
            {
                string.Format("{0:#.#} x {1:#.#}", item.BitmapSize.Width, item.BitmapSize.Height)
            });

            Items.Add(lvItem);

            // Handlers are attached only after the row is in Items, so the lookups inside each
            // handler can find it.
            item.BitmapChanged += new EventHandler(item_BitmapChanged);
            item.PropertyChanged += new EventHandler<PropertyChangedEventArgs>(item_PropertyChanged);
            item.TextChanged += new EventHandler(item_TextChanged);
        }

        private void item_TextChanged(object sender, EventArgs e)
        {
            IPreviewItem item = (IPreviewItem)sender;
            PreviewItemData data = FindItemData(item);

            ListViewItem lvItem = FindItem(item);

            if (item != null)
            {
                // Any null reference raised while refreshing the row, for example from an item
                // that has no matching row, makes the handler remove that row instead of letting
                // the exception propagate.
                try
                {
                    lvItem.Text = item.Text;
                    lvItem.SubItems[1].Text = string.Format("{0:#.#} x {1:#.#}", item.BitmapSize.Width, item.BitmapSize.Height);
                    
                    if (Items.Contains(lvItem))
                    {
                        // Only this row is repainted, and only while it is still in the list.
                        RedrawItems(lvItem.Index, lvItem.Index, false);
                    }
                }
                catch (NullReferenceException)
                {
                    Items.Remove(lvItem);
                }
            }
        }

        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IPreviewItem item = (IPreviewItem)sender;
            PreviewItemData data = FindItemData(item);

            if (data != null)
            {
                // Only the cached value for the changed property is cleared. The next paint
                // rebuilds it through GetPropertyIcons or GetBitmap.
                data.ResetProperty(e.Property);

                ListViewItem lvItem = FindItem(item);
                if (item != null && Items.Contains(lvItem))
                {
                    RedrawItems(lvItem.Index, lvItem.Index, false);
                }
            }
        }

        private void item_BitmapChanged(object sender, EventArgs e)
        {
            IPreviewItem item = (IPreviewItem)sender;
            PreviewItemData data = FindItemData(item);

            if (data != null)
            {
                // Dropping the cached bitmaps makes the next GetBitmap call render them again at
                // the requested size.
                data.ResetBitmaps();

                ListViewItem lvItem = FindItem(item);
                if (item != null && Items.Contains(lvItem))
                {
                    RedrawItems(lvItem.Index, lvItem.Index, false);
                }
            }
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // Other views get no drawing here, because DrawDefault is never set.
            if (View == View.Tile)
            {
                Graphics g = e.Graphics;
                if (Renderer.VisualStylesEnabled)
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;
                }
                e.DrawBackground();

                var data = (PreviewItemData)e.Item.Tag;

                // Clipping to this rounded outline (with 8 passed as the corner value) keeps the
                // thumbnail, the text band and the icons inside the tile's rounded corners.
                GraphicsPath path = ShapesOperations.GetRoundedRectangle(e.Bounds, 8);

                g.SetClip(path);

                // The bitmap is requested as a square: a tile 128 pixels wide asks for 120 by 120
                // and draws it 4 pixels in from the top-left corner.
                Bitmap bitmap = data.GetBitmap(new Size(e.Bounds.Width - 8, e.Bounds.Width - 8));

                g.DrawImageUnscaled(bitmap, e.Bounds.X + 4, e.Bounds.Y + 4);

                Color textColor = SystemColors.WindowText;

                // The text band covers the bottom two font lines of the tile. It is filled at
                // alpha 204, about 80 percent opaque, so the thumbnail shows faintly through it.
                var r = new Rectangle(e.Bounds.X, e.Bounds.Bottom - Font.Height * 2, e.Bounds.Width, Font.Height * 2);

                if (SelectedIndices.Contains(e.ItemIndex))
                {
                    // An unfocused list uses a lighter highlight, so the selection still shows
                    // without looking active.
                    Color highlightColor = Focused ? SystemColors.Highlight : ControlPaint.LightLight(SystemColors.Highlight);
                    using (Pen p = new Pen(highlightColor, 2))
                    {
                        // An inset pen keeps the 2-pixel border inside the clip path instead of
                        // half of it being clipped away.
                        p.Alignment = PenAlignment.Inset;
                        g.DrawPath(p, path);
                    }

                    textColor = SystemColors.HighlightText;

                    using (var br = new SolidBrush(Color.FromArgb(204, highlightColor)))
                    {
                        g.FillRectangle(br, r);
                    }
                }
                else
                {
                    using (var br = new SolidBrush(Color.FromArgb(204, SystemColors.Window)))
                    {
                        g.FillRectangle(br, r);
                    }
                }

                // r2 holds the bold name on the upper line of the band, and r3 holds the size text
                // from SubItems[1] on the line below it.
                var r2 = new Rectangle(e.Bounds.X + 4, e.Bounds.Bottom - Font.Height * 2, e.Bounds.Width - 8, Font.Height);
                var r3 = new Rectangle(e.Bounds.X + 4, e.Bounds.Bottom - Font.Height, e.Bounds.Width - 8, Font.Height);

                using (var brush = new SolidBrush(textColor))
                {
                    using (var fontBold = new Font(Font, FontStyle.Bold))
                    {
                        g.DrawString(data.Item.Text, fontBold, brush, r2);
                    }
                    g.DrawString(e.Item.SubItems[1].Text, Font, brush, r3);
                }

                if (data.Item.PropertyIconsKeys.Count > 0)
                {
                    Bitmap[] bmps = data.GetPropertyIcons();
                    // Icons start one icon height plus 2 pixels above the name line and are drawn
                    // over the thumbnail.
                    int y = r2.Y - data.Item.PropertyIconSize.Height - 2;

                    for (int i = 0; i < bmps.Length; )
                    {
                        // Fills one row left to right in steps of icon width plus 2, stopping at
                        // the right edge less 8 (each row takes at least one) or when icons run out; the outer loop then starts
                        // the next row.
                        for (int x = e.Bounds.X + 4; (x == e.Bounds.X + 4 || x < e.Bounds.Right - 8) && i < bmps.Length; x += data.Item.PropertyIconSize.Width + 2, i++)
                        {
                            g.DrawImageUnscaled(bmps[i], x, y);
                        }

                        y -= data.Item.PropertyIconSize.Height - 2;
                    }
                }

                // The clip is removed so that later drawing on this Graphics is not confined to
                // this tile's outline.
                g.ResetClip();
            }
        }
    }
}
