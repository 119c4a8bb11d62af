/*
 * Serializable DrawingInformation subtype that adds no members beyond a parameterless constructor.
 */
using System;
using Cytelor.Drawing.GraphicsEditor;

namespace Cytelor.Drawing.Format
{
  [Serializable()]
  public class FileDrawingInformation : DrawingInformation
  {
    public FileDrawingInformation() {}
  }
}
