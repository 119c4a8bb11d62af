/*
 * Applies a gradient transparency to a bitmap by writing only the alpha byte of each 32-bit pixel
 * through an unsafe pointer, leaving the color bytes as they are. Direction picks one of eight
 * loops: four ramp along a single axis, and four diagonal ones average a vertical ramp with a
 * horizontal one. Set Direction before calling Apply.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Cytelor.Drawing.GraphicsEditor {

	/// <summary>
	/// Sets each pixel's alpha byte to a linear ramp from 0 to 255 across the bitmap, in the chosen
	/// direction, and changes the bitmap in place; a bitmap without alpha is changed in a 32bpp
	/// ARGB copy.
	/// </summary>
	public class TransparencyBitmapFilter : BitmapFilter {
	
		private TransparencyEffectDirection direction;

		public TransparencyEffectDirection Direction {
			get{
				return this.direction;
			}

			set{
				this.direction = value;
			}
		}


		#region IBitmapFilter Membros

		public override unsafe Bitmap Apply(Bitmap b) {
			
			BitmapData data;

			if (!Image.IsAlphaPixelFormat(b.PixelFormat))
				b = new Bitmap(b);

			// Locking as Format32bppArgb gives 4 bytes per pixel in B, G, R, A order, so p[3] in
			// every loop addresses the alpha byte.
			data = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                		
			int stride = data.Stride;
			
			IntPtr scan0 = data.Scan0;
			
			byte* p = (byte *)(void*)scan0;
			
			// Stride can be larger than Width * 4 because of row padding; adding nOffset after
			// each row skips those padding bytes so p starts the next row correctly.
			int nOffset = stride - b.Width * 4;

			float alpha = 0.0f;
			int x, y;
			// Per-column increment so a ramp spans 0 to nearly 255 across the width; e.g. width
			// 100 gives 2.55, and the last column gets 252.45, truncated to 252.
			float xstep = 255.0f / b.Width;
			float ystep = 255.0f / b.Height;
			float xpos = 0.0f;
			
			// A direction value matching no case leaves every pixel unchanged, but the bitmap is
			// still locked and unlocked.
			switch(this.direction) {

				case TransparencyEffectDirection.BottomToTop :

					for(y = 0, alpha = 0.0f; y < b.Height; y++, alpha += ystep){
						
						for(x = 0; x < b.Width; x++) {
							p[3] = (byte)alpha;
							p += 4;
						}

						p += nOffset;
					}
					break;
				
				case TransparencyEffectDirection.BottomLeftToTopRight :
					
					for(y = 0, alpha = 0.0f; y < b.Height; y++, alpha += ystep){
						
						for(x = 0, xpos = 255.0f; x < b.Width; x++, xpos -= xstep) {
							
							// The vertical and horizontal ramps are averaged; e.g. the first pixel
							// has alpha 0 and xpos 255, giving 127.5, truncated to 127.
							p[3] = (byte)((alpha + xpos)/2.0f);
							p += 4;
						}

						p += nOffset;
					}

					break;
				
				case TransparencyEffectDirection.BottomRightToTopLeft :
				
					for(y = 0, alpha = 0.0f; y < b.Height; y++, alpha += ystep){
						
						for(x = 0, xpos = 0.0f; x < b.Width; x++, xpos += xstep) {
							
							p[3] = (byte)((alpha + xpos)/2.0f);
							p += 4;
						}

						p += nOffset;
					}

					break;
	
				case TransparencyEffectDirection.LeftToRight :

					for(y = 0; y < b.Height; y++){
						
						for(x = 0, alpha = 0.0f; x < b.Width; x++, alpha += xstep) {
							
							p[3] = (byte)alpha;
							p += 4;
						}

						p += nOffset;
					}

					break;
	
				case TransparencyEffectDirection.RightToLeft :

					for(y = 0; y < b.Height; y++) {
						
						for(x = 0, alpha = 255.0f; x < b.Width; x++, alpha -= xstep) {
							
							p[3] = (byte)alpha;
							p += 4;
						}

						p += nOffset;
					}

					break;
			
				case TransparencyEffectDirection.TopToBottom :

					for(y = 0, alpha = 255.0f; y < b.Height; y++, alpha -= ystep){
						
						for(x = 0; x < b.Width; x++) {
							p[3] = (byte)alpha;
							p += 4;
						}

						p += nOffset;
					}
					break;
				
				case TransparencyEffectDirection.TopLeftToBottomRight :
					
					for(y = 0, alpha = 255.0f; y < b.Height; y++, alpha -= ystep){
						
						for(x = 0, xpos = 255.0f; x < b.Width; x++, xpos -= xstep) {
							
							p[3] = (byte)((alpha + xpos)/2.0f);
							p += 4;
						}

						p += nOffset;
					}

					break;
				
				case TransparencyEffectDirection.TopRightToBottomLeft :
				
					for(y = 0, alpha = 255.0f; y < b.Height; y++, alpha -= ystep){
						
						for(x = 0, xpos = 0.0f; x < b.Width; x++, xpos += xstep) {
							
							p[3] = (byte)((alpha + xpos)/2.0f);
							p += 4;
						}

						p += nOffset;
					}

					break;
			}
			
			// The bits must be unlocked before the bitmap can be used again; the changed instance is
			// returned.
			b.UnlockBits(data);
			
			return b;
		}

		#endregion
	}
}
