namespace Cytelor.Drawing.GraphicsEditor {
    public partial class TextEditor {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextEditor));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.textBox = new System.Windows.Forms.TextBox();
            this.formatToolStrip = new System.Windows.Forms.ToolStrip();
            this.fontToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.sizeToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.boldToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.italicToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.underlineToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.strikeoutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.alignmentToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.bottomCenterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.middleCenterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.middleLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.middleRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totCenterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.formatToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.textBox);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(367, 172);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(367, 197);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.formatToolStrip);
            // 
            // textBox
            // 
            this.textBox.AcceptsReturn = true;
            this.textBox.AcceptsTab = true;
            this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox.Location = new System.Drawing.Point(0, 0);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox.Size = new System.Drawing.Size(367, 172);
            this.textBox.TabIndex = 0;
            // 
            // formatToolStrip
            // 
            this.formatToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.formatToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fontToolStripComboBox,
            this.sizeToolStripComboBox,
            this.boldToolStripButton,
            this.italicToolStripButton,
            this.underlineToolStripButton,
            this.strikeoutToolStripButton,
            this.toolStripSeparator1,
            this.alignmentToolStripDropDownButton});
            this.formatToolStrip.Location = new System.Drawing.Point(3, 0);
            this.formatToolStrip.Name = "formatToolStrip";
            this.formatToolStrip.Size = new System.Drawing.Size(305, 25);
            this.formatToolStrip.TabIndex = 0;
            // 
            // fontToolStripComboBox
            // 
            this.fontToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontToolStripComboBox.Name = "fontToolStripComboBox";
            this.fontToolStripComboBox.Size = new System.Drawing.Size(121, 25);
            this.fontToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.fontToolStripComboBox_SelectedIndexChanged);
            // 
            // sizeToolStripComboBox
            // 
            this.sizeToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sizeToolStripComboBox.DropDownWidth = 40;
            this.sizeToolStripComboBox.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "64",
            "72"});
            this.sizeToolStripComboBox.Name = "sizeToolStripComboBox";
            this.sizeToolStripComboBox.Size = new System.Drawing.Size(75, 25);
            this.sizeToolStripComboBox.SelectedIndex = 4;
            this.sizeToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.sizeToolStripComboBox_SelectedIndexChanged);
            // 
            // boldToolStripButton
            // 
            this.boldToolStripButton.CheckOnClick = true;
            this.boldToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.boldToolStripButton.Image = global::Cytelor.Drawing.Properties.Resources.TextToolAppearanceBold;
            this.boldToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.boldToolStripButton.Name = "boldToolStripButton";
            this.boldToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.boldToolStripButton.Tag = "Bold";
            this.boldToolStripButton.Text = "Bold";
            this.boldToolStripButton.CheckedChanged += new System.EventHandler(this.styleToolStripButton_CheckedChanged);
            // 
            // italicToolStripButton
            // 
            this.italicToolStripButton.CheckOnClick = true;
            this.italicToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.italicToolStripButton.Image = global::Cytelor.Drawing.Properties.Resources.TextToolAppearanceItalic;
            this.italicToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.italicToolStripButton.Name = "italicToolStripButton";
            this.italicToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.italicToolStripButton.Tag = "Italic";
            this.italicToolStripButton.Text = "Italic";
            this.italicToolStripButton.CheckedChanged += new System.EventHandler(this.styleToolStripButton_CheckedChanged);
            // 
            // underlineToolStripButton
            // 
            this.underlineToolStripButton.CheckOnClick = true;
            this.underlineToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.underlineToolStripButton.Image = global::Cytelor.Drawing.Properties.Resources.TextToolAppearanceUnderline;
            this.underlineToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.underlineToolStripButton.Name = "underlineToolStripButton";
            this.underlineToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.underlineToolStripButton.Tag = "Underline";
            this.underlineToolStripButton.Text = "Underline";
            this.underlineToolStripButton.CheckedChanged += new System.EventHandler(this.styleToolStripButton_CheckedChanged);
            // 
            // strikeoutToolStripButton
            // 
            this.strikeoutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.strikeoutToolStripButton.Image = global::Cytelor.Drawing.Properties.Resources.TextToolAppearanceStrikeout;
            this.strikeoutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.strikeoutToolStripButton.Name = "strikeoutToolStripButton";
            this.strikeoutToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.strikeoutToolStripButton.Tag = "Strikeout";
            this.strikeoutToolStripButton.Text = "Strikeout";
            this.strikeoutToolStripButton.Visible = false;
            this.strikeoutToolStripButton.CheckedChanged += new System.EventHandler(this.styleToolStripButton_CheckedChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // alignmentToolStripDropDownButton
            // 
            this.alignmentToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.alignmentToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bottomCenterToolStripMenuItem,
            this.bottomLeftToolStripMenuItem,
            this.bottomRightToolStripMenuItem,
            this.middleCenterToolStripMenuItem,
            this.middleLeftToolStripMenuItem,
            this.middleRightToolStripMenuItem,
            this.totCenterToolStripMenuItem,
            this.topLeftToolStripMenuItem,
            this.topRightToolStripMenuItem});
            this.alignmentToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("alignmentToolStripDropDownButton.Image")));
            this.alignmentToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.alignmentToolStripDropDownButton.Name = "alignmentToolStripDropDownButton";
            this.alignmentToolStripDropDownButton.ShowDropDownArrow = false;
            this.alignmentToolStripDropDownButton.Size = new System.Drawing.Size(20, 22);
            this.alignmentToolStripDropDownButton.Text = "Alignment";
            this.alignmentToolStripDropDownButton.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            // 
            // bottomCenterToolStripMenuItem
            // 
            this.bottomCenterToolStripMenuItem.Image = global::Cytelor.Drawing.Properties.Resources.TextToolAppearanceBottomCenter;
            this.bottomCenterToolStripMenuItem.Name = "bottomCenterToolStripMenuItem";
            this.bottomCenterToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.bottomCenterToolStripMenuItem.Tag = "BottomCenter";
            this.bottomCenterToolStripMenuItem.Text = "Bottom Center";
            this.bottomCenterToolStripMenuItem.Click += new System.EventHandler(this.alignentToolStripMenuItem_Click);
            // 
            // bottomLeftToolStripMenuItem
            // 
            this.bottomLeftToolStripMenuItem.Image = global::Cytelor.Drawing.Properties.Resources.TextToolAppearanceBottomLeft;
            this.bottomLeftToolStripMenuItem.Name = "bottomLeftToolStripMenuItem";
            this.bottomLeftToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.bottomLeftToolStripMenuItem.Tag = "BottomLeft";
            this.bottomLeftToolStripMenuItem.Text = "Bottom Left";
            this.bottomLeftToolStripMenuItem.Click += new System.EventHandler(this.alignentToolStripMenuItem_Click);
            // 
            // bottomRightToolStripMenuItem
            // 
            this.bottomRightToolStripMenuItem.Image = global::Cytelor.Drawing.Properties.Resources.TextToolAppearanceBottomRight;
            this.bottomRightToolStripMenuItem.Name = "bottomRightToolStripMenuItem";
            this.bottomRightToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.bottomRightToolStripMenuItem.Tag = "BottomRight";
            this.bottomRightToolStripMenuItem.Text = "Bottom Right";
            this.bottomRightToolStripMenuItem.Click += new System.EventHandler(this.alignentToolStripMenuItem_Click);
            // 
            // middleCenterToolStripMenuItem
            // 
            this.middleCenterToolStripMenuItem.Image = global::Cytelor.Drawing.Properties.Resources.TextToolAppearanceMiddleCenter;
            this.middleCenterToolStripMenuItem.Name = "middleCenterToolStripMenuItem";
            this.middleCenterToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.middleCenterToolStripMenuItem.Tag = "MiddleCenter";
            this.middleCenterToolStripMenuItem.Text = "Middle Center";
            this.middleCenterToolStripMenuItem.Click += new System.EventHandler(this.alignentToolStripMenuItem_Click);
            // 
            // middleLeftToolStripMenuItem
            // 
            this.middleLeftToolStripMenuItem.Image = global::Cytelor.Drawing.Properties.Resources.TextToolAppearanceMiddleLeft;
            this.middleLeftToolStripMenuItem.Name = "middleLeftToolStripMenuItem";
            this.middleLeftToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.middleLeftToolStripMenuItem.Tag = "MiddleLeft";
            this.middleLeftToolStripMenuItem.Text = "Middle Left";
            this.middleLeftToolStripMenuItem.Click += new System.EventHandler(this.alignentToolStripMenuItem_Click);
            // 
            // middleRightToolStripMenuItem
            // 
            this.middleRightToolStripMenuItem.Image = global::Cytelor.Drawing.Properties.Resources.TextToolAppearanceMiddleRight;
            this.middleRightToolStripMenuItem.Name = "middleRightToolStripMenuItem";
            this.middleRightToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.middleRightToolStripMenuItem.Tag = "MiddleRight";
            this.middleRightToolStripMenuItem.Text = "Middle Right";
            this.middleRightToolStripMenuItem.Click += new System.EventHandler(this.alignentToolStripMenuItem_Click);
            // 
            // totCenterToolStripMenuItem
            // 
            this.totCenterToolStripMenuItem.Image = global::Cytelor.Drawing.Properties.Resources.TextToolAppearanceTopCenter;
            this.totCenterToolStripMenuItem.Name = "totCenterToolStripMenuItem";
            this.totCenterToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.totCenterToolStripMenuItem.Tag = "TopCenter";
            this.totCenterToolStripMenuItem.Text = "Top Center";
            this.totCenterToolStripMenuItem.Click += new System.EventHandler(this.alignentToolStripMenuItem_Click);
            // 
            // topLeftToolStripMenuItem
            // 
            this.topLeftToolStripMenuItem.Image = global::Cytelor.Drawing.Properties.Resources.TextToolAppearanceTopLeft;
            this.topLeftToolStripMenuItem.Name = "topLeftToolStripMenuItem";
            this.topLeftToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.topLeftToolStripMenuItem.Tag = "TopLeft";
            this.topLeftToolStripMenuItem.Text = "Top Left";
            this.topLeftToolStripMenuItem.Click += new System.EventHandler(this.alignentToolStripMenuItem_Click);
            // 
            // topRightToolStripMenuItem
            // 
            this.topRightToolStripMenuItem.Image = global::Cytelor.Drawing.Properties.Resources.TextToolAppearanceTopRight;
            this.topRightToolStripMenuItem.Name = "topRightToolStripMenuItem";
            this.topRightToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.topRightToolStripMenuItem.Tag = "TopRight";
            this.topRightToolStripMenuItem.Text = "Top Right";
            this.topRightToolStripMenuItem.Click += new System.EventHandler(this.alignentToolStripMenuItem_Click);
            // 
            // TextEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "TextEditor";
            this.Size = new System.Drawing.Size(367, 197);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.formatToolStrip.ResumeLayout(false);
            this.formatToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip formatToolStrip;
        private System.Windows.Forms.ToolStripComboBox fontToolStripComboBox;
        private System.Windows.Forms.ToolStripComboBox sizeToolStripComboBox;
        private System.Windows.Forms.ToolStripButton boldToolStripButton;
        private System.Windows.Forms.ToolStripButton italicToolStripButton;
        private System.Windows.Forms.ToolStripButton underlineToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton alignmentToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem topLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem totCenterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topRightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem middleRightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bottomRightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bottomCenterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bottomLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem middleLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem middleCenterToolStripMenuItem;
        private System.Windows.Forms.TextBox textBox;
        private System.Windows.Forms.ToolStripButton strikeoutToolStripButton;
    }
}
