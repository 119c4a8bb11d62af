/*
 * Contract for an item that renders itself to a bitmap of a requested size. It also exposes its
 * text, image key, bitmap size, icon keys per property value, and a ResourceManager and culture
 * for lookups. Events report changes to the bitmap, to properties and to the text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Cytelor.UI
{
    public interface IPreviewItem
    {
        Bitmap DrawToBitmap( SizeF size );

        string ImageKey
        {
            get;
        }

        string Text
        {
            get;
        }

        SizeF BitmapSize
        {
            get;
        }

        /// <summary>
        /// Two-level map from a string key and an IComparable value to an icon key string.
        /// </summary>
        Dictionary<string, Dictionary<IComparable, string>> PropertyIconsKeys
        {
            get;
        }

        Size PropertyIconSize
        {
            get;
        }

        ResourceManager ResourceManager
        {
            get;
        }

        CultureInfo ResourceCulture
        {
            get;
        }

        event EventHandler BitmapChanged;
        event EventHandler<PropertyChangedEventArgs> PropertyChanged;
        event EventHandler TextChanged;

        string ToString();
    }
}
