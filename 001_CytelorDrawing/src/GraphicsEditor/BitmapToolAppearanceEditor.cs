using Cytelor.UI;
using System;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor
{
    /// <summary>
    /// Tool appearence editor dedicated to bitmaps: the shadow and glow of every tool plus the
    /// bitmap's transparency.
    /// </summary>
    public class BitmapToolAppearanceEditor : ToolAppearanceEditor
    {
        private Caption transparencyCaptionControl;
        private TransparencyEditor transparencyEditor;

        /// <summary>
        /// Set while the editor shows a new appearance, so its change event does not write back.
        /// </summary>
        protected bool safeAction = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="BitmapToolAppearanceEditor"/> class.
        /// </summary>
        public BitmapToolAppearanceEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BitmapToolAppearanceEditor"/> class.
        /// </summary>
        /// <param name="appearance">appearance to edit.</param>
        public BitmapToolAppearanceEditor(ToolAppearance appearance) : this()
        {
            this.Appearance = appearance;
        }

        private void transparencyEditor_TransparencyChanged(object sender, EventArgs e)
        {
            if (!safeAction && appearance != null)
            {
                ((BitmapToolAppearance)appearance).Transparency = transparencyEditor.Transparency;
                OnAppearanceChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the appearance to edit; it must be a <see cref="BitmapToolAppearance"/>.
        /// </summary>
        public override ToolAppearance Appearance
        {
            get
            {
                return base.Appearance;
            }
            set
            {
                base.Appearance = value;
                safeAction = true;
                transparencyEditor.Transparency = ((BitmapToolAppearance)appearance).Transparency;
                safeAction = false;
            }
        }

        #region Designer Generated Code
        private void InitializeComponent()
        {
            this.transparencyCaptionControl = new UI.Caption();
            this.transparencyEditor = new TransparencyEditor();

            this.SuspendLayout();
            // 
            // transparencyEditor
            // 
            this.transparencyEditor.Dock = System.Windows.Forms.DockStyle.Top;
            this.transparencyEditor.TransparencyChanged += new System.EventHandler(this.transparencyEditor_TransparencyChanged);
            this.transparencyEditor.TabIndex = 3;
            // 
            // transparencyCaptionControl
            // 
            this.transparencyCaptionControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.transparencyCaptionControl.Size = new System.Drawing.Size(150, 24);
            this.transparencyCaptionControl.TabIndex = 2;
            this.transparencyCaptionControl.ControlToExpand = this.transparencyEditor;
            this.transparencyCaptionControl.Text = "Transparency";
            // 
            // BitmapToolAppearanceEditor
            // 
            this.Controls.Add(this.transparencyEditor);
            this.Controls.Add(this.transparencyCaptionControl);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
