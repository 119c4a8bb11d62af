/*
 * A label that, when auto-sized and docked Top, Bottom or Fill, caps its maximum width at its
 * parent's client width minus the parent's horizontal padding, so long text wraps instead of
 * widening the label. The cap is recomputed when the parent's client size changes and when
 * AutoSize changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Cytelor.UI
{
    public class AutosizeLabel: Label
    {
        protected override void OnParentChanged( EventArgs e )
        {
            base.OnParentChanged( e );
            if( this.Parent != null )
            {
                this.Parent.ClientSizeChanged +=
                    delegate( object sender, EventArgs ea ) { FitToWidth(); };
            }
        }

        protected override void OnAutoSizeChanged( EventArgs e )
        {
            base.OnAutoSizeChanged( e );
            FitToWidth();
        }

        private void FitToWidth()
        {
            if( this.Parent != null )
            {
                if( this.Dock == DockStyle.Bottom || this.Dock == DockStyle.Fill || this.Dock == DockStyle.Top )
                {
                    if( this.AutoSize )
                    {
                        // Example: a parent client width of 300 with padding 10 left and 10 right
                        // gives a maximum width of 280, and the height limit is kept.
                        this.MaximumSize = new Size( this.Parent.ClientSize.Width - ( this.Parent.Padding.Left +
                            this.Parent.Padding.Right ), this.MaximumSize.Height );
                    }
                    else if( this.MaximumSize.Width != 0 )
                    {
                        // A width of 0 means no width limit, which lifts an earlier cap once
                        // AutoSize is off.
                        this.MaximumSize = new Size( 0, this.MaximumSize.Height );
                    }
                }
            }
        }
    }
}
