/*
 * Owner-drawn, non-editable drop-down in which each item shows a bitmap followed by its text.
 * Subclasses produce the bitmaps through GetImages, matched to items by index. The bitmaps are
 * built lazily on the first draw and rebuilt when ImageSize changes, and the old ones are disposed
 * each time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Cytelor.UI
{
    public abstract class ImagesComboBox : ComboBox
    {
        private Size imageSize;
        protected bool rendered;
        
        public ImagesComboBox ( )
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
            // The default image is a square two pixels smaller than a menu row. Two pixels are
            // added back to the row height because images are drawn one pixel in from the item's
            // top-left.
            imageSize = new Size ( SystemInformation.MenuHeight - 2, SystemInformation.MenuHeight - 2 );
            ItemHeight = imageSize.Height + 2;
        }

        public Size ImageSize
        {
            get
            {
                return imageSize;
            }
            set
            {
                imageSize = value;
                ItemHeight = imageSize.Height + 2;
                Render ( );
                Invalidate ( );
            }
        }

        /// <summary>
        /// Disposes the current bitmaps before asking for new ones, so the control owns every
        /// bitmap GetImages returns.
        /// </summary>
        public void Render ( )
        {
            images.ForEach ( b =>
            {
                if ( b != null )
                {
                    b.Dispose ( );
                }
            } );

            images.Clear ( );
            images.AddRange ( GetImages ( ) );
            rendered = true;
        }

        public abstract IEnumerable<Bitmap> GetImages ( );

        /// <summary>
        /// Index i holds the image for item i; items beyond the list's length are drawn with text
        /// only.
        /// </summary>
        protected List<Bitmap> images = new List<Bitmap> ( );

        protected override void OnDrawItem ( DrawItemEventArgs e )
        {
            if ( !rendered )
            {
                Render ( );
            }

            // A negative index means there is no item to draw, such as an empty selection, so
            // drawing is left to the base control.
            if ( e.Index < 0 )
            {
                base.OnDrawItem ( e );
                return;
            }

            using ( var b = new SolidBrush ( e.BackColor ) )
            {
                e.Graphics.FillRectangle ( b, e.Bounds );
            }

            if ( ( e.State & DrawItemState.Focus ) == DrawItemState.Focus )
            {
                e.Graphics.FillRectangle ( SystemBrushes.Highlight, e.Bounds );
            }

            if ( images.Count > 0 && images.Count > e.Index )
            {
                e.Graphics.DrawImageUnscaled ( images[ e.Index ], e.Bounds.X + 1, e.Bounds.Y + 1 );
            }

            var format = new StringFormat ( );

            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Near;
            format.FormatFlags = StringFormatFlags.NoWrap;

            // Text starts four pixels past the image column; with an 18-pixel image it begins at X
            // + 22 and takes the remaining width.
            var rect = new Rectangle ( e.Bounds.X + imageSize.Width + 4, e.Bounds.Y, e.Bounds.Width - imageSize.Width - 4, e.Bounds.Height );

            if ( Enabled )
            {
                Brush brush;
                if ( ( e.State & DrawItemState.Focus ) == DrawItemState.Focus )
                {
                    brush = new SolidBrush ( SystemColors.HighlightText );
                }
                else
                {
                    brush = new SolidBrush ( e.ForeColor );
                }
                using ( brush )
                {
                    e.Graphics.DrawString ( Items[ e.Index ].ToString ( ), e.Font, brush, rect, format );
                }
            }
            else
            {
                ControlPaint.DrawStringDisabled ( e.Graphics, Items[ e.Index ].ToString ( ), e.Font, e.BackColor, rect, format );
            }
        }

        protected override void Dispose ( bool disposing )
        {
            images.ForEach ( b =>
            {
                if ( b != null )
                {
                    b.Dispose ( );
                }
            } );

            base.Dispose ( disposing );
        }
    }
}
