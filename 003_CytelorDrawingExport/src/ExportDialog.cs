/*
 * Lets the user pick an export format and its settings from a two-level tree: single-frame formats
 * under the first root, multi-frame formats under the second. Each leaf node's Tag holds an
 * encoder editor. Selecting a leaf, or navigating with the title bar, shows that editor, makes its
 * encoder current and refreshes the preview. The preview compares a 32-bit TIFF rendering of the
 * selected drawing with the current encoder's output. Dialog size, preview width, preview state
 * and the last format are saved in application settings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;

using Cytelor.Drawing.Format;

namespace Cytelor.Drawing.Export
{
	public partial class ExportDialog : Form
	{
		static private ExportDialog instance;

		/// <summary>
		/// Kept after construction so the multi-frame group can be added back after it has been
		/// removed from the tree.
		/// </summary>
		private TreeNode multiFrameEncodersNode;

		/// <summary>
		/// Re-entry guard between PreviewExpanded and previewCheckBox_CheckedChanged, so each
		/// updates the other without looping.
		/// </summary>
		private bool safeAction = false;
		private bool previewExpanded = false;

		public ExportDialog()
		{
			InitializeComponent();

			this.ClientSize = Properties.Settings.Default.ExportDialogSize;

			this.exportPreview.Width =
				Properties.Settings.Default.ExportDialogPreviewWidth;

			// Applied before the other setup. When the saved value is false, the setter returns
			// early because the field already holds false.
			this.PreviewExpanded =
				Properties.Settings.Default.ExportDialogPreviewExpanded;

			// Reference encoder for the preview's source image: a 32-bit TIFF rendering that the
			// chosen encoder's result is compared against.
			this.etalonEncoder = new TiffBitmapEncoder();
			this.etalonEncoder.ColorDepth = ColorDepth.Depth32Bit;

			this.bmpEncoderEditor.EncoderChanged +=
				new EventHandler(this.encoderEditor_EncoderChanged);
			this.gifEncoderEditor.EncoderChanged +=
				new EventHandler(this.encoderEditor_EncoderChanged);
			this.jpegEncoderEditor.EncoderChanged +=
				new EventHandler(this.encoderEditor_EncoderChanged);
			this.pngEncoderEditor.EncoderChanged +=
				new EventHandler(this.encoderEditor_EncoderChanged);
			this.tiffEncoderEditor.EncoderChanged +=
				new EventHandler(this.encoderEditor_EncoderChanged);
			this.animatedGifEncoderEditor.EncoderChanged +=
				new EventHandler(this.encoderEditor_EncoderChanged);
			this.multiframeTiffEncoderEditor.EncoderChanged +=
				new EventHandler(this.encoderEditor_EncoderChanged);

			// Group nodes get no Tag, so treeView_BeforeSelect refuses to select them and only
			// format leaves can become the current step.
			this.treeView.Nodes[0].Nodes[0].Tag = this.bmpEncoderEditor;
			this.treeView.Nodes[0].Nodes[1].Tag = this.gifEncoderEditor;
			this.treeView.Nodes[0].Nodes[2].Tag = this.jpegEncoderEditor;
			this.treeView.Nodes[0].Nodes[3].Tag = this.pngEncoderEditor;
			this.treeView.Nodes[0].Nodes[4].Tag = this.tiffEncoderEditor;

			this.treeView.Nodes[1].Nodes[0].Tag = this.animatedGifEncoderEditor;
			this.treeView.Nodes[1].Nodes[1].Tag = this.multiframeTiffEncoderEditor;

			this.multiFrameEncodersNode = this.treeView.Nodes[1];

			this.treeView.ExpandAll();
		}

		/// <summary>
		/// Created on first access and then reused. OnFormClosing hides the form on a user close
		/// instead of disposing it.
		/// </summary>
		static public ExportDialog Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new ExportDialog();
				}

				return instance;
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// A user close of the modeless form only hides it, so the shared Instance stays
			// usable. A modal one closes, which ends ShowDialog (a closed modal form is only
			// hidden); other close reasons go ahead.
			if (e.CloseReason == CloseReason.UserClosing && !this.Modal)
			{
				e.Cancel = true;
				this.Hide();
			}

			base.OnFormClosing(e);
		}

		void OkButton_Click(object sender, EventArgs e)
		{
			// The result is set before hiding so the caller can read which button ended the
			// dialog.
			this.DialogResult = DialogResult.OK;
			this.Hide();
		}

		void cancelButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Hide();
		}

		void helpButton_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(
				this,
				Path.Combine(Application.StartupPath, "HeliCapture.Help.chm"),
				HelpNavigator.KeywordIndex,
				"Export");
		}

		#region Navigation
		/// <summary>
		/// The root count stands in for visibility: one root means the multi-frame group is out of
		/// the tree, two means it is in. Repeated calls with the same value change nothing.
		/// </summary>
		public bool MultiFrameEncodersVisible
		{
			set
			{
				if (value)
				{
					if (this.treeView.Nodes.Count == 1)
					{
						this.treeView.Nodes.Add(this.multiFrameEncodersNode);
					}
				}
				else
				{
					if (this.treeView.Nodes.Count == 2)
					{
						this.treeView.Nodes.RemoveAt(1);
					}
				}
			}
		}

		public void HideMultiFrameEncoders()
		{
			if (this.treeView.Nodes.Count == 2)
			{
				this.treeView.Nodes.RemoveAt(1);
			}
		}

		/// <summary>
		/// Single-frame values index the first group's children directly. For later values, the
		/// offset from AnimatedGif picks a child of the second group, so AnimatedGif maps to child
		/// 0 and the next value to child 1.
		/// </summary>
		public void StartAt(ExportFormat page)
		{
			if (page > ExportFormat.Tiff)
			{
				this.navigationBar.Start(this.treeView.Nodes[1].Nodes[
					(int)page - (int)ExportFormat.AnimatedGif]);
			}
			else
			{
				this.navigationBar.Start(this.treeView.Nodes[0].Nodes[(int)page]);
			}
		}

		void encoderEditor_EncoderChanged(object sender, EventArgs e)
		{
			// Only the result image is rebuilt, from the current encoder rather than the sender.
			// The source image does not depend on editor settings.
			if (this.encoder.SupportsPreview)
			{
				this.exportPreview.ResultImage =
					this.encoder.GetPreview(this.selectedDrawing);
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);

			// The inverse of StartAt's mapping. The second group's child index plus AnimatedGif
			// gives the format value saved for the next session.
			int format = 0;
			if (this.treeView.SelectedNode.Parent.Index == 0)
				format = this.treeView.SelectedNode.Index;
			else
				format = this.treeView.SelectedNode.Index + (int)ExportFormat.AnimatedGif;

			Properties.Settings.Default.ExportFormat = format;
		}


		void navigationBar_Navigate(object sender, EventArgs e)
		{
			if (this.splitContainer.Panel2.Controls.Count > 0)
			{
				this.SuspendLayout();
				
				// The editor on show is always moved to the last index, so hiding the last child
				// hides the previous page.
				this.splitContainer.Panel2.Controls[
					this.splitContainer.Panel2.Controls.Count - 1].Visible = false;

				// Changing the selection only when it differs keeps this handler and
				// treeView_AfterSelect from calling each other repeatedly.
				if (this.treeView.SelectedNode != this.navigationBar.CurrentStep)
				{
					this.treeView.SelectedNode = this.navigationBar.CurrentStep;
				}

				Control control = this.navigationBar.CurrentStep.Tag as Control;
				if (control != null)
				{
					this.splitContainer.Panel2.Controls.SetChildIndex(control,
						this.splitContainer.Panel2.Controls.Count - 1);
					control.Dock = DockStyle.Fill;
					control.Visible = true;

					// Setting Encoder moves the file-size subscription and raises EncoderChanged
					// before the preview is rebuilt.
					this.Encoder = ((DrawingEncoderEditor)control).Encoder;

					if (this.encoder.SupportsPreview)
					{
						if (!this.exportPreview.Enabled)
						{
							this.exportPreview.Enabled = true;
						}
						this.exportPreview.SourceImage =
							this.etalonEncoder.GetPreview(this.selectedDrawing);
						this.exportPreview.ResultImage =
							this.encoder.GetPreview(this.selectedDrawing);
					}
					else
					{
						// Formats without a preview get a blank 10×10 bitmap on both sides and a
						// disabled preview.
						this.exportPreview.SourceImage = this.exportPreview.ResultImage =
							new Bitmap(10, 10);
						this.exportPreview.Enabled = false;
					}
				}

				this.ResumeLayout();
			}

			// FullPath joins node texts with the tree's " > " separator, for example "Current
			// Drawing > PNG".
			this.navigationBar.Text = this.navigationBar.CurrentStep.FullPath;
		}

		void treeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if (e.Node.Tag == null)
				e.Cancel = true;
		}

		void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (this.navigationBar.CurrentStep != this.treeView.SelectedNode)
			{
				this.navigationBar.NavigateTo(this.treeView.SelectedNode);
			}
		}
		#endregion

		public bool PreviewExpanded
		{
			get { return this.previewExpanded; }
			set
			{
				if (this.previewExpanded == value)
				{
					return;
				}
				this.previewExpanded = value;

				this.SuspendLayout();
				
				if (this.previewExpanded)
				{
					// XOR flips the flag, so this depends on the anchors matching the collapsed
					// layout. With Right removed, the tree stops stretching and extra width goes
					// to the preview, which is anchored left and right.
					this.splitContainer.Anchor ^= AnchorStyles.Right;

					this.exportPreview.Left =
						this.splitContainer.Right + this.Padding.Right;

					this.MinimumSize = new Size(this.Width + this.Padding.Right, 0);

					// Widens the form to fit the preview to the right of the split container, plus
					// four right paddings of margin.
					this.Width = splitContainer.Right + this.exportPreview.Width +
						this.Padding.Right * 4;

					this.exportPreview.Anchor |= AnchorStyles.Left | AnchorStyles.Right;

					this.exportPreview.Visible = true;
				}
				else
				{
					this.exportPreview.Visible = false;
					this.exportPreview.Anchor ^= AnchorStyles.Left | AnchorStyles.Right;

					this.Width = this.splitContainer.Right + this.Padding.Right;

					this.MinimumSize = new Size(0, 0);

					this.splitContainer.Anchor |= AnchorStyles.Right;
				}

				this.ResumeLayout();

				// When the checkbox started the change, safeAction is already set, so its state is
				// not written back.
				if (!this.safeAction)
				{
					this.safeAction = true;
					this.previewCheckBox.Checked = this.previewExpanded;
					this.safeAction = false;
				}

				Properties.Settings.Default.ExportDialogPreviewExpanded =
					this.previewExpanded;
			}
		}

		void previewCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.safeAction)
			{
				this.safeAction = true;
				this.PreviewExpanded = this.previewCheckBox.Checked;
				this.safeAction = false;
			}
		}

		protected override void OnResizeEnd(EventArgs e)
		{
			base.OnResizeEnd(e);

			// In the expanded state, resizing changes the preview's width, so only that is saved.
			// The saved client size stays the collapsed size that the constructor restores.
			if (this.previewExpanded)
			{
				Properties.Settings.Default.ExportDialogPreviewWidth =
					this.exportPreview.Width;
			}
			else
			{
				Properties.Settings.Default.ExportDialogSize = this.ClientSize;
			}
		}

		#region Properties
		FileDrawing[] drawings;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FileDrawing[] Drawings
		{
			get
			{
				return this.drawings;
			}
			set
			{
				// The same array goes to the reference encoder and to every editor's encoder, so
				// switching format needs no re-assignment.
				this.drawings = value;

				this.etalonEncoder.Drawings = this.drawings;
				this.bmpEncoderEditor.Encoder.Drawings = this.drawings;
				this.gifEncoderEditor.Encoder.Drawings = this.drawings;
				this.jpegEncoderEditor.Encoder.Drawings = this.drawings;
				this.pngEncoderEditor.Encoder.Drawings = this.drawings;
				this.tiffEncoderEditor.Encoder.Drawings = this.drawings;
				this.animatedGifEncoderEditor.Encoder.Drawings = this.drawings;
				this.multiframeTiffEncoderEditor.Encoder.Drawings = this.drawings;
			}
		}

		int selectedDrawing = 0;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedDrawing
		{
			get
			{
				return this.selectedDrawing;
			}
			set
			{
				// Only the index is stored. Previews use it the next time they are rebuilt.
				this.selectedDrawing = value;
			}
		}

		DrawingEncoder encoder;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DrawingEncoder Encoder
		{
			get
			{
				return this.encoder;
			}
			set
			{
				if (this.encoder != null)
					this.encoder.FileSizeChanged -=
						new EventHandler(this.encoder_FileSizeChanged);

				this.encoder = value;

				if (this.encoder != null)
					this.encoder.FileSizeChanged +=
						new EventHandler(this.encoder_FileSizeChanged);

				this.OnEncoderChanged(EventArgs.Empty);

				// The animated and multiframe checks come before the plain GIF and TIFF checks. If
				// those types derive from the plain ones, they still reach their own editor.
				if (this.encoder is JpegBitmapEncoder)
				{
					this.jpegEncoderEditor.Encoder = this.encoder;
				}
				else if (this.encoder is PngBitmapEncoder)
				{
					this.pngEncoderEditor.Encoder = this.encoder;
				}
				else if (this.encoder is AnimatedGifBitmapEncoder)
				{
					this.animatedGifEncoderEditor.Encoder = this.encoder;
				}
				else if (this.encoder is GifBitmapEncoder)
				{
					this.gifEncoderEditor.Encoder = this.encoder;
				}
				else if (this.encoder is MultiframeTiffBitmapEncoder)
				{
					this.multiframeTiffEncoderEditor.Encoder = this.encoder;
				}
				else if (this.encoder is TiffBitmapEncoder)
				{
					this.tiffEncoderEditor.Encoder = this.encoder;
				}
				else if (this.encoder is BmpBitmapEncoder)
				{
					this.bmpEncoderEditor.Encoder = this.encoder;
				}
			}
		}

		public event EventHandler EncoderChanged;

		protected virtual void OnEncoderChanged(EventArgs e)
		{
			if (this.EncoderChanged != null)
			{
				EncoderChanged(this, e);
			}
		}

		void encoder_FileSizeChanged(object sender, EventArgs e)
		{
			if (this.encoder != null)
			{
				// The label shows the encoder's own formatting of its estimated size, and it
				// changes only while that encoder is current.
				this.fileSizeLabel.Text = this.encoder.FormatFileSize();
			}
		}

		TiffBitmapEncoder etalonEncoder;

		public TiffBitmapEncoder EtalonEncoder
		{
			get
			{
				return this.etalonEncoder;
			}
		}

		public bool MultiFrame
		{
			get
			{
				// True when the selected leaf sits under the second root, the multi-frame group.
				return this.treeView.SelectedNode.Parent.Index == 1;
			}
		}
		#endregion
	}
}
