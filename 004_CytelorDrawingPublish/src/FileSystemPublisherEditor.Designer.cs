using System.Windows.Forms;
using Cytelor.UI;
namespace Cytelor.Drawing.Publish
{
    partial class FileSystemPublisherEditor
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
        protected override void InitializeComponent()
        {
            base.InitializeComponent();
            this.browseButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.thumbnailsFolderValidator = new Cytelor.UI.CustomCriteriaTextBoxValidator();
            this.thumbnailsFolderTextBox = new System.Windows.Forms.TextBox();
            this.overwriteCheckBox = new System.Windows.Forms.CheckBox();
            this.targetTextBox = new System.Windows.Forms.TextBox();
            this.thumbnailsInSeparateFolderCheckBox = new System.Windows.Forms.CheckBox();
            this.imagesInSeparateFolderCheckBox = new System.Windows.Forms.CheckBox();
            this.imagesFolderTextBox = new System.Windows.Forms.TextBox();
            this.imagesFolderValidator = new Cytelor.UI.CustomCriteriaTextBoxValidator();
            this.targetValidator = new Cytelor.UI.CustomCriteriaTextBoxValidator();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.captionControl2 = new Cytelor.UI.Caption();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // browseButton
            // 
            this.helpProvider.SetHelpString(this.browseButton, "Browse for target");
            this.browseButton.Location = new System.Drawing.Point(155, 3);
            this.browseButton.Name = "browseButton";
            this.helpProvider.SetShowHelp(this.browseButton, true);
            this.browseButton.Size = new System.Drawing.Size(74, 23);
            this.browseButton.TabIndex = 2;
            this.browseButton.Text = "Browse...";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.Controls.Add(this.thumbnailsFolderValidator, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.overwriteCheckBox, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.targetTextBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.thumbnailsFolderTextBox, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.thumbnailsInSeparateFolderCheckBox, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.imagesInSeparateFolderCheckBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.imagesFolderTextBox, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.browseButton, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.imagesFolderValidator, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.targetValidator, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(256, 152);
            this.tableLayoutPanel1.TabIndex = 8;
            this.tableLayoutPanel1.SizeChanged += new System.EventHandler(this.onNeedResize);
            // 
            // thumbnailsFolderValidator
            // 
            this.thumbnailsFolderValidator.BackColor = System.Drawing.Color.Transparent;
            this.thumbnailsFolderValidator.ControlToValidate = this.thumbnailsFolderTextBox;
            this.thumbnailsFolderValidator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbnailsFolderValidator.InvalidToolTip = "Folder name can not have null length";
            this.thumbnailsFolderValidator.Location = new System.Drawing.Point(235, 104);
            this.thumbnailsFolderValidator.Name = "thumbnailsFolderValidator";
            this.thumbnailsFolderValidator.Size = new System.Drawing.Size(18, 21);
            this.thumbnailsFolderValidator.TabIndex = 20;
            this.thumbnailsFolderValidator.Text = "imagesFolderValidator";
            this.thumbnailsFolderValidator.WasValidated += new System.EventHandler(this.thumbnailsFolderValidator_WasValidated);
            // 
            // thumbnailsFolderTextBox
            // 
            this.thumbnailsFolderTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tableLayoutPanel1.SetColumnSpan(this.thumbnailsFolderTextBox, 2);
            this.thumbnailsFolderTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "FileSystemPublisherThumbnailsFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.thumbnailsFolderTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.thumbnailsFolderTextBox.Enabled = false;
            this.helpProvider.SetHelpString(this.thumbnailsFolderTextBox, "Thumbnails folder name");
            this.thumbnailsFolderTextBox.Location = new System.Drawing.Point(24, 104);
            this.thumbnailsFolderTextBox.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.thumbnailsFolderTextBox.Name = "thumbnailsFolderTextBox";
            this.helpProvider.SetShowHelp(this.thumbnailsFolderTextBox, true);
            this.thumbnailsFolderTextBox.Size = new System.Drawing.Size(205, 20);
            this.thumbnailsFolderTextBox.TabIndex = 6;
            this.thumbnailsFolderTextBox.Text = global::Cytelor.Drawing.Publish.Properties.Settings.Default.FileSystemPublisherThumbnailsFolder;
            this.thumbnailsFolderTextBox.Enter += new System.EventHandler(this.thumbnailsFolderTextBox_Enter);
            // 
            // overwriteCheckBox
            // 
            this.overwriteCheckBox.AutoSize = true;
            this.overwriteCheckBox.Checked = global::Cytelor.Drawing.Publish.Properties.Settings.Default.FileSystemPublisherOverwrite;
            this.tableLayoutPanel1.SetColumnSpan(this.overwriteCheckBox, 2);
            this.overwriteCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "FileSystemPublisherOverwrite", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.helpProvider.SetHelpString(this.overwriteCheckBox, "Overwrite fiels with the same name");
            this.overwriteCheckBox.Location = new System.Drawing.Point(15, 131);
            this.overwriteCheckBox.Name = "overwriteCheckBox";
            this.helpProvider.SetShowHelp(this.overwriteCheckBox, true);
            this.overwriteCheckBox.Size = new System.Drawing.Size(130, 17);
            this.overwriteCheckBox.TabIndex = 7;
            this.overwriteCheckBox.Text = "Overwrite existing files";
            this.overwriteCheckBox.UseVisualStyleBackColor = true;
            this.overwriteCheckBox.CheckedChanged += new System.EventHandler(this.overwriteCheckBox_CheckedChanged);
            // 
            // targetTextBox
            // 
            this.targetTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.targetTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "FileSystemPublisherTarget", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.targetTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.helpProvider.SetHelpString(this.targetTextBox, "Target path");
            this.targetTextBox.Location = new System.Drawing.Point(24, 3);
            this.targetTextBox.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.targetTextBox.Name = "targetTextBox";
            this.helpProvider.SetShowHelp(this.targetTextBox, true);
            this.targetTextBox.Size = new System.Drawing.Size(125, 20);
            this.targetTextBox.TabIndex = 1;
            this.targetTextBox.Text = global::Cytelor.Drawing.Publish.Properties.Settings.Default.FileSystemPublisherTarget;
            // 
            // thumbnailsInSeparateFolderCheckBox
            // 
            this.thumbnailsInSeparateFolderCheckBox.AutoSize = true;
            this.thumbnailsInSeparateFolderCheckBox.Checked = global::Cytelor.Drawing.Publish.Properties.Settings.Default.FileSystemPublisherThumbnailsInSeparateFolder;
            this.tableLayoutPanel1.SetColumnSpan(this.thumbnailsInSeparateFolderCheckBox, 2);
            this.thumbnailsInSeparateFolderCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "FileSystemPublisherThumbnailsInSeparateFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.helpProvider.SetHelpString(this.thumbnailsInSeparateFolderCheckBox, "Place thumbnails to separate TARGET\\THUMBNAILS folder");
            this.thumbnailsInSeparateFolderCheckBox.Location = new System.Drawing.Point(15, 81);
            this.thumbnailsInSeparateFolderCheckBox.Name = "thumbnailsInSeparateFolderCheckBox";
            this.helpProvider.SetShowHelp(this.thumbnailsInSeparateFolderCheckBox, true);
            this.thumbnailsInSeparateFolderCheckBox.Size = new System.Drawing.Size(191, 17);
            this.thumbnailsInSeparateFolderCheckBox.TabIndex = 5;
            this.thumbnailsInSeparateFolderCheckBox.Text = "Place thumbnails to separate folder";
            this.thumbnailsInSeparateFolderCheckBox.UseVisualStyleBackColor = true;
            this.thumbnailsInSeparateFolderCheckBox.CheckedChanged += new System.EventHandler(this.thumbnailsInSeparateFolderCheckBox_CheckedChanged);
            // 
            // imagesInSeparateFolderCheckBox
            // 
            this.imagesInSeparateFolderCheckBox.AutoSize = true;
            this.imagesInSeparateFolderCheckBox.Checked = global::Cytelor.Drawing.Publish.Properties.Settings.Default.FileSystemPublisherImagesInSeparateFolder;
            this.tableLayoutPanel1.SetColumnSpan(this.imagesInSeparateFolderCheckBox, 2);
            this.imagesInSeparateFolderCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "FileSystemPublisherImagesInSeparateFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.helpProvider.SetHelpString(this.imagesInSeparateFolderCheckBox, "Place images to separate TARGET\\IMAGES folder");
            this.imagesInSeparateFolderCheckBox.Location = new System.Drawing.Point(15, 32);
            this.imagesInSeparateFolderCheckBox.Name = "imagesInSeparateFolderCheckBox";
            this.helpProvider.SetShowHelp(this.imagesInSeparateFolderCheckBox, true);
            this.imagesInSeparateFolderCheckBox.Size = new System.Drawing.Size(174, 17);
            this.imagesInSeparateFolderCheckBox.TabIndex = 3;
            this.imagesInSeparateFolderCheckBox.Text = "Place images to separate folder";
            this.imagesInSeparateFolderCheckBox.UseVisualStyleBackColor = true;
            this.imagesInSeparateFolderCheckBox.CheckedChanged += new System.EventHandler(this.imagesInSeparateFolderCheckBox_CheckedChanged);
            // 
            // imagesFolderTextBox
            // 
            this.imagesFolderTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tableLayoutPanel1.SetColumnSpan(this.imagesFolderTextBox, 2);
            this.imagesFolderTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "FileSystemPublisherImagesFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.imagesFolderTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.imagesFolderTextBox.Enabled = false;
            this.helpProvider.SetHelpString(this.imagesFolderTextBox, "Images folder name");
            this.imagesFolderTextBox.Location = new System.Drawing.Point(24, 55);
            this.imagesFolderTextBox.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.imagesFolderTextBox.Name = "imagesFolderTextBox";
            this.helpProvider.SetShowHelp(this.imagesFolderTextBox, true);
            this.imagesFolderTextBox.Size = new System.Drawing.Size(205, 20);
            this.imagesFolderTextBox.TabIndex = 4;
            this.imagesFolderTextBox.Text = global::Cytelor.Drawing.Publish.Properties.Settings.Default.FileSystemPublisherImagesFolder;
            this.imagesFolderTextBox.Enter += new System.EventHandler(this.imagesFolderTextBox_Enter);
            // 
            // imagesFolderValidator
            // 
            this.imagesFolderValidator.BackColor = System.Drawing.Color.Transparent;
            this.imagesFolderValidator.ControlToValidate = this.imagesFolderTextBox;
            this.imagesFolderValidator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imagesFolderValidator.InvalidToolTip = "Folder name can not have null length";
            this.imagesFolderValidator.Location = new System.Drawing.Point(235, 55);
            this.imagesFolderValidator.Name = "imagesFolderValidator";
            this.imagesFolderValidator.Size = new System.Drawing.Size(18, 20);
            this.imagesFolderValidator.TabIndex = 19;
            this.imagesFolderValidator.Text = "customCriteriaTextBoxValidator1";
            this.imagesFolderValidator.WasValidated += new System.EventHandler(this.imagesFolderValidator_WasValidated);
            // 
            // targetValidator
            // 
            this.targetValidator.BackColor = System.Drawing.Color.Transparent;
            this.targetValidator.ControlToValidate = this.targetTextBox;
            this.targetValidator.InvalidToolTip = "Target folder or it\'s parent should be exists";
            this.targetValidator.Location = new System.Drawing.Point(235, 3);
            this.targetValidator.Name = "targetValidator";
            this.targetValidator.Size = new System.Drawing.Size(18, 23);
            this.targetValidator.TabIndex = 21;
            this.targetValidator.Text = "thumbnailsFolderValidator";
            this.targetValidator.WasValidated += new System.EventHandler(this.targetValidator_WasValidated);
            // 
            // captionControl2
            // 
            this.captionControl2.ControlToExpand = this.tableLayoutPanel1;
            this.captionControl2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.captionControl2.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "FileSystemPublisherTargetEditorExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.captionControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionControl2.Expanded = global::Cytelor.Drawing.Publish.Properties.Settings.Default.FileSystemPublisherTargetEditorExpanded;
            this.captionControl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.helpProvider.SetHelpString(this.captionControl2, "Show/Hide Target properties");
            this.captionControl2.Location = new System.Drawing.Point(0, 0);
            this.captionControl2.Name = "captionControl2";
            this.helpProvider.SetShowHelp(this.captionControl2, true);
            this.captionControl2.Size = new System.Drawing.Size(256, 24);
            this.captionControl2.TabIndex = 17;
            this.captionControl2.Text = "Target";
            this.captionControl2.ExpandedChanged += new System.EventHandler(this.onNeedResize);
            // 
            // FileSystemPublisherEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.captionControl2);
            this.Name = "FileSystemPublisherEditor";
            this.Size = new System.Drawing.Size(256, 178);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Button browseButton;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckBox overwriteCheckBox;
        private FolderBrowserDialog folderBrowserDialog;
        private TextBox targetTextBox;
        private CheckBox thumbnailsInSeparateFolderCheckBox;
        private CheckBox imagesInSeparateFolderCheckBox;
        private TextBox imagesFolderTextBox;
        private TextBox thumbnailsFolderTextBox;
        private Caption captionControl2;
        private CustomCriteriaTextBoxValidator thumbnailsFolderValidator;
        private CustomCriteriaTextBoxValidator imagesFolderValidator;
        private CustomCriteriaTextBoxValidator targetValidator;
        private HelpProvider helpProvider;        
    }
}
