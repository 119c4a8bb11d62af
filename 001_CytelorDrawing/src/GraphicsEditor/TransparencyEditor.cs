/*
 * Wraps a NumericTrackBar as a transparency editor. It exposes the track bar's integer value as a
 * fraction and raises TransparencyChanged when the track bar moves or the property is set.
 */
using Cytelor.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class TransparencyEditor : UserControl
    {
        #region Designer Generated Code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The only child, filling the control inside a 12-pixel left padding.
        /// </summary>
        private NumericTrackBar transparencyNumericTrackBar;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.transparencyNumericTrackBar = new NumericTrackBar();
            this.SuspendLayout();
            // 
            // transparencyNumericTrackBar
            // 
            ((System.Windows.Forms.Control)(transparencyNumericTrackBar)).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)(transparencyNumericTrackBar)).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(transparencyNumericTrackBar)).MaximumSize = new System.Drawing.Size(32000, 20);
            ((System.Windows.Forms.Control)(transparencyNumericTrackBar)).MinimumSize = new System.Drawing.Size(4, 20);
            ((System.Windows.Forms.Control)(transparencyNumericTrackBar)).Name = "transparencyNumericTrackBar";
            ((System.Windows.Forms.Control)(transparencyNumericTrackBar)).Size = new System.Drawing.Size(205, 20);
            ((System.Windows.Forms.Control)(transparencyNumericTrackBar)).TabIndex = 11;
            transparencyNumericTrackBar.ValueChanged += new System.EventHandler(transparencyNumericUpDown_ValueChanged);
            // 
            // TransparencyEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(transparencyNumericTrackBar);
            this.MaximumSize = new System.Drawing.Size(32000, 20);
            this.MinimumSize = new System.Drawing.Size(0, 20);
            this.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.Name = "TransparencyEditor";
            this.Size = new System.Drawing.Size(205, 20);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion


        public TransparencyEditor()
        {
            InitializeComponent();
        }

        public float Transparency
        {
            // The track bar holds hundredths, so a value of 45 reads as 0.45.
            get { return transparencyNumericTrackBar.Value / 100f; }
            set
            {
                // Scales back to hundredths and truncates, so 0.456 becomes 45, then raises the
                // event directly.
                transparencyNumericTrackBar.Value = (int)(value * 100);
                OnTransparencyChanged(EventArgs.Empty);
            }
        }

        public event EventHandler TransparencyChanged;

        private void transparencyNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Forwards every track bar change as a TransparencyChanged event.
            OnTransparencyChanged(EventArgs.Empty);
        }
        
        protected virtual void OnTransparencyChanged(EventArgs e)
        {
            if (TransparencyChanged != null)
                TransparencyChanged(this, e);
        }
    }
}
