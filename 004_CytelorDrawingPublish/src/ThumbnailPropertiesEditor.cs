/*
 * Gathers three thumbnail settings and exposes each as a property with its own change event: a
 * name format string, a size, and a fit type chosen by three radio buttons. Each control starts
 * from the application settings, and Dispose copies the current values back into those settings,
 * so the next editor opens with the last choices. Change events from the text box, the size
 * control and the radio buttons are forwarded with EventArgs.Empty rather than their original
 * arguments.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cytelor.Drawing.Publish
{
    public partial class ThumbnailPropertiesEditor : Cytelor.UI.ThemedUserControl
    {
        public ThumbnailPropertiesEditor()
        {
            InitializeComponent();

            FitPadding();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Runs after the components container is disposed and reads the child controls'
            // current state, plus this control's client size, into the settings.
            Properties.Settings.Default.ThumbnailFillTypeCustom = customRadioButton.Checked;
            Properties.Settings.Default.ThumbnailFillTypeLeaveBorder = leaveBorderRadioButton.Checked;
            Properties.Settings.Default.ThumbnailFillTypeNoBorder = noBorderRadioButton.Checked;

            Properties.Settings.Default.ThumbnailNameFormat = this.NameFormat;
            Properties.Settings.Default.ThumbnailPropertiesDialogSize = this.ClientSize;
            Properties.Settings.Default.ThumbnailSize = this.ThumbnailSize;

            base.Dispose(disposing);
        }
        #region NameFormat

        /// <summary>
        /// Assigning NameFormat goes through the text box, so it raises NameFormatChanged via
        /// TextChanged when the new text differs.
        /// </summary>
        public string NameFormat
        {
            get { return nameFormatTextBox.Text; }
            set { nameFormatTextBox.Text = value; }
        }

        private void nameFormatTextBox_TextChanged(object sender, EventArgs e)
        {
            OnNameFormatChanged(EventArgs.Empty);
        }

        public event EventHandler NameFormatChanged;

        protected virtual void OnNameFormatChanged(EventArgs e)
        {
            if (NameFormatChanged != null)
            {
                NameFormatChanged(this, e);
            }
        }


        #endregion
        #region ThumbnailSize

        public Size ThumbnailSize
        {
            get { return sizeControl.Value; }
            set { sizeControl.Value = value; }
        }

        private void sizeControl_ValueChanged(object sender, EventArgs e)
        {
            OnThumbnailSizeChanged(EventArgs.Empty);
        }

        public event EventHandler ThumbnailSizeChanged;

        protected virtual void OnThumbnailSizeChanged(EventArgs e)
        {
            if (ThumbnailSizeChanged != null)
            {
                ThumbnailSizeChanged(this, e);
            }
        }
        #endregion

        #region FitType

        public ThumbnailFitType FitType
        {
            get
            {
                // Checks in a fixed order, so if no button is checked the result is Custom.
                if (noBorderRadioButton.Checked)
                {
                    return ThumbnailFitType.NoBorder;
                }
                else if (leaveBorderRadioButton.Checked)
                {
                    return ThumbnailFitType.LeaveBorder;
                }
                return ThumbnailFitType.Custom;
            }
            set
            {
                // Any value other than NoBorder or LeaveBorder selects Custom, including an
                // undefined enum value. The buttons share one container, so checking one clears
                // the others.
                switch (value)
                {
                    case ThumbnailFitType.NoBorder:
                        noBorderRadioButton.Checked = true;
                        break;
                    case ThumbnailFitType.LeaveBorder:
                        leaveBorderRadioButton.Checked = true;
                        break;
                    default:
                        customRadioButton.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Wired to all three buttons. A switch fires CheckedChanged on both the button being
        /// cleared and the one being set, so FitTypeChanged is raised twice per change.
        /// </summary>
        private void borderRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            OnFitTypeChanged(EventArgs.Empty);
        }

        public event EventHandler FitTypeChanged;

        protected virtual void OnFitTypeChanged(EventArgs e)
        {
            if (FitTypeChanged != null)
            {
                FitTypeChanged(this, e);
            }
        }


        #endregion
    }
}
