/*
 * Component that combines many IValidator instances into one result. It is itself an IValidator,
 * so combined validators can nest. Children are added singly, found by walking a container's
 * controls, or replaced as a whole through Validators. Each child is validated on entry and
 * subscribed to, and any child's IsValidChanged recomputes IsValid as the AND of all children.
 * Validate reruns every child and stores the AND. It raises WasValidated on every call, while
 * IsValidChanged fires only when the combined value flips.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace Cytelor.UI
{
    public class Validator : Component, IValidator
    {
        public Validator()
        {
            
        }

        protected override bool CanRaiseEvents
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Recurses only into ContainerControl children, so validators inside plain containers such
        /// as Panel are not reached. The children of a control that is itself an IValidator are not
        /// searched.
        /// </summary>
        public void ResearchForValidators( ContainerControl container )
        {
            foreach( Control ctrl in container.Controls )
            {
                if( ctrl is IValidator )
                {
                    // There is no duplicate check, so searching again adds the same controls again
                    // and subscribes them again.
                    AddValidator( (IValidator)ctrl );
                }
                else if( ctrl is ContainerControl )
                {
                    ResearchForValidators( (ContainerControl)ctrl );
                }
            }
        }

        #region IValidator Members

        public event EventHandler WasValidated;
        protected virtual void OnWasValidated( EventArgs e )
        {
            if( WasValidated != null )
            {
                WasValidated( this, e );
            }
        }

        public bool Validate()
        {
            bool buff = true;
            foreach( IValidator validator in validators )
            {
                // The non-short-circuit &= runs every child's Validate even after a failure. An
                // empty list yields true.
                buff &= validator.Validate();
            }
            // Setting through the property raises IsValidChanged, when the value flips, before
            // WasValidated.
            IsValid = buff;
            OnWasValidated( EventArgs.Empty );
            return isValid;
        }

        #endregion

        #region Additional Implementation

        private List<IValidator> validators = new List<IValidator>();

        public void AddValidator( IValidator vtor )
        {
            validators.Add( vtor );
            vtor.Validate();
            // The field starts false, so this AND can only keep it or clear it, and it raises no
            // event. It becomes true only through Validate, the Validators setter or a child's
            // change.
            isValid &= vtor.IsValid;
            vtor.IsValidChanged += new EventHandler( vtor_IsValidChanged );
        }

        public IValidator[] Validators
        {
            get
            {
                return validators.ToArray();
            }
            set
            {
                foreach( IValidator vtor in validators )
                {
                    // Unsubscribing with a new delegate works because delegates for the same
                    // method and target compare equal.
                    vtor.IsValidChanged -= new EventHandler( vtor_IsValidChanged );
                }
                validators = new List<IValidator>( value );
                // Starting at true makes an empty set valid. Like the AND below, this writes the
                // field directly and raises no IsValidChanged.
                isValid = true;
                foreach( IValidator vtor in validators )
                {
                    vtor.Validate();
                    isValid &= vtor.IsValid;
                    vtor.IsValidChanged += new EventHandler( vtor_IsValidChanged );
                }
                OnValidatorsChanged( EventArgs.Empty );
            }
        }

        public event EventHandler ValidatorsChanged;
        protected virtual void OnValidatorsChanged( EventArgs e )
        {
            if( ValidatorsChanged != null )
            {
                ValidatorsChanged( this, e );
            }
        }

        /// <summary>
        /// Recomputes from each child's current IsValid without revalidating anything.
        /// </summary>
        void vtor_IsValidChanged( object sender, EventArgs e )
        {
            bool buff = true;
            foreach( IValidator vtor in validators )
            {
                buff &= vtor.IsValid;
            }
            IsValid = buff;
        }

        private bool isValid;
        public bool IsValid
        {
            get
            {
                return isValid;
            }
            protected set
            {
                if( value != isValid )
                {
                    isValid = value;
                    OnIsValidChanged( EventArgs.Empty );
                }
            }
        }

        public event EventHandler IsValidChanged;
        protected virtual void OnIsValidChanged( EventArgs e )
        {
            if( IsValidChanged != null )
            {
                IsValidChanged( this, e );
            }
        }

        #endregion        
    }

    /// <summary>
    /// Callback that validates one control of a given Control type.
    /// </summary>
    public delegate bool ValidateCallback<ControlType>( ControlType control ) where ControlType:Control;
}
