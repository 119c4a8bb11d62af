/*
 * Event data carrying, as an array, the tools that an event concerns.
 */
using System;
using System.Collections.Generic;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class ToolEventArgs : EventArgs
    {
        public ToolEventArgs(Tool t)
            : this(new Tool[] { t })
        {

        }

        public ToolEventArgs(IEnumerable<Tool> ts)
            : base()
        {
            // The sequence is copied into a new array, so later changes to the sequence are not
            // seen here; a null sequence throws.
            this.Tools = new List<Tool>(ts).ToArray();
        }

        private Tool[] tools;
        public Tool[] Tools
        {
            get { return this.tools; }
            set { this.tools = value; }
        }
    }
}
