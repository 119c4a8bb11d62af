/*
 * Extends the appearance editor with pen and brush palettes for shape appearances, each placed
 * under a caption that expands it. Assigning Appearance loads the shape's pen and brush into the
 * palettes. When the user changes either palette, both current items are written back into the
 * appearance and AppearanceChanged is raised.
 */
using Cytelor.UI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor
{
    /// <summary>
    /// Tool appearence editor dedicated to shape like Line, Rectangle, Ellipse.
    /// </summary>
    public class ShapeToolAppearanceEditor : ToolAppearanceEditor
    {
        private Caption penCaptionControl;
        private Caption brushCaptionControl;
        private BrushPalette brushPalette;
        private PenPalette penPalette;
        
        /// <summary>
        /// Separate from the base class's private flag of the same name. It is set while
        /// SetAppearance fills the palettes, so their ItemChanged handlers do not write back into
        /// the appearance.
        /// </summary>
        protected bool safeAction = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeToolAppearanceEditor"/> class.       
        /// </summary>
        public ShapeToolAppearanceEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeToolAppearanceEditor"/> class.       
        /// </summary>
        /// <param name="appearance">appearance to edit.</param>
        public ShapeToolAppearanceEditor(ToolAppearance appearance) : this()
        {
            this.Appearance = appearance;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent does not place the palettes in a components container, so
                // they are disposed here explicitly.
                brushPalette.Dispose();
                penPalette.Dispose();
            }
            base.Dispose(disposing);
        }


        #region pen

        private void penEditorCombo_PenChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                // A change in either palette rewrites both the pen and the brush from the
                // palettes.
                UpdateAppearance();
                OnAppearanceChanged(EventArgs.Empty);
            }
        }
        #endregion

        private void brushEditor_BrushChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                UpdateAppearance();
                OnAppearanceChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the appearance to edit.
        /// </summary>
        /// <value><see cref="ToolAppearance"/></value>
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
                SetAppearance();
                safeAction = false;
            }
        }

        protected virtual void UpdateAppearance()
        {
            // Assumes the edited appearance is a ShapeToolAppearance; any other type throws
            // InvalidCastException here.
            ShapeToolAppearance app = (ShapeToolAppearance)appearance;
            app.Pen = BrushesHelper.ClonePen(penPalette.Item);
            app.Brush = BrushesHelper.CloneBrush(brushPalette.Item);
        }

        protected virtual void SetAppearance()
        {
            // With no appearance, the palettes show defaults: a transparent solid brush and a
            // black pen.
            if (appearance == null)
            {
                brushPalette.Item = new SolidBrush(Color.Transparent);
                penPalette.Item = new Pen(Color.Black);
            }
            else
            {
                brushPalette.Item = ((ShapeToolAppearance)appearance).Brush;
                penPalette.Item = ((ShapeToolAppearance)appearance).Pen;
            }
        }

        #region Designer Generated Code
        /// <summary>
        /// With DockStyle.Top the control added last docks highest, so the add order below stacks
        /// the pen caption, pen palette, brush caption and brush palette from the top down.
        /// </summary>
        private void InitializeComponent()
        {
            this.penCaptionControl = new UI.Caption();
            this.brushCaptionControl = new UI.Caption();
            this.penPalette = new PenPalette();
            this.brushPalette = new BrushPalette();


            this.SuspendLayout();
            // 
            // penPalette
            // 
            this.penPalette.Dock = System.Windows.Forms.DockStyle.Top;
            this.penPalette.ItemChanged += new System.EventHandler(this.penEditorCombo_PenChanged);
            this.penPalette.TabIndex = 3;
            this.penPalette.Padding = new Padding(12, 0, 0, 0);
            // 
            // penCaptionControl
            // 
            this.penCaptionControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.penCaptionControl.Size = new System.Drawing.Size(150, 24);
            this.penCaptionControl.TabIndex = 2;
            this.penCaptionControl.ControlToExpand = this.penPalette;
            this.penCaptionControl.Text = "Pen";
            // 
            // brushPalette
            // 
            this.brushPalette.Dock = System.Windows.Forms.DockStyle.Top;
            this.brushPalette.ItemChanged += new System.EventHandler(this.brushEditor_BrushChanged);
            this.brushPalette.TabIndex = 5;
            this.brushPalette.Padding = new Padding(12, 0, 0, 0);
            // 
            // brushCaptionControl
            // 
            this.brushCaptionControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.brushCaptionControl.Size = new System.Drawing.Size(150, 24);
            this.brushCaptionControl.ControlToExpand = this.brushPalette;
            this.brushCaptionControl.TabIndex = 4;
            this.brushCaptionControl.Text = "Brush";
            // 
            // ShapeToolAppearanceEditor
            // 
            this.Controls.Add(this.brushPalette);
            this.Controls.Add(this.brushCaptionControl);
            this.Controls.Add(this.penPalette);
            this.Controls.Add(this.penCaptionControl);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
