namespace Cytelor.UI {
    using System;

    public class CustomCriteriaCheckedListValidator : CustomCriteriaValidator<CheckedList> {
        public CustomCriteriaCheckedListValidator() : base() { }

        /// <summary>
        /// Moves the CheckedIndicesChanged subscription from the old list to the new one, so
        /// validity is recomputed on every check change. Assigning null only detaches the
        /// old list.
        /// </summary>
        public override CheckedList ControlToValidate {
            get {
                return base.ControlToValidate;
            }
            set {
                if (this.controlToValidate != null) {
                    this.controlToValidate.CheckedIndicesChanged -= this.controlToValidate_CheckedIndicesChanged;
                }
                base.ControlToValidate = value;
                if (this.controlToValidate != null) {
                    this.controlToValidate.CheckedIndicesChanged += this.controlToValidate_CheckedIndicesChanged;
                }
            }
        }

        private void controlToValidate_CheckedIndicesChanged(object sender, EventArgs e) {
            this.IsValid = this.Validate();
        }
    }
}
