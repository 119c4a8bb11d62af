namespace Cytelor.Drawing.Publish
{
    partial class ThumbnailBorderEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>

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
            this.penPalette = new Cytelor.Drawing.GraphicsEditor.PenPalette();
            this.captionControl = new Cytelor.UI.Caption();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // penPalette
            // 
            this.penPalette.DataBindings.Add(new System.Windows.Forms.Binding("PresetsExpanded", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "ThumbnailBorderEditorPaletteExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.penPalette.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpString(this.penPalette, "Border appearance");
            this.penPalette.Location = new System.Drawing.Point(12, 0);
            this.penPalette.Name = "penPalette";
            this.penPalette.Padding = new System.Windows.Forms.Padding(2);
            this.penPalette.PenString = "S;255,255,255,255:1:0:0";
            this.penPalette.PresetsExpanded = global::Cytelor.Drawing.Publish.Properties.Settings.Default.ThumbnailBorderEditorPaletteExpanded;
            this.helpProvider.SetShowHelp(this.penPalette, true);
            this.penPalette.Size = new System.Drawing.Size(210, 380);
            this.penPalette.TabIndex = 0;
            // 
            // captionControl
            // 
            this.captionControl.ControlToExpand = this.panel1;
            this.captionControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.captionControl.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "ThumbnailBorderEditorExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.captionControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionControl.Expanded = global::Cytelor.Drawing.Publish.Properties.Settings.Default.ThumbnailBorderEditorExpanded;
            this.captionControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.helpProvider.SetHelpString(this.captionControl, "Show/Hide Border properties");
            this.captionControl.Location = new System.Drawing.Point(0, 0);
            this.captionControl.Name = "captionControl";
            this.helpProvider.SetShowHelp(this.captionControl, true);
            this.captionControl.Size = new System.Drawing.Size(222, 23);
            this.captionControl.TabIndex = 1;
            this.captionControl.Text = "Border";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.penPalette);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 23);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.panel1.Size = new System.Drawing.Size(222, 380);
            this.panel1.TabIndex = 2;
            // 
            // ThumbnailBorderEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.captionControl);
            this.Name = "ThumbnailBorderEditor";
            this.Size = new System.Drawing.Size(222, 403);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Cytelor.Drawing.GraphicsEditor.PenPalette penPalette;
        private Cytelor.UI.Caption captionControl;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.Panel panel1;
    }
}
