/*
 * An encoder editor for GIF output with one palette-size control, bound to a GifBitmapEncoder from
 * CreateEncoder. The Encoder setter pushes the encoder's MaxColors into the control, while control
 * edits write MaxColors back and raise EncoderChanged. The safeAction flag stops either direction
 * from triggering the other.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Cytelor.Drawing.Export
{
	public class GifEncoderEditor : DrawingEncoderEditor
	{
		private GifMaxColorsEditor maxColorsEditor;

		public GifEncoderEditor()
		{
			this.Caption = "Gif";
		}

		protected override void Initialize()
		{
			SuspendLayout();

			maxColorsEditor = new GifMaxColorsEditor();
			maxColorsEditor.Dock = DockStyle.Top;
			maxColorsEditor.MaxColorsChanged += maxColorsEditor_MaxColorsChanged;
			// The help text is shown for this control through the shared helpProvider.
			helpProvider.SetHelpString(maxColorsEditor, "Colors count in image palette");
			helpProvider.SetShowHelp(maxColorsEditor, true);
			Editors.Add(maxColorsEditor);

			ResumeLayout();
		}

		protected override DrawingEncoder CreateEncoder()
		{
			return new GifBitmapEncoder();
		}

		public override DrawingEncoder Encoder
		{
			get
			{
				return base.Encoder;
			}
			set
			{
				base.Encoder = value;
				safeAction = true;
				maxColorsEditor.MaxColors = ((GifBitmapEncoder)encoder).MaxColors;
				safeAction = false;
			}
		}

		private void maxColorsEditor_MaxColorsChanged(object sender, EventArgs e)
		{
			// This ignores updates coming from the Encoder setter, so loading an encoder does not
			// raise EncoderChanged.
			if (!safeAction)
			{
				safeAction = true;
				((GifBitmapEncoder)encoder).MaxColors = maxColorsEditor.MaxColors;
				OnEncoderChanged(EventArgs.Empty);
				safeAction = false;
			}
		}
	}
}
