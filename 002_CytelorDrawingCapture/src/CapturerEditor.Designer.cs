namespace Cytelor.Drawing.Capture
{
    partial class CapturerEditor
    {
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.cursorsComboBox = new Cytelor.Drawing.Capture.CursorsComboBox();
            this.cursorOnNewLayerCheckBox = new System.Windows.Forms.CheckBox();
            this.cursorLabel = new Cytelor.UI.Caption();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.cursorsComboBox, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.cursorOnNewLayerCheckBox, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(273, 65);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // cursorsComboBox
            // 
            this.cursorsComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cursorsComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cursorsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cursorsComboBox.FormattingEnabled = true;
            this.cursorsComboBox.ImageSize = new System.Drawing.Size(32, 32);
            this.cursorsComboBox.ItemHeight = 34;
            this.cursorsComboBox.Location = new System.Drawing.Point(15, 3);
            this.cursorsComboBox.Name = "cursorsComboBox";
            this.cursorsComboBox.Size = new System.Drawing.Size(255, 40);
            this.cursorsComboBox.TabIndex = 1;
            this.cursorsComboBox.SelectedIndexChanged += new System.EventHandler(this.cursorsComboBox_SelectedIndexChanged);
            // 
            // cursorOnNewLayerCheckBox
            // 
            this.cursorOnNewLayerCheckBox.AutoSize = true;
            this.cursorOnNewLayerCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cursorOnNewLayerCheckBox.Location = new System.Drawing.Point(15, 43);
            this.cursorOnNewLayerCheckBox.Name = "cursorOnNewLayerCheckBox";
            this.cursorOnNewLayerCheckBox.Size = new System.Drawing.Size(255, 19);
            this.cursorOnNewLayerCheckBox.TabIndex = 2;
            this.cursorOnNewLayerCheckBox.Text = "Cursor on new layer";
            this.cursorOnNewLayerCheckBox.UseVisualStyleBackColor = true;
            this.cursorOnNewLayerCheckBox.CheckedChanged += new System.EventHandler(this.cursorOnNewLayerCheckBox_CheckedChanged);
            // 
            // cursorLabel
            // 
            this.cursorLabel.ControlToExpand = this.tableLayoutPanel;
            this.cursorLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cursorLabel.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", Cytelor.Drawing.Capture.Properties.Settings.Default, "CapturerCursorEditorExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cursorLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.cursorLabel.Expanded = Cytelor.Drawing.Capture.Properties.Settings.Default.CapturerCursorEditorExpanded;
            this.cursorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cursorLabel.Location = new System.Drawing.Point(0, 0);
            this.cursorLabel.Name = "cursorLabel";
            this.cursorLabel.Size = new System.Drawing.Size(273, 24);
            this.cursorLabel.TabIndex = 0;
            this.cursorLabel.Text = "Cursor";
            // 
            // CapturerEditor
            // 
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.cursorLabel);
            this.Name = "CapturerEditor";
            this.Size = new System.Drawing.Size(273, 89);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private Cytelor.UI.Caption cursorLabel;
        private CursorsComboBox cursorsComboBox;
        private System.Windows.Forms.CheckBox cursorOnNewLayerCheckBox;
    }
}
