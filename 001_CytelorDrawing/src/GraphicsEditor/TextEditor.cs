/*
 * Keeps a format toolbar and a text box in step with a TextToolAppearance value. The Appearance
 * setter pushes the value into the font, size, style and alignment controls and into the text box,
 * with safeAction raised so those control changes do not re-enter the toolbar handlers. Each
 * toolbar handler clones the current appearance, changes one property and assigns the clone back
 * through the setter, which raises AppearanceChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor {
	public partial class TextEditor : UserControl {
		/// <summary>
		/// The font list must be filled before Appearance is set, or the family name would have no
		/// item to select. safeAction starts true, so the size index the designer sets during
		/// InitializeComponent is ignored.
		/// </summary>
		public TextEditor() {
			InitializeComponent();
			FillFontsList();
			Appearance = new TextToolAppearance();
		}

		void FillFontsList() {
			// BeginUpdate and EndUpdate hold off repainting while every installed family name is
			// added.
			this.fontToolStripComboBox.BeginUpdate();
			List<string> families = new List<string>(FontFamily.Families.Length);
			foreach (FontFamily family in FontFamily.Families) {
				families.Add(family.Name);
			}
			this.fontToolStripComboBox.Items.AddRange(families.ToArray());
			this.fontToolStripComboBox.EndUpdate();
		}

		#region private fields
		TextToolAppearance appearance;
		/// <summary>
		/// While true, every toolbar handler returns at once, so programmatic changes to the
		/// controls do not loop back into Appearance.
		/// </summary>
		bool safeAction = true;
		#endregion

		#region public properties
		public TextToolAppearance Appearance {
			get { return appearance; }
			set {
				appearance = value;
				OnAppearanceChanged(EventArgs.Empty);
			}
		}
		#endregion

		#region public events
		public event EventHandler AppearanceChanged;

		/// <summary>
		/// The controls are synced inside the safeAction window; listeners are notified only after
		/// it closes.
		/// </summary>
		protected virtual void OnAppearanceChanged(EventArgs e) {
			safeAction = true;
			this.fontToolStripComboBox.SelectedItem = appearance.Font.FontFamily.Name;
			// The size is matched as text, so 12f gives "12" and index 4. A size missing from the
			// list gives -1 and clears the selection.
			this.sizeToolStripComboBox.SelectedIndex = this.sizeToolStripComboBox.Items.IndexOf(appearance.Font.Size.ToString());
			// All buttons are cleared before the flags of the new style are applied.
			ResetStyle();
			SetStyle(appearance.Font.Style);
			ResetAlignment();
			SetAlignment(appearance.Alignment);
			this.textBox.Font = appearance.Font;
			SetTextboxAlignement(appearance.Alignment);
			safeAction = false;
			
			if (AppearanceChanged != null)
				AppearanceChanged(this, e);
		}

		/// <summary>
		/// Only this setter raises ContentChanged.
		/// </summary>
		public string Content {
			get { return this.textBox.Text; }
			set {
				this.textBox.Text = value;
				OnContentChanged(EventArgs.Empty);
			}
		}

		public event EventHandler ContentChanged;
		protected virtual void OnContentChanged(EventArgs e) {
			if (ContentChanged != null)
				ContentChanged(this, e);
		}
		#endregion

		private void fontToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			if (safeAction)
				return;
			// A clone is changed rather than the current object, and the new value goes through
			// the setter.
			TextToolAppearance a = (TextToolAppearance)appearance.Clone();
			a.Font = new Font(new FontFamily(fontToolStripComboBox.SelectedItem.ToString()), a.Font.Size, a.Font.Style);
			safeAction = true;
			Appearance = a;
			safeAction = false;
			this.textBox.Font = a.Font;
		}

		private void sizeToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			if (safeAction)
				return;
			TextToolAppearance a = (TextToolAppearance)appearance.Clone();
			a.Font = new Font(a.Font.FontFamily, float.Parse(sizeToolStripComboBox.SelectedItem.ToString()), a.Font.Style);
			safeAction = true;
			Appearance = a;
			safeAction = false;
			this.textBox.Font = a.Font;
		}

		private void styleToolStripButton_CheckedChanged(object sender, EventArgs e) {
			if (safeAction)
				return;
			ToolStripButton button = (ToolStripButton)sender;
			FontStyle fontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), (string)button.Tag);
			TextToolAppearance a = (TextToolAppearance)appearance.Clone();
			FontStyle style;
			if (button.Checked) {
				style = a.Font.Style | fontStyle;
			}
			else {
				// Unchecking clears the flag with XOR, so Bold|Italic ^ Bold gives Italic.
				style = a.Font.Style ^ fontStyle;
			}
			a.Font = new Font(a.Font.FontFamily, a.Font.Size, style);
			safeAction = true;
			Appearance = a;
			safeAction = false;
			this.textBox.Font = a.Font;
		}

		void SetStyle(FontStyle style) {
			boldToolStripButton.Checked = (style & FontStyle.Bold) == FontStyle.Bold;
			italicToolStripButton.Checked = (style & FontStyle.Italic) == FontStyle.Italic;
			underlineToolStripButton.Checked = (style & FontStyle.Underline) == FontStyle.Underline;
			strikeoutToolStripButton.Checked = (style & FontStyle.Strikeout) == FontStyle.Strikeout;
		}

		void ResetStyle() {
			boldToolStripButton.Checked = false;
			italicToolStripButton.Checked = false;
			underlineToolStripButton.Checked = false;
			strikeoutToolStripButton.Checked = false;
		}

		private void alignentToolStripMenuItem_Click(object sender, EventArgs e) {
			if (safeAction)
				return;
			ToolStripMenuItem button = (ToolStripMenuItem)sender;
			// Clicking an item that is already checked changes nothing.
			if (!button.Checked) {
				button.Checked = true;
				TextToolAppearance a = (TextToolAppearance)appearance.Clone();
				a.Alignment = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), (string)button.Tag);
				safeAction = true;
				Appearance = a;
				safeAction = false;
				SetTextboxAlignement(a.Alignment);
			}

		}

		/// <summary>
		/// A TextBox supports only horizontal alignment, so the vertical part is dropped. Any value
		/// not listed falls through to Right.
		/// </summary>
		void SetTextboxAlignement(ContentAlignment align) {
			switch (align) {
				case ContentAlignment.BottomCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.TopCenter:
					textBox.TextAlign = HorizontalAlignment.Center;
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.TopLeft:
					textBox.TextAlign = HorizontalAlignment.Left;
					break;
				case ContentAlignment.BottomRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.TopRight:
				default:
					textBox.TextAlign = HorizontalAlignment.Right;
					break;
			}
		}

		void SetAlignment(ContentAlignment align) {
			// The item is looked up by the enum's integer value, and its image is copied onto the
			// drop-down button so the current choice shows on the toolbar.
			ToolStripMenuItem button = (ToolStripMenuItem)alignmentToolStripDropDownButton.DropDownItems[(int)(align)];
			button.Checked = true;
			alignmentToolStripDropDownButton.Image = button.Image;
		}

		/// <summary>
		/// Clearing every check first leaves only the item checked by SetAlignment marked.
		/// </summary>
		void ResetAlignment() {
			foreach (ToolStripMenuItem item in alignmentToolStripDropDownButton.DropDownItems) {
				item.Checked = false;
			}
		}
	}
}
