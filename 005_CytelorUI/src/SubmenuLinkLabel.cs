/*
 * Link label that can carry a context menu. Clicking the link opens the menu beside the label, and
 * while a menu is assigned a submenu arrow is painted on the label. Assigning Menu raises
 * MenuChanged.
 */
namespace Cytelor.UI {
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class SubmenuLinkLabel : LinkLabel {
        private ContextMenuStrip menu;
        private EventHandler MenuChangedEvent;
        public SubmenuLinkLabel() {

        }

        public ContextMenuStrip Menu {
            get {
                return this.menu;
            }
            set {
                // Raises MenuChanged on every assignment, including null and the same menu.
                this.menu = value;
                this.OnMenuChanged(EventArgs.Empty);
            }
        }

        private Boolean ShouldSerializeMenu() {
            return this.menu != null;
        }
        private void ResetMenu() {
            this.menu = null;
        }

        public event EventHandler MenuChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                this.MenuChangedEvent = (EventHandler)Delegate.Combine(this.MenuChangedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                this.MenuChangedEvent = (EventHandler)Delegate.Remove(this.MenuChangedEvent, value);
            }
        }

        protected virtual void OnMenuChanged(EventArgs e) {
            if (this.MenuChangedEvent != null) {
                this.MenuChangedEvent(this, e);
            }
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e) {
            base.OnLinkClicked(e);
            if (this.menu != null) {
                // The client point (Width, 0) puts the menu's top-left corner at the label's
                // top-right corner.
                this.menu.Show(this, new Point(this.Width, 0));
            }
        }

        protected override void OnPaint(PaintEventArgs pevent) {
            base.OnPaint(pevent);
            if (this.menu != null) {
                if (Renderer.VisualStylesEnabled) {
                    pevent.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                }
                // The menu's Visible state is passed in, so the arrow can show whether the menu is
                // open; that state is read only when the label repaints.
                Renderer.DrawSubmenuArrow(pevent.Graphics, this.Size, this.menu.Visible);
            }
        }
    }
}
