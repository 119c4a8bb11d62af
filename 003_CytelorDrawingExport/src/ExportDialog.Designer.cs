namespace Cytelor.Drawing.Export
{
	partial class ExportDialog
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDialog));
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Bitmap", 2, 2);
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("GIF", 3, 3);
			System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("JPEG", 4, 4);
			System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("PNG", 5, 5);
			System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("TIFF", 6, 6);
			System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Current Drawing", 0, 0, new System.Windows.Forms.TreeNode[] {
				treeNode1,
				treeNode2,
				treeNode3,
				treeNode4,
				treeNode5});
			System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Animated GIF", 3, 3);
			System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Multiframe TIFF", 6, 6);
			System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Drawings Set", 1, 1, new System.Windows.Forms.TreeNode[] {
				treeNode7,
				treeNode8});
			this.cancelButton = new System.Windows.Forms.Button();
			this.OkButton = new System.Windows.Forms.Button();
			this.helpButton = new System.Windows.Forms.Button();
			this.navigationBar = new Cytelor.UI.IuiNavigation.TreeNavigationTitleBar();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.treeView = new System.Windows.Forms.TreeView();
			this.treeImageList = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.fileSizeLabel = new System.Windows.Forms.Label();
			this.fileSizeLabelLabel = new System.Windows.Forms.Label();
			this.animatedGifEncoderEditor = new AnimatedGifEncoderEditor();
			this.multiframeTiffEncoderEditor = new MultiframeTiffEncoderEditor();
			this.tiffEncoderEditor = new TiffEncoderEditor();
			this.pngEncoderEditor = new PngEncoderEditor();
			this.jpegEncoderEditor = new JpegEncoderEditor();
			this.gifEncoderEditor = new GifEncoderEditor();
			this.bmpEncoderEditor = new BmpEncoderEditor();
			this.exportPreview = new ExportPreview();
			this.previewCheckBox = new System.Windows.Forms.CheckBox();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cancelButton.Location = new System.Drawing.Point(304, 345);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "&Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// OkButton
			// 
			this.OkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.OkButton.Location = new System.Drawing.Point(223, 345);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.TabIndex = 2;
			this.OkButton.Text = "&OK";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// helpButton
			// 
			this.helpButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.helpButton.Location = new System.Drawing.Point(8, 345);
			this.helpButton.Name = "helpButton";
			this.helpButton.Size = new System.Drawing.Size(75, 23);
			this.helpButton.TabIndex = 3;
			this.helpButton.Text = "&Help";
			this.helpButton.UseVisualStyleBackColor = true;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			// 
			// navigationBar
			// 
			this.navigationBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.navigationBar.HomeButtonVisible = true;
			this.navigationBar.Labels = Cytelor.UI.IuiNavigation.NavigationButtonLabels.Edge;
			this.navigationBar.Location = new System.Drawing.Point(4, 3);
			this.navigationBar.Name = "navigationBar";
			this.navigationBar.Size = new System.Drawing.Size(379, 36);
			this.navigationBar.TabIndex = 11;
			this.navigationBar.Text = "Export";
			this.navigationBar.Navigate += new System.EventHandler(this.navigationBar_Navigate);
			// 
			// splitContainer
			// 
			this.splitContainer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.Location = new System.Drawing.Point(4, 51);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.BackColor = System.Drawing.SystemColors.Window;
			this.splitContainer.Panel1.Controls.Add(this.treeView);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.AutoScroll = true;
			this.splitContainer.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.splitContainer.Panel2.Controls.Add(this.panel1);
			this.splitContainer.Panel2.Controls.Add(this.animatedGifEncoderEditor);
			this.splitContainer.Panel2.Controls.Add(this.multiframeTiffEncoderEditor);
			this.splitContainer.Panel2.Controls.Add(this.tiffEncoderEditor);
			this.splitContainer.Panel2.Controls.Add(this.pngEncoderEditor);
			this.splitContainer.Panel2.Controls.Add(this.jpegEncoderEditor);
			this.splitContainer.Panel2.Controls.Add(this.gifEncoderEditor);
			this.splitContainer.Panel2.Controls.Add(this.bmpEncoderEditor);
			this.splitContainer.Size = new System.Drawing.Size(380, 279);
			this.splitContainer.SplitterDistance = 200;
			this.splitContainer.TabIndex = 13;
			// 
			// treeView
			// 
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.treeView.FullRowSelect = true;
			this.treeView.HideSelection = false;
			this.treeView.ImageIndex = 0;
			this.treeView.ImageList = this.treeImageList;
			this.treeView.ItemHeight = 24;
			this.treeView.Location = new System.Drawing.Point(0, 0);
			this.treeView.Name = "treeView";
			treeNode1.ImageIndex = 2;
			treeNode1.Name = "currentBmp";
			treeNode1.SelectedImageIndex = 2;
			treeNode1.Text = "Bitmap";
			treeNode2.ImageIndex = 3;
			treeNode2.Name = "currentGif";
			treeNode2.SelectedImageIndex = 3;
			treeNode2.Text = "GIF";
			treeNode3.ImageIndex = 4;
			treeNode3.Name = "currentJpeg";
			treeNode3.SelectedImageIndex = 4;
			treeNode3.Text = "JPEG";
			treeNode4.ImageIndex = 5;
			treeNode4.Name = "currentPng";
			treeNode4.SelectedImageIndex = 5;
			treeNode4.Text = "PNG";
			treeNode5.ImageIndex = 6;
			treeNode5.Name = "currentTiff";
			treeNode5.SelectedImageIndex = 6;
			treeNode5.Text = "TIFF";
			treeNode6.ImageIndex = 0;
			treeNode6.Name = "curDrawing";
			treeNode6.SelectedImageIndex = 0;
			treeNode6.Text = "Current Drawing";
			treeNode7.ImageIndex = 3;
			treeNode7.Name = "setGif";
			treeNode7.SelectedImageIndex = 3;
			treeNode7.Text = "Animated GIF";
			treeNode8.ImageIndex = 6;
			treeNode8.Name = "setTiff";
			treeNode8.SelectedImageIndex = 6;
			treeNode8.Text = "Multiframe TIFF";
			treeNode9.ImageIndex = 1;
			treeNode9.Name = "drawingsSet";
			treeNode9.SelectedImageIndex = 1;
			treeNode9.Text = "Drawings Set";
			this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
				treeNode6,
				treeNode9});
			this.treeView.PathSeparator = " > ";
			this.treeView.SelectedImageIndex = 0;
			this.treeView.ShowRootLines = false;
			this.treeView.Size = new System.Drawing.Size(200, 279);
			this.treeView.TabIndex = 0;
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			this.treeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeSelect);
			// 
			// treeImageList
			// 
			this.treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeImageList.ImageStream")));
			this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.treeImageList.Images.SetKeyName(0, "");
			this.treeImageList.Images.SetKeyName(1, "");
			this.treeImageList.Images.SetKeyName(2, "ExportBmp.png");
			this.treeImageList.Images.SetKeyName(3, "ExportGif.png");
			this.treeImageList.Images.SetKeyName(4, "ExportJpeg.png");
			this.treeImageList.Images.SetKeyName(5, "ExportPng.png");
			this.treeImageList.Images.SetKeyName(6, "ExportTiff.png");
			this.treeImageList.Images.SetKeyName(7, "ExportHtml.png");
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel1.Controls.Add(this.fileSizeLabel);
			this.panel1.Controls.Add(this.fileSizeLabelLabel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 325);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.panel1.Size = new System.Drawing.Size(160, 22);
			this.panel1.TabIndex = 7;
			// 
			// fileSizeLabel
			// 
			this.fileSizeLabel.AutoSize = true;
			this.fileSizeLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.fileSizeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.fileSizeLabel.Location = new System.Drawing.Point(50, 6);
			this.fileSizeLabel.Name = "fileSizeLabel";
			this.fileSizeLabel.Size = new System.Drawing.Size(60, 13);
			this.fileSizeLabel.TabIndex = 1;
			this.fileSizeLabel.Text = "Unknown";
			// 
			// fileSizeLabelLabel
			// 
			this.fileSizeLabelLabel.AutoSize = true;
			this.fileSizeLabelLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.fileSizeLabelLabel.Location = new System.Drawing.Point(0, 6);
			this.fileSizeLabelLabel.Name = "fileSizeLabelLabel";
			this.fileSizeLabelLabel.Size = new System.Drawing.Size(50, 13);
			this.fileSizeLabelLabel.TabIndex = 0;
			this.fileSizeLabelLabel.Text = "File size: ";
			this.fileSizeLabelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// animatedGifEncoderEditor
			// 
			this.animatedGifEncoderEditor.Dock = System.Windows.Forms.DockStyle.Top;
			this.animatedGifEncoderEditor.Location = new System.Drawing.Point(0, 278);
			this.animatedGifEncoderEditor.Name = "animatedGifEncoderEditor";
			this.animatedGifEncoderEditor.Size = new System.Drawing.Size(160, 47);
			this.animatedGifEncoderEditor.TabIndex = 6;
			this.animatedGifEncoderEditor.Visible = false;
			// 
			// multiframeTiffEncoderEditor
			// 
			this.multiframeTiffEncoderEditor.Dock = System.Windows.Forms.DockStyle.Top;
			this.multiframeTiffEncoderEditor.Location = new System.Drawing.Point(0, 234);
			this.multiframeTiffEncoderEditor.Name = "multiframeTiffEncoderEditor";
			this.multiframeTiffEncoderEditor.Size = new System.Drawing.Size(160, 44);
			this.multiframeTiffEncoderEditor.TabIndex = 5;
			this.multiframeTiffEncoderEditor.Visible = false;
			// 
			// tiffEncoderEditor
			// 
			this.tiffEncoderEditor.Dock = System.Windows.Forms.DockStyle.Top;
			this.tiffEncoderEditor.Location = new System.Drawing.Point(0, 190);
			this.tiffEncoderEditor.Name = "tiffEncoderEditor";
			this.tiffEncoderEditor.Size = new System.Drawing.Size(160, 44);
			this.tiffEncoderEditor.TabIndex = 4;
			this.tiffEncoderEditor.Visible = false;
			// 
			// pngEncoderEditor
			// 
			this.pngEncoderEditor.Dock = System.Windows.Forms.DockStyle.Top;
			this.pngEncoderEditor.Location = new System.Drawing.Point(0, 143);
			this.pngEncoderEditor.Name = "pngEncoderEditor";
			this.pngEncoderEditor.Size = new System.Drawing.Size(160, 47);
			this.pngEncoderEditor.TabIndex = 3;
			this.pngEncoderEditor.Visible = false;
			// 
			// jpegEncoderEditor
			// 
			this.jpegEncoderEditor.Dock = System.Windows.Forms.DockStyle.Top;
			this.jpegEncoderEditor.Location = new System.Drawing.Point(0, 95);
			this.jpegEncoderEditor.Name = "jpegEncoderEditor";
			this.jpegEncoderEditor.Size = new System.Drawing.Size(160, 48);
			this.jpegEncoderEditor.TabIndex = 2;
			this.jpegEncoderEditor.Visible = false;
			// 
			// gifEncoderEditor
			// 
			this.gifEncoderEditor.Dock = System.Windows.Forms.DockStyle.Top;
			this.gifEncoderEditor.Location = new System.Drawing.Point(0, 48);
			this.gifEncoderEditor.Name = "gifEncoderEditor";
			this.gifEncoderEditor.Size = new System.Drawing.Size(160, 47);
			this.gifEncoderEditor.TabIndex = 1;
			this.gifEncoderEditor.Visible = false;
			// 
			// bmpEncoderEditor
			// 
			this.bmpEncoderEditor.Dock = System.Windows.Forms.DockStyle.Top;
			this.bmpEncoderEditor.Location = new System.Drawing.Point(0, 0);
			this.bmpEncoderEditor.Name = "bmpEncoderEditor";
			this.bmpEncoderEditor.Size = new System.Drawing.Size(160, 48);
			this.bmpEncoderEditor.TabIndex = 0;
			this.bmpEncoderEditor.Visible = false;
			// 
			// exportPreview
			// 
			this.exportPreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			this.exportPreview.Location = new System.Drawing.Point(52, 51);
			this.exportPreview.Name = "exportPreview";
			this.exportPreview.Size = new System.Drawing.Size(240, 279);
			this.exportPreview.TabIndex = 14;
			this.exportPreview.Visible = false;
			// 
			// previewCheckBox
			// 
			this.previewCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.previewCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
			this.previewCheckBox.Location = new System.Drawing.Point(89, 345);
			this.previewCheckBox.Name = "previewCheckBox";
			this.previewCheckBox.Size = new System.Drawing.Size(75, 23);
			this.previewCheckBox.TabIndex = 15;
			this.previewCheckBox.Text = "&Preview";
			this.previewCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.previewCheckBox.UseVisualStyleBackColor = true;
			this.previewCheckBox.CheckedChanged += new System.EventHandler(this.previewCheckBox_CheckedChanged);
			// 
			// ExportDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(386, 371);
			this.Controls.Add(this.previewCheckBox);
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.navigationBar);
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.exportPreview);
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportDialog";
			this.Padding = new System.Windows.Forms.Padding(4, 0, 4, 32);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export";
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.Button helpButton;
		private Cytelor.UI.IuiNavigation.TreeNavigationTitleBar navigationBar;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.ImageList treeImageList;
		private BmpEncoderEditor bmpEncoderEditor;
		private GifEncoderEditor gifEncoderEditor;
		private TiffEncoderEditor tiffEncoderEditor;
		private MultiframeTiffEncoderEditor multiframeTiffEncoderEditor;
		private PngEncoderEditor pngEncoderEditor;
		private JpegEncoderEditor jpegEncoderEditor;
		private ExportPreview exportPreview;
		private System.Windows.Forms.CheckBox previewCheckBox;
		private AnimatedGifEncoderEditor animatedGifEncoderEditor;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label fileSizeLabel;
		private System.Windows.Forms.Label fileSizeLabelLabel;
	}
}
