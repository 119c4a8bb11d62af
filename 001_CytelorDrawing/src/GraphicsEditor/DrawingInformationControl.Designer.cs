namespace Cytelor.Drawing.GraphicsEditor
{
    partial class DrawingInformationControl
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
            this.titleTextBox = new Cytelor.UI.EnchancedTextBox();
            this.commentsTextBox = new Cytelor.UI.EnchancedTextBox();
            this.authorTextBox = new Cytelor.UI.EnchancedTextBox();
            this.commentsLabel = new System.Windows.Forms.Label();
            this.authorLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.captionControl1 = new Cytelor.UI.Caption();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.titleTextBox, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.commentsTextBox, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.authorTextBox, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.commentsLabel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.authorLabel, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.titleLabel, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(299, 242);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // titleTextBox
            // 
            this.titleTextBox.AllowDrop = true;
            this.titleTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpString(this.titleTextBox, "Drawing title");
            this.titleTextBox.Location = new System.Drawing.Point(15, 23);
            this.titleTextBox.Name = "titleTextBox";
            this.helpProvider.SetShowHelp(this.titleTextBox, true);
            this.titleTextBox.Size = new System.Drawing.Size(137, 20);
            this.titleTextBox.TabIndex = 3;
            this.titleTextBox.TextChanged += new System.EventHandler(this.xTextBox_TextChanged);
            // 
            // commentsTextBox
            // 
            this.commentsTextBox.AllowDrop = true;
            this.tableLayoutPanel.SetColumnSpan(this.commentsTextBox, 2);
            this.commentsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpString(this.commentsTextBox, "Comments");
            this.commentsTextBox.Location = new System.Drawing.Point(15, 65);
            this.commentsTextBox.Multiline = true;
            this.commentsTextBox.Name = "commentsTextBox";
            this.commentsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.helpProvider.SetShowHelp(this.commentsTextBox, true);
            this.commentsTextBox.Size = new System.Drawing.Size(281, 174);
            this.commentsTextBox.TabIndex = 5;
            this.commentsTextBox.TextChanged += new System.EventHandler(this.xTextBox_TextChanged);
            // 
            // authorTextBox
            // 
            this.authorTextBox.AllowDrop = true;
            this.authorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpString(this.authorTextBox, "Drawing author's name");
            this.authorTextBox.Location = new System.Drawing.Point(158, 23);
            this.authorTextBox.Name = "authorTextBox";
            this.helpProvider.SetShowHelp(this.authorTextBox, true);
            this.authorTextBox.Size = new System.Drawing.Size(138, 20);
            this.authorTextBox.TabIndex = 4;
            this.authorTextBox.TextChanged += new System.EventHandler(this.xTextBox_TextChanged);
            // 
            // commentsLabel
            // 
            this.tableLayoutPanel.SetColumnSpan(this.commentsLabel, 2);
            this.commentsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentsLabel.Location = new System.Drawing.Point(15, 45);
            this.commentsLabel.Name = "commentsLabel";
            this.commentsLabel.Size = new System.Drawing.Size(281, 17);
            this.commentsLabel.TabIndex = 2;
            this.commentsLabel.Text = "&Comments";
            this.commentsLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // authorLabel
            // 
            this.authorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.authorLabel.Location = new System.Drawing.Point(158, 0);
            this.authorLabel.Name = "authorLabel";
            this.authorLabel.Size = new System.Drawing.Size(138, 20);
            this.authorLabel.TabIndex = 1;
            this.authorLabel.Text = "&Author";
            this.authorLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // titleLabel
            // 
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleLabel.Location = new System.Drawing.Point(15, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(137, 20);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "&Title";
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // captionControl1
            // 
            this.captionControl1.ControlToExpand = this.tableLayoutPanel;
            this.captionControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.captionControl1.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", global::Cytelor.Drawing.Properties.Settings.Default, "DrawingPropertiesInformationExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.captionControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionControl1.Expanded = global::Cytelor.Drawing.Properties.Settings.Default.DrawingPropertiesInformationExpanded;
            this.captionControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.helpProvider.SetHelpString(this.captionControl1, "Show/Hide properties");
            this.captionControl1.Location = new System.Drawing.Point(0, 0);
            this.captionControl1.Name = "captionControl1";
            this.helpProvider.SetShowHelp(this.captionControl1, true);
            this.captionControl1.Size = new System.Drawing.Size(299, 24);
            this.captionControl1.TabIndex = 1;
            this.captionControl1.Text = "Information";
            // 
            // DrawingInformationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.captionControl1);
            this.Name = "DrawingInformationControl";
            this.Size = new System.Drawing.Size(299, 266);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label commentsLabel;
        private System.Windows.Forms.Label authorLabel;
        private System.Windows.Forms.Label titleLabel;
        private Cytelor.UI.EnchancedTextBox commentsTextBox;
        private Cytelor.UI.EnchancedTextBox authorTextBox;
        private Cytelor.UI.EnchancedTextBox titleTextBox;
        private Cytelor.UI.Caption captionControl1;
        private System.Windows.Forms.HelpProvider helpProvider;
    }
}
