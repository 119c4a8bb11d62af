/*
 * When a string item is removed, this builds a TextureBoardItem for that path and calls
 * RemoveFromFileSystem on it, then passes the event on to the base class.
 */
using System;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class RemoveTextureDisplay: RemoveItemDisplay<String>
    {
        protected override void OnItemRemoved(BoardItemEventArgs e)
        {
            if (e.Item.Item is string)
            {
                new TextureBoardItem((string)e.Item.Item).RemoveFromFileSystem();
            }
            base.OnItemRemoved(e);
        }
    }
}
