/*
 * An undoable command that toggles a tool group on the canvas. If the group is on the canvas, it
 * is broken up and its members are put back. Otherwise, its member tools are removed and the group
 * is added in their place.
 */
using System;
using System.Linq;

namespace Cytelor.Drawing.GraphicsEditor.Commands
{
    public class GroupReverseCommand : ContextReverseCommand<ToolsGroup>
    {
        public GroupReverseCommand() { }
        public GroupReverseCommand(Canvas owner) : base(owner) { }

        #region implemented abstract members of ContextReverseCommand[ToolsGroup]

        /// <summary>
        /// Gives the base class a fresh instance bound to the given canvas.
        /// </summary>
        protected override ContextReverseCommand<ToolsGroup> CreateCommand(Canvas owner)
        {
            return new GroupReverseCommand(owner);
        }

        protected override bool SubExecute()
        {
            if (owner.Contains(Context))
            {
                // Each ToolsGroup yielded by the enumeration is removed from the canvas and
                // replaced by its own tools.
                foreach (Tool t in Context.EnumerateTools<ToolsGroup>())
                {
                    if (t is ToolsGroup)
                    {
                        owner.SafelyRemove(t);
                        owner.SafelyAdd(((ToolsGroup)t).GetTools());
                    }
                }
            }
            else
            {
                Tool[] tools = Context.GetTools();
                // The group's tools leave the canvas, and the group itself is added in their place.
                owner.SafelyRemove(tools);
                owner.SafelyAdd(Context);
            }
            // Both branches report success, whether or not any tool was moved.
            return true;
        }

        #endregion
    }
}
