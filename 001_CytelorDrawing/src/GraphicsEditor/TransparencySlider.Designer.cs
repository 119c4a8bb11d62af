namespace Cytelor.Drawing.GraphicsEditor {
    public partial class TransparencySlider {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.transparencyLine = new Cytelor.Drawing.GraphicsEditor.TransparencyLine();
			this.SuspendLayout();
			// 
			// transparencyLine
			// 
			this.transparencyLine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.transparencyLine.Location = new System.Drawing.Point(0, 6);
			this.transparencyLine.Name = "transparencyLine";
			this.transparencyLine.Size = new System.Drawing.Size(24, 234);
			this.transparencyLine.TabIndex = 0;
			// 
			// TransparencySlider
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.transparencyLine);
			this.MaximumSize = new System.Drawing.Size(36, 32000);
			this.MinimumSize = new System.Drawing.Size(36, 0);
			this.Name = "TransparencySlider";
			this.Padding = new System.Windows.Forms.Padding(0, 6, 12, 6);
			this.Size = new System.Drawing.Size(36, 246);
			this.ResumeLayout(false);

		}

        #endregion

        private TransparencyLine transparencyLine;
    }
}
