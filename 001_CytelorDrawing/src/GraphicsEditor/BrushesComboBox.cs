using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.GraphicsEditor {
	/// <summary>
	/// Combobox listing brushes built from two colours; item N shows brush N of GetBrushes.
	/// </summary>
	public abstract class BrushesComboBox : Cytelor.UI.ImagesComboBox {

		/// <summary>
		/// Brushes of the items, in item order; rebuilt with the images whenever a colour or the
		/// image size changes.
		/// </summary>
		protected List<Brush> brushes = new List<Brush>();

		private Color color1 = Color.Black;
		private Color color2 = Color.White;

		/// <summary>
		/// Initializes a new instance of the BrushesComboBox class.
		/// </summary>
		protected BrushesComboBox() {
			FillItems();
		}

		/// <summary>
		/// Adds the item captions, one for each brush of GetBrushes and in the same order.
		/// </summary>
		protected abstract void FillItems();

		/// <summary>
		/// Makes the brushes of the items from the current colours.
		/// </summary>
		public abstract IEnumerable<Brush> GetBrushes();

		/// <summary>
		/// Gets or sets the first colour of the brushes.
		/// </summary>
		public Color Color1 {
			get { return this.color1; }
			set {
				this.color1 = value;
				Render();
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the second colour of the brushes.
		/// </summary>
		public Color Color2 {
			get { return this.color2; }
			set {
				this.color2 = value;
				Render();
				Invalidate();
			}
		}

		/// <summary>
		/// Gets the brush of the selected item, or null when nothing is selected. The brush is
		/// not disposed by this control, so it stays usable after the colours change.
		/// </summary>
		public Brush SelectedBrush {
			get {
				if (this.SelectedIndex < 0 || this.SelectedIndex >= this.brushes.Count)
					return null;
				return this.brushes[this.SelectedIndex];
			}
		}

		/// <summary>
		/// Rebuilds the brushes and draws each one over a checkerboard at the image size.
		/// </summary>
		public override IEnumerable<Bitmap> GetImages() {
			this.brushes = new List<Brush>(GetBrushes());
			List<Bitmap> result = new List<Bitmap>(this.brushes.Count);
			Rectangle rect = new Rectangle(0, 0, ImageSize.Width, ImageSize.Height);

			foreach (Brush brush in this.brushes) {
				Bitmap image = new Bitmap(rect.Width, rect.Height);
				using (Graphics g = Graphics.FromImage(image)) {
					using (HatchBrush hb = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.Silver, Color.White)) {
						g.FillRectangle(hb, rect);
					}
					g.FillRectangle(brush, rect);
					g.DrawRectangle(Pens.Gray, 0, 0, rect.Width - 1, rect.Height - 1);
				}
				result.Add(image);
			}

			return result;
		}
	}
}
