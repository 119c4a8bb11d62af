/*
 * Event data with no members beyond those inherited from EventArgs.
 */
using System;

namespace Cytelor.Drawing.GraphicsEditor.Commands
{
    public class CommandExecutedEventArgs : EventArgs
    {
        public CommandExecutedEventArgs()
            : base()
        {

        }
    }
}
