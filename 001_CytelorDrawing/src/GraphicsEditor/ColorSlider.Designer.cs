namespace Cytelor.Drawing.GraphicsEditor
{
    partial class ColorSlider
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
            this.colorsLine = new ColorsLine();
            this.SuspendLayout();
            // 
            // colorsLine
            // 
            this.colorsLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorsLine.Location = new System.Drawing.Point(0, 6);
            this.colorsLine.Name = "colorsLine";
            this.colorsLine.Size = new System.Drawing.Size(24, 234);
            this.colorsLine.TabIndex = 0;
            // 
            // ColorSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colorsLine);
            this.MaximumSize = new System.Drawing.Size(36, 32000);
            this.MinimumSize = new System.Drawing.Size(36, 0);
            this.Name = "ColorSlider";
            this.Padding = new System.Windows.Forms.Padding(0, 6, 12, 6);
            this.Size = new System.Drawing.Size(36, 246);
            this.ResumeLayout(false);
        }

        #endregion

        private ColorsLine colorsLine;
    }
}
