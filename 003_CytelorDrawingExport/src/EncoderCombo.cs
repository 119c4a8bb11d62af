/*
 * LinkLabel that shows the name of its current encoder. When clicked, it opens the shared export
 * dialog for its one drawing with multi-frame encoders hidden, starting from a clone of the
 * encoder. If the dialog returns OK, a clone of the dialog's encoder becomes the new Encoder,
 * which updates the text and raises EncoderChanged. EncoderString converts the encoder to and from
 * a string through DrawingEncoder.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using Cytelor.Drawing;
using Cytelor.Drawing.Format;

namespace Cytelor.Drawing.Export
{   
    /// <summary>
    /// Represents a link used in editors of FileDrawings to choose an encoder. 
    /// </summary>
    public class EncoderCombo : LinkLabel
    {
        DrawingEncoder encoder;
        public EncoderCombo()
            : base()
        { }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DrawingEncoder Encoder
        {
            get
            {
                return encoder;
            }
            set
            {
                encoder = value;
                // Text is taken from encoder.Name, so assigning null throws here before
                // EncoderChanged is raised.
                this.Text = encoder.Name;
                OnEncoderChanged(EventArgs.Empty);
            }
        }

        public event EventHandler EncoderChanged;
        protected virtual void OnEncoderChanged(EventArgs e)
        {
            if (EncoderChanged != null)
                EncoderChanged(this, e);
        }

        FileDrawing drawing;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FileDrawing Drawing
        {
            get
            { return drawing; }
            set
            {
                drawing = value;
            }
        }

        public string EncoderString
        {
            get
            {
                return DrawingEncoder.EncoderToString(encoder);
            }
            set
            {
                // Unlike the Encoder setter, this assigns the field directly, so Text is not
                // updated and EncoderChanged is not raised.
                encoder = DrawingEncoder.EncoderFromString(value);
            }
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);

            ExportDialog dialog = ExportDialog.Instance;
            dialog.Drawings = new FileDrawing[] { drawing };
            dialog.MultiFrameEncodersVisible = false;
            // Cloning in both directions means edits made in the dialog reach this control only
            // when the user confirms with OK, and the two never share one encoder object.
            dialog.Encoder = (DrawingEncoder)encoder.Clone();
            // The dialog opens at the format stored in the ExportFormat setting, cast to
            // ExportFormat.
            dialog.StartAt((ExportFormat)Cytelor.Drawing.Export.Properties.Settings.Default.ExportFormat);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                this.Encoder = (DrawingEncoder)dialog.Encoder.Clone();
            }
        }

        /// <summary>
        /// Gets/sets the Text of the label containing the current format
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string Text
        {
            get { return base.Text; }
            protected set
            {
                base.Text = value;
            }
        }
    }
}
