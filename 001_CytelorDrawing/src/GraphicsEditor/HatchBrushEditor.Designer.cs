namespace Cytelor.Drawing.GraphicsEditor
{
    partial class HatchBrushEditor
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.styleLabel = new System.Windows.Forms.Label();
            this.color1Label = new System.Windows.Forms.Label();
            this.color1ColorCombo = new ColorCombo();
            this.color2ColorCombo = new ColorCombo();
            this.color2Label = new System.Windows.Forms.Label();
            this.hatchBrushesComboBox = new HatchBrushesComboBox();
            this.caption1 = new Cytelor.UI.Caption();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.styleLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.color1Label, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.color1ColorCombo, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.color2ColorCombo, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.color2Label, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.hatchBrushesComboBox, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 23);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(285, 153);
            this.tableLayoutPanel.TabIndex = 6;
            // 
            // styleLabel
            // 
            this.styleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.styleLabel.Location = new System.Drawing.Point(15, 0);
            this.styleLabel.Name = "styleLabel";
            this.styleLabel.Size = new System.Drawing.Size(267, 20);
            this.styleLabel.TabIndex = 5;
            this.styleLabel.Text = "Style:";
            this.styleLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // color1Label
            // 
            this.color1Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.color1Label.Location = new System.Drawing.Point(15, 50);
            this.color1Label.Name = "color1Label";
            this.color1Label.Size = new System.Drawing.Size(267, 20);
            this.color1Label.TabIndex = 4;
            this.color1Label.Text = "Color:";
            this.color1Label.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // color1ColorCombo
            // 
            this.color1ColorCombo.Color = System.Drawing.Color.Black;
            this.color1ColorCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpString(this.color1ColorCombo, "Foreground color");
            this.color1ColorCombo.Location = new System.Drawing.Point(15, 73);
            this.color1ColorCombo.MaximumSize = new System.Drawing.Size(32000, 27);
            this.color1ColorCombo.MinimumSize = new System.Drawing.Size(0, 27);
            this.color1ColorCombo.Name = "color1ColorCombo";
            this.color1ColorCombo.Padding = new System.Windows.Forms.Padding(2);
            this.helpProvider.SetShowHelp(this.color1ColorCombo, true);
            this.color1ColorCombo.Size = new System.Drawing.Size(267, 27);
            this.color1ColorCombo.TabIndex = 2;
            this.color1ColorCombo.ColorChanged += new System.EventHandler(this.color1ColorCombo_ColorChanged);
            // 
            // color2ColorCombo
            // 
            this.color2ColorCombo.Color = System.Drawing.Color.Transparent;
            this.color2ColorCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpString(this.color2ColorCombo, "Background color");
            this.color2ColorCombo.Location = new System.Drawing.Point(15, 123);
            this.color2ColorCombo.MaximumSize = new System.Drawing.Size(32000, 27);
            this.color2ColorCombo.MinimumSize = new System.Drawing.Size(0, 27);
            this.color2ColorCombo.Name = "color2ColorCombo";
            this.color2ColorCombo.Padding = new System.Windows.Forms.Padding(2);
            this.helpProvider.SetShowHelp(this.color2ColorCombo, true);
            this.color2ColorCombo.Size = new System.Drawing.Size(267, 27);
            this.color2ColorCombo.TabIndex = 0;
            this.color2ColorCombo.ColorChanged += new System.EventHandler(this.color2ColorCombo_ColorChanged);
            // 
            // color2Label
            // 
            this.color2Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.color2Label.Location = new System.Drawing.Point(15, 100);
            this.color2Label.Name = "color2Label";
            this.color2Label.Size = new System.Drawing.Size(267, 20);
            this.color2Label.TabIndex = 1;
            this.color2Label.Text = "Background Color:";
            this.color2Label.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // hatchBrushesComboBox
            // 
            this.hatchBrushesComboBox.Color1 = System.Drawing.Color.Black;
            this.hatchBrushesComboBox.Color2 = System.Drawing.Color.Transparent;
            this.hatchBrushesComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hatchBrushesComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.hatchBrushesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hatchBrushesComboBox.FormattingEnabled = true;
            this.helpProvider.SetHelpString(this.hatchBrushesComboBox, "Filling style");
            this.hatchBrushesComboBox.ImageSize = new System.Drawing.Size(17, 17);
            this.hatchBrushesComboBox.ItemHeight = 19;
            this.hatchBrushesComboBox.Location = new System.Drawing.Point(15, 23);
            this.hatchBrushesComboBox.Name = "hatchBrushesComboBox";
            this.helpProvider.SetShowHelp(this.hatchBrushesComboBox, true);
            this.hatchBrushesComboBox.Size = new System.Drawing.Size(267, 25);
            this.hatchBrushesComboBox.TabIndex = 6;
            this.hatchBrushesComboBox.SelectedIndexChanged += new System.EventHandler(this.hatchBrushesComboBox_SelectedIndexChanged);
            // 
            // caption1
            // 
            this.caption1.ControlToExpand = this.tableLayoutPanel;
            this.caption1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.caption1.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", global::Cytelor.Drawing.Properties.Settings.Default, "BrushHatchEditorExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.caption1.Dock = System.Windows.Forms.DockStyle.Top;
            this.caption1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.helpProvider.SetHelpString(this.caption1, "Show/Hide Hatch Brush editor");
            this.caption1.Location = new System.Drawing.Point(0, 0);
            this.caption1.Name = "caption1";
            this.helpProvider.SetShowHelp(this.caption1, true);
            this.caption1.Size = new System.Drawing.Size(285, 23);
            this.caption1.TabIndex = 7;
            this.caption1.Expanded = global::Cytelor.Drawing.Properties.Settings.Default.BrushHatchEditorExpanded;
            // 
            // HatchBrushEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.caption1);
            this.Name = "HatchBrushEditor";
            this.Size = new System.Drawing.Size(285, 217);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label styleLabel;
        private System.Windows.Forms.Label color1Label;
        private ColorCombo color1ColorCombo;
        private ColorCombo color2ColorCombo;
        private System.Windows.Forms.Label color2Label;
        private HatchBrushesComboBox hatchBrushesComboBox;
        private Cytelor.UI.Caption caption1;
        private System.Windows.Forms.HelpProvider helpProvider;

    }
}
