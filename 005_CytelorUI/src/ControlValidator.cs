using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Cytelor.UI.Properties;

namespace Cytelor.UI
{
    /// <summary>
    /// Provides a common framework for validation controls.
    /// </summary>
    public abstract class ControlValidator<ControlType> : Control, IValidator
        where ControlType : Control
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ControlValidator&lt;ControlType&gt;"/> class.
        /// </summary>
        public ControlValidator()
        {
            // Transparent back color needs SupportsTransparentBackColor; the control only draws an
            // icon over its parent.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            // Not selectable and ignores clicks, so the marker never takes focus from the input it
            // flags.
            this.SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick | ControlStyles.Selectable, false);
            this.BackColor = Color.Transparent;
            this.toolTip = new ToolTip();
        }

        /// <summary>
        /// The tooltip is created in the constructor and owned by this control, so it is disposed
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.toolTip != null)
            {
                this.toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
        ToolTip toolTip;

        /// <summary>
        /// Transparent is the constructor's value, so it is serialized only when changed.
        /// </summary>
        bool ShouldSerializeBackColor()
        {
            return (this.BackColor != Color.Transparent);
        }

        #region Validation

        #region Event
        /// <summary>
        /// Occurs after a child control has been validated.
        /// </summary>
        public event EventHandler WasValidated;

        /// <summary>
        /// Raises the <see cref="WasValidated"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnWasValidated(EventArgs e)
        {
            if (this.WasValidated != null)
            {
                this.WasValidated(this, e);
            }
        }
        #endregion

        #region IValidator Members
        /// <summary>
        /// Validates the child controls.
        /// </summary>
        /// <returns>Returns <b>true</b> if the child controls ares valid; otherwise <b>false</b>.</returns>
        /// <remarks>
        /// Inheriting classes should override this method to validate the child controls.
        /// </remarks>
        public virtual bool Validate()
        {
            // The base rule only requires an attached control; subclasses add their own criteria
            // on top.
            this.IsValid = this.controlToValidate != null;
            // Raised on every call, even when IsValid did not change.
            this.OnWasValidated(EventArgs.Empty);
            return this.isValid;
        }
        #endregion

        #region ControlToValidate
        /// <summary>
        /// Gets or sets the associated control.
        /// </summary>
        /// <remarks>
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// The control to validate contains user input, and is validated when the local <see cref="Validate"/> method
        /// is called.
        /// </description>
        /// </item>
        /// </list>
        /// </remarks>
        public virtual ControlType ControlToValidate
        {
            get
            {
                return this.controlToValidate;
            }
            set
            {
                // Subclasses override this setter to hook events on the old and new control.
                this.controlToValidate = value;
                this.OnControlToValidateChanged(EventArgs.Empty);
            }
        }
        protected ControlType controlToValidate;

        /// <summary>
        /// Occurs after the <see cref="ControlToValidate"/> property changed.
        /// </summary>
        public event EventHandler ControlToValidateChanged;

        /// <summary>
        /// Raises the <see cref="ControlToValidateChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnControlToValidateChanged(EventArgs e)
        {
            if (this.ControlToValidateChanged != null)
            {
                this.ControlToValidateChanged(this, e);
            }
        }
        #endregion

        #region InvalidToolTip
        /// <summary>
        /// Gets or sets the text that appears when the validation fails.
        /// </summary>
        public string InvalidToolTip
        {
            get
            {
                return this.invalidToolTip;
            }
            set
            {
                this.invalidToolTip = value;
                this.OnInvalidToolTipChanged(EventArgs.Empty);
            }
        }
        /// <summary>
        /// Read only when IsValid turns false, so changing it while already invalid does not update
        /// the shown tooltip.
        /// </summary>
        string invalidToolTip = "Invalid value";

        /// <summary>
        /// Occurs after the <see cref="InvalidToolTip"/> property changed.
        /// </summary>
        public event EventHandler InvalidToolTipChanged;

        /// <summary>
        /// Raises the <see cref="InvalidToolTipChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnInvalidToolTipChanged(EventArgs e)
        {
            if (this.InvalidToolTipChanged != null)
            {
                this.InvalidToolTipChanged(this, e);
            }
        }
        #endregion

        #region IsValid
        /// <summary>
        /// Gets a value that determines whether the associated controls are valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return this.isValid;
            }
            protected set
            {
                // Acts only on a real change, so repeated validation with the same result does not
                // repaint or raise IsValidChanged.
                if (value != this.isValid)
                {
                    this.isValid = value;
                    this.Invalidate();
                    if (this.isValid)
                    {
                        // An empty tooltip text stops the tooltip from appearing while valid.
                        this.toolTip.SetToolTip(this, string.Empty);
                    }
                    else
                    {
                        this.toolTip.SetToolTip(this, this.invalidToolTip);
                    }
                    this.OnIsValidChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Starts valid, so no icon shows before the first validation.
        /// </summary>
        protected bool isValid = true;

        /// <summary>
        /// Occurs after the <see cref="IsValid"/> property changed.
        /// </summary>
        public event EventHandler IsValidChanged;

        /// <summary>
        /// Raises the <see cref="IsValidChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnIsValidChanged(EventArgs e)
        {
            if (this.IsValidChanged != null)
            {
                this.IsValidChanged(this, e);
            }
        }
        #endregion

        #endregion

        #region Icon
        public Bitmap Icon
        {
            get
            {
                // Loaded lazily from resources on first use and then cached.
                if (this.icon == null)
                {
                    this.icon = Resources.Validator;
                }
                return this.icon;
            }
        }
        Bitmap icon;
        #endregion

        #region Painting
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Dotted border shows the otherwise invisible control's bounds in the designer.
            if (this.DesignMode)
            {
                ControlPaint.DrawBorder(e.Graphics, new Rectangle(0, 0, this.Width, this.Height), this.ForeColor, ButtonBorderStyle.Dotted);
            }

            if (this.isValid == false)
            {
                // Icon is read first so the icon field is loaded before its size is used.
                // Centered: a 16 pixel icon in a 20 by 20 control is drawn at (2, 2).
                e.Graphics.DrawImageUnscaled(this.Icon, (this.Width - this.icon.Width) / 2, (this.Height - this.icon.Height) / 2);
            }
        }
        #endregion
    }
}
