using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor
{
    /// <summary>
    /// Brush dialog with one page per BrushType: solid, gradient, hatch and texture. The brush is
    /// the one of the page last edited; switching pages takes that page's brush.
    /// </summary>
    public class BrushEditorDialog : Form
    {
        #region Constructors

        public BrushEditorDialog()
        {
            InitializeComponent();

            // The gradient page starts on the horizontal gradient, so switching to it gives a
            // brush at once.
            this.gradientBrushesComboBox.SelectedIndex = 2;
            this.Brush = new SolidBrush(Color.White);
        }

        #endregion

        #region Properties

        // Singleton
        static BrushEditorDialog instance;
        /// <summary>
        /// Created on first access and reused. OK and Cancel only hide the form, so the same
        /// instance can be shown again.
        /// </summary>
        public static BrushEditorDialog Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BrushEditorDialog();
                }

                return instance;
            }
        }

        /// <summary>
        /// safeSet stops re-entry: while a brush is pushed into the pages, their change events
        /// must not write it back.
        /// </summary>
        bool safeSet = false;

        Brush brush;
        /// <summary>
        /// Gets or sets the edited brush. Setting shows the page of the brush's type with the
        /// brush loaded; a null value is ignored.
        /// </summary>
        public Brush Brush
        {
            get { return this.brush; }
            set
            {
                if (value == null) return;

                this.safeSet = true;
                this.brush = value;
                BrushType type = GetBrushType(value);
                switch (type)
                {
                    case BrushType.Solid:
                        this.solidBrushEditor.Brush = value;
                        break;
                    case BrushType.Gradient:
                        SetGradient(value);
                        break;
                    case BrushType.Hatch:
                        this.hatchBrushEditor.Brush = value;
                        break;
                    case BrushType.Texture:
                        this.texturePalette.Brush = (TextureBrush)value;
                        break;
                }
                this.tabControl.SelectedIndex = (int)type;
                this.safeSet = false;
            }
        }

        static BrushType GetBrushType(Brush b)
        {
            if (b is LinearGradientBrush || b is PathGradientBrush) return BrushType.Gradient;
            if (b is HatchBrush) return BrushType.Hatch;
            if (b is TextureBrush) return BrushType.Texture;
            return BrushType.Solid;
        }

        /// <summary>
        /// Loads a gradient into the gradient page: its two colours and the combo item of its
        /// angle (items are backward diagonal, forward diagonal, horizontal, vertical, square).
        /// </summary>
        void SetGradient(Brush value)
        {
            LinearGradientBrush linear = value as LinearGradientBrush;
            if (linear != null)
            {
                this.color1ColorCombo.Color = linear.LinearColors[0];
                this.color2ColorCombo.Color = linear.LinearColors[1];
                switch (BrushesHelper.GetGradientMode(linear))
                {
                    case LinearGradientAngle.BackwardDiagonal: this.gradientBrushesComboBox.SelectedIndex = 0; break;
                    case LinearGradientAngle.ForwardDiagonal: this.gradientBrushesComboBox.SelectedIndex = 1; break;
                    case LinearGradientAngle.Vertical: this.gradientBrushesComboBox.SelectedIndex = 3; break;
                    default: this.gradientBrushesComboBox.SelectedIndex = 2; break;
                }
            }
            else
            {
                PathGradientBrush path = (PathGradientBrush)value;
                this.color1ColorCombo.Color = path.CenterColor;
                this.color2ColorCombo.Color = path.SurroundColors[0];
                this.gradientBrushesComboBox.SelectedIndex = 4;
            }
        }

        #endregion

        #region Eventhandlers

        void okButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

        void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        void solidBrushEditor_BrushChanged(object sender, EventArgs e)
        {
            if (!this.safeSet) this.brush = this.solidBrushEditor.Brush;
        }

        void hatchBrushEditor_BrushChanged(object sender, EventArgs e)
        {
            if (!this.safeSet) this.brush = this.hatchBrushEditor.Brush;
        }

        /// <summary>
        /// The combo's colours follow the two colour combos, then the selected gradient is taken.
        /// </summary>
        void gradient_Changed(object sender, EventArgs e)
        {
            this.gradientBrushesComboBox.Color1 = this.color1ColorCombo.Color;
            this.gradientBrushesComboBox.Color2 = this.color2ColorCombo.Color;
            if (!this.safeSet && this.gradientBrushesComboBox.SelectedBrush != null)
                this.brush = this.gradientBrushesComboBox.SelectedBrush;
        }

        /// <summary>
        /// A texture file picked on the palette becomes a TextureBrush keeping the current wrap
        /// mode; a brush set on the palette is taken as it is.
        /// </summary>
        void texturePalette_BrushChanged(object sender, EventArgs e)
        {
            if (this.safeSet) return;

            string file = this.texturePalette.Item;
            if (file != null && file.Length > 0 && File.Exists(file))
            {
                WrapMode wrap = this.texturePalette.Brush != null ? this.texturePalette.Brush.WrapMode : WrapMode.Tile;
                Bitmap image;
                using (Image loaded = Image.FromFile(file))
                {
                    image = new Bitmap(loaded);
                }
                this.safeSet = true;
                this.texturePalette.Brush = new TextureBrush(image, wrap);
                this.safeSet = false;
            }
            if (this.texturePalette.Brush != null)
                this.brush = this.texturePalette.Brush;
        }

        /// <summary>
        /// Switching pages by hand takes the brush shown on the new page.
        /// </summary>
        void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.safeSet) return;

            Brush pageBrush = null;
            switch ((BrushType)this.tabControl.SelectedIndex)
            {
                case BrushType.Solid: pageBrush = this.solidBrushEditor.Brush; break;
                case BrushType.Gradient: pageBrush = this.gradientBrushesComboBox.SelectedBrush; break;
                case BrushType.Hatch: pageBrush = this.hatchBrushEditor.Brush; break;
                case BrushType.Texture: pageBrush = this.texturePalette.Brush; break;
            }
            if (pageBrush != null) this.brush = pageBrush;
        }

        #endregion

        #region Designer

        private IContainer components = null;
        private Button cancelButton;
        private Button okButton;
        private TabControl tabControl;
        private TabPage solidTabPage;
        private TabPage gradientTabPage;
        private TabPage hatchTabPage;
        private TabPage textureTabPage;
        private SolidBrushEditor solidBrushEditor;
        private TableLayoutPanel gradientTableLayoutPanel;
        private GradientBrushesComboBox gradientBrushesComboBox;
        private ColorCombo color1ColorCombo;
        private ColorCombo color2ColorCombo;
        private HatchBrushEditor hatchBrushEditor;
        private TexturePalette texturePalette;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.tabControl = new TabControl();
            this.solidTabPage = new TabPage();
            this.gradientTabPage = new TabPage();
            this.hatchTabPage = new TabPage();
            this.textureTabPage = new TabPage();
            this.solidBrushEditor = new SolidBrushEditor();
            this.gradientTableLayoutPanel = new TableLayoutPanel();
            this.gradientBrushesComboBox = new GradientBrushesComboBox();
            this.color1ColorCombo = new ColorCombo();
            this.color2ColorCombo = new ColorCombo();
            this.hatchBrushEditor = new HatchBrushEditor();
            this.texturePalette = new TexturePalette();
            this.tabControl.SuspendLayout();
            this.solidTabPage.SuspendLayout();
            this.gradientTabPage.SuspendLayout();
            this.gradientTableLayoutPanel.SuspendLayout();
            this.hatchTabPage.SuspendLayout();
            this.textureTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(217, 326);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new Point(136, 326);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "&OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // tabControl (pages in BrushType order)
            // 
            this.tabControl.Controls.Add(this.solidTabPage);
            this.tabControl.Controls.Add(this.gradientTabPage);
            this.tabControl.Controls.Add(this.hatchTabPage);
            this.tabControl.Controls.Add(this.textureTabPage);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(295, 320);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // solidTabPage
            // 
            this.solidTabPage.Controls.Add(this.solidBrushEditor);
            this.solidTabPage.Name = "solidTabPage";
            this.solidTabPage.Padding = new Padding(3);
            this.solidTabPage.TabIndex = 0;
            this.solidTabPage.Text = "Solid";
            this.solidTabPage.UseVisualStyleBackColor = true;
            // 
            // solidBrushEditor
            // 
            this.solidBrushEditor.Dock = DockStyle.Top;
            this.solidBrushEditor.Name = "solidBrushEditor";
            this.solidBrushEditor.TabIndex = 0;
            this.solidBrushEditor.BrushChanged += new EventHandler(this.solidBrushEditor_BrushChanged);
            // 
            // gradientTabPage
            // 
            this.gradientTabPage.Controls.Add(this.gradientTableLayoutPanel);
            this.gradientTabPage.Name = "gradientTabPage";
            this.gradientTabPage.Padding = new Padding(3);
            this.gradientTabPage.TabIndex = 1;
            this.gradientTabPage.Text = "Gradient";
            this.gradientTabPage.UseVisualStyleBackColor = true;
            // 
            // gradientTableLayoutPanel
            // 
            this.gradientTableLayoutPanel.ColumnCount = 1;
            this.gradientTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel.Controls.Add(this.gradientBrushesComboBox, 0, 0);
            this.gradientTableLayoutPanel.Controls.Add(this.color1ColorCombo, 0, 1);
            this.gradientTableLayoutPanel.Controls.Add(this.color2ColorCombo, 0, 2);
            this.gradientTableLayoutPanel.Dock = DockStyle.Top;
            this.gradientTableLayoutPanel.AutoSize = true;
            this.gradientTableLayoutPanel.Name = "gradientTableLayoutPanel";
            this.gradientTableLayoutPanel.RowCount = 3;
            this.gradientTableLayoutPanel.TabIndex = 0;
            // 
            // gradientBrushesComboBox
            // 
            this.gradientBrushesComboBox.Dock = DockStyle.Fill;
            this.gradientBrushesComboBox.Name = "gradientBrushesComboBox";
            this.gradientBrushesComboBox.TabIndex = 0;
            this.gradientBrushesComboBox.SelectedIndexChanged += new EventHandler(this.gradient_Changed);
            // 
            // color1ColorCombo
            // 
            this.color1ColorCombo.Color = Color.Black;
            this.color1ColorCombo.Dock = DockStyle.Fill;
            this.color1ColorCombo.Name = "color1ColorCombo";
            this.color1ColorCombo.TabIndex = 1;
            this.color1ColorCombo.ColorChanged += new EventHandler(this.gradient_Changed);
            // 
            // color2ColorCombo
            // 
            this.color2ColorCombo.Color = Color.White;
            this.color2ColorCombo.Dock = DockStyle.Fill;
            this.color2ColorCombo.Name = "color2ColorCombo";
            this.color2ColorCombo.TabIndex = 2;
            this.color2ColorCombo.ColorChanged += new EventHandler(this.gradient_Changed);
            // 
            // hatchTabPage
            // 
            this.hatchTabPage.Controls.Add(this.hatchBrushEditor);
            this.hatchTabPage.Name = "hatchTabPage";
            this.hatchTabPage.Padding = new Padding(3);
            this.hatchTabPage.TabIndex = 2;
            this.hatchTabPage.Text = "Hatch";
            this.hatchTabPage.UseVisualStyleBackColor = true;
            // 
            // hatchBrushEditor
            // 
            this.hatchBrushEditor.Dock = DockStyle.Top;
            this.hatchBrushEditor.Name = "hatchBrushEditor";
            this.hatchBrushEditor.TabIndex = 0;
            this.hatchBrushEditor.BrushChanged += new EventHandler(this.hatchBrushEditor_BrushChanged);
            // 
            // textureTabPage
            // 
            this.textureTabPage.Controls.Add(this.texturePalette);
            this.textureTabPage.Name = "textureTabPage";
            this.textureTabPage.Padding = new Padding(3);
            this.textureTabPage.TabIndex = 3;
            this.textureTabPage.Text = "Texture";
            this.textureTabPage.UseVisualStyleBackColor = true;
            // 
            // texturePalette
            // 
            this.texturePalette.Dock = DockStyle.Fill;
            this.texturePalette.Name = "texturePalette";
            this.texturePalette.TabIndex = 0;
            this.texturePalette.BrushChanged += new EventHandler(this.texturePalette_BrushChanged);
            // 
            // BrushEditorDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(295, 352);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BrushEditorDialog";
            this.Padding = new Padding(0, 0, 0, 32);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Brush";
            this.tabControl.ResumeLayout(false);
            this.solidTabPage.ResumeLayout(false);
            this.gradientTableLayoutPanel.ResumeLayout(false);
            this.gradientTabPage.ResumeLayout(false);
            this.gradientTabPage.PerformLayout();
            this.hatchTabPage.ResumeLayout(false);
            this.textureTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
