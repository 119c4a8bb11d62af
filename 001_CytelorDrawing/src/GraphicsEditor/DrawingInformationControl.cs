/*
 * Edits the title, author and comments of a DrawingInformation object through three text boxes.
 * Assigning Value swaps in a new object, fills the boxes with safeAction raised, then raises
 * ValueChanged. Later typing in any box writes all three box texts back into the current object,
 * without raising ValueChanged.
 */
using System;
using System.Windows.Forms;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
    public partial class DrawingInformationControl : ThemedUserControl
    {
        /// <summary>
        /// Set only while the Value setter fills the boxes. Setting the title box fires TextChanged
        /// while the author and comments boxes still hold the old drawing's text, which would
        /// otherwise overwrite the new object's fields.
        /// </summary>
        bool safeAction;

        DrawingInformation drawingInformation = new DrawingInformation();
        public DrawingInformationControl()
        {
            InitializeComponent();
            FitPadding();
            this.Text = "Drawing Information";

            authorTextBox.GotFocus += new EventHandler(authorTextBox_GotFocus);
        }

        void authorTextBox_GotFocus(object sender, EventArgs e)
        {
            // An empty author box is prefilled with the logged-in user name and selected, so
            // typing replaces it. The change is stored in the object through TextChanged.
            if (authorTextBox.Text == string.Empty)
            {
                authorTextBox.Text = Environment.UserName;
                authorTextBox.SelectAll();
            }
        }

        public DrawingInformation Value
        {
            get { return drawingInformation; }
            set 
            {
                // A null assignment is ignored and keeps the previous object.
                if (value != null)
                {
                    drawingInformation = value;
                    safeAction = true;
                    titleTextBox.Text = drawingInformation.Title;
                    authorTextBox.Text = drawingInformation.Author;
                    commentsTextBox.Text = drawingInformation.Comments;
                    safeAction = false;
                    OnValueChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler ValueChanged;
        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null) ValueChanged(this, e);
        }

        /// <summary>
        /// This handler is shared by all three boxes and copies every field, not just the one whose
        /// box changed.
        /// </summary>
        private void xTextBox_TextChanged(object sender, EventArgs e)
        {
            if (safeAction == false)
            {
                drawingInformation.Title = titleTextBox.Text;
                drawingInformation.Author = authorTextBox.Text;
                drawingInformation.Comments = commentsTextBox.Text;
            }
        }

        private void xTextBox_Validated(object sender, EventArgs e)
        {
        }
    }
}
