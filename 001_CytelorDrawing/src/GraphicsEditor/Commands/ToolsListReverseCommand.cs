/*
 * Reapplies a stored tool array to its owning canvas: CreateCommand builds another instance bound
 * to the given canvas, and SubExecute passes the array to SetTools.
 */
namespace Cytelor.Drawing.GraphicsEditor.Commands
{
    /// <summary>
    /// A tool list command.
    /// </summary>
    public class ToolsListReverseCommand : ContextReverseCommand<Tool[]>
    {
        public ToolsListReverseCommand()
        { }

        public ToolsListReverseCommand(Canvas owner)
            : base(owner)
        { }

        protected override ContextReverseCommand<Tool[]> CreateCommand(Canvas owner)
        {
            return new ToolsListReverseCommand(owner);
        }

        protected override bool SubExecute()
        {
            // The context array goes to the canvas unchanged and the step always reports success.
            owner.SetTools(context);
            return true;
        }
    }
}
