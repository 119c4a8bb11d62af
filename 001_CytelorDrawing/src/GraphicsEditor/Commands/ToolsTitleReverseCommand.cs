using System;

namespace Cytelor.Drawing.GraphicsEditor.Commands
{
    /// <summary>
    /// Command which receive a graphics Title as Context. 
    /// </summary>
    public class ToolsTitleReverseCommand : ContextReverseCommand<string>
    {
        /// <summary>
        ///  Initializes a new instance of the <see cref="ToolsTitleReverseCommand"/> class. 
        /// </summary>
        public ToolsTitleReverseCommand() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolsTitleReverseCommand"/> class.         
        /// </summary>
        /// <param name="owner">The canvas as owner of the command.</param>
        public ToolsTitleReverseCommand(Canvas owner) : base(owner) { }

        /// <summary>
        /// When overridden in a derived class allow create a new command. 
        /// </summary>
        /// <param name="owner">The canvas as owner of the command.</param>
        /// <returns>a new <see cref="ContextReverseCommand&lt;String>"/> instance.</returns>
        protected override ContextReverseCommand<string> CreateCommand(Canvas owner)
        {
            // Returns a new command of the same type bound to the given owner.
            return new ToolsTitleReverseCommand(owner);
        }

        /// <summary>
        /// Execute instructions for commands.
        /// </summary>
        /// <returns>False to cancel command execution.</returns>
        protected override bool SubExecute()
        {
            // Parameter must be an object array whose second element is a Tool array; any other
            // shape throws a cast or index exception. The tools are wrapped in a ToolsGroup so one
            // title applies to all of them.
            ToolsGroup app = new ToolsGroup((Tool[])((object[])Parameter)[1]);
            string currentTitle = app.Title;
            // Context carries the title to apply. The command always reports success.
            app.Title = Context;
            return true;
        }
    }
}
