using System;
using System.ComponentModel;
using Cytelor.UI;

namespace Cytelor.Drawing.Publish
{
    /// <summary>
    /// Base for publisher settings panels. Subclasses build their controls in an override of
    /// InitializeComponent and supply the publisher they edit through CreatePublisher.
    /// </summary>
    public abstract class PublisherEditor : ThemedUserControl
    {
        public PublisherEditor()
        {
            // The override runs inside this constructor, before any subclass constructor body, so
            // the subclass controls exist when Publisher is assigned below. The designer code sets
            // control values before there is a publisher, so the change handlers are held back.
            safeAction = true;
            InitializeComponent();
            safeAction = false;
            FitPadding();
            // Publisher is assigned last so overridden setters can fill the controls from it.
            Publisher = CreatePublisher();
        }

        protected abstract Publisher CreatePublisher();

        /// <summary>
        /// Subclasses set this while pushing publisher values into their controls, so change
        /// handlers do not write those values back.
        /// </summary>
        protected bool safeAction = false;

        /// <summary>
        /// Combines the subclass field validators; subclasses fill its Validators list.
        /// </summary>
        protected Validator validator;

        protected Publisher publisher;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Publisher Publisher
        {
            get { return publisher; }
            set { publisher = value; }
        }

        public virtual bool IsValid
        {
            get { return validator.IsValid; }
        }

        public event EventHandler IsValidChanged;
        protected virtual void OnIsValidChanged(EventArgs e)
        {
            if (IsValidChanged != null)
                IsValidChanged(this, e);
        }

        #region Component Designer
        protected virtual void InitializeComponent()
        {
            this.validator = new Cytelor.UI.Validator();
            this.SuspendLayout();
            // 
            // PublisherEditor
            // 
            this.Name = "PublisherEditor";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
