namespace Cytelor.Drawing.Capture
{
    partial class WindowCapturerEditor
    {
        private System.ComponentModel.IContainer components = null;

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
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.refreshLinkLabel = new System.Windows.Forms.LinkLabel();
            this.windowComboBox = new Cytelor.Drawing.Capture.WindowComboBox();
            this.autoCheckBox = new System.Windows.Forms.CheckBox();
            this.caption1 = new Cytelor.UI.Caption();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.refreshLinkLabel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.windowComboBox, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.autoCheckBox, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel.Location = new System.Drawing.Point(2, 114);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(365, 69);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // refreshLinkLabel
            // 
            this.refreshLinkLabel.AutoSize = true;
            this.refreshLinkLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.helpProvider.SetHelpString(this.refreshLinkLabel, "Refresh windows list");
            this.refreshLinkLabel.Location = new System.Drawing.Point(318, 50);
            this.refreshLinkLabel.Name = "refreshLinkLabel";
            this.helpProvider.SetShowHelp(this.refreshLinkLabel, true);
            this.refreshLinkLabel.Size = new System.Drawing.Size(44, 19);
            this.refreshLinkLabel.TabIndex = 3;
            this.refreshLinkLabel.TabStop = true;
            this.refreshLinkLabel.Text = "Refresh";
            this.refreshLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.refreshLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.refreshLinkLabel_LinkClicked);
            // 
            // windowComboBox
            // 
            this.windowComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.windowComboBox.FormattingEnabled = true;
            this.helpProvider.SetHelpString(this.windowComboBox, "Window to capture");
            this.windowComboBox.Location = new System.Drawing.Point(15, 28);
            this.windowComboBox.Name = "windowComboBox";
            this.helpProvider.SetShowHelp(this.windowComboBox, true);
            this.windowComboBox.Size = new System.Drawing.Size(347, 21);
            this.windowComboBox.TabIndex = 1;
            this.windowComboBox.SelectedIndexChanged += new System.EventHandler(this.windowComboBox_SelectedIndexChanged);
            // 
            // autoCheckBox
            // 
            this.autoCheckBox.AutoSize = true;
            this.helpProvider.SetHelpString(this.autoCheckBox, "Use window active at capture moment");
            this.autoCheckBox.Location = new System.Drawing.Point(15, 3);
            this.autoCheckBox.Name = "autoCheckBox";
            this.helpProvider.SetShowHelp(this.autoCheckBox, true);
            this.autoCheckBox.Size = new System.Drawing.Size(87, 17);
            this.autoCheckBox.TabIndex = 4;
            this.autoCheckBox.Text = "Auto window";
            this.autoCheckBox.UseVisualStyleBackColor = true;
            this.autoCheckBox.CheckedChanged += new System.EventHandler(this.autoCheckBox_CheckedChanged);
            // 
            // caption1
            // 
            this.caption1.ControlToExpand = this.tableLayoutPanel;
            this.caption1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.caption1.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", Cytelor.Drawing.Capture.Properties.Settings.Default, "WindowCapturerEditorExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.caption1.Dock = System.Windows.Forms.DockStyle.Top;
            this.caption1.Expanded = Cytelor.Drawing.Capture.Properties.Settings.Default.WindowCapturerEditorExpanded;
            this.caption1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.helpProvider.SetHelpString(this.caption1, "Show/Hide properties");
            this.caption1.Location = new System.Drawing.Point(2, 91);
            this.caption1.Name = "caption1";
            this.helpProvider.SetShowHelp(this.caption1, true);
            this.caption1.Size = new System.Drawing.Size(365, 23);
            this.caption1.TabIndex = 1;
            this.caption1.Text = "Window";
            // 
            // WindowCapturerEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.caption1);
            this.Name = "WindowCapturerEditor";
            this.Size = new System.Drawing.Size(385, 185);
            this.Controls.SetChildIndex(this.caption1, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private WindowComboBox windowComboBox;
        private System.Windows.Forms.LinkLabel refreshLinkLabel;
        private System.Windows.Forms.CheckBox autoCheckBox;
        private Cytelor.UI.Caption caption1;
        private System.Windows.Forms.HelpProvider helpProvider;
    }
}
