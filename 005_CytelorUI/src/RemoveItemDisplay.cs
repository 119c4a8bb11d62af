/*
 * Board display that shows a fixed remove image and never keeps what is dropped on it. Each
 * non-null item assigned to BoardItem is reported through ItemRemoved.
 */
using System;

namespace Cytelor.UI
{
    public class RemoveItemDisplay<T> : BoardItemDisplay<T>
    {
        public RemoveItemDisplay ( )
        {
            // Sets the base property directly, because this class's own setter only raises
            // ItemRemoved and never stores the value.
            base.BoardItem = new BitmapBoardItem ( Cytelor.UI.Properties.Resources.BoardRemove, "Drop item here to remove" );
        }

        public override BoardItem CreateItem ( T val )
        {
            return new BoardItem ( val );
        }

        protected override bool AllowDropOut
        {
            get
            {
                return false;
            }
        }

        public event EventHandler<BoardItemEventArgs> ItemRemoved;
        protected virtual void OnItemRemoved ( BoardItemEventArgs e )
        {
            if ( ItemRemoved != null )
            {
                ItemRemoved ( this, e );
            }
        }

        public override BoardItem BoardItem
        {
            get
            {
                return base.BoardItem;
            }
            set
            {
                // The value is never stored, so BoardItem keeps returning the remove image.
                if ( value != null )
                {
                    OnItemRemoved ( new BoardItemEventArgs ( value ) );
                }
            }
        }
    }
}
