/*
 * Serializable form of a SolidBrush that keeps only its color, as a ColorRepresentative, and
 * rebuilds a new SolidBrush from it on demand.
 */
using System;
using System.Drawing;

namespace Cytelor.Drawing.Format
{
  [Serializable()]
  public class SolidBrushRepresentative : BrushRepresentative
  {
    public SolidBrushRepresentative() {}

    public SolidBrushRepresentative(SolidBrush obj)
    {
      color = new ColorRepresentative(obj.Color);
    }

    private ColorRepresentative color;
    public ColorRepresentative Color
    {
      get { return color; }
      set { color = value; }
    }
    

    public override Brush GenerateOriginal()
    {
      // Color must be set first; it is turned back into a Color before the brush is built.
      return new SolidBrush(color.GenerateOriginal());
    }
  }
}
