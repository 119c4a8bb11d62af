/*
 * Editor for the BMP encoder: it shows only a label saying there are no extra properties and
 * supplies a BmpBitmapEncoder as its encoder.
 */
using System.Windows.Forms;

namespace Cytelor.Drawing.Export
{
    public class BmpEncoderEditor : DrawingEncoderEditor
    {
        public BmpEncoderEditor()
        {
            Caption = "Bmp";
        }

        /// <summary>
        /// Called from the base constructor before CreateEncoder, so the label is already in
        /// Editors when Encoder is first set.
        /// </summary>
        protected override void Initialize()
        {
            SuspendLayout();
            noPropsLabel = new Label();
            noPropsLabel.Text = "There are no additional properties";
            noPropsLabel.Dock = DockStyle.Fill;
            this.Editors.Add(noPropsLabel);
            ResumeLayout();
        }

        protected override DrawingEncoder CreateEncoder()
        {
            return new BmpBitmapEncoder();
        }

        Label noPropsLabel;
    }
}
