/*
 * User control for a navigation page that paints an optional image, unscaled, at its bottom-right
 * corner. The file also holds enums for navigation button alignment, image size and label
 * placement.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Cytelor.UI.IuiNavigation
{
    public class NavigationPage : UserControl
    {
        private Image leftBottomImage;

        public NavigationPage()
        {
            SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true );
        }

        public string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        public Image LeftBottomImage
        {
            get
            {
                return leftBottomImage;
            }
            set
            {
                leftBottomImage = value;
                // Repaints so a new image appears at once.
                Invalidate();
            }
        }

        /// <summary>
        /// Designer hooks: the image is serialized only when set, and resetting clears it.
        /// </summary>
        private bool ShouldSerializeLeftBottomImage()
        {
            return leftBottomImage == null ? false : true;
        }

        private void ResetLeftBottomImage()
        {
            leftBottomImage = null;
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );
            if( leftBottomImage != null )
            {
                // Example: a 200 by 150 page with a 32 by 32 image draws it at (168, 118).
                e.Graphics.DrawImageUnscaled( leftBottomImage, Width - leftBottomImage.Width,
                    Height - leftBottomImage.Height );
            }
        }
    }

    public enum NavigationButtonAlignment
    {
        Far,
        Near
    }

    public enum NavigationButtonImageSize
    {
        /// <summary>
        /// Each value is the edge length in pixels, so a cast to int gives the size.
        /// </summary>
        x16 = 16,
        x24 = 24,
        x32 = 32,
        x48 = 48,
        x64 = 64,
        x128 = 128
    }

    public enum NavigationButtonLabels
    {
        Edge,
        Bottom,
        NoLabels,
        NoImages
    }
}
