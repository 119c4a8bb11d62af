/*
 * A reversible command that applies a stored tool appearance to a set of tools by placing them in
 * a group.
 */
using System;

namespace Cytelor.Drawing.GraphicsEditor.Commands
{
    public class ToolsAppearanceReverseCommand : ContextReverseCommand<ToolAppearance>
    {
        public ToolsAppearanceReverseCommand()
            : base()
        {

        }

        public ToolsAppearanceReverseCommand(Canvas owner)
            : base(owner)
        {

        }

        protected override ContextReverseCommand<ToolAppearance> CreateCommand(Canvas owner)
        {
            return new ToolsAppearanceReverseCommand(owner);
        }

        protected override bool SubExecute()
        {
            // Parameter must be an object array whose second element is the Tool array; the group
            // gets a clone of Context rather than Context itself, and the method returns true.
            ToolsGroup group = new ToolsGroup((Tool[])((Object[])this.Parameter)[1]);
            group.Appearance = (ToolAppearance) this.Context.Clone();

            return true;
        }
    }
}
