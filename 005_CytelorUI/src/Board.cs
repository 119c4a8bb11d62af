using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Cytelor.UI
{
	/// <summary>
	/// A scrollable board of items that can be dragged in, dragged out and clicked.
	/// </summary>
	public abstract class Board<T>:ScrollableControl
	{
		private ToolTip toolTip;
		
		public Board()
		{
			// UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer make OnPaint draw the
			// whole board into one buffer. SupportsTransparentBackColor must be set before
			// BackColor can be Color.Transparent.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.StandardClick | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			// Transparent is the default that ShouldSerializeBackColor and ResetBackColor assume.
			BackColor = Color.Transparent;
			
			AutoScroll = true;
			
			AllowDrop = true;
			
			toolTip = new ToolTip();
		}
		
		/// <summary>
		/// Wraps a dropped value in a board item. OnDragDrop calls it only when the value is not
		/// already on the board.
		/// </summary>
		public abstract BoardItem CreateItem(T val);
		
		private bool ShouldSerializeBackColor()
		{
			return (BackColor != Color.Transparent);
		}

		public override void ResetBackColor()
		{
			BackColor = Color.Transparent;
		}
		
		/// <summary>
		/// Source of the items that Render loads. The default yields nothing, so the board starts
		/// empty.
		/// </summary>
		protected virtual IEnumerable<BoardItem> GetItems()
		{
			yield break;
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (toolTip != null) {
					toolTip.Dispose();
				}
				
				// helpFormat is created only when HelpFormat is first read, so it may still be
				// null here.
				if (helpFormat != null) {
					helpFormat.Dispose();
				}
			}
			
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// The drag handlers and OnDragDrop accept data only if it carries a T.
		/// </summary>
		protected virtual bool ValidateData(IDataObject data)
		{
			return data.GetDataPresent(typeof(T));
		}
		
		protected virtual T GetData(IDataObject data)
		{
			return (T)data.GetData(typeof(T));
		}
		
		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			// When editing is allowed but the data is rejected, Effect is left as it came.
			if (allowEdit) {
				if (ValidateData(drgevent.Data)) {
					drgevent.Effect = DragDropEffects.Move;
				}
			} else {
				drgevent.Effect = DragDropEffects.None;
			}
			
			base.OnDragEnter(drgevent);
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			if (allowEdit)
				if (ValidateData(drgevent.Data)) {
					T data = GetData(drgevent.Data);
					// A value that is already on the board, by Equals, is ignored, so each value
					// appears at most once.
					if (IndexOf(data) < 0) {
						AddItem(CreateItem(data));
					}
				}
			
			base.OnDragDrop(drgevent);
		}
		
		private void OnDragOver(object sender, DragEventArgs drgevent)
		{
			if (allowEdit) {
				if (ValidateData(drgevent.Data)) {
					drgevent.Effect = DragDropEffects.Move;
				}
			} else {
				drgevent.Effect = DragDropEffects.None;
			}
			
			base.OnDragOver(drgevent);
		}
		
		#region Board Items
		/// <summary>
		/// A collection of items in the board.
		/// </summary>
		/// <value>Collection of items.</value>
		public BoardItem[] Items
		{
			get {
				// The first read loads the items through Render. Each read returns a new array, so
				// changing it never changes the board.
				if (items == null) {
					Render();
				}
				return items.ToArray();
			}
		}
		
		/// <summary>
		/// Determines whether the Items property should be serialized by the Windows Forms Designer.
		/// </summary>
		/// <returns>Returns always false, because items are initialized in render method.</returns>
		private bool ShouldSerializeItems()
		{
			// Items come from GetItems during Render, not from the designer.
			return false;
		}
		
		/// <summary>
		/// Resets value of the Items property.
		/// </summary>
		private void ResetItems()
		{
		}
		
		/// <summary>
		/// Raised when the ItemsChanged event occurs.
		/// </summary>
		public event EventHandler ItemsChanged;
		
		/// <summary>
		/// Called when ItemsChanged event occurs. Raises the ItemsChanged event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnItemsChanged(EventArgs e)
		{
			if (ItemsChanged != null) ItemsChanged(this, e);
		}
		#endregion Board Items
		#region AllowEdit
		/// <summary>
		/// A flag showing whether editing items in this control is allowed.
		/// </summary>
		/// <value>true if the items can be edited; otherwise, false.</value>
		[DefaultValue(true)]
		public bool AllowEdit
		{
			get {
				return allowEdit;
			}
			set {
				allowEdit = value;
				OnAllowEditChanged(EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// A backing field for the AllowEdit property.
		/// </summary>
		private bool allowEdit = true;
		
		/// <summary>
		/// Raised when the AllowEditChanged event occurs.
		/// </summary>
		public event EventHandler AllowEditChanged;
		
		/// <summary>
		/// Called when AllowEditChanged event occurs. Raises the AllowEditChanged event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnAllowEditChanged(EventArgs e)
		{
			if (AllowEditChanged != null) AllowEditChanged(this, e);
		}
		#endregion AllowEdit
		#region Item Size
		/// <summary>
		/// Size of one item in the board.
		/// </summary>
		/// <value>Size of an item in the board.</value>
		public Size ItemSize
		{
			get {
				return itemSize;
			}
			set {
				itemSize = value;
				// The cell pitch is the item size plus half the distance on each axis. For
				// example, 16x16 with distance 2 gives 17x17. It must be recomputed before
				// FitToSize, which reads it.
				itemSizeWithDistance = new Size(itemSize.Width + distance / 2, itemSize.Height + distance / 2);
				OnItemSizeChanged(EventArgs.Empty);
				FitToSize();
				Invalidate();
			}
		}
		
		/// <summary>
		/// A backing field for the ItemSize property.
		/// </summary>
		private Size itemSize = new Size(16, 16);
		
		/// <summary>
		/// Determines whether the ItemSize property should be serialized by the Windows Forms Designer.
		/// </summary>
		/// <returns>true if the ItemSize property should be serialized; otherwise, false.</returns>
		private bool ShouldSerializeItemSize()
		{
			return (itemSize.Width != 16 || itemSize.Height != 16);
		}
		
		/// <summary>
		/// Resets value of the ItemSize property.
		/// </summary>
		private void ResetItemSize()
		{
			itemSize = new Size(16, 16);
		}
		
		/// <summary>
		/// Raised when the ItemSizeChanged event occurs.
		/// </summary>
		public event EventHandler ItemSizeChanged;
		
		/// <summary>
		/// Called when ItemSizeChanged event occurs. Raises the ItemSizeChanged event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnItemSizeChanged(EventArgs e)
		{
			if (ItemSizeChanged != null) ItemSizeChanged(this, e);
		}
		#endregion Item Size
		#region Item Distance
		/// <summary>
		/// Distance between items in the board.
		/// </summary>
		/// <value>Distance between items in the board.</value>
		[DefaultValue(2)]
		public int Distance
		{
			get {
				return distance;
			}
			set {
				distance = value;
				itemSizeWithDistance = new Size(itemSize.Width + distance / 2, itemSize.Height + distance / 2);
				OnDistanceChanged(EventArgs.Empty);
				FitToSize();
				Invalidate();
			}
		}
		
		private int distance = 2;
		
		/// <summary>
		/// Raised when the DistanceChanged event occurs.
		/// </summary>
		public event EventHandler DistanceChanged;
		
		/// <summary>
		/// Called when DistanceChanged event occurs. Raises the DistanceChanged event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnDistanceChanged(EventArgs e)
		{
			if (DistanceChanged != null) DistanceChanged(this, e);
		}
		#endregion Item Distance
		#region Rendering
		/// <summary>
		/// Determines if the items are rendered already and should not be rendered again.
		/// </summary>
		/// <value>true if the items are rendered; otherwise, false.</value>
		[DefaultValue(false)]
		public bool Rendered
		{
			// Setting this to false makes the next resize, paint, add or remove reload the items
			// through Render.
			get {
				return rendered;
			}
			set {
				rendered = value;
			}
		}
		
		/// <summary>
		/// Determines whether the Rendered property should be serialized by the Windows Forms Designer.
		/// </summary>
		/// <returns>true if the Rendered property should be serialized; otherwise, false.</returns>
		private bool ShouldSerializeRendered()
		{
			return false;
		}
		
		/// <summary>
		/// Resets value of the Rendered property.
		/// </summary>
		private void ResetRendered()
		{
			rendered = false;
		}
		#endregion Rendering
		
		private StringFormat helpFormat;
		/// <summary>
		/// A "Drop here" text StringFormat, to draw in the center.
		/// </summary>
		/// <value>The format of a "Drop here" string, when the board is empty.</value>
		public StringFormat HelpFormat
		{
			get {
				if (helpFormat == null) {
					helpFormat = new StringFormat();
					helpFormat.Alignment = StringAlignment.Center;
					helpFormat.LineAlignment = StringAlignment.Center;
				}
				
				return helpFormat;
			}
		}
		
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Only the first resize loads the items. Later resizes just recompute the scroll area.
			if (!rendered) {
				Render();
			} else {
				FitToSize();
			}
		}
		
		private void FitToSize()
		{
			// With no area there is nothing to fit. Math.Max below already keeps cols at least 1.
			if (Width == 0 || Height == 0)
				return;
			
			int w = Width - 2;
			int cols = Math.Max(1, Width / itemSizeWithDistance.Width);
			// Rows are Length / cols + 1. With 17 px cells, 10 items in 4 columns give 3 rows, or
			// 51 px; 8 items also give 3 rows. Reading Items loads the items if none are loaded.
			int h = ((Items.Length / cols) + 1) * itemSizeWithDistance.Height;
			
			// When the content is taller than the control, room is left for the vertical scroll
			// bar.
			if (h > Height) {
				w -= SystemInformation.VerticalScrollBarWidth;
				cols = Math.Max(1, w / itemSizeWithDistance.Width);
				h = ((Items.Length / cols) + 1) * itemSizeWithDistance.Height;
			}

			AutoScrollMinSize = new Size(w, h);
		}
		
		/// <summary>
		/// Replaces the whole list with GetItems, so items added earlier are discarded. rendered is
		/// set last.
		/// </summary>
		protected virtual void Render()
		{
			items = new List<BoardItem>(GetItems());
			OnItemsChanged(EventArgs.Empty);
			FitToSize();
			rendered = true;
		}
		
		public void AddItem(BoardItem item)
		{
			// Ignored when editing is off, or when an item wrapping an equal value already exists.
			// item.Item must be a T or the cast throws.
			if (!allowEdit) return;
			
			if (!rendered) {
				Render();
			}
			
			if (IndexOf((T)item.Item) == -1) {
				items.Add(item);
				OnItemsChanged(EventArgs.Empty);
				FitToSize();
				Invalidate();
			}
		}

		
		public void RemoveItem(BoardItem item)
		{
			if (!allowEdit) return;
			
			if (!rendered) {
				Render();
			}
			
			// Matches by wrapped value, not by BoardItem instance.
			int index = IndexOf((T)item.Item);
			
			if (index != -1) {
				items.RemoveAt(index);
				OnItemsChanged(EventArgs.Empty);
				FitToSize();
				Invalidate();
			}
		}
		
		public int GetIndexAt(Point p)
		{
			// Row-major index, counting the scroll offset through DisplayRectangle. With 17 px
			// cells and a 68 px wide display, there are 4 columns, so point (40, 20) gives row 1,
			// column 2, index 6. The result may be negative or past the last item.
			int cols = Math.Max(1, DisplayRectangle.Width / itemSizeWithDistance.Width);
			int col = (p.X - DisplayRectangle.X) / itemSizeWithDistance.Width;
			if (col >= cols) return -1;
			return ((p.Y - DisplayRectangle.Y) / itemSizeWithDistance.Height) * cols + col;
		}
		
		public BoardItem GetItemAt(Point p)
		{
			// Throws when the point is not over an existing item.
			return Items[GetIndexAt(p)];
		}
		
		public Rectangle GetItemBounds(int index)
		{
			int cols = Math.Max(1, Width / itemSizeWithDistance.Width);
			int r = index / cols;
			return new Rectangle((index - r * cols) * itemSizeWithDistance.Width, r * itemSizeWithDistance.Height, itemSize.Width, itemSize.Height);
		}
		
		public virtual int IndexOf(T item)
		{
			for (int i = 0; i < Items.Length; i++) {
				if (items[i].Item.Equals(item)) {
					return i;
				}
			}
			
			return -1;
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			
			if (!rendered) {
			    Render();
			}
			
			Graphics g = e.Graphics;
			
			// An empty board shows a centered, disabled-style "Drop here" hint.
			if (items.Count == 0) {
				ControlPaint.DrawStringDisabled(g, "Drop here", Font, BackColor, ClientRectangle, HelpFormat);
			}
			
			int cols = Math.Max(1, DisplayRectangle.Width / itemSizeWithDistance.Width);
			Rectangle r;
			
			for (int i = 0, j = 0; i < Items.Length; j++) {
				for (int k = 0; k < cols && i < Items.Length; k++, i++) {
					r = new Rectangle(DisplayRectangle.X + k * itemSizeWithDistance.Width + distance / 2, DisplayRectangle.Y + j * itemSizeWithDistance.Height + distance / 2, itemSize.Width, itemSize.Height);
					
					// Only items that meet the clip rectangle are redrawn.
					if (e.ClipRectangle.IntersectsWith(r)) {
					    g.DrawImageUnscaled(items[i].ToBitmap(itemSize), r.Location);
					}
				}
			}
		}
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			
			// Moving with the left button held drags the item under the pointer. The data is
			// passed as T, so another board of the same T accepts it.
			if (e.Button == MouseButtons.Left) {
				int index = GetIndexAt(e.Location);
				
				if (index >= 0 && index < Items.Length) {
					if (items[index] != null) {
						DoDragDrop((T)items[index].Item, DragDropEffects.Move);
					}
				}
			}
		}
		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if (e.Button == MouseButtons.Left) {
				int index = GetIndexAt(e.Location);
				
				// ItemClicked is raised only while the control still holds mouse capture.
				if (Capture && index >= 0 && index < Items.Length) {
					OnItemClicked(new BoardItemEventArgs(items[index]));
				}
			}
		}
		
		private List<BoardItem> items;
		
		/// <summary>
		/// Starts as the pitch of the default 16x16 size with distance 2: 16 + 2 / 2 = 17.
		/// </summary>
		private Size itemSizeWithDistance = new Size(17, 17);
		private bool rendered;
		
		public event EventHandler<BoardItemEventArgs> ItemClicked;
		
		protected virtual void OnItemClicked(BoardItemEventArgs e)
		{
			if (ItemClicked != null) ItemClicked(this, e);
		}
	}
}
