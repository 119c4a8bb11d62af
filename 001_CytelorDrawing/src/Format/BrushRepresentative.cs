using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.Format
{
	/// <summary>
	/// Provides a serializable representative to <see cref="Brush"/>.
	/// </summary>
	[Serializable()]
	public abstract class BrushRepresentative : IRepresentative<Brush>, IDisposable
	{
		/// <summary>
		/// Creates a new instance of <see cref="BrushRepresentative"/>.
		/// </summary>
		public BrushRepresentative()
		{
		}

		/// <summary>
		/// Creates an instance of <see cref="BrushRepresentative"/> for the given <see cref="Brush"/>.
		/// </summary>
		public static BrushRepresentative Create(Brush b)
		{
			// Returns null for a null brush, since is yields false for null, and for any brush
			// type not listed here. Callers must check for null before using the result.
			BrushRepresentative rep = null;
			if (b is SolidBrush)
				rep = new SolidBrushRepresentative((SolidBrush)b);
			else if (b is LinearGradientBrush)
				rep = new LinearGradientBrushRepresentative((LinearGradientBrush)b);
			else if (b is PathGradientBrush)
				rep = new PathGradientBrushRepresentative((PathGradientBrush)b);
			else if (b is TextureBrush)
				rep = new TextureBrushRepresentative((TextureBrush)b);
			else if (b is HatchBrush)
				rep = new HatchBrushRepresentative((HatchBrush)b);

			return rep;
		}

		#region IRepresentative<Brush> Members

		/// <summary>
		/// Regenerates the original <see cref="Brush"/>.
		/// </summary>
		/// <returns>The regenerated original <see cref="Brush"/>.</returns>
		public abstract Brush GenerateOriginal();

		#endregion
		#region IDisposable Members

		/// <summary>
		/// Disposes of all related resources.
		/// </summary>
		public virtual void Dispose()
		{
		}

		#endregion
	}
}
