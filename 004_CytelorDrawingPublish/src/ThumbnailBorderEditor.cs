/*
 * Wraps a pen palette under a collapsible caption and exposes its pen as Pen. The palette's
 * ItemChanged is re-raised as PenChanged, so owners get one event whether the user or code changes
 * the pen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cytelor.Drawing.Publish
{
    public partial class ThumbnailBorderEditor : Cytelor.UI.ThemedUserControl
    {
        #region Constructors

        public ThumbnailBorderEditor()
        {
            InitializeComponent();

            penPalette.ItemChanged += new EventHandler(penEditorCombo_PenChanged);
        }
        void penEditorCombo_PenChanged(object sender, EventArgs e)
        {
            OnPenChanged(EventArgs.Empty);
        }
        #endregion

        #region Pen

        public Pen Pen
        {
            get { return penPalette.Item; }
            set
            {
                // Raises PenChanged itself, so code that sets the pen notifies listeners whether
                // or not the palette raises ItemChanged.
                penPalette.Item = value;
                OnPenChanged(EventArgs.Empty);
            }
        }

        public event EventHandler PenChanged;

        protected virtual void OnPenChanged(EventArgs e)
        {
            if (PenChanged != null)
            {
                PenChanged(this, e);
            }
        }


        #endregion
    }
}
