/*
 * Draws a clickable section header made of a tree glyph on the left, a separator line along the
 * bottom and the caption text. A click or the return key toggles Expanded. Expanded sets the
 * Visible state of an optional linked control and raises ExpandedChanged. Linking a control first
 * reads that control's visibility to set Expanded. Each state change calls Invalidate, so OnPaint
 * redraws from the current expanded, Enabled and Text values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Cytelor.UI.Properties;

namespace Cytelor.UI
{
    public class Caption : Control
    {
        public Caption()
        {
            // User painting with double buffering lets OnPaint draw everything without flicker.
            // ResizeRedraw is needed because every position in OnPaint is computed from Width and
            // Height.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this.Cursor = Cursors.Hand;
            // The bold default is derived from the font inherited at construction and kept so
            // ShouldSerializeFont and ResetFont can compare with it and restore it.
            this.defaultFont = new Font(this.Font, FontStyle.Bold);
            this.Font = this.defaultFont;
        }

        #region Font

        Font defaultFont;

        public Font DefaultFont
        {
            get { return defaultFont; }
        }

        /// <summary>
        /// The designer persists Font only when it differs from the bold default captured in the
        /// constructor.
        /// </summary>
        bool ShouldSerializeFont()
        {
            return (this.Font != this.defaultFont);
        }

        void ResetFont()
        {
            this.Font = this.defaultFont;
        }
        #endregion

        #region Text
        /// <summary>
        /// Hides Control.Text so that every assignment forces a repaint, because OnPaint draws the
        /// text itself.
        /// </summary>
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                this.Invalidate();
            }
        }
        #endregion


        /// <summary>
        /// Repaints so the text switches between ControlText and the greyed ControlDark colour.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            // Goes through the property so the linked control and ExpandedChanged follow the
            // toggle.
            base.OnClick(e);
            this.Expanded = !this.expanded;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.KeyChar == 13 /* return */ || e.KeyChar == 20)
            {
                this.Expanded = !this.expanded;
            }
        }

        #region Expanded
        bool expanded = true;

        [DefaultValue(true)]
        public bool Expanded
        {
            get
            {
                return this.expanded;
            }
            // There is no equality check, so assigning the current value still updates the linked
            // control, repaints and raises ExpandedChanged.
            set
            {
                this.expanded = value;
                if (this.controlToExpand != null)
                {
                    this.controlToExpand.Visible = this.expanded;
                }
                this.Invalidate();
                this.OnExpandedChanged(EventArgs.Empty);
            }
        }

        public event EventHandler ExpandedChanged;

        protected virtual void OnExpandedChanged(EventArgs e)
        {
            if (this.ExpandedChanged != null)
            {
                this.ExpandedChanged(this, e);
            }
        }
        #endregion

        #region ControlToExpand
        Control controlToExpand;

        public Control ControlToExpand
        {
            get
            {
                return this.controlToExpand;
            }
            set
            {
                this.controlToExpand = value;
                if (this.controlToExpand != null)
                {
                    // Adopts the linked control's current visibility instead of forcing it, so
                    // attaching a hidden panel shows the caption collapsed. A hidden parent makes
                    // Visible read false, so the current state is kept then.
                    if (this.controlToExpand.Parent == null || this.controlToExpand.Parent.Visible)
                    {
                        this.Expanded = this.controlToExpand.Visible;
                    }
                }
                this.OnControlToExpandChanged(EventArgs.Empty);
            }
        }

        bool ShouldSerializeControlToExpand()
        {
            return (this.controlToExpand != null);
        }

        /// <summary>
        /// Clears the link without raising ControlToExpandChanged, and leaves Expanded and the
        /// former control's visibility as they are.
        /// </summary>
        void ResetControlToExpand()
        {
            this.controlToExpand = null;
        }

        public event EventHandler ControlToExpandChanged;

        protected virtual void OnControlToExpandChanged(EventArgs e)
        {
            if (this.ControlToExpandChanged != null)
            {
                this.ControlToExpandChanged(this, e);
            }
        }
        #endregion

        #region Painting
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Smoothing looks better when using visual styles
            if (Renderer.VisualStylesEnabled)
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            }

            // Paint glyph
            Rectangle glyphBounds = new Rectangle(2, (this.Height - 2) / 2 - 8, 16, 16);
            // The glyph is a 16x16 square at x=2, centred on Height-2. For Height 24 its top is
            // 22/2-8 = 3. Drawing is skipped when the repaint region misses it.
            if (e.ClipRectangle.IntersectsWith(glyphBounds))
            {
                Renderer.DrawTreeViewGlyph(e.Graphics, glyphBounds, this.expanded);
            }

            // Paint separator
            e.Graphics.DrawLine(SystemPens.ControlDark, 2, this.Height - 2, this.Width - 2, this.Height - 2);

            // Paint text
            Rectangle textBounds = new Rectangle(24, 2, this.Width - 28, this.Height - 6);
            // The text area starts right of the glyph at x=24 and leaves 4 pixels on the right, so
            // Width 200 and Height 24 give a 172 by 18 area. The text is drawn with
            // SystemFonts.SmallCaptionFont, so the Font property does not change the painted text.
            if (e.ClipRectangle.IntersectsWith(textBounds))
            {
                Color color = this.Enabled ? SystemColors.ControlText : SystemColors.ControlDark;
                TextRenderer.DrawText(e.Graphics, this.Text, SystemFonts.SmallCaptionFont, textBounds, color, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);
            }
        }
        #endregion
    }
}
