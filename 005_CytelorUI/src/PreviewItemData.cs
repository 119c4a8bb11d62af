/*
 * Wraps a preview item and caches what is drawn for it. Whole-item bitmaps are stored per
 * requested size. Icons are stored per property name and property value, looked up through the
 * item's resource table. Cached bitmaps stay owned here until a reset disposes them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Cytelor.UI
{
    public class PreviewItemData
    {
        private IPreviewItem item;
        /// <summary>
        /// Keys are exact sizes, so each distinct SizeF draws and stores its own bitmap.
        /// </summary>
        private Dictionary<SizeF, Bitmap> bitmaps = new Dictionary<SizeF, Bitmap> ( );
        private Dictionary<string, Dictionary<IComparable, Bitmap>> propertyIcons = new Dictionary<string, Dictionary<IComparable, Bitmap>> ( );

        public PreviewItemData ( IPreviewItem item )
        {
            this.item = item;
        }

        public IPreviewItem Item
        {
            get
            {
                return item;
            }
        }

        /// <summary>
        /// Disposes every cached preview, so the next GetBitmap call redraws through the item.
        /// </summary>
        public void ResetBitmaps ( )
        {
            ObjectsHelper.DisposeCollection ( bitmaps.Values );
            bitmaps.Clear ( );
        }

        public Bitmap GetBitmap ( SizeF size )
        {
            if ( bitmaps.ContainsKey ( size ) )
            {
                return bitmaps[ size ];
            }
            else
            {
                Bitmap b = item.DrawToBitmap ( size );
                bitmaps.Add ( size, b );
                return b;
            }
        }

        /// <summary>
        /// Drops and disposes only the icons cached for one property; an unknown name does nothing.
        /// </summary>
        public void ResetProperty ( string prop )
        {
            if ( propertyIcons.ContainsKey ( prop ) )
            {
                ObjectsHelper.DisposeCollection ( propertyIcons[ prop ].Values );
                propertyIcons[ prop ].Clear ( );
            }
        }

        /// <summary>
        /// Reads each property named in PropertyIconsKeys by reflection. Values that are null or
        /// not IComparable are skipped, so the array can be shorter than the key count.
        /// </summary>
        public Bitmap[] GetPropertyIcons ( )
        {
            List<Bitmap> icons = new List<Bitmap> ( item.PropertyIconsKeys.Count );
            Type t = item.GetType ( );

            foreach ( string property in item.PropertyIconsKeys.Keys )
            {
                IComparable val = t.GetProperty ( property ).GetValue ( item, null ) as IComparable;

                if ( val == null )
                {
                    continue;
                }

                icons.Add ( GetPropertyIcon ( property, val ) );
            }
            return icons.ToArray ( );
        }

        /// <summary>
        /// The inner dictionary for a property is created on first use, and each value's icon is
        /// loaded once and then reused.
        /// </summary>
        public Bitmap GetPropertyIcon ( string name, IComparable prop )
        {
            if ( !propertyIcons.ContainsKey ( name ) )
            {
                propertyIcons.Add ( name, new Dictionary<IComparable, Bitmap> ( ) );
            }
            if ( propertyIcons[ name ].ContainsKey ( prop ) )
            {
                return propertyIcons[ name ][ prop ];
            }
            else
            {
                Bitmap b = GetResourcesBitmap ( name, prop );

                propertyIcons[ name ].Add ( prop, b );

                return b;
            }
        }

        /// <summary>
        /// Maps the property value to a resource key and loads that bitmap, using the item's
        /// culture when one is set. A missing mapping, a missing resource manager or any exception
        /// yields a blank bitmap of PropertyIconSize instead.
        /// </summary>
        private Bitmap GetResourcesBitmap ( string name, IComparable prop )
        {
            Bitmap b = null;

            try
            {
                string key = string.Empty;

                if ( item.PropertyIconsKeys[ name ].ContainsKey ( prop ) )
                {
                    key = item.PropertyIconsKeys[ name ][ prop ];
                }
                else
                {
                    throw new Exception ( );
                }
                if ( item.ResourceManager == null )
                {
                    throw new Exception ( );
                }

                if ( item.ResourceCulture != null )
                {
                    b = ( Bitmap ) item.ResourceManager.GetObject ( key, item.ResourceCulture );
                }
                else
                {
                    b = ( Bitmap ) item.ResourceManager.GetObject ( key );
                }
            }
            catch ( Exception )
            {
                var size = item.PropertyIconSize;

                b = new Bitmap ( size.Width, item.PropertyIconSize.Height );
            }
            return b;
        }

        /// <summary>
        /// Delegates to the item so list controls show the item's own text.
        /// </summary>
        public override string ToString ( )
        {
            return item.ToString ( );
        }
    }
}
