namespace Cytelor.UI
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// Base user control that paints a 3D or visual-style border and sizes itself so its top-docked
    /// children fit inside that border.
    /// </summary>
    public class ThemedUserControl : UserControl
    {
        /// <summary>
        /// Use this to prevent designer properties serialization
        /// </summary>
        protected virtual bool ShouldSerializeMaximumSize()
        {
            return false;
        }

        /// <summary>
        /// Use this to prevent designer properties serialization
        /// </summary>
        protected virtual void ResetMaximumSize()
        {
            
        }

        /// <summary>
        /// Use this to prevent designer properties serialization
        /// </summary>
        protected virtual bool ShouldSerializeMinimumSize()
        {
            return false;
        }

        /// <summary>
        /// Use this to prevent designer properties serialization
        /// </summary>
        protected virtual void ResetMinimumSize()
        {

        }

        /// <summary>
        /// Sets needed width and height
        /// </summary>
        protected void FitPadding()
        {
            if (HasBorder)
            {
                this.SuspendLayout();

                int x, y;

                x = SystemInformation.Border3DSize.Width;
                y = SystemInformation.Border3DSize.Height;

                Size = new Size(Width + x * 2, Height + y * 2);
                // A left padding of 12 or more keeps a 12-pixel indent added to the border width;
                // anything smaller comes down to the border width alone.
                Padding = new Padding(x + (Padding.Left >= 12 ? 12 : 0), y, x, y);
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Not resizable
        /// </summary>
        protected void FitPaddingNoResizable()
        {
            if (HasBorder)
            {
                this.SuspendLayout();

                int x, y;
                Size size;

                x = SystemInformation.Border3DSize.Width;
                y = SystemInformation.Border3DSize.Height;

                size = new Size(Width + x * 2, Height + y * 2);

                // Min and max heights are both pinned to the new height, so only the width can
                // change later.
                this.MaximumSize = new Size(this.MaximumSize.Width, size.Height);
                this.MinimumSize = new Size(this.MinimumSize.Width, size.Height);
                Size = size;
                Padding = new Padding(x + (Padding.Left >= 12 ? 12 : 0), y, x, y);
                this.ResumeLayout();
            }
        }


        /// <summary>
        /// Client height becomes the sum of visible top-docked children and the height a fill-docked
        /// child has now, so a list docked to fill keeps its room; other dock styles are left out.
        /// The border is then added, and the parent is laid out again to pick up the new size.
        /// </summary>
        protected void FitToSize()
        {
            int maxHeight = 0;

            foreach (Control item in Controls)
            {
                if (item.Visible && (item.Dock == DockStyle.Top || item.Dock == DockStyle.Fill))
                {
                    maxHeight += item.Height;
                }
            }

            this.SuspendLayout();
            this.ClientSize = new Size(this.ClientSize.Width - (HasBorder ? SystemInformation.Border3DSize.Width * 2 : 0), maxHeight);

            FitPadding();

            this.ResumeLayout();

            if (Parent != null)
            {
                Parent.PerformLayout();
            }
            
        }

        public virtual bool HasBorder
        {
            get { return true; }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            
            // The border is drawn along the full client edge, so the whole control is repainted on
            // every resize, not only the newly exposed strip.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (HasBorder)
            {
                if (Renderer.VisualStylesEnabled)
                {
                    // The visual-style border is drawn one pixel smaller in width and height so
                    // its right and bottom lines stay inside the client area.
                    ControlPaint.DrawVisualStyleBorder(e.Graphics, new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1));
                }
                else
                {
                    ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle);
                }
            }
        }
    }
}
