/*
 * A GIF encoder editor that adds a frame-delay control below the inherited palette-size control
 * and binds it to an AnimatedGifBitmapEncoder. Assigning Encoder copies the encoder's delay into
 * the control. A user edit copies the control's delay back to the encoder and raises
 * EncoderChanged.
 */
using System;

namespace Cytelor.Drawing.Export
{
	public class AnimatedGifEncoderEditor : GifEncoderEditor
	{
		private AnimatedGifDelayTimeEditor delayTimeEditor;

		public AnimatedGifEncoderEditor()
		{
			this.Caption = "Animated Gif";
		}

		protected override void Initialize()
		{
			// The base call runs first, so the palette-size control is added to Editors before the
			// delay control.
			base.Initialize();
			SuspendLayout();

			delayTimeEditor = new AnimatedGifDelayTimeEditor();
			delayTimeEditor.Dock = System.Windows.Forms.DockStyle.Top;
			delayTimeEditor.DelayTimeChanged += delayTimeEditor_DelayTimeChanged;
			Editors.Add(delayTimeEditor);

			ResumeLayout();
		}

		protected override DrawingEncoder CreateEncoder()
		{
			return new AnimatedGifBitmapEncoder();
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
				// With safeAction set, delayTimeEditor_DelayTimeChanged ignores this programmatic
				// update instead of writing the value back and raising EncoderChanged.
				delayTimeEditor.DelayTime = ((AnimatedGifBitmapEncoder)encoder).DelayTime;
				safeAction = false;
			}
		}

		private void delayTimeEditor_DelayTimeChanged(object sender, EventArgs e)
		{
			// This skips changes made by the Encoder setter and re-entrant changes while a
			// write-back is already in progress.
			if (!safeAction)
			{
				safeAction = true;
				((AnimatedGifBitmapEncoder)encoder).DelayTime = delayTimeEditor.DelayTime;
				OnEncoderChanged(EventArgs.Empty);
				safeAction = false;
			}
		}
	}
}
