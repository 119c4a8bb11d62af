/*
 * Edits a hatch brush through a style combo box and two color combos, and exposes the result
 * through Brush and BrushChanged. Each control handler rebuilds the brush from the style combo and
 * assigns it to Brush. Setting Brush from outside instead pushes the style and both colors back
 * into the controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor
{
    /// <summary>
    /// Editor di pennelli ad hashing
    /// </summary>
    public partial class HatchBrushEditor : Cytelor.UI.ThemedUserControl, IBrushEditor
    {
        /// <summary>
        /// When true, assigning Brush does not raise BrushChanged.
        /// </summary>
        private bool silentAction = false;
        /// <summary>
        /// When true, assigning Brush leaves the controls alone. Handlers set it because the change
        /// already came from a control, and writing back would fire their change events again.
        /// </summary>
        private bool safeAction = false;

        private HatchBrush brush;

        /// <summary>
        /// Inizializza un nuovo HatchBrushEditor
        /// </summary>
        public HatchBrushEditor()
        {
            this.InitializeComponent();
            this.FitPadding();

            // The default brush loads the controls without raising BrushChanged. Control events
            // triggered during that load also stay silent, because the flag is still set.
            this.silentAction = true;
            this.Brush = new HatchBrush(HatchStyle.Percent50, Color.Black, Color.Transparent);
            this.silentAction = false;
        }

        /// <summary>
        /// Ottiene il pennello regolato dall'editor
        /// </summary>
        public Brush Brush
        {
            get { return this.brush; }
            set
            {
                if (value != null)
                {
                    // Null values are ignored, and any non-hatch brush fails this cast.
                    this.brush = (HatchBrush)value;

                    if (!this.silentAction) this.OnBrushChanged(EventArgs.Empty);
                    if (!this.safeAction)
                    {
                        HatchBrush loaded = this.brush;
                        // The HatchStyle numeric value is used directly as the item index.
                        this.hatchBrushesComboBox.SelectedIndex = (int)loaded.HatchStyle;
                        this.color1ColorCombo.Color = loaded.ForegroundColor;
                        this.color2ColorCombo.Color = loaded.BackgroundColor;
                    }
                }
            }
        }
  

        /// <summary>
        /// Si verifica quando cambia il pennello
        /// </summary>
        public event EventHandler BrushChanged;

        /// <summary>
        /// Lancia l'evento BrushChanged
        /// </summary>
        protected virtual void OnBrushChanged(EventArgs e)
        {
            if (BrushChanged != null) BrushChanged(this, e);
        }

        private void hatchBrushesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.safeAction = true;
            this.Brush = this.hatchBrushesComboBox.SelectedBrush;
            this.safeAction = false;
        }

        private void color1ColorCombo_ColorChanged(object sender, EventArgs e)
        {
            this.safeAction = true;
            // Color1 is updated before SelectedBrush is read, so the rebuilt brush carries the new
            // foreground color.
            this.hatchBrushesComboBox.Color1 = this.color1ColorCombo.Color;
            this.Brush = this.hatchBrushesComboBox.SelectedBrush;
            this.safeAction = false;
        }

        private void color2ColorCombo_ColorChanged(object sender, EventArgs e)
        {
            this.safeAction = true;
            this.hatchBrushesComboBox.Color2 = this.color2ColorCombo.Color;
            this.Brush = this.hatchBrushesComboBox.SelectedBrush;
            this.safeAction = false;
        }
    }
}
