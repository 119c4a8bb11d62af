namespace Cytelor.Drawing.Publish
{
    partial class ThumbnailPropertiesEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fitTypesFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.caption3 = new Cytelor.UI.Caption();
            this.noBorderRadioButton = new System.Windows.Forms.RadioButton();
            this.leaveBorderRadioButton = new System.Windows.Forms.RadioButton();
            this.customRadioButton = new System.Windows.Forms.RadioButton();
            this.sizeControl = new Cytelor.Drawing.GraphicsEditor.SizeControl();
            this.caption2 = new Cytelor.UI.Caption();
            this.nameFormatTextBox = new System.Windows.Forms.TextBox();
            this.caption1 = new Cytelor.UI.Caption();
            this.fitTypesFlowLayoutPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // fitTypesFlowLayoutPanel
            // 
            this.fitTypesFlowLayoutPanel.AutoScroll = true;
            this.fitTypesFlowLayoutPanel.Controls.Add(this.noBorderRadioButton);
            this.fitTypesFlowLayoutPanel.Controls.Add(this.leaveBorderRadioButton);
            this.fitTypesFlowLayoutPanel.Controls.Add(this.customRadioButton);
            this.fitTypesFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.fitTypesFlowLayoutPanel.Location = new System.Drawing.Point(0, 170);
            this.fitTypesFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.fitTypesFlowLayoutPanel.Name = "fitTypesFlowLayoutPanel";
            this.fitTypesFlowLayoutPanel.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.fitTypesFlowLayoutPanel.Size = new System.Drawing.Size(286, 73);
            this.fitTypesFlowLayoutPanel.TabIndex = 7;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.nameFormatTextBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 23);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.panel1.Size = new System.Drawing.Size(286, 23);
            this.panel1.TabIndex = 8;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.sizeControl);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 69);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.panel2.Size = new System.Drawing.Size(286, 78);
            this.panel2.TabIndex = 9;
            // 
            // caption3
            // 
            this.caption3.ControlToExpand = this.fitTypesFlowLayoutPanel;
            this.caption3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.caption3.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "ThumbnailFitTypeEditorExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.caption3.Dock = System.Windows.Forms.DockStyle.Top;
            this.caption3.Expanded = global::Cytelor.Drawing.Publish.Properties.Settings.Default.ThumbnailFitTypeEditorExpanded;
            this.caption3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.helpProvider.SetHelpString(this.caption3, "Show/Hide Fit Type editor");
            this.caption3.Location = new System.Drawing.Point(0, 147);
            this.caption3.Name = "caption3";
            this.helpProvider.SetShowHelp(this.caption3, true);
            this.caption3.Size = new System.Drawing.Size(286, 23);
            this.caption3.TabIndex = 11;
            this.caption3.Text = "Fit Type";
            // 
            // noBorderRadioButton
            // 
            this.noBorderRadioButton.Checked = global::Cytelor.Drawing.Publish.Properties.Settings.Default.ThumbnailFillTypeNoBorder;
            this.noBorderRadioButton.Image = global::Cytelor.Drawing.Publish.Properties.Resources.FitTypeNoBorder;
            this.noBorderRadioButton.Location = new System.Drawing.Point(15, 3);
            this.noBorderRadioButton.Name = "noBorderRadioButton";
            this.noBorderRadioButton.Size = new System.Drawing.Size(75, 65);
            this.noBorderRadioButton.TabIndex = 0;
            this.noBorderRadioButton.Text = "No Border";
            this.noBorderRadioButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.noBorderRadioButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.noBorderRadioButton.UseVisualStyleBackColor = true;
            this.noBorderRadioButton.CheckedChanged += new System.EventHandler(this.borderRadioButton_CheckedChanged);
            // 
            // leaveBorderRadioButton
            // 
            this.leaveBorderRadioButton.Checked = global::Cytelor.Drawing.Publish.Properties.Settings.Default.ThumbnailFillTypeLeaveBorder;
            this.leaveBorderRadioButton.Image = global::Cytelor.Drawing.Publish.Properties.Resources.FitTypeAllowBorder;
            this.leaveBorderRadioButton.Location = new System.Drawing.Point(96, 3);
            this.leaveBorderRadioButton.Name = "leaveBorderRadioButton";
            this.leaveBorderRadioButton.Size = new System.Drawing.Size(90, 65);
            this.leaveBorderRadioButton.TabIndex = 1;
            this.leaveBorderRadioButton.Text = "Leave Border";
            this.leaveBorderRadioButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.leaveBorderRadioButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.leaveBorderRadioButton.UseVisualStyleBackColor = true;
            this.leaveBorderRadioButton.CheckedChanged += new System.EventHandler(this.borderRadioButton_CheckedChanged);
            // 
            // customRadioButton
            // 
            this.customRadioButton.Checked = global::Cytelor.Drawing.Publish.Properties.Settings.Default.ThumbnailFillTypeCustom;
            this.customRadioButton.Image = global::Cytelor.Drawing.Publish.Properties.Resources.FitTypeCustom;
            this.customRadioButton.Location = new System.Drawing.Point(192, 3);
            this.customRadioButton.Name = "customRadioButton";
            this.customRadioButton.Size = new System.Drawing.Size(90, 65);
            this.customRadioButton.TabIndex = 2;
            this.customRadioButton.Text = "Custom";
            this.customRadioButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.customRadioButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.customRadioButton.UseVisualStyleBackColor = true;
            this.customRadioButton.CheckedChanged += new System.EventHandler(this.borderRadioButton_CheckedChanged);
            // 
            // sizeControl
            // 
            this.sizeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sizeControl.HeightText = "Height:";
            this.sizeControl.Location = new System.Drawing.Point(12, 0);
            this.sizeControl.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.sizeControl.MaximumSize = new System.Drawing.Size(32000, 76);
            this.sizeControl.MinimumSize = new System.Drawing.Size(0, 76);
            this.sizeControl.Name = "sizeControl";
            this.sizeControl.Padding = new System.Windows.Forms.Padding(2);
            this.sizeControl.Size = new System.Drawing.Size(274, 76);
            this.sizeControl.TabIndex = 5;
            this.sizeControl.Value = global::Cytelor.Drawing.Publish.Properties.Settings.Default.ThumbnailSize;
            this.sizeControl.WidthText = "Width:";
            this.sizeControl.ValueChanged += new System.EventHandler(this.sizeControl_ValueChanged);
            // 
            // caption2
            // 
            this.caption2.ControlToExpand = this.panel2;
            this.caption2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.caption2.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "ThumbnailSizeEditorExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.caption2.Dock = System.Windows.Forms.DockStyle.Top;
            this.caption2.Expanded = global::Cytelor.Drawing.Publish.Properties.Settings.Default.ThumbnailSizeEditorExpanded;
            this.caption2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.helpProvider.SetHelpString(this.caption2, "Show/Hide Size editor");
            this.caption2.Location = new System.Drawing.Point(0, 46);
            this.caption2.Name = "caption2";
            this.helpProvider.SetShowHelp(this.caption2, true);
            this.caption2.Size = new System.Drawing.Size(286, 23);
            this.caption2.TabIndex = 10;
            this.caption2.Text = "Size";
            // 
            // nameFormatTextBox
            // 
            this.nameFormatTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameFormatTextBox.Location = new System.Drawing.Point(12, 0);
            this.nameFormatTextBox.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.nameFormatTextBox.Name = "nameFormatTextBox";
            this.nameFormatTextBox.Size = new System.Drawing.Size(274, 20);
            this.nameFormatTextBox.TabIndex = 3;
            this.nameFormatTextBox.Text = global::Cytelor.Drawing.Publish.Properties.Settings.Default.ThumbnailNameFormat;
            this.nameFormatTextBox.TextChanged += new System.EventHandler(this.nameFormatTextBox_TextChanged);
            // 
            // caption1
            // 
            this.caption1.ControlToExpand = this.panel1;
            this.caption1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.caption1.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "ThumbnailNameFormatEditorExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.caption1.Dock = System.Windows.Forms.DockStyle.Top;
            this.caption1.Expanded = global::Cytelor.Drawing.Publish.Properties.Settings.Default.ThumbnailNameFormatEditorExpanded;
            this.caption1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.helpProvider.SetHelpString(this.caption1, "Show/Hide Name Format editor");
            this.caption1.Location = new System.Drawing.Point(0, 0);
            this.caption1.Name = "caption1";
            this.helpProvider.SetShowHelp(this.caption1, true);
            this.caption1.Size = new System.Drawing.Size(286, 23);
            this.caption1.TabIndex = 7;
            this.caption1.Text = "Name Format";
            // 
            // ThumbnailPropertiesEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fitTypesFlowLayoutPanel);
            this.Controls.Add(this.caption3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.caption2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.caption1);
            this.Name = "ThumbnailPropertiesEditor";
            this.Size = new System.Drawing.Size(286, 247);
            this.fitTypesFlowLayoutPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TextBox nameFormatTextBox;
        private System.Windows.Forms.FlowLayoutPanel fitTypesFlowLayoutPanel;
        private System.Windows.Forms.RadioButton noBorderRadioButton;
        private System.Windows.Forms.RadioButton leaveBorderRadioButton;
        private Cytelor.Drawing.GraphicsEditor.SizeControl sizeControl;
        private System.Windows.Forms.RadioButton customRadioButton;
        private System.Windows.Forms.HelpProvider helpProvider;
        private Cytelor.UI.Caption caption1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private Cytelor.UI.Caption caption2;
        private Cytelor.UI.Caption caption3;
    }
}
