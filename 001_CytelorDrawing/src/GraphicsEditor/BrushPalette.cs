using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Cytelor.UI;
using Cytelor.Drawing.GraphicsEditor;

namespace Cytelor.Drawing.GraphicsEditor {
	/// <summary>
	/// Brush presets palette control.
	/// </summary>
	public class BrushPalette : Palette<Brush>
	{
		/// <summary>
		/// Initializes a new instance of the BrushPalette class.
		/// </summary>
		public BrushPalette()
		{
		}

		/// <summary>
		/// Gets or sets the brush info string.
		/// </summary>
		public string BrushString {

			// An empty string stands for no item, so callers never get null back.
			get {

				if (this.Item != null) {

					return BrushBoardItem.BrushToString(this.Item);
				}
				else {
					return string.Empty;
				}
			}

			set {

				// Null or empty input is ignored and the current item stays as it is.
				if (value != null && value.Length > 0) {
					this.Item = BrushBoardItem.BrushFromString(value);
				}
			}
		}

		/// <summary>
		/// Creates the board used for displaying custom brushes.
		/// </summary>
		/// <returns></returns>
		protected override Board<Brush> CreateBoard()
		{
			return new CustomBrushesBoard();
		}

		/// <summary>
		/// Creates the helper class for displaying a brush.
		/// </summary>
		/// <returns>A new BrushDisplay instance.</returns>
		protected override BoardItemDisplay<Brush> CreateBoardItemDisplay()
		{
			return new BrushDisplay();
		}

		/// <summary>
		/// Create the helper class for displaying the remove custom brush button.
		/// </summary>
		/// <returns>A new RemoveBrushDisplay instance.</returns>
		protected override RemoveItemDisplay<Brush> CreateRemoveItemDisplay()
		{
			return new RemoveBrushDisplay();
		}

		/// <summary>
		/// Displays the brush editor and gets the edited brush if the new value properties are valid.
		/// </summary>
		/// <returns>The edited brush or the original one if edition failed.</returns>
		protected override Brush ChangeItem()
		{
			// The dialog is a shared instance, so it is given a clone and never holds the
			// palette's own brush.
			BrushEditorDialog d = BrushEditorDialog.Instance;

			d.Brush = BrushesHelper.CloneBrush(this.Item);

			if (d.ShowDialog(this.ParentForm) == DialogResult.OK) {

				// The result is cloned again so later edits in the shared dialog do not reach the
				// returned brush.
				return BrushesHelper.CloneBrush(d.Brush);
			}
			else {
				// Null tells the base palette that editing was cancelled; the original brush is
				// not returned here.
				return null; // cancel chages
			}
		}

		/// <summary>
		/// Prepare a brush for display.
		/// </summary>
		/// <param name="t">The original brush.</param>
		/// <returns>The new display brush.</returns>
		protected override Brush PrepareToDisplay(Brush t)
		{
			// Gradients are scaled to the display cell, starting at the origin, so a preset fills
			// the swatch whatever its own rectangle.
			return BrushesHelper.ScaleGradientBrush(t, new RectangleF(new Point(0, 0), this.DisplaySize), true);
		}

		/// <summary>
		/// Prepares a brush from the presets collection
		/// (we want no follow-up on changes to preset objects).
		/// </summary>
		/// <param name="t">An original brush from the presets collection.</param>
		/// <returns>A clone of the original brush.</returns>
		protected override Brush PrepareFromPresets(Brush t)
		{
			// Presets are cloned so that editing a palette item never changes the shared preset
			// object.
			return BrushesHelper.CloneBrush(t);
		}

		/// <summary>
		/// Prepares a display brush (uses by the brush-editing board).
		/// (we must consider rectangle scaling change and display brush scale).
		/// </summary>
		/// <param name="t">The display brush.</param>
		/// <returns>A clone of the brush.</returns>
		protected override Brush PrepareFromDisplay(Brush t)
		{
			return BrushesHelper.CloneBrush(t);
		}

	}

}
