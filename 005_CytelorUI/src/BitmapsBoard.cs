/*
 * Board that shows Bitmap values as 64 by 64 items, each wrapped in a BitmapBoardItem.
 */
using System.Drawing;

namespace Cytelor.UI
{
    public class BitmapsBoard : Board<Bitmap>
    {
        public BitmapsBoard()
        {
            ItemSize = new Size( 64, 64 );
        }

        public override BoardItem CreateItem( Bitmap val )
        {
            return new BitmapBoardItem( val );
        }
    }
}
