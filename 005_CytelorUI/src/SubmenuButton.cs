/*
 * Button that opens a context menu at its right edge when clicked and paints a submenu arrow over
 * its face. The menu's Opened and Closed events trigger repaints, so the arrow follows whether the
 * menu is showing.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Cytelor.UI
{
    public class SubmenuButton : Button
    {
        private ContextMenuStrip menu;

        public ContextMenuStrip Menu
        {
            get
            {
                return menu;
            }
            // Detaches from the old menu before storing the new one, so assigning the same menu
            // again leaves one subscription. MenuChanged fires on every assignment.
            set
            {
                if ( menu != null )
                {
                    menu.Opened -= new System.EventHandler ( menu_Opened );
                    menu.Closed -= new ToolStripDropDownClosedEventHandler ( menu_Closed );
                }

                menu = value;

                OnMenuChanged ( System.EventArgs.Empty );

                if ( menu != null )
                {
                    menu.Opened += new System.EventHandler ( menu_Opened );
                    menu.Closed += new ToolStripDropDownClosedEventHandler ( menu_Closed );
                }
            }
        }

        private void menu_Opened ( object sender, System.EventArgs e )
        {
            Invalidate ( );
        }

        private void menu_Closed ( object sender, ToolStripDropDownClosedEventArgs e )
        {
            Invalidate ( );
        }

        /// <summary>
        /// ShouldSerializeMenu and ResetMenu follow the naming pattern the Windows Forms designer
        /// uses to decide whether to persist and how to reset Menu.
        /// </summary>
        private bool ShouldSerializeMenu ( )
        {
            return !( menu == null );
        }

        private void ResetMenu ( )
        {
            menu = null;
        }

        public event System.EventHandler MenuChanged;
        protected virtual void OnMenuChanged ( System.EventArgs e )
        {
            if ( MenuChanged != null )
            {
                MenuChanged ( this, e );
            }
        }

        protected override void OnClick ( System.EventArgs e )
        {
            base.OnClick ( e );

            if ( menu != null )
            {
                // The point is in button coordinates, so the menu's top-left corner sits at the
                // button's top-right corner.
                menu.Show ( this, new Point ( Width, 0 ) );
            }
        }

        protected override void OnPaint ( PaintEventArgs pevent )
        {
            base.OnPaint ( pevent );

            if ( menu != null )
            {
                if ( Renderer.VisualStylesEnabled )
                {
                    pevent.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                }

                // Passes the menu's visibility so the arrow can be drawn differently while the
                // menu is open.
                Renderer.DrawSubmenuArrow ( pevent.Graphics, Size, menu.Visible );
            }
        }
    }
}
