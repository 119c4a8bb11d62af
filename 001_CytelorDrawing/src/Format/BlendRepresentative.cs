/*
 * Serializable form of a GDI+ Blend: the constructor copies the Blend's positions and factors into
 * two float arrays, and GenerateOriginal builds a new Blend from them.
 */
using System;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace Cytelor.Drawing.Format
{
  [Serializable]
  public class BlendRepresentative : IRepresentative<Blend>
  {
    public BlendRepresentative() { }
    public BlendRepresentative(Blend obj)
    {
      positions = obj.Positions;
      factors = obj.Factors;
    }

    #region IRepresentative Members

    private float[] factors;

    /// <summary>
    /// Each float in the array is written as an XML element named F.
    /// </summary>
    [XmlArrayItem("F")]
    public float[] Factors
    {
      get { return factors; }
      set { factors = value; }
    }
    private float[] positions;

    [XmlArrayItem("F")]
    public float[] Positions
    {
      get { return positions; }
      set { positions = value; }
    }

    public Blend GenerateOriginal()
    {
      // Positions must be set before this call, since its length sizes the new Blend.
      Blend blend = new Blend(positions.Length);
      blend.Positions = positions;
      blend.Factors = factors;
      return blend;
    }

    #endregion
  }
}
