/*
 * Owner-drawn list box that shows the hotkeys held by the shared HotkeysManager. Each row has a
 * bold title with a lighter description on the left and the key combination on the right. The
 * selected row is not painted. Instead, one embedded HotkeySelector is laid over its rectangle and
 * given the selected Hotkey, so editing happens through that single child. The list refills on the
 * manager's HotkeysChanged event and keeps the selected index where it still fits. On disposal it
 * unsubscribes and asks the manager to save. Titles and descriptions are looked up through
 * GetResource, which is also passed to the selector.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Cytelor.UI
{
    public class HotkeysList : ListBox
    {
        /// <summary>
        /// Turns a hotkey's title and description keys into display text.
        /// </summary>
        private ResourceCallback getResource;
        /// <summary>
        /// A single selector is reused for every selection and is hidden while nothing is selected.
        /// </summary>
        private HotkeySelector hotkeySelector;

        public HotkeysList()
        {
            // FixedHeight together with ItemHeight 95 gives every row the same height, so
            // GetItemRectangle of the selected index is where the selector must sit.
            this.SetStyle( ControlStyles.ResizeRedraw | ControlStyles.FixedHeight |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true );
            this.DrawMode = DrawMode.OwnerDrawFixed;
            // Turning off IntegralHeight lets the control end partway through a row instead of
            // snapping its height to whole rows.
            this.IntegralHeight = false;
            this.ItemHeight = 95;
            this.SelectionMode = SelectionMode.One;

            this.hotkeySelector = new HotkeySelector();
            this.hotkeySelector.Visible = false;
            // Adding the selector as a child lets it draw over the list's own rows.
            this.Controls.Add( this.hotkeySelector );

            // Any change in the shared manager refills the list; the handler is removed when the
            // control is disposed.
            HotkeysManager.Instance.HotkeysChanged += this.HotkeysManager_HotkeysChanged;

            // The identity default shows raw keys until a real lookup is assigned. Assigning
            // through the property also hands the callback to the selector.
            this.GetResource = delegate( string key ) { return key; };
            if( this.Items.Count > 0 )
            {
                this.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Hidden keeps the delegate out of designer-generated code.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public ResourceCallback GetResource
        {
            get
            {
                return this.getResource;
            }
            set
            {
                this.getResource = value;
                // The selector gets the same lookup so its text matches the rows.
                this.hotkeySelector.GetRecource = value;
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                HotkeysManager.Instance.HotkeysChanged -= this.HotkeysManager_HotkeysChanged;

                if( this.hotkeySelector != null )
                {
                    this.hotkeySelector.Dispose();
                }

                // Saving on disposal keeps edits made through the selector.
                HotkeysManager.Instance.SaveHotkeys();
            }

            base.Dispose( disposing );
        }

        public void Fill()
        {
            this.Fill( HotkeysManager.Instance.Hotkeys );
        }

        private void HotkeysManager_HotkeysChanged( object sender, EventArgs e )
        {
            Fill();
        }

        /// <summary>
        /// Replaces all rows and then restores the previous index if it is still in range,
        /// otherwise selects the last row. Example: index 5 with 3 new hotkeys selects 2, and an
        /// empty array gives -1. Clearing the selection first hides the selector while the items
        /// change.
        /// </summary>
        public void Fill( Hotkey[] hotkeys )
        {
            SuspendLayout();

            int selIndex = this.SelectedIndex;
            this.SelectedIndex = -1;
            this.Items.Clear();
            this.Items.AddRange( hotkeys );

            if( this.Items.Count > selIndex )
            {
                this.SelectedIndex = selIndex;
            }
            else
            {
                this.SelectedIndex = this.Items.Count - 1;
            }

            ResumeLayout();
        }

        /// <summary>
        /// Casts every item, so any item that is not a Hotkey throws InvalidCastException.
        /// </summary>
        public Hotkey[] GetHotkeys()
        {
            Hotkey[] hotkeys = new Hotkey[this.Items.Count];
            for( int i = 0; i < Items.Count; i++ )
            {
                hotkeys[i] = (Hotkey)this.Items[i];
            }

            return hotkeys;
        }

        /// <summary>
        /// Designer hooks: Items is never written to designer code, and resetting it leaves the
        /// rows as they are.
        /// </summary>
        private bool ShouldSerializeItems()
        {
            return false;
        }

        private void ResetItems()
        {
            /* do nothing */
        }

        protected override void OnDrawItem( DrawItemEventArgs e )
        {
            if( e.Index < 0 || Items.Count == 0 )
            {
                return;
            }

            // The selector covers the selected row, so the row is not painted. The selector is
            // only moved when its bounds differ from the row's rectangle.
            if( e.Index == this.SelectedIndex )
            {
                if( hotkeySelector.Bounds != GetItemRectangle(this.SelectedIndex) )
                {
                    FitHotkeySelector();
                }
                return;
            }

            e.DrawBackground();
            // drawing horizontal raster
            e.Graphics.DrawLine( SystemPens.Highlight, e.Bounds.Left, e.Bounds.Bottom - 1,
                e.Bounds.Right - 1, e.Bounds.Bottom - 1 );

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Near;

            // The row is split in half. The right half starts 8 px past the midpoint, so with
            // width 400 the key text starts at x + 208.
            Rectangle leftRect = new Rectangle( e.Bounds.Location.X, e.Bounds.Location.Y,
                e.Bounds.Width / 2, e.Bounds.Height );
            Rectangle rightRect = new Rectangle( e.Bounds.Location.X + e.Bounds.Width / 2 + 8, e.Bounds.Location.Y, 
                e.Bounds.Width / 2, e.Bounds.Height );

            string title = this.GetResource( ((Hotkey)Items[e.Index]).TitleKey );
            string desc = this.GetResource( ((Hotkey)Items[e.Index]).DescriptionKey );

            using( Font titleFont = new Font( this.Font, FontStyle.Bold ) )
            {
                //// finding out height of title string
                Size titleSize = Size.Ceiling( e.Graphics.MeasureString( title, this.Font, leftRect.Width, sf ) );

                //// drawing left part - title and description
                e.Graphics.DrawString( title, titleFont, SystemBrushes.WindowText, leftRect, sf );
                using( SolidBrush grayBrush = new SolidBrush( ControlPaint.Light( SystemColors.WindowText ) ) )
                {
                    // The description box starts under the measured title height; for example, a
                    // 15 px title in a 95 px row leaves 80 px for the description.
                    e.Graphics.DrawString( desc, this.Font, grayBrush,
                        new Rectangle( leftRect.X, leftRect.Top + titleSize.Height, leftRect.Width,
                        leftRect.Height - titleSize.Height ), sf );
                }
            }

            //// drawing right part - hotkey combination and unavoidable tricks with
            //// the divisory line between these two sides
            Rectangle longDivisor = new Rectangle( leftRect.Right, leftRect.Top + 2, 4, leftRect.Height - 4 );
            // Half the height of the long strip. It is used only to place the second gradient's
            // end points.
            Rectangle shortDivisor = new Rectangle( leftRect.Right, leftRect.Top + 2, 4, leftRect.Height / 2 - 2 );
            Color clr = ControlPaint.Light( SystemColors.Highlight );


            e.Graphics.DrawString( ((Hotkey)Items[e.Index]).ToHotkeyString(), this.Font, SystemBrushes.WindowText, rightRect, sf );
            // A 4 px strip at the midpoint that fades horizontally from a light highlight color to
            // the row background.
            using( LinearGradientBrush br = new LinearGradientBrush( longDivisor, clr, e.BackColor, LinearGradientMode.Horizontal ) )
            {
                e.Graphics.FillRectangle( br, longDivisor );
            }
            
            // Paints the background color over the strip, fading to transparent along the diagonal
            // of its upper half, which softens the strip toward its top. TileFlipX sets how the
            // gradient repeats outside that span.
            using( LinearGradientBrush br = new LinearGradientBrush( new Point( shortDivisor.Right, shortDivisor.Top ),
                new Point( shortDivisor.Left, shortDivisor.Bottom ), e.BackColor, Color.Transparent ) )
            {
                br.WrapMode = WrapMode.TileFlipX;
                e.Graphics.FillRectangle( br, longDivisor );
            }
        }

        /// <summary>
        /// Keeps the selector aligned with its row when the list is resized or laid out.
        /// </summary>
        protected override void OnClientSizeChanged( EventArgs e )
        {
            base.OnClientSizeChanged( e );
            FitHotkeySelector();
        }

        protected override void OnLayout( LayoutEventArgs levent )
        {
            base.OnLayout( levent );
            FitHotkeySelector();            
        }

        /// <summary>
        /// Does nothing while no row is selected.
        /// </summary>
        private void FitHotkeySelector()
        {
            if( this.SelectedIndex >= 0 )
            {
                this.hotkeySelector.Bounds = this.GetItemRectangle( this.SelectedIndex );
            }
        }

        /// <summary>
        /// A valid selection shows the selector and gives it the selected Hotkey. An index of -1
        /// hides the selector.
        /// </summary>
        protected override void OnSelectedIndexChanged( EventArgs e )
        {
            base.OnSelectedIndexChanged( e );
            if( this.SelectedIndex >= 0 )
            {
                if( !this.hotkeySelector.Visible )
                {
                    this.hotkeySelector.Visible = true;
                }

                this.hotkeySelector.Hotkey = (Hotkey)this.SelectedItem;
                FitHotkeySelector();
            }
            else
            {
                if( this.hotkeySelector.Visible )
                {
                    this.hotkeySelector.Visible = false;
                }
            }
        }
    }
}
