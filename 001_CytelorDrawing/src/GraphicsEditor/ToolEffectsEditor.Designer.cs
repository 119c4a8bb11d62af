namespace Cytelor.Drawing.GraphicsEditor
{
    partial class ToolEffectsEditor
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.glowCheckBox = new System.Windows.Forms.CheckBox();
            this.shadowCheckBox = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.glowCheckBox, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.shadowCheckBox, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(198, 48);
            this.tableLayoutPanel.TabIndex = 9;
            // 
            // glowCheckBox
            // 
            this.glowCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glowCheckBox.Location = new System.Drawing.Point(6, 27);
            this.glowCheckBox.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.glowCheckBox.Name = "glowCheckBox";
            this.glowCheckBox.Size = new System.Drawing.Size(189, 18);
            this.glowCheckBox.TabIndex = 12;
            this.glowCheckBox.Text = "Glow";
            this.glowCheckBox.UseVisualStyleBackColor = true;
            this.glowCheckBox.CheckedChanged += new System.EventHandler(this.glowCheckBox_CheckedChanged);
            // 
            // shadowCheckBox
            // 
            this.shadowCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shadowCheckBox.Location = new System.Drawing.Point(6, 3);
            this.shadowCheckBox.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.shadowCheckBox.Name = "shadowCheckBox";
            this.shadowCheckBox.Size = new System.Drawing.Size(189, 18);
            this.shadowCheckBox.TabIndex = 11;
            this.shadowCheckBox.Text = "Shadow";
            this.shadowCheckBox.UseVisualStyleBackColor = true;
            this.shadowCheckBox.CheckedChanged += new System.EventHandler(this.shadowCheckBox_CheckedChanged);
            // 
            // ToolEffectsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.MaximumSize = new System.Drawing.Size(32000, 48);
            this.MinimumSize = new System.Drawing.Size(0, 48);
            this.Name = "ToolEffectsEditor";
            this.Size = new System.Drawing.Size(198, 48);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.CheckBox glowCheckBox;
        private System.Windows.Forms.CheckBox shadowCheckBox;
    }
}
