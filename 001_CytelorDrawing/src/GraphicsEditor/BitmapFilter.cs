using System.Drawing;

namespace Cytelor.Drawing.GraphicsEditor
{
	/// <summary>
	/// Provides the base class for bitmap filters.
	/// </summary>
	public abstract class BitmapFilter
	{
		/// <summary>
		/// Applies the <see cref="BitmapFilter"/> to the given <see cref="Bitmap"/>.
		/// </summary>
		/// <param name="bmp">The original <see cref="Bitmap"/>.</param>
		/// <returns>A new <see cref="Bitmap"/> with the <see cref="BitmapFilter"/> applied.</returns>
		public abstract Bitmap Apply(Bitmap bmp);
	}
}
