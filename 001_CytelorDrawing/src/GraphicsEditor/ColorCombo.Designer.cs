namespace Cytelor.Drawing.GraphicsEditor
{
    partial class ColorCombo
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
            this.components = new System.ComponentModel.Container();
            this.changeButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.colorLabel = new System.Windows.Forms.Label();
            this.colorsSubmenuButton = new Cytelor.UI.SubmenuButton();
            this.colorsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rgbToolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.whiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.lighterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dlighterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.darkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ddarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.transparentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.semitransparentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nontransparentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDisplay = new ColorDisplay();
            this.panel1.SuspendLayout();
            this.colorsContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // changeButton
            // 
            this.changeButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.changeButton.Location = new System.Drawing.Point(150, 0);
            this.changeButton.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.changeButton.Name = "changeButton";
            this.changeButton.Size = new System.Drawing.Size(75, 23);
            this.changeButton.TabIndex = 1;
            this.changeButton.Text = "&Change";
            this.changeButton.UseVisualStyleBackColor = true;
            this.changeButton.Click += new System.EventHandler(this.changeButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.colorLabel);
            this.panel1.Controls.Add(this.colorDisplay);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2);
            this.panel1.Size = new System.Drawing.Size(150, 23);
            this.panel1.TabIndex = 2;
            // 
            // colorLabel
            // 
            this.colorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorLabel.Location = new System.Drawing.Point(42, 2);
            this.colorLabel.Name = "colorLabel";
            this.colorLabel.Size = new System.Drawing.Size(106, 19);
            this.colorLabel.TabIndex = 1;
            this.colorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.colorLabel.UseMnemonic = false;
            this.colorLabel.DoubleClick += new System.EventHandler(this.changeButton_Click);
            // 
            // colorsSubmenuButton
            // 
            this.colorsSubmenuButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.colorsSubmenuButton.Location = new System.Drawing.Point(225, 0);
            this.colorsSubmenuButton.Menu = this.colorsContextMenuStrip;
            this.colorsSubmenuButton.Name = "colorsSubmenuButton";
            this.colorsSubmenuButton.Size = new System.Drawing.Size(19, 23);
            this.colorsSubmenuButton.TabIndex = 3;
            this.colorsSubmenuButton.UseVisualStyleBackColor = true;
            // 
            // colorsContextMenuStrip
            // 
            this.colorsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rgbToolStripTextBox,
            this.toolStripSeparator1,
            this.whiteToolStripMenuItem,
            this.blackToolStripMenuItem,
            this.toolStripSeparator2,
            this.lighterToolStripMenuItem,
            this.dlighterToolStripMenuItem,
            this.darkerToolStripMenuItem,
            this.ddarkerToolStripMenuItem,
            this.toolStripSeparator3,
            this.transparentToolStripMenuItem,
            this.semitransparentToolStripMenuItem,
            this.nontransparentToolStripMenuItem});
            this.colorsContextMenuStrip.Name = "colorsContextMenuStrip";
            this.colorsContextMenuStrip.Size = new System.Drawing.Size(206, 243);
            this.colorsContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.colorsContextMenuStrip_Opening);
            this.colorsContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.colorsContextMenuStrip_ItemClicked);
            // 
            // rgbToolStripTextBox
            // 
            this.rgbToolStripTextBox.Name = "rgbToolStripTextBox";
            this.rgbToolStripTextBox.Size = new System.Drawing.Size(100, 21);
            this.rgbToolStripTextBox.Tag = "";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(202, 6);
            // 
            // whiteToolStripMenuItem
            // 
            this.whiteToolStripMenuItem.Name = "whiteToolStripMenuItem";
            this.whiteToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.whiteToolStripMenuItem.Tag = "white";
            this.whiteToolStripMenuItem.Text = "White (FFFFFFFF)";
            // 
            // blackToolStripMenuItem
            // 
            this.blackToolStripMenuItem.Name = "blackToolStripMenuItem";
            this.blackToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.blackToolStripMenuItem.Tag = "black";
            this.blackToolStripMenuItem.Text = "Black (FF000000)";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(202, 6);
            // 
            // lighterToolStripMenuItem
            // 
            this.lighterToolStripMenuItem.Name = "lighterToolStripMenuItem";
            this.lighterToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.lighterToolStripMenuItem.Tag = "lighter";
            this.lighterToolStripMenuItem.Text = "Lighter";
            // 
            // dlighterToolStripMenuItem
            // 
            this.dlighterToolStripMenuItem.Name = "dlighterToolStripMenuItem";
            this.dlighterToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.dlighterToolStripMenuItem.Tag = "dlighter";
            this.dlighterToolStripMenuItem.Text = "Lighter X2";
            // 
            // darkerToolStripMenuItem
            // 
            this.darkerToolStripMenuItem.Name = "darkerToolStripMenuItem";
            this.darkerToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.darkerToolStripMenuItem.Tag = "darker";
            this.darkerToolStripMenuItem.Text = "Darker";
            // 
            // ddarkerToolStripMenuItem
            // 
            this.ddarkerToolStripMenuItem.Name = "ddarkerToolStripMenuItem";
            this.ddarkerToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.ddarkerToolStripMenuItem.Tag = "ddarker";
            this.ddarkerToolStripMenuItem.Text = "Darker X2";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(202, 6);
            // 
            // transparentToolStripMenuItem
            // 
            this.transparentToolStripMenuItem.Name = "transparentToolStripMenuItem";
            this.transparentToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.transparentToolStripMenuItem.Tag = "transparent";
            this.transparentToolStripMenuItem.Text = "Transparent (0%)";
            // 
            // semitransparentToolStripMenuItem
            // 
            this.semitransparentToolStripMenuItem.Name = "semitransparentToolStripMenuItem";
            this.semitransparentToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.semitransparentToolStripMenuItem.Tag = "semitransparent";
            this.semitransparentToolStripMenuItem.Text = "Semi-transparent (50%)";
            // 
            // nontransparentToolStripMenuItem
            // 
            this.nontransparentToolStripMenuItem.Name = "nontransparentToolStripMenuItem";
            this.nontransparentToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.nontransparentToolStripMenuItem.Tag = "nontransparent";
            this.nontransparentToolStripMenuItem.Text = "Non-transparent (100%)";
            // 
            // colorDisplay
            // 
            this.colorDisplay.AllowDrop = true;
            this.colorDisplay.Dock = System.Windows.Forms.DockStyle.Left;
            this.colorDisplay.Item = System.Drawing.Color.Empty;
            this.colorDisplay.Location = new System.Drawing.Point(2, 2);
            this.colorDisplay.Name = "colorDisplay";
            this.colorDisplay.Size = new System.Drawing.Size(40, 19);
            this.colorDisplay.TabIndex = 2;
            this.colorDisplay.DoubleClick += new System.EventHandler(this.changeButton_Click);
            // 
            // ColorCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.changeButton);
            this.Controls.Add(this.colorsSubmenuButton);
            this.MaximumSize = new System.Drawing.Size(32000, 23);
            this.MinimumSize = new System.Drawing.Size(0, 23);
            this.Name = "ColorCombo";
            this.Size = new System.Drawing.Size(244, 23);
            this.panel1.ResumeLayout(false);
            this.colorsContextMenuStrip.ResumeLayout(false);
            this.colorsContextMenuStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button changeButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label colorLabel;
        private ColorDisplay colorDisplay;
        private Cytelor.UI.SubmenuButton colorsSubmenuButton;
        private System.Windows.Forms.ContextMenuStrip colorsContextMenuStrip;
        private System.Windows.Forms.ToolStripTextBox rgbToolStripTextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem whiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem blackToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem lighterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dlighterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem darkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ddarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem transparentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem semitransparentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nontransparentToolStripMenuItem;
    }
}
