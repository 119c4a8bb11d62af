using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor {
	/// <summary>
	/// Combobox for selection of a gradient brush.
	/// </summary>
	public class GradientBrushesComboBox : BrushesComboBox {

		/// <summary>
		/// Initializes a new instance of the GradientBrushesComboBox class.
		/// </summary>
		public GradientBrushesComboBox() {
		}

		/// <summary>
		/// Add brushes info strings to the combo box items after the combo box creation.
		/// </summary>
		protected override void FillItems() {
			// The order of these captions must match the order of the brushes yielded by
			// GetBrushes.
			this.Items.AddRange(new object[] { "Linear (Backward Diagonal)", "Linear (Forward Diagonal)", "Linear (Horizontal)", "Linear (Vertical)", "Square" });
		}

		/// <summary>
		/// Makes brushes from the brush resources
		/// (gradient brushes are initially plain, slightly gray, and partially transparent).
		/// </summary>
		/// <returns>
		/// A new array of new gradient brushes based on the brush resources.
		/// </returns>
		public override IEnumerable<Brush> GetBrushes() {

			// Every brush is built over one image-sized rectangle, so the gradients line up with
			// the item images.
			Rectangle rect = new Rectangle(0, 0, ImageSize.Width, ImageSize.Height);

			LinearGradientBrush linearBrush;
			PathGradientBrush pathBrush;

			linearBrush = new LinearGradientBrush(rect, this.Color1, this.Color2, LinearGradientMode.BackwardDiagonal);
			// The explicit angle is recorded because the brush itself only keeps the mode; Dispose
			// removes it again.
			BrushesHelper.AddBrushAngle(linearBrush, 135f);
			yield return linearBrush; // 135 angle value

			linearBrush = new LinearGradientBrush(rect, this.Color1, this.Color2, LinearGradientMode.ForwardDiagonal);
			BrushesHelper.AddBrushAngle(linearBrush, 45f);
			yield return linearBrush; // 45 angle value

			linearBrush = new LinearGradientBrush(rect, this.Color1, this.Color2, LinearGradientMode.Horizontal);
			BrushesHelper.AddBrushAngle(linearBrush, 0f);
			yield return linearBrush; // 0 angle value

			linearBrush = new LinearGradientBrush(rect, this.Color1, this.Color2, LinearGradientMode.Vertical);
			BrushesHelper.AddBrushAngle(linearBrush, 90f);
			yield return linearBrush; // 90 angle value

			// The square brush is a path gradient over the four corners of the rectangle, shading
			// from the centre to the edges.
			pathBrush = new PathGradientBrush(new Point[] { rect.Location, new Point(rect.Right, rect.Top), new Point(rect.Right, rect.Bottom), new Point(rect.Left, rect.Bottom) });
			pathBrush.CenterPoint = new PointF(rect.Width / 2.0f, rect.Height / 2.0f);
			pathBrush.CenterColor = this.Color1;
			// A single surround colour is applied to every point of the path.
			pathBrush.SurroundColors = new Color[] { this.Color2 };

			yield return pathBrush;
		}

		/// <summary>
		/// Disposes unused gradient brushes (only shysical one is kept).
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) {

			// Only the first four brushes are linear and carry an angle; the path brush at index 4
			// would fail this cast.
			for (int i = 0; i < 4; i++ ) {

				// The selected brush keeps its angle because it stays in use after the combo box
				// is disposed.
				if (this.SelectedIndex != i) // if not user selected brush
					BrushesHelper.RemoveBrushAngle((LinearGradientBrush)brushes[i]); // remove brush angle
			}

			base.Dispose(disposing);
		}

	}
}
