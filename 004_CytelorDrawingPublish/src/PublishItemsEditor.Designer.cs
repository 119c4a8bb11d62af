namespace Cytelor.Drawing.Publish
{
    partial class PublishItemsEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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

            Properties.Settings.Default.PublishEncoder = this.formatEncoderCombo.EncoderString;
            Properties.Settings.Default.PublishThumbnailEncoder = this.thumbnailEncoderCombo.EncoderString;

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.previewPictureBox = new System.Windows.Forms.PictureBox();
            this.propertiesPanel = new System.Windows.Forms.Panel();
            this.propertiesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.removeThumbnailLinkLabel = new System.Windows.Forms.LinkLabel();
            this.applyThumbnailLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.thumbnailLinkLabel = new System.Windows.Forms.LinkLabel();
            this.thumbnailEncoderCombo = new Cytelor.Drawing.Export.EncoderCombo();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.formatLabel = new System.Windows.Forms.Label();
            this.formatEncoderCombo = new Cytelor.Drawing.Export.EncoderCombo();
            this.applyFormatLinkLabel = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.applyNameLinkLabel = new System.Windows.Forms.LinkLabel();
            this.nameLabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.nameValidator = new Cytelor.UI.CustomCriteriaTextBoxValidator();
            this.validator = new Cytelor.UI.Validator();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.checkedList = new Cytelor.UI.CheckedList();
            this.checkedItemsValidator = new Cytelor.UI.CustomCriteriaCheckedListValidator();
            this.captionControl2 = new Cytelor.UI.Caption();
            this.captionControl1 = new Cytelor.UI.Caption();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).BeginInit();
            this.propertiesPanel.SuspendLayout();
            this.propertiesTableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.Controls.Add(this.previewPictureBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.propertiesPanel, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 23);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 198F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 198F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(343, 198);
            this.tableLayoutPanel1.TabIndex = 4;
            this.tableLayoutPanel1.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayoutPanel1_CellPaint);
            this.tableLayoutPanel1.SizeChanged += new System.EventHandler(this.onNeedResize);
            //
            // previewPictureBox
            //
            this.previewPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewPictureBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.helpProvider.SetHelpString(this.previewPictureBox, "Selected drawing preview");
            this.previewPictureBox.Location = new System.Drawing.Point(24, 12);
            this.previewPictureBox.Margin = new System.Windows.Forms.Padding(12);
            this.previewPictureBox.Name = "previewPictureBox";
            this.helpProvider.SetShowHelp(this.previewPictureBox, true);
            this.previewPictureBox.Size = new System.Drawing.Size(76, 76);
            this.previewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.previewPictureBox.TabIndex = 4;
            this.previewPictureBox.TabStop = false;
            // 
            // propertiesPanel
            // 
            this.propertiesPanel.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.SetColumnSpan(this.propertiesPanel, 2);
            this.propertiesPanel.Controls.Add(this.propertiesTableLayoutPanel);
            this.propertiesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertiesPanel.Location = new System.Drawing.Point(115, 3);
            this.propertiesPanel.Name = "propertiesPanel";
            this.propertiesPanel.Padding = new System.Windows.Forms.Padding(4);
            this.propertiesPanel.Size = new System.Drawing.Size(225, 192);
            this.propertiesPanel.TabIndex = 5;
            // 
            // propertiesTableLayoutPanel
            // 
            this.propertiesTableLayoutPanel.AutoSize = true;
            this.propertiesTableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.propertiesTableLayoutPanel.ColumnCount = 1;
            this.propertiesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.propertiesTableLayoutPanel.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.propertiesTableLayoutPanel.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.propertiesTableLayoutPanel.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.propertiesTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertiesTableLayoutPanel.Enabled = false;
            this.propertiesTableLayoutPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.propertiesTableLayoutPanel.Location = new System.Drawing.Point(4, 4);
            this.propertiesTableLayoutPanel.Name = "propertiesTableLayoutPanel";
            this.propertiesTableLayoutPanel.RowCount = 3;
            this.propertiesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.propertiesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.propertiesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 89F));
            this.propertiesTableLayoutPanel.Size = new System.Drawing.Size(217, 184);
            this.propertiesTableLayoutPanel.TabIndex = 7;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.removeThumbnailLinkLabel, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.applyThumbnailLinkLabel, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.thumbnailLinkLabel, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.thumbnailEncoderCombo, 1, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(1, 94);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(215, 89);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // removeThumbnailLinkLabel
            // 
            this.removeThumbnailLinkLabel.AutoSize = true;
            this.removeThumbnailLinkLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.helpProvider.SetHelpString(this.removeThumbnailLinkLabel, "Remove thumbnails from selected drawing");
            this.removeThumbnailLinkLabel.Location = new System.Drawing.Point(163, 47);
            this.removeThumbnailLinkLabel.Margin = new System.Windows.Forms.Padding(3);
            this.removeThumbnailLinkLabel.Name = "removeThumbnailLinkLabel";
            this.helpProvider.SetShowHelp(this.removeThumbnailLinkLabel, true);
            this.removeThumbnailLinkLabel.Size = new System.Drawing.Size(47, 15);
            this.removeThumbnailLinkLabel.TabIndex = 11;
            this.removeThumbnailLinkLabel.TabStop = true;
            this.removeThumbnailLinkLabel.Text = "Remove";
            this.removeThumbnailLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.removeThumbnailLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.removeThumbnailLinkLabel_LinkClicked);
            // 
            // applyThumbnailLinkLabel
            // 
            this.applyThumbnailLinkLabel.AutoSize = true;
            this.applyThumbnailLinkLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.helpProvider.SetHelpString(this.applyThumbnailLinkLabel, "Apply selected drawing thumbnail properties to all drawings");
            this.applyThumbnailLinkLabel.Location = new System.Drawing.Point(151, 68);
            this.applyThumbnailLinkLabel.Margin = new System.Windows.Forms.Padding(3);
            this.applyThumbnailLinkLabel.Name = "applyThumbnailLinkLabel";
            this.helpProvider.SetShowHelp(this.applyThumbnailLinkLabel, true);
            this.applyThumbnailLinkLabel.Size = new System.Drawing.Size(59, 16);
            this.applyThumbnailLinkLabel.TabIndex = 10;
            this.applyThumbnailLinkLabel.TabStop = true;
            this.applyThumbnailLinkLabel.Text = "Apply to All";
            this.applyThumbnailLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.applyThumbnailLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.applyThumbnailLinkLabel_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Thumbnail:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // thumbnailLinkLabel
            // 
            this.thumbnailLinkLabel.AutoSize = true;
            this.thumbnailLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.helpProvider.SetHelpString(this.thumbnailLinkLabel, "Create/Change selected drawing thumbnails");
            this.thumbnailLinkLabel.LinkColor = System.Drawing.SystemColors.ControlText;
            this.thumbnailLinkLabel.Location = new System.Drawing.Point(110, 5);
            this.thumbnailLinkLabel.Margin = new System.Windows.Forms.Padding(3);
            this.thumbnailLinkLabel.Name = "thumbnailLinkLabel";
            this.helpProvider.SetShowHelp(this.thumbnailLinkLabel, true);
            this.thumbnailLinkLabel.Size = new System.Drawing.Size(38, 15);
            this.thumbnailLinkLabel.TabIndex = 4;
            this.thumbnailLinkLabel.TabStop = true;
            this.thumbnailLinkLabel.Text = "Create";
            this.thumbnailLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.thumbnailLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.thumbnailLinkLabel_LinkClicked);
            // 
            // thumbnailEncoderCombo
            // 
            this.thumbnailEncoderCombo.AutoSize = true;
            this.thumbnailEncoderCombo.Dock = System.Windows.Forms.DockStyle.Left;
            this.thumbnailEncoderCombo.EncoderString = Cytelor.Drawing.Publish.Properties.Settings.Default.PublishThumbnailEncoder;
            this.helpProvider.SetHelpString(this.thumbnailEncoderCombo, "Change selected drawing thumbnail file format");
            this.thumbnailEncoderCombo.LinkColor = System.Drawing.SystemColors.ControlText;
            this.thumbnailEncoderCombo.Location = new System.Drawing.Point(110, 26);
            this.thumbnailEncoderCombo.Margin = new System.Windows.Forms.Padding(3);
            this.thumbnailEncoderCombo.Name = "thumbnailEncoderCombo";
            this.helpProvider.SetShowHelp(this.thumbnailEncoderCombo, true);
            this.thumbnailEncoderCombo.Size = new System.Drawing.Size(0, 15);
            this.thumbnailEncoderCombo.TabIndex = 7;
            this.thumbnailEncoderCombo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.thumbnailEncoderCombo.EncoderChanged += new System.EventHandler(this.thumbnailEncoderCombo_EncoderChanged);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Controls.Add(this.formatLabel, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.formatEncoderCombo, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.applyFormatLinkLabel, 1, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(1, 48);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(215, 45);
            this.tableLayoutPanel5.TabIndex = 7;
            // 
            // formatLabel
            // 
            this.formatLabel.AutoSize = true;
            this.formatLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.formatLabel.Location = new System.Drawing.Point(3, 3);
            this.formatLabel.Margin = new System.Windows.Forms.Padding(3);
            this.formatLabel.Name = "formatLabel";
            this.formatLabel.Size = new System.Drawing.Size(53, 13);
            this.formatLabel.TabIndex = 2;
            this.formatLabel.Text = "Format: ";
            this.formatLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // formatEncoderCombo
            // 
            this.formatEncoderCombo.AutoSize = true;
            this.formatEncoderCombo.Dock = System.Windows.Forms.DockStyle.Left;
            this.formatEncoderCombo.EncoderString = Cytelor.Drawing.Publish.Properties.Settings.Default.PublishEncoder;
            this.helpProvider.SetHelpString(this.formatEncoderCombo, "Change selected drawing file format");
            this.formatEncoderCombo.LinkColor = System.Drawing.SystemColors.ControlText;
            this.formatEncoderCombo.Location = new System.Drawing.Point(110, 3);
            this.formatEncoderCombo.Margin = new System.Windows.Forms.Padding(3);
            this.formatEncoderCombo.Name = "formatEncoderCombo";
            this.helpProvider.SetShowHelp(this.formatEncoderCombo, true);
            this.formatEncoderCombo.Size = new System.Drawing.Size(0, 16);
            this.formatEncoderCombo.TabIndex = 6;
            this.formatEncoderCombo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.formatEncoderCombo.EncoderChanged += new System.EventHandler(this.formatEncoderCombo_EncoderChanged);
            // 
            // applyFormatLinkLabel
            // 
            this.applyFormatLinkLabel.AutoSize = true;
            this.applyFormatLinkLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.helpProvider.SetHelpString(this.applyFormatLinkLabel, "Apply selected drawing file format to all drawings");
            this.applyFormatLinkLabel.Location = new System.Drawing.Point(153, 25);
            this.applyFormatLinkLabel.Margin = new System.Windows.Forms.Padding(3);
            this.applyFormatLinkLabel.Name = "applyFormatLinkLabel";
            this.helpProvider.SetShowHelp(this.applyFormatLinkLabel, true);
            this.applyFormatLinkLabel.Size = new System.Drawing.Size(59, 17);
            this.applyFormatLinkLabel.TabIndex = 5;
            this.applyFormatLinkLabel.TabStop = true;
            this.applyFormatLinkLabel.Text = "Apply to All";
            this.applyFormatLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.applyFormatLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.applyFormatLinkLabel_LinkClicked);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.applyNameLinkLabel, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.nameLabel, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(215, 46);
            this.tableLayoutPanel3.TabIndex = 8;
            // 
            // applyNameLinkLabel
            // 
            this.applyNameLinkLabel.AutoSize = true;
            this.applyNameLinkLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.helpProvider.SetHelpString(this.applyNameLinkLabel, "Apply selected drawing name format to all drawings");
            this.applyNameLinkLabel.Location = new System.Drawing.Point(153, 26);
            this.applyNameLinkLabel.Margin = new System.Windows.Forms.Padding(3);
            this.applyNameLinkLabel.Name = "applyNameLinkLabel";
            this.helpProvider.SetShowHelp(this.applyNameLinkLabel, true);
            this.applyNameLinkLabel.Size = new System.Drawing.Size(59, 17);
            this.applyNameLinkLabel.TabIndex = 6;
            this.applyNameLinkLabel.TabStop = true;
            this.applyNameLinkLabel.Text = "Apply to All";
            this.applyNameLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.applyNameLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.applyNameLinkLabel_LinkClicked);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.nameLabel.Location = new System.Drawing.Point(3, 3);
            this.nameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(47, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Name: ";
            this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.nameTextBox);
            this.panel2.Controls.Add(this.nameValidator);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(107, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(108, 23);
            this.panel2.TabIndex = 7;
            // 
            // nameTextBox
            //
            this.nameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpString(this.nameTextBox, "Selected drawing name");
            this.nameTextBox.Location = new System.Drawing.Point(0, 0);
            this.nameTextBox.Name = "nameTextBox";
            this.helpProvider.SetShowHelp(this.nameTextBox, true);
            this.nameTextBox.Size = new System.Drawing.Size(84, 20);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.Leave += new System.EventHandler(this.nameTextBox_Leave);
            // 
            // nameValidator
            // 
            this.nameValidator.BackColor = System.Drawing.Color.Transparent;
            this.nameValidator.ControlToValidate = this.nameTextBox;
            this.nameValidator.Dock = System.Windows.Forms.DockStyle.Right;
            this.nameValidator.InvalidToolTip = "Name can not have null length";
            this.nameValidator.Location = new System.Drawing.Point(84, 0);
            this.nameValidator.Name = "nameValidator";
            this.nameValidator.Size = new System.Drawing.Size(24, 23);
            this.nameValidator.TabIndex = 2;
            // 
            // validator
            // 
            this.validator.Validators = new Cytelor.UI.IValidator[0];
            this.validator.IsValidChanged += new System.EventHandler(this.validator_IsValidChanged);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel4.Controls.Add(this.checkedList, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.checkedItemsValidator, 2, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 244);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 148F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(343, 154);
            this.tableLayoutPanel4.TabIndex = 5;
            this.tableLayoutPanel4.SizeChanged += new System.EventHandler(this.onNeedResize);
            // 
            // checkedList
            // 
            this.checkedList.BackColor = System.Drawing.SystemColors.Window;
            this.checkedList.Checked = false;
            this.tableLayoutPanel4.SetColumnSpan(this.checkedList, 2);
            this.checkedList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpString(this.checkedList, "Drawings list to publish");
            this.checkedList.Location = new System.Drawing.Point(15, 3);
            this.checkedList.Name = "checkedList";
            this.checkedList.Padding = new System.Windows.Forms.Padding(2);
            this.checkedList.SelectedIndex = -1;
            this.checkedList.SelectedItem = null;
            this.helpProvider.SetShowHelp(this.checkedList, true);
            this.checkedList.Size = new System.Drawing.Size(301, 148);
            this.checkedList.TabIndex = 6;
            this.checkedList.SelectedIndexChanged += new System.EventHandler(this.checkedList_SelectedIndexChanged);
            this.checkedList.CheckedIndicesChanged += new System.EventHandler(this.checkedList_CheckedIndicesChanged);
            // 
            // checkedItemsValidator
            // 
            this.checkedItemsValidator.BackColor = System.Drawing.Color.Transparent;
            this.checkedItemsValidator.ControlToValidate = this.checkedList;
            this.checkedItemsValidator.InvalidToolTip = "At least one item should be checked";
            this.checkedItemsValidator.Location = new System.Drawing.Point(322, 3);
            this.checkedItemsValidator.Name = "checkedItemsValidator";
            this.checkedItemsValidator.Size = new System.Drawing.Size(18, 24);
            this.checkedItemsValidator.TabIndex = 7;
            this.checkedItemsValidator.IsValidChanged += new System.EventHandler(this.checkedItemsValidator_IsValidChanged);
            // 
            // captionControl2
            // 
            this.captionControl2.ControlToExpand = this.tableLayoutPanel4;
            this.captionControl2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.captionControl2.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", Cytelor.Drawing.Publish.Properties.Settings.Default, "PublishItemsDrawingsEditor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.captionControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionControl2.Expanded = Cytelor.Drawing.Publish.Properties.Settings.Default.PublishItemsDrawingsEditor;
            this.captionControl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.helpProvider.SetHelpString(this.captionControl2, "Show/Hide Drawings");
            this.captionControl2.Location = new System.Drawing.Point(0, 221);
            this.captionControl2.Name = "captionControl2";
            this.helpProvider.SetShowHelp(this.captionControl2, true);
            this.captionControl2.Size = new System.Drawing.Size(343, 23);
            this.captionControl2.TabIndex = 8;
            this.captionControl2.Text = "Drawings";
            this.captionControl2.ExpandedChanged += new System.EventHandler(this.onNeedResize);
            // 
            // captionControl1
            // 
            this.captionControl1.ControlToExpand = this.tableLayoutPanel1;
            this.captionControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.captionControl1.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", Cytelor.Drawing.Publish.Properties.Settings.Default, "PublishItemsDetailsEditor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.captionControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionControl1.Expanded = Cytelor.Drawing.Publish.Properties.Settings.Default.PublishItemsDetailsEditor;
            this.captionControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.helpProvider.SetHelpString(this.captionControl1, "Show/Hide Details");
            this.captionControl1.Location = new System.Drawing.Point(0, 0);
            this.captionControl1.Name = "captionControl1";
            this.helpProvider.SetShowHelp(this.captionControl1, true);
            this.captionControl1.Size = new System.Drawing.Size(343, 23);
            this.captionControl1.TabIndex = 7;
            this.captionControl1.Text = "Details";
            this.captionControl1.ExpandedChanged += new System.EventHandler(this.onNeedResize);
            // 
            // PublishItemsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.captionControl2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.captionControl1);
            this.Name = "PublishItemsEditor";
            this.Size = new System.Drawing.Size(343, 398);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).EndInit();
            this.propertiesPanel.ResumeLayout(false);
            this.propertiesPanel.PerformLayout();
            this.propertiesTableLayoutPanel.ResumeLayout(false);
            this.propertiesTableLayoutPanel.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox previewPictureBox;
        private System.Windows.Forms.Panel propertiesPanel;
        private System.Windows.Forms.TableLayoutPanel propertiesTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.LinkLabel removeThumbnailLinkLabel;
        private System.Windows.Forms.LinkLabel applyThumbnailLinkLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel thumbnailLinkLabel;
        private Cytelor.Drawing.Export.EncoderCombo thumbnailEncoderCombo;
        private System.Windows.Forms.LinkLabel applyNameLinkLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label formatLabel;
        private Cytelor.Drawing.Export.EncoderCombo formatEncoderCombo;
        private System.Windows.Forms.LinkLabel applyFormatLinkLabel;
        private System.Windows.Forms.Panel panel2;
        private Cytelor.UI.CustomCriteriaTextBoxValidator nameValidator;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Cytelor.UI.Validator validator;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private Cytelor.UI.CheckedList checkedList;
        private Cytelor.UI.CustomCriteriaCheckedListValidator checkedItemsValidator;
        private Cytelor.UI.Caption captionControl1;
        private Cytelor.UI.Caption captionControl2;
        private System.Windows.Forms.HelpProvider helpProvider;
    }
}
