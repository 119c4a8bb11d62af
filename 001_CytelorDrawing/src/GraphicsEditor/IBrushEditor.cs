/*
 * Contract for an editor that exposes the brush it edits.
 */
using System.Drawing;

namespace Cytelor.Drawing.GraphicsEditor
{
    public interface IBrushEditor
    {
        Brush Brush { get; set; }
    }
}
