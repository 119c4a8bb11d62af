/*
 * Keeps a header check box and a list of check boxes in step. Checking or clearing the header sets
 * every item; checking an item recomputes the header as Checked, Unchecked or Indeterminate. The
 * two flags stop each side's handler from echoing a change back to the other side. They also stop
 * CheckedChanged from firing twice when the Checked setter drives the box. The list's selection,
 * items and checked sets are passed straight through, and the three public events relay or
 * summarize the inner controls' events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Cytelor.UI
{
    public partial class CheckedList : ThemedUserControl
    {
        /// <summary>
        /// While true, a header change does not raise CheckedChanged; the Checked setter sets it so
        /// that it can raise the event once itself at the end.
        /// </summary>
        private bool silentAction;
        /// <summary>
        /// While true, a header change is not pushed down to the items and an item change does not
        /// recompute the header; it is set around every bulk update so neither handler re-enters
        /// the other.
        /// </summary>
        private bool safeAction;

        public CheckedList ( )
        {
            InitializeComponent ( );
            Text = "Check All";
            FitPadding ( );
        }

        /// <summary>
        /// Draws a bracket with a rounded top-left corner along the left and top edges of the
        /// list's cell. The lines fall inside the 12-pixel left and top margin that the layout
        /// gives the list.
        /// </summary>
        private void tableLayoutPanel_CellPaint ( object sender, TableLayoutCellPaintEventArgs e )
        {
            if ( e.Column == 1 && e.Row == 1 )
            {
                if ( Renderer.VisualStylesEnabled )
                {
                    e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                }

                var path = new GraphicsPath ( );

                path.AddLine ( e.CellBounds.Left + 2, e.CellBounds.Bottom, e.CellBounds.Left + 2, e.CellBounds.Top + 10 );
                path.AddArc ( e.CellBounds.Left + 2, e.CellBounds.Top + 2, 10, 10, 180f, 90f );
                path.AddLine ( e.CellBounds.Left + 10, e.CellBounds.Top + 2, e.CellBounds.Right, e.CellBounds.Top + 2 );

                e.Graphics.DrawPath ( SystemPens.ControlDark, path );
            }
        }

        [Browsable ( true )]
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                checkBox.Text = base.Text;
            }
        }

        #region CheckedList

        /// <summary>
        /// Tri-state view of the header: null while the items are mixed. Setting null is ignored,
        /// and any other value raises CheckedChanged exactly once, even when nothing changed.
        /// </summary>
        [Browsable ( false )]
        public bool? Checked
        {
            get
            {
                if ( checkBox.CheckState == CheckState.Indeterminate )
                {
                    return null;
                }

                return checkBox.CheckState == CheckState.Checked;
            }
            set
            {
                if ( value == null )
                {
                    return;
                }

                silentAction = true;
                if ( value.Value && checkBox.CheckState == CheckState.Indeterminate )
                {
                    // Checked is already true while mixed, so the CheckBox raises no event here.
                    checkBox.CheckState = CheckState.Checked;
                    safeAction = true;
                    SetItemsChecked ( true );
                    safeAction = false;
                }
                // If this changes Checked, checkBox_CheckedChanged pushes the value to every item.
                // silentAction keeps that handler from raising CheckedChanged, so only the call
                // below raises it.
                checkBox.Checked = value.Value;
                silentAction = false;

                OnCheckedChanged ( EventArgs.Empty );
            }
        }

        /// <summary>
        /// Raised by the Checked setter and whenever the header box's Checked value changes,
        /// including when item checks move it to a new state.
        /// </summary>
        public event EventHandler CheckedChanged;
        protected virtual void OnCheckedChanged ( EventArgs e )
        {
            if ( CheckedChanged != null )
            {
                CheckedChanged ( this, e );
            }
        }

        #endregion

        #region CheckedListBox

        public int SelectedIndex
        {
            get
            {
                return checkedListBox.SelectedIndex;
            }
            set
            {
                checkedListBox.SelectedIndex = value;
            }
        }

        public event EventHandler SelectedIndexChanged;
        protected virtual void OnSelectedIndexChanged ( EventArgs e )
        {
            if ( SelectedIndexChanged != null )
            {
                SelectedIndexChanged ( this, e );
            }
        }

        public object SelectedItem
        {
            get
            {
                return checkedListBox.SelectedItem;
            }
            set
            {
                checkedListBox.SelectedItem = value;
            }
        }

        public CheckedListBox.ObjectCollection Items
        {
            get
            {
                return checkedListBox.Items;
            }
        }

        public CheckedListBox.CheckedIndexCollection CheckedIndices
        {
            get
            {
                return checkedListBox.CheckedIndices;
            }
        }

        public CheckedListBox.CheckedItemCollection CheckedItems
        {
            get
            {
                return checkedListBox.CheckedItems;
            }
        }

        /// <summary>
        /// Replaces the item at index and keeps its check, which Mono's CheckedListBox drops when
        /// an item is replaced.
        /// </summary>
        public void SetItem ( int index, object value )
        {
            bool isChecked = checkedListBox.GetItemChecked ( index );
            checkedListBox.Items [ index ] = value;
            checkedListBox.SetItemChecked ( index, isChecked );
        }

        /// <summary>
        /// Raised on every ItemCheck, which fires before the item's new state is stored. Handlers
        /// that read CheckedIndices therefore still see the old set. A bulk check raises it once
        /// per item.
        /// </summary>
        public event EventHandler CheckedIndicesChanged;
        protected virtual void OnCheckedIndicesChanged ( EventArgs e )
        {
            if ( CheckedIndicesChanged != null )
            {
                CheckedIndicesChanged ( this, e );
            }
        }

        #endregion

        /// <summary>
        /// A header change that did not come from an item pushes its value to every item under
        /// safeAction. This stops each resulting ItemCheck from recomputing the header.
        /// </summary>
        private void checkBox_CheckedChanged ( object sender, EventArgs e )
        {
            if ( !safeAction )
            {
                safeAction = true;

                SetItemsChecked ( checkBox.Checked );

                safeAction = false;
            }
            if ( !silentAction )
            {
                OnCheckedChanged ( EventArgs.Empty );
            }
        }

        /// <summary>
        /// The item being changed still holds its old state here, so the header is built from the
        /// other items plus e.NewValue. For example, with items [checked, checked, unchecked],
        /// checking item 2 finds the others Checked and the new value Checked, so the header
        /// becomes Checked.
        /// </summary>
        private void checkedListBox_ItemCheck ( object sender, ItemCheckEventArgs e )
        {
            if ( !safeAction )
            {
                safeAction = true;

                // With a single item the header simply mirrors that item; the excluding scan below
                // needs at least two items.
                if ( checkedListBox.Items.Count > 1 )
                {
                    CheckState items = GetItemsChecked ( e.Index );

                    if ( items == CheckState.Checked && e.NewValue == CheckState.Checked )
                    {
                        checkBox.CheckState = CheckState.Checked;
                    }
                    else if ( items == CheckState.Unchecked && e.NewValue == CheckState.Unchecked )
                    {
                        checkBox.CheckState = CheckState.Unchecked;
                    }
                    else
                    {
                        checkBox.CheckState = CheckState.Indeterminate;
                    }
                }
                else
                {
                    checkBox.CheckState = e.NewValue;
                }

                safeAction = false;
            }

            OnCheckedIndicesChanged ( EventArgs.Empty );
        }

        private void SetItemsChecked ( bool val )
        {
            for ( int i = 0 ; i < checkedListBox.Items.Count ; i++ )
            {
                checkedListBox.SetItemChecked ( i, val );
            }
        }

        /// <summary>
        /// Starts from item 0's state and walks the rest, returning Indeterminate at the first item
        /// that disagrees; needs at least one item.
        /// </summary>
        private CheckState GetItemsChecked ( )
        {
            CheckState check = checkedListBox.GetItemCheckState ( 0 );
            bool current;

            for ( int i = 1 ; i < checkedListBox.Items.Count ; i++ )
            {
                current = checkedListBox.GetItemChecked ( i );

                if ( check == CheckState.Checked && !current ||
                    check == CheckState.Unchecked && current )
                {
                    return CheckState.Indeterminate;
                }
                else
                {
                    check = current ? CheckState.Checked : CheckState.Unchecked;
                }
            }
            return check;
        }

        /// <summary>
        /// Same scan but skipping the item at excluding: it starts at index 1 when excluding is 0
        /// and at index 0 otherwise. The variable current then serves as a 0/1 checked flag. For
        /// example, with 3 items and excluding = 1, it reads item 0 and compares it with item 2.
        /// </summary>
        private CheckState GetItemsChecked ( int excluding )
        {
            int current = ( excluding == 0 ) ? 1 : 0;
            CheckState check = checkedListBox.GetItemCheckState ( current );

            for ( int i = current + 1 ; i < checkedListBox.Items.Count ; i++ )
            {
                if ( i != excluding )
                {
                    current = checkedListBox.GetItemChecked ( i ) ? 1 : 0;

                    if ( check == CheckState.Checked && current == 0 ||
                        check == CheckState.Unchecked && current == 1 )
                    {
                        return CheckState.Indeterminate;
                    }
                    else
                    {
                        check = current == 1 ? CheckState.Checked : CheckState.Unchecked;
                    }
                }
            }
            return check;
        }

        private void checkedListBox_SelectedIndexChanged ( object sender, EventArgs e )
        {
            OnSelectedIndexChanged ( EventArgs.Empty );
        }
    }
}
