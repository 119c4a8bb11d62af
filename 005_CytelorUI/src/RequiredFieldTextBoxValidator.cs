/*
 * Passes only when the TextBox holds at least one character, so a single space counts as filled.
 * All instances share one lazily created static criteria delegate.
 */
using System.Windows.Forms;

namespace Cytelor.UI
{
    public class RequiredFieldTextBoxValidator : CustomCriteriaTextBoxValidator
    {
        #region Constructors
        public RequiredFieldTextBoxValidator()
        {
            if (criteria == null)
            {
                criteria = delegate(System.Windows.Forms.TextBox control) { return control.Text.Length > 0; };
            }
            this.Criteria = RequiredFieldTextBoxValidator.criteria;
        }
        static ValidateCallback<TextBox> criteria;
        #endregion
    }
}
