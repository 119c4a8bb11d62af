using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor
{
    /// <summary> Edits <see cref="Tool.Shadow"/> and <see cref="Tool.Glow"/> of a tool.</summary>
    public partial class ToolEffectsEditor : UserControl
    {
        public ToolEffectsEditor()
        {
            InitializeComponent();
        }

        /// <summary> Gets or sets a value indicating whether draw a shadow under the tools.</summary>
        public Boolean Shadow
        {
            get { return shadowCheckBox.Checked; }
            // The event is raised here directly, and the CheckedChanged handler raises it again. A
            // real change therefore fires ShadowChanged twice, while setting an unchanged value
            // fires it once.
            set
            {
                shadowCheckBox.Checked = value;
                OnShadowChanged(EventArgs.Empty);
            }
        }

        /// <summary> Occurs when the value of the Shadow property changes. </summary>
        [Description("The Value of the Shadow property has changed.")]
        public event EventHandler ShadowChanged;

        /// <summary> Raises the ShadowChanged event. </summary>
        protected virtual void OnShadowChanged(EventArgs e)
        {
            if (ShadowChanged != null)
                ShadowChanged(this, e);
        }

        /// <summary> Gets or sets a value indicating whether draw a glow effect under the tools.</summary>
        public Boolean Glow
        {
            get { return glowCheckBox.Checked; }
            // Like Shadow, a real change raises GlowChanged twice: once here and once through the
            // checkbox handler.
            set
            {
                glowCheckBox.Checked = value;
                OnGlowChanged(EventArgs.Empty);
            }
        }

        /// <summary> Occurs when the value of the Glow property changes. </summary>
        [Description("The Value of the Glow property has changed.")]
        public event EventHandler GlowChanged;

        /// <summary> Raises the GlowChanged event. </summary>
        protected virtual void OnGlowChanged(EventArgs e)
        {
            if (GlowChanged != null)
                GlowChanged(this, e);
        }

        #region items events

        /// <summary>
        /// Forwards clicks by the user, so listeners hear about changes from both the UI and code.
        /// </summary>
        private void shadowCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OnShadowChanged(EventArgs.Empty);
        }

        private void glowCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OnGlowChanged(EventArgs.Empty);
        }

        #endregion
    }
}
