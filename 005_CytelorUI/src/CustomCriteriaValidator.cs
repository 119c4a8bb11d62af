using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Cytelor.UI
{
    /// <summary>
    /// Provides a generic base class for custom criteria formatting validators.
    /// </summary>
    public abstract class CustomCriteriaValidator<ControlType> : ControlValidator<ControlType>
        where ControlType : Control
    {
        #region Criteria
        /// <summary>
        /// Gets or sets the <see cref="ValidateCallback&lt;ControlType>"/> that will be checked.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ValidateCallback<ControlType> Criteria
        {
            get
            {
                return this.criteria;
            }
            set
            {
                this.criteria = value;
                this.OnCriteriaChanged(EventArgs.Empty);
            }
        }
        protected ValidateCallback<ControlType> criteria;

        /// <summary>
        /// Occurs after the <see cref="Criteria"/> property changed.
        /// </summary>
        public event EventHandler CriteriaChanged;

        /// <summary>
        /// Raises the <see cref="CriteriaChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnCriteriaChanged(EventArgs e)
        {
            if (this.CriteriaChanged != null)
            {
                this.CriteriaChanged(this, e);
            }
        }
        #endregion

        #region Validation
        public override bool Validate()
        {
            // Order matters: base.Validate sets IsValid and raises WasValidated, then the criteria
            // runs only with a control and a callback present; a missing callback counts as
            // invalid.
            this.IsValid = base.Validate() && this.criteria != null && this.criteria(this.controlToValidate);
            // WasValidated is therefore raised twice per call, once from the base method and once
            // here.
            this.OnWasValidated(EventArgs.Empty);
            return this.isValid;
        }
        #endregion
    }
}
