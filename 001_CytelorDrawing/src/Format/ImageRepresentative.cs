using System;
using System.Drawing;

namespace Cytelor.Drawing.Format
{
	/// <summary>
	/// Provides the base class for serializable representative to <see cref="Image"/>.
	/// </summary>
	[Serializable()]
	public abstract class ImageRepresentative : IRepresentative<Image>, IDisposable
	{
		#region IRepresentative<Image> Members

		/// <summary>
		/// Regenerates the original <see cref="Image"/>.
		/// </summary>
		/// <returns>The regenerated original <see cref="Image"/>.</returns>
		public abstract Image GenerateOriginal();

		#endregion
		#region IDisposable Members

		/// <summary>
		/// Disposes of all related resources.
		/// </summary>
		public void Dispose()
		{
		}

		#endregion
	}
}
