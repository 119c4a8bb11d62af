/*
 * Base control that holds one BoardItem and lets the user drag its value between controls. Values
 * of type T arrive through the Item setter or a drop, are wrapped by the subclass's CreateItem,
 * and end in the BoardItem setter, which updates the tooltip, repaints and raises ItemChanged.
 * Dragging out hands over the raw T value, so another BoardItemDisplay of the same T accepts it.
 * Painting asks the item for a bitmap sized to the control.
 */
namespace Cytelor.UI {
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public abstract class BoardItemDisplay<T> : Control {
        private ToolTip toolTip;
        private EventHandler ItemChangedEvent;
        private BoardItem boardItem;
        public abstract BoardItem CreateItem(T val);
        public BoardItemDisplay()
            : base() {
            this.AllowDrop = true;
            // SupportsTransparentBackColor has to be on before BackColor is set to Transparent
            // below, or Control rejects that color. UserPaint, AllPaintingInWmPaint and
            // OptimizedDoubleBuffer route all drawing through a buffered OnPaint, and ResizeRedraw
            // repaints on each resize.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            this.BackColor = Color.Transparent;
            this.toolTip = new ToolTip();
        }

        #region Property Overrides
        /// <summary>
        /// Transparent counts as the designer default, so only other colors are written and
        /// ResetBackColor restores it.
        /// </summary>
        private Boolean ShouldSerializeBackColor() {
            return this.BackColor != Color.Transparent;
        }
        public override void ResetBackColor() {
            this.BackColor = Color.Transparent;
        }

        private Boolean ShouldSerializeAllowDrop() {
            return !this.AllowDrop;
        }
        private void ResetAllowDrop() {
            this.AllowDrop = true;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && toolTip != null) {
                this.toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Property Overrides

        /// <summary>
        /// Reads the wrapped value back as T, or default(T) while no item is held. Setting goes
        /// through CreateItem and the BoardItem setter, so the tooltip, repaint and ItemChanged
        /// follow as well.
        /// </summary>
        public T Item {
            get {
                if (this.boardItem != null) {
                    return (T)this.boardItem.Item;
                } else {
                    return default(T);
                }
            }
            set {
                this.BoardItem = CreateItem(value);
            }
        }
        private Boolean ShouldSerializItem() {
            return this.boardItem != null;
        }
        private void ResetItem() {
            this.boardItem = null;
        }

        public event EventHandler ItemChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                this.ItemChangedEvent = (EventHandler)Delegate.Combine(this.ItemChangedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                this.ItemChangedEvent = (EventHandler)Delegate.Remove(this.ItemChangedEvent, value);
            }
        }

        protected virtual void OnItemChanged(EventArgs e) {
            if (this.ItemChangedEvent != null) {
                this.ItemChangedEvent(this, e);
            }
        }

        public virtual BoardItem BoardItem {
            get {
                return this.boardItem;
            }
            // Runs in full on every assignment, even of the same item. The tooltip shows the
            // item's Text, or is cleared for null, before the repaint and ItemChanged.
            set {
                this.boardItem = value;
                if (this.boardItem != null) {
                    this.toolTip.SetToolTip(this, this.boardItem.Text);
                } else {
                    this.toolTip.SetToolTip(this, String.Empty);
                }
                this.Invalidate();
                this.OnItemChanged(EventArgs.Empty);
            }
        }
        protected Boolean ShouldSerializeBoardItem() {
            return false;
        }
        protected void ResetBoardItem() {
        }

        /// <summary>
        /// Subclasses return false to stop this control acting as a drag source; drops onto it are
        /// still accepted.
        /// </summary>
        protected virtual Boolean AllowDropOut {
            get {
                return true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);

            // Any mouse move with the left button held starts the drag, and it carries the raw
            // Item rather than the BoardItem. DoDragDrop's result is not used, so this control
            // keeps its own item after the drop.
            if (this.AllowDropOut && e.Button == MouseButtons.Left && this.boardItem != null) {
                this.DoDragDrop(this.boardItem.Item, DragDropEffects.Move);
            }
        }

        protected virtual Boolean ValidateData(IDataObject data) {
            return data.GetDataPresent(typeof(T));
        }

        protected virtual T GetData(IDataObject data) {
            return (T)data.GetData(typeof(T));
        }

        protected override void OnDragEnter(DragEventArgs drgevent) {
            // Move matches the only effect the source offers in OnMouseMove, so the drop is
            // permitted.
            if (this.ValidateData(drgevent.Data)) {
                drgevent.Effect = DragDropEffects.Move;
            }
            base.OnDragEnter(drgevent);
        }

        protected override void OnDragDrop(DragEventArgs drgevent) {
            if (this.ValidateData(drgevent.Data)) {
                // Replaces the held item through the BoardItem setter, so the tooltip, repaint and
                // ItemChanged happen as for any assignment.
                this.BoardItem = this.CreateItem(this.GetData(drgevent.Data));
            }
            base.OnDragDrop(drgevent);
        }

        private void OnDragOver(object sender, DragEventArgs drgevent) {
            if (this.ValidateData(drgevent.Data)) {
                drgevent.Effect = DragDropEffects.Move;
            }
            base.OnDragOver(drgevent);
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            if (this.boardItem != null) {
                // ToBitmap is given the control's current size. DrawImageUnscaled then places the
                // result at the top-left corner without scaling it again.
                e.Graphics.DrawImageUnscaled(this.boardItem.ToBitmap(this.Size), 0, 0);
            }
        }

    }
}
