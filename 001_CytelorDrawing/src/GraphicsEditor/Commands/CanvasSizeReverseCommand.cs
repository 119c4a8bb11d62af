/*
 * Undo step that restores a saved canvas size and realigns the tools to it.
 */
using System.Drawing;

namespace Cytelor.Drawing.GraphicsEditor.Commands
{
    /// <summary>Reverses the canvas size change.</summary>
    public class CanvasSizeReverseCommand : ContextReverseCommand<Size>
    {
        public CanvasSizeReverseCommand()
        {
        }

        public CanvasSizeReverseCommand(Canvas owner)
            : base(owner)
        {
        }

        protected override ContextReverseCommand<Size> CreateCommand(Canvas owner)
        {
            return new CanvasSizeReverseCommand(owner);
        }

        protected override bool SubExecute()
        {
            // The current size is read before it is replaced, because AlignTools needs both the
            // old and the new size; the second element of Parameter supplies the alignment.
            var oldSize = owner.CanvasSize;

            owner.CanvasSize = Context;
            owner.AlignTools(oldSize, Context,(Alignment)( (object[])Parameter)[1] );

            owner.Update();
            return true;
        }
    }
}
