using System;

namespace Cytelor.Drawing.GraphicsEditor.Commands
{
    /// <summary>
    /// Command which receive a boolean Visible property as Context. 
    /// </summary>
    public class ToolsVisibleReverseCommand : ContextReverseCommand<bool>
    {
        /// <summary>
        ///  Initializes a new instance of the <see cref="ToolsVisibleReverseCommand"/> class. 
        /// </summary>
        public ToolsVisibleReverseCommand() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolsVisibleReverseCommand"/> class.         
        /// </summary>
        /// <param name="owner">The canvas as owner of the command.</param>
        public ToolsVisibleReverseCommand(Canvas owner) : base(owner) { }

        /// <summary>
        /// When overridden in a derived class allow create a new command. 
        /// </summary>
        /// <param name="owner">The canvas as owner of the command.</param>
        /// <returns>a new <see cref="ContextReverseCommand&lt;Boolean>"/> instance.</returns>
        protected override ContextReverseCommand<bool> CreateCommand(Canvas owner)
        {
            // Returns a new command of the same type bound to the given owner.
            return new ToolsVisibleReverseCommand(owner);
        }

        /// <summary>
        /// Execute instructions for commands.
        /// </summary>
        /// <returns>False to cancel command execution.</returns>
        protected override bool SubExecute()
        {
            // Parameter must be an object array whose second element is a Tool array; any other
            // shape throws a cast or index exception. The tools are wrapped in a ToolsGroup so one
            // setting covers all of them.
            ToolsGroup app = new ToolsGroup((Tool[])((object[])Parameter)[1]);
            bool currentVisible = app.Visible;
            // Context carries the visibility to apply. The command always reports success.
            app.Visible = Context;
            return true;
        }
    }
}
