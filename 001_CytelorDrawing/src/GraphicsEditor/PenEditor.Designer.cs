namespace Cytelor.Drawing.GraphicsEditor
{
    partial class PenEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.widthLabel = new System.Windows.Forms.Label();
            this.endcapComboBox = new System.Windows.Forms.ComboBox();
            this.endcapLlabel = new System.Windows.Forms.Label();
            this.startcapComboBox = new System.Windows.Forms.ComboBox();
            this.startcapLabel = new System.Windows.Forms.Label();
            this.widthNumericTrackBar = new Cytelor.UI.NumericTrackBar();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Controls.Add(this.widthLabel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.endcapComboBox, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.endcapLlabel, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.startcapComboBox, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.startcapLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.widthNumericTrackBar, 0, 3);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(238, 137);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // widthLabel
            // 
            this.widthLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.widthLabel.Location = new System.Drawing.Point(3, 45);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new System.Drawing.Size(232, 20);
            this.widthLabel.TabIndex = 10;
            this.widthLabel.Text = "Width:";
            this.widthLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // endcapComboBox
            // 
            this.endcapComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.endcapComboBox.FormattingEnabled = true;
            this.endcapComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.endcapComboBox.Items.AddRange(new object[] {
            "Arrow Anchor",
            "Diamond Anchor",
            "Flat",
            "No Anchor",
            "Round",
            "Round Anchor",
            "Square",
            "Square Anchor",
            "Triangle"});
            this.endcapComboBox.Location = new System.Drawing.Point(3, 113);
            this.endcapComboBox.Name = "endcapComboBox";
            this.endcapComboBox.Size = new System.Drawing.Size(232, 21);
            this.endcapComboBox.TabIndex = 9;
            this.endcapComboBox.SelectedIndexChanged += new System.EventHandler(this.endcapComboBox_SelectedIndexChanged);
            // 
            // endcapLlabel
            // 
            this.endcapLlabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.endcapLlabel.Location = new System.Drawing.Point(3, 90);
            this.endcapLlabel.Name = "endcapLlabel";
            this.endcapLlabel.Size = new System.Drawing.Size(232, 20);
            this.endcapLlabel.TabIndex = 8;
            this.endcapLlabel.Text = "End Cap:";
            this.endcapLlabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // startcapComboBox
            // 
            this.startcapComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.startcapComboBox.FormattingEnabled = true;
            this.startcapComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.startcapComboBox.Items.AddRange(new object[] {
            "Arrow Anchor",
            "Diamond Anchor",
            "Flat",
            "No Anchor",
            "Round",
            "Round Anchor",
            "Square",
            "Square Anchor",
            "Triangle"});
            this.startcapComboBox.Location = new System.Drawing.Point(3, 23);
            this.startcapComboBox.Name = "startcapComboBox";
            this.startcapComboBox.Size = new System.Drawing.Size(232, 21);
            this.startcapComboBox.TabIndex = 7;
            this.startcapComboBox.SelectedIndexChanged += new System.EventHandler(this.startcapComboBox_SelectedIndexChanged);
            // 
            // startcapLabel
            // 
            this.startcapLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.startcapLabel.Location = new System.Drawing.Point(3, 0);
            this.startcapLabel.Name = "startcapLabel";
            this.startcapLabel.Size = new System.Drawing.Size(232, 20);
            this.startcapLabel.TabIndex = 6;
            this.startcapLabel.Text = "Start Cap:";
            this.startcapLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // widthNumericTrackBar
            // 
            this.widthNumericTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.widthNumericTrackBar.Location = new System.Drawing.Point(3, 68);
            this.widthNumericTrackBar.Minimum = 0;
            this.widthNumericTrackBar.Name = "widthNumericTrackBar";
            this.widthNumericTrackBar.Size = new System.Drawing.Size(232, 20);
            this.widthNumericTrackBar.TabIndex = 11;
            this.widthNumericTrackBar.Value = 1;
            this.widthNumericTrackBar.ValueChanged += new System.EventHandler(this.widthNumericUpDown_ValueChanged);
            // 
            // PenEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "PenEditor";
            this.Size = new System.Drawing.Size(238, 137);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label endcapLlabel;
        private System.Windows.Forms.ComboBox startcapComboBox;
        private System.Windows.Forms.Label startcapLabel;
        private System.Windows.Forms.ComboBox endcapComboBox;
        private System.Windows.Forms.Label widthLabel;
        private Cytelor.UI.NumericTrackBar widthNumericTrackBar;
    }
}
