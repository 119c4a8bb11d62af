/*
 * TIFF editor variant captioned "Multiframe Tiff" that keeps the inherited compression control but
 * creates a MultiframeTiffBitmapEncoder.
 */
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace Cytelor.Drawing.Export
{
    public class MultiframeTiffEncoderEditor : TiffEncoderEditor
    {


        public MultiframeTiffEncoderEditor()
        {
            Caption = "Multiframe Tiff";
        }


        /// <summary>
        /// The Encoder setter inherited from TiffEncoderEditor casts this result to
        /// TiffBitmapEncoder when the base constructor assigns it.
        /// </summary>
        protected override DrawingEncoder CreateEncoder()
        {
            return new MultiframeTiffBitmapEncoder();
        }
    }
}
