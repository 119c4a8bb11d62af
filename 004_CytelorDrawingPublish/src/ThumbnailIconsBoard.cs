using System.IO;
using System.Collections.Generic;
using Cytelor.UI;

namespace Cytelor.Drawing.Publish
{
    public class ThumbnailIconsBoard : Board<string>
    {
        public ThumbnailIconsBoard()
        {
            ItemSize = new System.Drawing.Size(64, 64);
        }

        public override BoardItem CreateItem(string val)
        {
            return new ThumbnailIconBoardItem(val);
        }

        /// <summary>
        /// Lists every PNG under the icons presets directory, including subfolders; when the
        /// directory name is null the board is simply empty.
        /// </summary>
        protected override IEnumerable<BoardItem> GetItems()
        {
            string iconsDirectory = Utility.GetThumbnailIconsPresetsDirectoryName();
            if (iconsDirectory != null)
            {
                DirectoryInfo di = new DirectoryInfo(iconsDirectory);
                FileInfo[] files = di.GetFiles("*.png", SearchOption.AllDirectories);
                foreach (FileInfo file in files)
                {
                    yield return new ThumbnailIconBoardItem(file.FullName);
                }
            }
            yield break;
        }
    }
}
