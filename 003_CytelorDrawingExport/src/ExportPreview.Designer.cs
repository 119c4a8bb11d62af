namespace Cytelor.Drawing.Export
{
    using Cytelor.Drawing.Export.Properties;

    partial class ExportPreview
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


        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportPreview));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.sourceImageView = new Cytelor.UI.ImageView();
            this.resultImageView = new Cytelor.UI.ImageView();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.resultToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.twinhorizontalToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.twinToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.sourceToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomoutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.zoomToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.zoominToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.sourceImageView);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.resultImageView);
            this.splitContainer.Size = new System.Drawing.Size(259, 284);
            this.splitContainer.SplitterDistance = 140;
            this.splitContainer.SplitterWidth = 2;
            this.splitContainer.TabIndex = 0;
            // 
            // sourceImageView
            // 
            this.sourceImageView.AutoScroll = true;
            this.sourceImageView.AutoScrollMinSize = new System.Drawing.Size(10, 10);
            this.sourceImageView.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.sourceImageView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourceImageView.Image = ((System.Drawing.Image)(resources.GetObject("sourceImageView.Image")));
            this.sourceImageView.Location = new System.Drawing.Point(0, 0);
            this.sourceImageView.Name = "sourceImageView";
            this.sourceImageView.Size = new System.Drawing.Size(259, 140);
            this.sourceImageView.TabIndex = 0;
            this.sourceImageView.Text = "imageView1";
            // 
            // resultImageView
            // 
            this.resultImageView.AutoScroll = true;
            this.resultImageView.AutoScrollMinSize = new System.Drawing.Size(10, 10);
            this.resultImageView.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.resultImageView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultImageView.Image = ((System.Drawing.Image)(resources.GetObject("resultImageView.Image")));
            this.resultImageView.Location = new System.Drawing.Point(0, 0);
            this.resultImageView.Name = "resultImageView";
            this.resultImageView.Size = new System.Drawing.Size(259, 142);
            this.resultImageView.TabIndex = 1;
            this.resultImageView.Text = "imageView2";
            // 
            // toolStrip
            // 
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resultToolStripButton,
            this.twinhorizontalToolStripButton,
            this.twinToolStripButton,
            this.sourceToolStripButton,
            this.toolStripSeparator1,
            this.zoomoutToolStripButton,
            this.zoomToolStripComboBox,
            this.zoominToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 284);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(259, 31);
            this.toolStrip.TabIndex = 1;
            // 
            // resultToolStripButton
            // 
            this.resultToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.resultToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resultToolStripButton.Image = global::Cytelor.Drawing.Export.Properties.Resources.ExportResult;
            this.resultToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.resultToolStripButton.Name = "resultToolStripButton";
            this.resultToolStripButton.Size = new System.Drawing.Size(28, 28);
            this.resultToolStripButton.Text = "Result";
            this.resultToolStripButton.Click += new System.EventHandler(this.resultToolStripButton_Click);
            // 
            // twinhorizontalToolStripButton
            // 
            this.twinhorizontalToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.twinhorizontalToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.twinhorizontalToolStripButton.Image = global::Cytelor.Drawing.Export.Properties.Resources.ExportTwinHorizontal;
            this.twinhorizontalToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.twinhorizontalToolStripButton.Name = "twinhorizontalToolStripButton";
            this.twinhorizontalToolStripButton.Size = new System.Drawing.Size(28, 28);
            this.twinhorizontalToolStripButton.Text = "Source + Result (Horizontal)";
            this.twinhorizontalToolStripButton.Click += new System.EventHandler(this.twinhorizontalToolStripButton_Click);
            // 
            // twinToolStripButton
            // 
            this.twinToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.twinToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.twinToolStripButton.Image = global::Cytelor.Drawing.Export.Properties.Resources.ExportTwin;
            this.twinToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.twinToolStripButton.Name = "twinToolStripButton";
            this.twinToolStripButton.Size = new System.Drawing.Size(28, 28);
            this.twinToolStripButton.Text = "Source + Result (Vertical)";
            this.twinToolStripButton.Click += new System.EventHandler(this.twinToolStripButton_Click);
            // 
            // sourceToolStripButton
            // 
            this.sourceToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.sourceToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sourceToolStripButton.Image = global::Cytelor.Drawing.Export.Properties.Resources.ExportSource;
            this.sourceToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sourceToolStripButton.Name = "sourceToolStripButton";
            this.sourceToolStripButton.Size = new System.Drawing.Size(28, 28);
            this.sourceToolStripButton.Text = "Source";
            this.sourceToolStripButton.Click += new System.EventHandler(this.sourceToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // zoomoutToolStripButton
            // 
            this.zoomoutToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.zoomoutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomoutToolStripButton.Image = global::Cytelor.Drawing.Export.Properties.Resources.ZoomOut;
            this.zoomoutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomoutToolStripButton.Name = "zoomoutToolStripButton";
            this.zoomoutToolStripButton.Size = new System.Drawing.Size(28, 28);
            this.zoomoutToolStripButton.Text = "Zoom -";
            this.zoomoutToolStripButton.Click += new System.EventHandler(this.zoomoutToolStripButton_Click);
            // 
            // zoomToolStripComboBox
            // 
            this.zoomToolStripComboBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.zoomToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.zoomToolStripComboBox.DropDownWidth = 75;
            this.zoomToolStripComboBox.Items.AddRange(new object[] {
            "25%",
            "50%",
            "75%",
            "100%",
            "125%",
            "150%",
            "200%",
            "300%",
            "500%",
            "1000%"});
            this.zoomToolStripComboBox.Name = "zoomToolStripComboBox";
            this.zoomToolStripComboBox.Size = new System.Drawing.Size(75, 31);
            this.zoomToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.zoomToolStripComboBox_SelectedIndexChanged);
            // 
            // zoominToolStripButton
            // 
            this.zoominToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.zoominToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoominToolStripButton.Image = global::Cytelor.Drawing.Export.Properties.Resources.ZoomIn;
            this.zoominToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoominToolStripButton.Name = "zoominToolStripButton";
            this.zoominToolStripButton.Size = new System.Drawing.Size(28, 28);
            this.zoominToolStripButton.Text = "Zoom +";
            this.zoominToolStripButton.Click += new System.EventHandler(this.zoominToolStripButton_Click);
            // 
            // ExportPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.Name = "ExportPreview";
            this.Size = new System.Drawing.Size(259, 315);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton sourceToolStripButton;
        private System.Windows.Forms.ToolStripButton resultToolStripButton;
        private System.Windows.Forms.ToolStripButton twinToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton zoominToolStripButton;
        private System.Windows.Forms.ToolStripComboBox zoomToolStripComboBox;
        private System.Windows.Forms.ToolStripButton zoomoutToolStripButton;
        private Cytelor.UI.ImageView sourceImageView;
        private Cytelor.UI.ImageView resultImageView;
        private System.Windows.Forms.ToolStripButton twinhorizontalToolStripButton;
    }
}
