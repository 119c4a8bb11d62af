/*
 * Undo step that puts saved images back into bitmap tools.
 */
using System;
using System.Drawing;

namespace Cytelor.Drawing.GraphicsEditor.Commands
{
    /// <summary>Reverses the <see cref="Tool.Image" /> change for BitmapTool.</summary>
    /// <remarks>
    /// <para>NOTE: context image is an array of image.</para>
    /// </remarks>
    public class BitmapToolsImageReverseCommand : ContextReverseCommand<Image[]>
    {
        public BitmapToolsImageReverseCommand()
        {
        }

        public BitmapToolsImageReverseCommand(Canvas owner)
            : base(owner)
        {
        }

        protected override ContextReverseCommand<Image[]> CreateCommand(Canvas owner)
        {
            return new BitmapToolsImageReverseCommand(owner);
        }

        protected override bool SubExecute()
        {
            // Parameter is an object array whose second element holds the affected tools. Only the
            // bitmap tools among them are kept, in order, and matched by index with the saved
            // images in Context.
            ToolsGroup toolGroup =new ToolsGroup((Tool[])((object[])Parameter)[1]);
            
            BitmapTool[] tools = toolGroup.GetTools<BitmapTool>();

            // Only as many pairs as the shorter array holds are restored, and a null saved image
            // leaves that tool's image unchanged.
            for (int i = 0; i < Math.Min(tools.Length, Context.Length);++i )
            {
                if(Context[i] != null)
                    tools[i].Image = Context[i];
            }
            return true;
        }
    }
}
