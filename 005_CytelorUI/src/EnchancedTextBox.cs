/*
 * Text box that takes dragged strings: dragging a string over it offers a move, and dropping
 * appends the string to the end of the text and selects it.
 */
using System.Windows.Forms;

namespace Cytelor.UI
{
    public class EnchancedTextBox: TextBox
    {
        public EnchancedTextBox()
        {
            AllowDrop = true;
        }

        protected override void OnDragEnter( DragEventArgs drgevent )
        {
            if( drgevent.Data.GetDataPresent( typeof( string ) ) )
            {
                drgevent.Effect = DragDropEffects.Move;
            }

            base.OnDragEnter( drgevent );
        }

        protected override void OnDragDrop( DragEventArgs drgevent )
        {
            if( drgevent.Data.GetDataPresent( typeof( string ) ) )
            {
                int oldLength = Text.Length;
                string dropData = (string)drgevent.Data.GetData( typeof( string ) );
                Text += dropData;
                // Starting the selection at the old length highlights only the dropped part; for
                // example, "ab" plus a dropped "cd" selects from 2 with length 2.
                Select( oldLength, dropData.Length );
            }

            base.OnDragDrop( drgevent );
        }
    }
}
