using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cytelor.UI
{
	/// <summary>
	/// Board item that shows a bitmap, centered and unscaled, at the board's item size.
	/// </summary>
	public class BitmapBoardItem:BoardItem
	{
		private Bitmap bitmap;
		
		/// <summary>
		/// Create empty BitmapBoardItem object.
		/// </summary>
		public BitmapBoardItem()
		{
		}
			
		/// <summary>
		/// Create new instance of BitmapBoardItem object.
		/// </summary>
		/// <param name="bmp">Bitmap to show.</param>
		public BitmapBoardItem(Bitmap bmp)
		{
			item = bitmap = bmp;
		}

		/// <summary>
		/// Create new instance of BitmapBoardItem object.
		/// </summary>
		/// <param name="bmp">Image of this item.</param>
		/// <param name="txt">Text of this item.</param>
		public BitmapBoardItem(Bitmap bmp, string txt)
		{
			item = bitmap = bmp;
			text = txt;
		}

		/// <summary>
		/// Image in this item.
		/// </summary>
		/// <value>Image to show in this item.</value>
		public Bitmap Bitmap
		{
			get {
				return bitmap;
			}
			set {
				item = bitmap = value;
				OnBitmapChanged(EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// Occurs when the Bitmap property has changed.
		/// </summary>
		public event EventHandler BitmapChanged;

		/// <summary>
		/// Raises the BitmapChanged event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnBitmapChanged(EventArgs e)
		{
			if (BitmapChanged != null) BitmapChanged(this, e);
		}
		
		/// <summary>
		/// Resize image of an item to specified size.
		/// </summary>
		/// <param name="size">New size of the image.</param>
		/// <returns>Resized bitmap.</returns>
		protected override Bitmap DrawToBitmap(Size size)
		{
			if (bitmap != null) {
				if (bitmap.Size == size) {
					// Returns the stored bitmap itself, not a copy, so a caller must not dispose
					// it. Other sizes get a new bitmap on every call.
					return bitmap;
				}
				
				Bitmap resizedBitmap = new Bitmap(size.Width, size.Height);

				using (Graphics g = Graphics.FromImage(resizedBitmap)) {
					// Centered without scaling. A 10x10 image in 16x16 is offset by 3, leaving a
					// transparent border. A 32x32 image is offset by -8, so only its middle shows.
					g.DrawImageUnscaled(bitmap, (size.Width - bitmap.Width) / 2, (size.Height - bitmap.Height) / 2);
				}
				
				return resizedBitmap;
			} else {
				// With no bitmap, a blank bitmap of the requested size is returned.
				return new Bitmap(size.Width, size.Height);
			}
		}
	}
}
