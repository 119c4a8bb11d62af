using System;
using System.Drawing;

namespace Cytelor.Drawing.GraphicsEditor {

	/// <summary>
	/// Provides appearance for a TextTool: the shape's brush and pen plus the font and the
	/// alignment of the text inside the tool's bounds.
	/// </summary>
	public class TextToolAppearance : ShapeToolAppearance {

		/// <summary>
		/// In points, the unit TextEditor builds its fonts in.
		/// </summary>
		private Font font = new Font(FontFamily.GenericSansSerif, 12.0F, FontStyle.Regular);
		private ContentAlignment alignment = ContentAlignment.TopLeft;

		/// <summary>
		/// Gets or sets the font of the text.
		/// </summary>
		public Font Font {
			get {
				return this.font;
			}
			set {
				this.font = value;

				OnFontChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when Font property value has changed.
		/// </summary>
		public event EventHandler FontChanged;

		/// <summary>
		/// Raises FontChanged event.
		/// </summary>
		/// <param name="e">Default event arguments object.</param>
		protected virtual void OnFontChanged(EventArgs e) {

			if (FontChanged != null)
				FontChanged(this, e);
		}

		/// <summary>
		/// Gets or sets the alignment of the text inside the tool's bounds.
		/// </summary>
		public ContentAlignment Alignment {
			get {
				return this.alignment;
			}
			set {
				this.alignment = value;

				OnAlignmentChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when Alignment property value has changed.
		/// </summary>
		public event EventHandler AlignmentChanged;

		/// <summary>
		/// Raises AlignmentChanged event.
		/// </summary>
		/// <param name="e">Default event arguments object.</param>
		protected virtual void OnAlignmentChanged(EventArgs e) {

			if (AlignmentChanged != null)
				AlignmentChanged(this, e);
		}

		/// <summary>
		/// Equal when the brush, pen, font and alignment are.
		/// </summary>
		public override bool Equals(object obj) {
			TextToolAppearance t = obj as TextToolAppearance;
			return t != null && base.Equals(t) && this.font.Equals(t.font) && this.alignment == t.alignment;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// The clone gets its own copy of the font, so the two never share a GDI+ font.
		/// </summary>
		public override object Clone() {
			TextToolAppearance result = (TextToolAppearance)base.Clone();
			result.font = (Font)this.font.Clone();
			return result;
		}
	}
}
