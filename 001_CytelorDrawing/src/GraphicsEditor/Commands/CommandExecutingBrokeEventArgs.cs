using System;

namespace Cytelor.Drawing.GraphicsEditor.Commands
{
    /// <summary>
    /// Carries no data and only signals that a command was cancelled before it ran.
    /// </summary>
    public class CommandExecutingBrokeEventArgs : EventArgs
    {
        public CommandExecutingBrokeEventArgs()
            : base()
        {

        }
    }
}
