using Cytelor.UI;

namespace Cytelor.Drawing.Publish
{    
    /// <summary>
    /// A dropped icon path has its file deleted on removal; any other item type is only removed
    /// from the display.
    /// </summary>
    public class RemoveThumbnailIconDisplay : RemoveItemDisplay<string>
    {
        #region BoardItemDisplay
        protected override void OnItemRemoved(BoardItemEventArgs e)
        {
            if (e.Item.Item is string)
                new ThumbnailIconBoardItem((string)e.Item.Item).RemoveFromFileSystem();

            // The file is deleted before the base class raises its removal notification.
            base.OnItemRemoved(e);
        }
        #endregion BoardItemDisplay
    }
}
