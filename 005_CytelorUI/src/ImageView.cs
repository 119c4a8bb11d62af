/*
 * Scrollable, double-buffered control that draws one image at a zoom factor. The zoomed image size
 * becomes AutoScrollMinSize, so scroll bars appear only when the zoomed image is larger than the
 * client area. Painting centers the image on any axis where it fits. A left click doubles the zoom
 * and a right click halves it, within fixed limits. Changing Scaling rescales the scroll offsets
 * so the view keeps its relative position.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Cytelor.UI
{
    public class ImageView : ThemedUserControl
    {
        private Image image = null;
        private float scaling = 1.0f;

        public ImageView()
        {
            this.SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true );
            this.FitPadding();
            this.BackColor = SystemColors.AppWorkspace;
            // A 10 by 10 placeholder means the Image setter always has an old size to compare
            // against.
            this.image = new Bitmap( 10, 10 );
            this.AutoScroll = true;
        }

        public Image Image
        {
            get
            {
                return this.image;
            }
            set
            {
                Size oldSize = this.image.Size;
                this.image = value;
                // The scroll area is recomputed only when the size changes; swapping in an image
                // of the same size just repaints.
                if( oldSize != this.image.Size )
                {
                    FitImageToSize();
                }
                Invalidate();
            }
        }

        private bool ShouldSerializeImage()
        {
            return this.image != null ? true : false;
        }

        private void ResetImage()
        {
            // Resetting goes through the setter, so the scroll area and the repaint follow.
            this.Image = new Bitmap( 10, 10 );
        }

        [DefaultValue( 1.0f )]
        public float Scaling
        {
            get
            {
                return this.scaling;
            }
            set
            {
                float oldScaling = this.scaling;
                this.scaling = value;
                int oldHorzScroll = this.HorizontalScroll.Value;
                int oldVertScroll = this.VerticalScroll.Value;
                // The scroll range is updated before the offsets are set, so it is already large
                // enough for the rescaled offsets.
                FitImageToSize();
                // Offsets scale by the zoom ratio. Example: an offset of 100 going from 1.0 to 2.0
                // becomes 200.
                this.HorizontalScroll.Value = ( int )( oldHorzScroll * ( this.scaling / oldScaling ) );
                this.VerticalScroll.Value = ( int )( oldVertScroll * ( this.scaling / oldScaling ) );
                Invalidate();
                OnScalingChanged( EventArgs.Empty );
            }
        }

        public event EventHandler ScalingChanged;
        protected virtual void OnScalingChanged( EventArgs e )
        {
            if( ScalingChanged != null )
            {
                ScalingChanged( this, e );
            }
        }

        public void FitImageToSize()
        {
            this.AutoScrollMinSize =
                new Size( ( int )( this.image.Width * this.scaling ),
                ( int )( this.image.Height * this.scaling ) );
        }

        protected override void OnResize( EventArgs e )
        {
            base.OnResize( e );
            if( this.image != null )
            {
                FitImageToSize();
            }
        }

        protected override void OnMouseClick( MouseEventArgs e )
        {
            base.OnMouseClick( e );
            if( e.Button == MouseButtons.Left )
            {
                // Doubling stops at 5: 1 gives 2, then 4, and since 4 > 2.5 the next step is 5,
                // where it stays.
                this.Scaling = this.scaling > 2.5f ? 5.0f : this.scaling * 2.0f;
            }
            else if( e.Button == MouseButtons.Right )
            {
                // Halving stops at 0.1: 1 gives 0.5, then 0.25, then 0.125, and since 0.125 < 0.2
                // the next step is 0.1, where it stays.
                this.Scaling = this.scaling < 0.2f ? 0.1f : this.scaling / 2.0f;
            }
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );
            // Nearest-neighbor sampling keeps pixels as sharp blocks when zoomed in.
            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            // On each axis the image is centered when it fits; otherwise it follows the scroll
            // offset. Example: a client width of 500 and a scaled width of 300 give x = 100.
            Point loc = new Point( this.AutoScrollMinSize.Width < this.ClientSize.Width ?
                    ( this.ClientSize.Width - this.AutoScrollMinSize.Width ) / 2 : this.DisplayRectangle.X,
                    this.AutoScrollMinSize.Height < this.ClientSize.Height ?
                    ( this.ClientSize.Height - this.AutoScrollMinSize.Height ) / 2 :
                    this.DisplayRectangle.Y );

            // The destination rectangle is the image size times Scaling, so drawing performs the
            // zoom.
            e.Graphics.DrawImage( this.image, new Rectangle( loc, this.AutoScrollMinSize ) );
        }
    }
}
