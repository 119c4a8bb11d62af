using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cytelor.UI;
using Cytelor.Drawing.Format;
using Cytelor.Drawing.Export;
using Cytelor.Drawing.GraphicsEditor;
using Cytelor.Drawing.Publish.Properties;

namespace Cytelor.Drawing.Publish
{
    /// <summary>
    /// Edits a copy of a thumbnail's properties and previews the thumbnail of one drawing, encoded
    /// with the thumbnail's encoder. The caller reads ThumbnailProperties back after OK.
    /// </summary>
    public class ThumbnailPropertiesDialog : Form
    {
        #region Constructors

        public ThumbnailPropertiesDialog()
        {
            InitializeComponent();

            this.propertiesEditor.NameFormatChanged += new EventHandler(editor_Changed);
            this.propertiesEditor.ThumbnailSizeChanged += new EventHandler(editor_Changed);
            this.propertiesEditor.FitTypeChanged += new EventHandler(editor_Changed);
            this.customFitAlignmentControl.AlignmentChanged += new EventHandler(editor_Changed);
            this.customFitScaleNumericUpDown.ValueChanged += new EventHandler(editor_Changed);
            this.backgroundPalette.ItemChanged += new EventHandler(editor_Changed);
            this.borderEditor.PenChanged += new EventHandler(editor_Changed);
            this.iconEditor.IconChanged += new EventHandler(editor_Changed);
            this.iconEditor.IconAlignmentChanged += new EventHandler(editor_Changed);
        }

        #endregion

        #region Singleton

        static ThumbnailPropertiesDialog instance;
        /// <summary>
        /// Created on first access and reused. OK and Cancel only hide the form, so the same
        /// instance can be shown again.
        /// </summary>
        public static ThumbnailPropertiesDialog Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new ThumbnailPropertiesDialog();
                }
                return instance;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set while the dialog pushes property values into the editors, so their change handlers
        /// neither write them back nor re-render the preview for each one.
        /// </summary>
        bool safeAction = false;

        FileDrawing drawing;
        /// <summary>
        /// The drawing the preview thumbnail is made from.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FileDrawing Drawing
        {
            get { return drawing; }
            set
            {
                drawing = value;
                UpdatePreview();
            }
        }

        DrawingEncoder encoder;
        /// <summary>
        /// The thumbnail's encoder. The preview encodes with a copy of it, so its own drawings are
        /// left as they are.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DrawingEncoder Encoder
        {
            get { return encoder; }
            set
            {
                encoder = value;
                UpdatePreview();
            }
        }

        ThumbnailProperties properties;
        /// <summary>
        /// Setting stores a copy and loads it into the editors; the getter returns that copy with
        /// the edits made since, so Cancel leaves the caller's instance untouched.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ThumbnailProperties ThumbnailProperties
        {
            get { return properties; }
            set
            {
                properties = (value == null) ? new ThumbnailProperties() : (ThumbnailProperties)value.Clone();

                safeAction = true;
                propertiesEditor.NameFormat = properties.NameFormat;
                propertiesEditor.ThumbnailSize = properties.Size;
                propertiesEditor.FitType = properties.FitType;
                customFitAlignmentControl.Alignment = properties.CustomFitTypeAlignment;
                customFitScaleNumericUpDown.Value = Math.Max(customFitScaleNumericUpDown.Minimum, Math.Min(customFitScaleNumericUpDown.Maximum, (decimal)Math.Round(properties.CustomFitTypeScale * 100f)));
                backgroundPalette.Item = BrushesHelper.CloneBrush(properties.BackgroundBrush);
                borderEditor.Pen = BrushesHelper.ClonePen(properties.BorderPen);
                iconEditor.Icon = properties.ThumbnailIconName.Length > 0 ? properties.ThumbnailIconName : null;
                iconEditor.IconAlignment = properties.ThumbnailIconAlignment;
                safeAction = false;

                customFitPanel.Enabled = properties.FitType == ThumbnailFitType.Custom;
                UpdatePreview();
            }
        }

        #endregion

        #region Editing

        /// <summary>
        /// Copies every editor's value into the working properties and refreshes the preview. The
        /// pen and brush are copied, so disposing the properties leaves the palettes' items alive.
        /// </summary>
        void editor_Changed(object sender, EventArgs e)
        {
            if (safeAction || properties == null)
            {
                return;
            }

            properties.NameFormat = propertiesEditor.NameFormat;
            properties.Size = propertiesEditor.ThumbnailSize;
            properties.FitType = propertiesEditor.FitType;
            properties.CustomFitTypeAlignment = customFitAlignmentControl.Alignment;
            properties.CustomFitTypeScale = (float)customFitScaleNumericUpDown.Value / 100f;
            if (backgroundPalette.Item != null)
            {
                properties.BackgroundBrush = BrushesHelper.CloneBrush(backgroundPalette.Item);
            }
            if (borderEditor.Pen != null)
            {
                properties.BorderPen = BrushesHelper.ClonePen(borderEditor.Pen);
            }
            properties.ThumbnailIconName = iconEditor.Icon ?? String.Empty;
            properties.ThumbnailIconAlignment = iconEditor.IconAlignment;

            customFitPanel.Enabled = properties.FitType == ThumbnailFitType.Custom;
            UpdatePreview();
        }

        /// <summary>
        /// Shows the thumbnail as the encoder would save it; without an encoder the rendered
        /// bitmap is shown as it is. Nothing is drawn until a drawing and properties are set.
        /// </summary>
        void UpdatePreview()
        {
            if (safeAction || drawing == null || properties == null || !previewCaption.Expanded)
            {
                return;
            }

            Image old = previewPictureBox.Image;
            if (encoder != null)
            {
                DrawingEncoder previewEncoder = (DrawingEncoder)encoder.CloneWithoutDrawing();
                previewEncoder.Drawings = new FileDrawing[] { properties.CreateThumbnailDrawing(drawing) };
                previewPictureBox.Image = previewEncoder.GetPreview(0);
            }
            else
            {
                previewPictureBox.Image = properties.RenderThumbnail(drawing);
            }
            if (old != null)
            {
                old.Dispose();
            }
        }

        void previewCaption_ExpandedChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        #endregion

        #region Eventhandlers

        void okButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

        void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        /// <summary>
        /// The dialog and preview sizes are remembered when the dialog is hidden.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (!this.Visible && this.IsHandleCreated)
            {
                Settings.Default.ThumbnailPropertiesDialogSize = this.ClientSize;
                Settings.Default.ThumbnailPropertiesDialogPreviewWidth = this.previewPanel.Width;
            }
            base.OnVisibleChanged(e);
        }

        #endregion

        #region Designer

        private IContainer components = null;
        private Panel editorsPanel;
        private ThumbnailPropertiesEditor propertiesEditor;
        private Caption customFitCaption;
        private Panel customFitPanel;
        private AlignmentControl customFitAlignmentControl;
        private NumericUpDown customFitScaleNumericUpDown;
        private Label customFitScaleLabel;
        private Caption backgroundCaption;
        private Panel backgroundPanel;
        private BrushPalette backgroundPalette;
        private ThumbnailBorderEditor borderEditor;
        private ThumbnailIconEditor iconEditor;
        private Splitter splitter;
        private Panel previewPanel;
        private Caption previewCaption;
        private PictureBox previewPictureBox;
        private Panel buttonsPanel;
        private Button okButton;
        private Button cancelButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.editorsPanel = new Panel();
            this.propertiesEditor = new ThumbnailPropertiesEditor();
            this.customFitCaption = new Caption();
            this.customFitPanel = new Panel();
            this.customFitAlignmentControl = new AlignmentControl();
            this.customFitScaleNumericUpDown = new NumericUpDown();
            this.customFitScaleLabel = new Label();
            this.backgroundCaption = new Caption();
            this.backgroundPanel = new Panel();
            this.backgroundPalette = new BrushPalette();
            this.borderEditor = new ThumbnailBorderEditor();
            this.iconEditor = new ThumbnailIconEditor();
            this.splitter = new Splitter();
            this.previewPanel = new Panel();
            this.previewCaption = new Caption();
            this.previewPictureBox = new PictureBox();
            this.buttonsPanel = new Panel();
            this.okButton = new Button();
            this.cancelButton = new Button();
            ((ISupportInitialize)(this.customFitScaleNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.previewPictureBox)).BeginInit();
            this.editorsPanel.SuspendLayout();
            this.customFitPanel.SuspendLayout();
            this.backgroundPanel.SuspendLayout();
            this.previewPanel.SuspendLayout();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // editorsPanel
            // 
            this.editorsPanel.AutoScroll = true;
            this.editorsPanel.Controls.Add(this.iconEditor);
            this.editorsPanel.Controls.Add(this.borderEditor);
            this.editorsPanel.Controls.Add(this.backgroundPanel);
            this.editorsPanel.Controls.Add(this.backgroundCaption);
            this.editorsPanel.Controls.Add(this.customFitPanel);
            this.editorsPanel.Controls.Add(this.customFitCaption);
            this.editorsPanel.Controls.Add(this.propertiesEditor);
            this.editorsPanel.Dock = DockStyle.Fill;
            this.editorsPanel.Name = "editorsPanel";
            this.editorsPanel.TabIndex = 0;
            // 
            // propertiesEditor
            // 
            this.propertiesEditor.Dock = DockStyle.Top;
            this.propertiesEditor.Name = "propertiesEditor";
            this.propertiesEditor.TabIndex = 0;
            // 
            // customFitCaption
            // 
            this.customFitCaption.ControlToExpand = this.customFitPanel;
            this.customFitCaption.Cursor = Cursors.Hand;
            this.customFitCaption.Dock = DockStyle.Top;
            this.customFitCaption.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.customFitCaption.Name = "customFitCaption";
            this.customFitCaption.Size = new Size(286, 23);
            this.customFitCaption.TabIndex = 1;
            this.customFitCaption.Text = "Custom fit";
            // 
            // customFitPanel
            // 
            this.customFitPanel.Controls.Add(this.customFitScaleNumericUpDown);
            this.customFitPanel.Controls.Add(this.customFitScaleLabel);
            this.customFitPanel.Controls.Add(this.customFitAlignmentControl);
            this.customFitPanel.Dock = DockStyle.Top;
            this.customFitPanel.Name = "customFitPanel";
            this.customFitPanel.Padding = new Padding(12, 0, 0, 0);
            this.customFitPanel.Size = new Size(286, 76);
            this.customFitPanel.TabIndex = 2;
            // 
            // customFitAlignmentControl
            // 
            this.customFitAlignmentControl.Location = new Point(12, 3);
            this.customFitAlignmentControl.Name = "customFitAlignmentControl";
            this.customFitAlignmentControl.Size = new Size(72, 72);
            this.customFitAlignmentControl.TabIndex = 0;
            // 
            // customFitScaleLabel
            // 
            this.customFitScaleLabel.AutoSize = true;
            this.customFitScaleLabel.Location = new Point(96, 8);
            this.customFitScaleLabel.Name = "customFitScaleLabel";
            this.customFitScaleLabel.TabIndex = 1;
            this.customFitScaleLabel.Text = "Scale, %:";
            // 
            // customFitScaleNumericUpDown
            // 
            this.customFitScaleNumericUpDown.Location = new Point(160, 6);
            this.customFitScaleNumericUpDown.Minimum = new decimal(1);
            this.customFitScaleNumericUpDown.Maximum = new decimal(400);
            this.customFitScaleNumericUpDown.Name = "customFitScaleNumericUpDown";
            this.customFitScaleNumericUpDown.Size = new Size(60, 20);
            this.customFitScaleNumericUpDown.TabIndex = 2;
            this.customFitScaleNumericUpDown.Value = new decimal(50);
            // 
            // backgroundCaption
            // 
            this.backgroundCaption.ControlToExpand = this.backgroundPanel;
            this.backgroundCaption.Cursor = Cursors.Hand;
            this.backgroundCaption.DataBindings.Add(new Binding("Expanded", Settings.Default, "ThumbnailBackgroundsEditorExpanded", true, DataSourceUpdateMode.OnPropertyChanged));
            this.backgroundCaption.Dock = DockStyle.Top;
            this.backgroundCaption.Expanded = Settings.Default.ThumbnailBackgroundsEditorExpanded;
            this.backgroundCaption.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.backgroundCaption.Name = "backgroundCaption";
            this.backgroundCaption.Size = new Size(286, 23);
            this.backgroundCaption.TabIndex = 3;
            this.backgroundCaption.Text = "Background";
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.Controls.Add(this.backgroundPalette);
            this.backgroundPanel.Dock = DockStyle.Top;
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Padding = new Padding(12, 0, 0, 0);
            this.backgroundPanel.Size = new Size(286, 182);
            this.backgroundPanel.TabIndex = 4;
            // 
            // backgroundPalette
            // 
            this.backgroundPalette.DataBindings.Add(new Binding("PresetsExpanded", Settings.Default, "ThumbnailBackgroundEditorPaletteExpanded", true, DataSourceUpdateMode.OnPropertyChanged));
            this.backgroundPalette.Dock = DockStyle.Fill;
            this.backgroundPalette.Name = "backgroundPalette";
            this.backgroundPalette.Padding = new Padding(2);
            this.backgroundPalette.PresetsExpanded = Settings.Default.ThumbnailBackgroundEditorPaletteExpanded;
            this.backgroundPalette.TabIndex = 0;
            // 
            // borderEditor
            // 
            this.borderEditor.Dock = DockStyle.Top;
            this.borderEditor.Name = "borderEditor";
            this.borderEditor.TabIndex = 5;
            // 
            // iconEditor
            // 
            this.iconEditor.Dock = DockStyle.Top;
            this.iconEditor.Name = "iconEditor";
            this.iconEditor.TabIndex = 6;
            // 
            // splitter
            // 
            this.splitter.Dock = DockStyle.Right;
            this.splitter.Name = "splitter";
            this.splitter.TabIndex = 1;
            this.splitter.TabStop = false;
            // 
            // previewPanel
            // 
            this.previewPanel.Controls.Add(this.previewPictureBox);
            this.previewPanel.Controls.Add(this.previewCaption);
            this.previewPanel.Dock = DockStyle.Right;
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Width = Settings.Default.ThumbnailPropertiesDialogPreviewWidth;
            this.previewPanel.TabIndex = 2;
            // 
            // previewCaption
            // 
            this.previewCaption.ControlToExpand = this.previewPictureBox;
            this.previewCaption.Cursor = Cursors.Hand;
            this.previewCaption.DataBindings.Add(new Binding("Expanded", Settings.Default, "ThumbnailPropertiesDialogPreviewExpanded", true, DataSourceUpdateMode.OnPropertyChanged));
            this.previewCaption.Dock = DockStyle.Top;
            this.previewCaption.Expanded = Settings.Default.ThumbnailPropertiesDialogPreviewExpanded;
            this.previewCaption.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.previewCaption.Name = "previewCaption";
            this.previewCaption.Size = new Size(200, 23);
            this.previewCaption.TabIndex = 0;
            this.previewCaption.Text = "Preview";
            this.previewCaption.ExpandedChanged += new EventHandler(this.previewCaption_ExpandedChanged);
            // 
            // previewPictureBox
            // 
            this.previewPictureBox.Dock = DockStyle.Fill;
            this.previewPictureBox.Name = "previewPictureBox";
            this.previewPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.previewPictureBox.TabIndex = 1;
            this.previewPictureBox.TabStop = false;
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Controls.Add(this.okButton);
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Dock = DockStyle.Bottom;
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new Size(504, 32);
            this.buttonsPanel.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new Point(345, 5);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "&OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(426, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // ThumbnailPropertiesDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = Settings.Default.ThumbnailPropertiesDialogSize;
            this.Controls.Add(this.editorsPanel);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.previewPanel);
            this.Controls.Add(this.buttonsPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ThumbnailPropertiesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Thumbnail Properties";
            ((ISupportInitialize)(this.customFitScaleNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.previewPictureBox)).EndInit();
            this.editorsPanel.ResumeLayout(false);
            this.customFitPanel.ResumeLayout(false);
            this.customFitPanel.PerformLayout();
            this.backgroundPanel.ResumeLayout(false);
            this.previewPanel.ResumeLayout(false);
            this.buttonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
