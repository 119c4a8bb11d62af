/*
 * A settings panel for PNG export whose only content is a label, because the PNG encoder has no
 * options.
 */
using System.Windows.Forms;

namespace Cytelor.Drawing.Export
{
	public class PngEncoderEditor : BmpEncoderEditor
	{
		private Label noPropsLabel;

		public PngEncoderEditor()
			: base()
		{
			this.Caption = "Png";
		}

		/// <summary>
		/// It skips the base Initialize, so the label is the only editor added.
		/// </summary>
		protected override void Initialize()
		{
			base.SuspendLayout();
			noPropsLabel = new Label();
			noPropsLabel.Text = "There are no additional properties";
			noPropsLabel.Dock = DockStyle.Fill;
			Editors.Add(noPropsLabel);
			base.ResumeLayout();
		}

		protected override DrawingEncoder CreateEncoder()
		{
			return new PngBitmapEncoder();
		}
	}

}
