/*
 * Binds the criteria validator to a TextBox and re-validates each time the text changes.
 */
using System;
using System.Windows.Forms;

namespace Cytelor.UI
{
    /// <summary>
    /// Provides common base class for textbox criteria validation classes.
    /// </summary>
    public class CustomCriteriaTextBoxValidator : CustomCriteriaValidator<TextBox>
    {
        #region ControlToValidate
        public override TextBox ControlToValidate
        {
            get
            {
                return base.ControlToValidate;
            }
            set
            {
                // The handler is removed from the previous TextBox before the base setter replaces
                // the field, so the old box stops triggering validation. It is then added to the
                // new box, and null on either side is skipped.
                if (this.controlToValidate != null)
                {
                    this.controlToValidate.TextChanged -= new EventHandler(this.controlToValidate_TextChanged);
                }
                base.ControlToValidate = value;
                if (this.controlToValidate != null)
                {
                    this.controlToValidate.TextChanged += new EventHandler(controlToValidate_TextChanged);
                }
            }
        }

        private void controlToValidate_TextChanged(object sender, EventArgs e)
        {
            this.IsValid = this.Validate();
        }
        #endregion
    }
}
