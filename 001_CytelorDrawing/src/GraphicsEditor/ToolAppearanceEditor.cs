/*
 * Base editor for a tool's appearance. It holds the appearance being edited, shows its shadow and
 * glow flags in a collapsible effects section, and raises AppearanceChanged on every assignment
 * and on every effect the user toggles. It also keeps its own height equal to the sum of its
 * visible top-docked children, so that sections which expand, collapse or resize make the parent
 * lay out again. Derived editors add top-docked sections and override Appearance to fill them.
 */
using Cytelor.UI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor
{
    /// <summary>
    /// A control to manage ToolAppearance.
    /// </summary>
    public class ToolAppearanceEditor : UserControl
    {

        private ToolEffectsEditor toolEffectsEditor;

        private Panel effectsPanel;
        private UI.Caption effectsCaptionControl;

        /// <summary>
        /// Set while the Appearance setter pushes values into the effects editor, so the change
        /// handlers this triggers neither write back nor raise the event a second time.
        /// </summary>
        private bool safeAction = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolAppearanceEditor"/> class.       
        /// </summary>
        public ToolAppearanceEditor()
        {   
            // Double-buffered user painting avoids flicker when the editor repaints.
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }


        private void toolEffectsEditor_ShadowChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                // Copies the toggled flag straight into the current appearance, which must already
                // be assigned.
                appearance.Shadow = toolEffectsEditor.Shadow;
                OnAppearanceChanged(EventArgs.Empty);
                safeAction = false;
            }
        }

        private void toolEffectsEditor_GlowChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                appearance.Glow = toolEffectsEditor.Glow;
                OnAppearanceChanged(EventArgs.Empty);
                safeAction = false;
            }
        }
            
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolAppearanceEditor"/> class.       
        /// </summary>
        /// <param name="appearance">appearance to edit.</param>
        public ToolAppearanceEditor(ToolAppearance appearance) : this()
        {
            this.Appearance = appearance;
        }


        /// <summary>
        /// Gets or sets the appearance to edit.
        /// </summary>
        /// <value><see cref="ToolAppearance"/></value>
        public virtual ToolAppearance Appearance
        {
            get
            {
                return appearance;                
            }
            set
            {
                // The field is stored before syncing, so handlers and derived setters already see
                // the new appearance.
                appearance = value;
                if(!safeAction)
                {
                    safeAction = true;
                    toolEffectsEditor.Shadow = appearance.Shadow;
                    toolEffectsEditor.Glow = appearance.Glow;
                    safeAction = false;
                }                
                OnAppearanceChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// The appearance to edit.
        /// </summary>
        protected ToolAppearance appearance;

        /// <summary>
        /// Fire when appearance has been changed.
        /// </summary>
        public event EventHandler AppearanceChanged;

        /// <summary>
        /// Raise AppearanceChanged event.
        /// </summary>
        /// <param name="e">event parameters</param>
        protected virtual void OnAppearanceChanged(EventArgs e)
        {
            if (AppearanceChanged != null)
                AppearanceChanged(this, e);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Every child is watched for size and visibility changes so the editor can resize to
            // fit.
            e.Control.SizeChanged += new EventHandler(Control_Changed);
            e.Control.VisibleChanged += new EventHandler(Control_Changed);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            // A new delegate for the same method and target compares equal, so this removes the
            // handler added above.
            e.Control.SizeChanged -= new EventHandler(Control_Changed);
            e.Control.VisibleChanged -= new EventHandler(Control_Changed);
        }

        private void Control_Changed(object sender, EventArgs e)
        {
            // Sums only visible top-docked children. For the caption (24) and the effects panel
            // (51), this gives a client height of 75.
            int height = 0;
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl.Visible && ctrl.Dock == DockStyle.Top)
                    height += ctrl.Height;
            }
            this.ClientSize = new Size(this.ClientSize.Width, height);
            // The parent re-lays out so that controls docked around this editor follow its new
            // height.
            if (Parent != null)
                Parent.PerformLayout();
        }

        #region Designer Generated Code
        private void InitializeComponent()
        {
            this.effectsCaptionControl = new UI.Caption();
            this.toolEffectsEditor = new ToolEffectsEditor();
            this.effectsPanel = new Panel();
            this.effectsPanel.SuspendLayout();

            this.SuspendLayout();
            // 
            // effectsCaptionControl
            // 
            this.effectsCaptionControl.ControlToExpand = this.effectsPanel;
            this.effectsCaptionControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.effectsCaptionControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.effectsCaptionControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.effectsCaptionControl.Location = new Point(0, 0);
            this.effectsCaptionControl.Name = "effectsCaptionControl";
            this.effectsCaptionControl.Size = new Size(150, 24);
            this.effectsCaptionControl.TabIndex = 0;
            this.effectsCaptionControl.Text = "Effects";
            this.toolEffectsEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolEffectsEditor.Glow = false;
            this.toolEffectsEditor.Location = new Point(12, 0);
            this.toolEffectsEditor.MaximumSize = new Size(32000, 48);
            this.toolEffectsEditor.MinimumSize = new Size(0, 48);
            this.toolEffectsEditor.Name = "toolEffectsEditor";
            this.toolEffectsEditor.Shadow = false;
            this.toolEffectsEditor.Size = new Size(138, 48);
            this.toolEffectsEditor.TabIndex = 1;
            this.toolEffectsEditor.GlowChanged += new System.EventHandler(this.toolEffectsEditor_GlowChanged);
            this.toolEffectsEditor.ShadowChanged += new System.EventHandler(this.toolEffectsEditor_ShadowChanged);
            // 
            // effectsPanel
            // 
            this.effectsPanel.Controls.Add(this.toolEffectsEditor);
            this.effectsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.effectsPanel.Location = new Point(0, 24);
            this.effectsPanel.Name = "effectsPanel";
            this.effectsPanel.Padding = new Padding(12, 0, 0, 0);
            this.effectsPanel.Size = new Size(150, 51);
            this.effectsPanel.TabIndex = 2;
            // 
            // ToolAppearanceEditor
            // 
            this.Controls.Add(this.effectsPanel);
            this.Controls.Add(this.effectsCaptionControl);
            this.Name = "ToolAppearanceEditor";

            this.effectsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
