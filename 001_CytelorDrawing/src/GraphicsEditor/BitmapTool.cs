/*
 * Places a raster image on the drawing as a rectangular tool. The image is copied into a cached
 * snapshot bitmap at its own pixel size. DrawTool scales that snapshot into the bounds and applies
 * the appearance's transparency as an alpha factor. Replacing the image or changing the bounds
 * disposes the snapshot, and the next read of Snapshot rebuilds it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Cytelor.Drawing.Format;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class BitmapTool : Tool
	{
		Image image;
		/// <summary>
		/// Null means the cache must be rebuilt; Free sets it to null when the image or the bounds
		/// change.
		/// </summary>
		Bitmap snapshot;
		public BitmapTool()
		{
		}

		public override ToolAppearance Appearance
		{
			get
			{
				return base.Appearance;
			}
			set
			{
				if(appearance == value)
					return;
				BitmapToolAppearance ta = (BitmapToolAppearance)appearance;
				base.Appearance = value;
				// Re-read after the base setter swaps the appearance, so the handler goes onto the
				// new appearance.
				ta = (BitmapToolAppearance)appearance;
				ta.TransparencyChanged += new EventHandler(AppearanceTransparencyChanged);
				OnRequestRedraw(EventArgs.Empty);
			}
		}
		protected override void CreateAppearance()
		{
			appearance = new BitmapToolAppearance();
		}
		
		private void AppearanceTransparencyChanged(object sender, EventArgs e)
		{
			OnRequestRedraw(EventArgs.Empty);
		}

		public Image Image
		{
			get
			{
				return image;
			}
			set
			{
				image = value;

				// Dropped before the redraw request, so the next DrawTool rebuilds it from the new
				// image.
				Free(ref snapshot);
				OnRequestRedraw(EventArgs.Empty);
				OnImageChanged(EventArgs.Empty);
			}
		}

		#region ImageChanged Event
	
		public event System.EventHandler ImageChanged;

		protected virtual void OnImageChanged(System.EventArgs e)
		{
			if (ImageChanged != null)
			{
				ImageChanged(this, e);
			}
		}
		#endregion

		#region Image Management
		/// <summary>
		/// Takes the field by reference so the field itself ends up null, which the Snapshot getter
		/// reads as stale.
		/// </summary>
		private void Free(ref Bitmap obj)
		{
			if(obj != null)
			{
				obj.Dispose();
				obj = null;
			}
		}
		
		protected Bitmap Snapshot
		{
			get
			{
				if(snapshot == null)
					CreateSnapshot();
				return snapshot;
			}
		}
		protected void CreateSnapshot()
		{
			// Requires a non-null image; the snapshot always has the image's pixel size, not the
			// bounds' size. Transparency is left to DrawTool, so a change of it shows at once.
			snapshot = new Bitmap(image.Width, image.Height);
			using(Graphics g = Graphics.FromImage(snapshot))
			{
				g.DrawImage(image, 
					new Rectangle(0,0,image.Width,image.Height), 
					0,0,image.Width, image.Height ,GraphicsUnit.Pixel);
			}
		}
		#endregion

		#region IToolappearance Members
		public override void DrawTool(Graphics g)
		{
			BitmapToolAppearance ap = (BitmapToolAppearance)(this.Appearance);
			ImageAttributes ia = new ImageAttributes();
			// The default ColorMatrix is the identity, and setting only Matrix33 scales each
			// pixel's alpha; a value of 1.0 or above skips the matrix and draws fully opaque.
			if(ap.Transparency < 1.0f)
			{
				ColorMatrix cm = new ColorMatrix();
				cm.Matrix33 = ap.Transparency;
				ia.SetColorMatrix(cm);
			}
			// Snapshot must be read before snapshot.Width, since the getter creates the bitmap.
			// Transparency is applied here only, so a value of 0.5 gives 0.5 overall opacity.
			g.DrawImage(Snapshot, System.Drawing.Rectangle.Ceiling(bounds), 
				0,0, snapshot.Width, snapshot.Height, GraphicsUnit.Pixel, ia);
		}
		public override void DrawToolRough(Graphics g)
		{
			// Width and height are reduced by one because DrawRectangle covers one pixel past the
			// given size, which keeps the outline inside bounds.
			g.DrawRectangle(Pens.Gray, bounds.X, bounds.Y, bounds.Width-1, bounds.Height-1);
		}
		public override void DrawToolColored(Graphics g, Brush brush)
		{
			g.FillRectangle(brush, bounds);
		}
		public override bool Editable
		{
			get
			{
				return true;
			}
		}
		public override bool StartEdit(Canvas c)
		{
			System.Windows.Forms.OpenFileDialog dlg = GraphicsEditor.ImageDialog;
			if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Assigns through the Image property so the snapshot is freed and ImageChanged
				// fires; Image.FromFile throws if the file cannot be read as an image.
				this.Image = Image.FromFile(dlg.FileName);
				return true;
			}
			return false;
		}
		public void FitToImage()
		{
			// Keeps the top-left corner and sizes the bounds to the image's pixel dimensions;
			// requires a non-null image.
			this.Bounds = new RectangleF(bounds.Location, 
			                             new SizeF(image.Size));
		}
		protected override void OnBoundsChanged(System.EventArgs e)
		{
			Free(ref snapshot);
			base.OnBoundsChanged(e);
		}

		public override bool ContainsPoint(PointF  p)
		{
			return bounds.Contains(p);
		}
		public override bool ContainsRectangle (RectangleF r)
		{
			return bounds.Contains(r);
		}
		public override PointF[] GetPoints ()
		{
			PointF[] tab = new PointF[4];
			tab[0] = new PointF( bounds.X, bounds.Y);
			tab[1] = new PointF( bounds.Right, bounds.Y);
			tab[2] = new PointF( bounds.Right, bounds.Bottom);
			tab[3] = new PointF( bounds.X, bounds.Bottom);
			return tab;
		}
		public override void SimpleScaleTo(float sizeX, float sizeY)
		{
			Bounds = new RectangleF( bounds.X, bounds.Y, sizeX, sizeY );
		}
		public override void SimpleMove(float locationX, float locationY)
		{
			Bounds = new RectangleF(locationX, locationY, bounds.Width, bounds.Height);
		}
		#endregion
		#region IToolMaker Members
		public override ToolRepresentative CreateRepresentative ()
		{
			return new BitmapToolRepresentative (this);
		}
		#endregion

		public override object Clone()
		{
			BitmapTool t = (BitmapTool)base.Clone();
			// Cleared before the Image setter runs, so its Free call cannot dispose a snapshot the
			// original tool still draws with; the clone builds its own.
			t.snapshot = null;
			// Each tool gets its own copy of the image, since Dispose disposes it.
			t.Image = (Image)this.image.Clone();
			return t;
		}
		public override void Dispose()
		{
			if(snapshot != null)
				snapshot.Dispose();
			if(image != null)
				image.Dispose();
			base.Dispose();
		}
	}
}
