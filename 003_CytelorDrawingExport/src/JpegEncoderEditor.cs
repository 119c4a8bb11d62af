/*
 * A settings panel for JPEG export that creates JpegBitmapEncoder instances and keeps a quality
 * control in step with the encoder's Quality, in both directions.
 */
using System;
using System.Windows.Forms;

namespace Cytelor.Drawing.Export
{
	public class JpegEncoderEditor : DrawingEncoderEditor
	{
		private JpegQualityEditor qualityEditor;

		public JpegEncoderEditor()
			: base()
		{
			this.Caption = "Jpeg";
		}

		protected override void Initialize()
		{
			base.SuspendLayout();
			qualityEditor = new JpegQualityEditor();
			qualityEditor.Dock = DockStyle.Top;
			qualityEditor.QualityChanged += new EventHandler(qualityEditor_QualityChanged);
			helpProvider.SetHelpString(qualityEditor, "Quality, 0 - lowest, 100 - highest");
			helpProvider.SetShowHelp(qualityEditor, true);
			Editors.Add(qualityEditor);
			base.ResumeLayout();
		}

		protected override DrawingEncoder CreateEncoder()
		{
			return new JpegBitmapEncoder();
		}

		public override DrawingEncoder Encoder
		{
			get
			{
				return base.Encoder;
			}
			// safeAction stops a QualityChanged raised here from writing back. This needs
			// Initialize to have run first, and the cast throws for any encoder other than
			// JpegBitmapEncoder.
			set
			{
				base.Encoder = value;
				safeAction = true;
				qualityEditor.Quality = ((JpegBitmapEncoder)encoder).Quality;
				safeAction = false;
			}
		}

		/// <summary>
		/// Pushes the control's value into the encoder and raises the change event, but only when
		/// the call is user-driven.
		/// </summary>
		private void qualityEditor_QualityChanged(object sender, EventArgs e)
		{
			if (!safeAction)
			{
				safeAction = true;
				((JpegBitmapEncoder)encoder).Quality = qualityEditor.Quality;
				base.OnEncoderChanged(EventArgs.Empty);
				safeAction = false;
			}
		}
	}

}
