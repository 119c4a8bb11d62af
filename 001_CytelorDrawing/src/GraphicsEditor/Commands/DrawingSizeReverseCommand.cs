using System.Drawing;

namespace Cytelor.Drawing.GraphicsEditor.Commands
{
    /// <summary>Reverses the drawing size change made by ResizeDrawing.</summary>
    public class DrawingSizeReverseCommand : ContextReverseCommand<Size>
    {
        public DrawingSizeReverseCommand()
        {
        }

        public DrawingSizeReverseCommand(Canvas owner)
            : base(owner)
        {
        }

        protected override ContextReverseCommand<Size> CreateCommand(Canvas owner)
        {
            return new DrawingSizeReverseCommand(owner);
        }

        /// <summary>
        /// Puts back the stored size the way ResizeDrawing changed it: the view scale by the
        /// inverse ratio, the tools scaled from the size being replaced, the selection cleared.
        /// </summary>
        protected override bool SubExecute()
        {
            Size oldSize = owner.CanvasSize;

            owner.CanvasSize = Context;
            owner.ViewScale *= ((float)oldSize.Width + oldSize.Height) / (Context.Width + Context.Height);
            owner.ScaleTools(oldSize, Context);
            owner.SelectionGroup = null;

            // Refresh only after both the size and the tool positions are set.
            owner.Update();
            return true;
        }
    }
}
