/*
 * Editor for the TIFF encoder that adds a compression control below the inherited label and keeps
 * it in sync with the encoder's Compression in both directions. While the encoder's value is being
 * copied into the control, safeAction is set, so the control's change event does not write it back
 * into the encoder.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Cytelor.Drawing.Export
{
    public class TiffEncoderEditor : BmpEncoderEditor
    {
        public TiffEncoderEditor()
        {
            Caption = "Tiff";
        }

        /// <summary>
        /// Runs from the base constructor; helpProvider already exists because InitializeComponent
        /// runs first there.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            SuspendLayout();
            compressionEditor = new TiffCompressionEditor();
            compressionEditor.Dock = DockStyle.Top;
            compressionEditor.CompressionChanged += new EventHandler(compressionEditor_CompressionChanged);
            helpProvider.SetHelpString(compressionEditor, "Compression type");
            helpProvider.SetShowHelp(compressionEditor, true);
            this.Editors.Add(compressionEditor);
            ResumeLayout();
        }

        protected override DrawingEncoder CreateEncoder()
        {
            return new TiffBitmapEncoder();
        }

        /// <summary>
        /// The setter casts to TiffBitmapEncoder, so any other encoder type throws
        /// InvalidCastException. The base setter raises EncoderChanged before the compression
        /// control is updated.
        /// </summary>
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
                compressionEditor.Compression = ((TiffBitmapEncoder)encoder).Compression;
                safeAction = false;
            }
        }

        /// <summary>
        /// A change made by the user copies the compression into the encoder and raises
        /// EncoderChanged; the event is ignored while safeAction is set.
        /// </summary>
        void compressionEditor_CompressionChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                ((TiffBitmapEncoder)encoder).Compression = compressionEditor.Compression;
                this.OnEncoderChanged(EventArgs.Empty);
                safeAction = false;
            }
        }

        TiffCompressionEditor compressionEditor;
    }
}
