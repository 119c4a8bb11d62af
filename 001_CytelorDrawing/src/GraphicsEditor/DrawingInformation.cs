using System;

namespace Cytelor.Drawing.GraphicsEditor
{
    /// <summary>
    /// Title, author and comments of a drawing. Each starts empty, never null.
    /// </summary>
    [Serializable()]
    public class DrawingInformation
    {
        string title = string.Empty;
        string author = string.Empty;
        string comments = string.Empty;

        public DrawingInformation() { }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Author
        {
            get { return author; }
            set { author = value; }
        }

        public string Comments
        {
            get { return comments; }
            set { comments = value; }
        }
    }
}
