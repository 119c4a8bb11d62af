/*
 * A preview control that shows a source image and a result image in the two panes of a split
 * container. A tool strip switches between source only, result only, or both panes side by side or
 * stacked. Zoom is one shared factor: a change from the combo box, the zoom buttons or either
 * image view is pushed to both views and the combo box. Scrolling one view scrolls the other to
 * the same offset. The safeAction flag stops the events raised by these cross-updates from looping
 * back.
 */
namespace Cytelor.Drawing.Export
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Collections.Generic;

    public partial class ExportPreview : UserControl
    {
        float scaling = 1.0f;

        public ExportPreview()
        {
            InitializeComponent();
            // Must match the combo box items one to one by index: SelectedIndex looks up a factor
            // here and IndexOf maps a factor back. For example, index 3 is 1.0, shown as "100%".
            this.scalingValues = new List<float> { 0.25f, 0.50f, 0.75f, 1.0f, 1.25f, 1.50f, 2.0f, 3.0f, 5.0f, 10.0f };
            // Raising the flag lets the initial 100% selection fill the combo box without the
            // change handler pushing a factor into the views.
            this.safeAction = true;
            this.zoomToolStripComboBox.SelectedIndex = 3;
            this.safeAction = false;
            this.sourceImageView.ScalingChanged += new EventHandler(this.sourceImageView_ScalingChanged);
            this.resultImageView.ScalingChanged += new EventHandler(this.resultImageView_ScalingChanged);
            this.sourceImageView.Scroll += new ScrollEventHandler(this.sourceImageView_Scroll);
            this.resultImageView.Scroll += new ScrollEventHandler(this.resultImageView_Scroll);
            // Application.Idle is a static event, so this handler runs on every idle pass for as
            // long as the subscription exists.
            Application.Idle += new EventHandler(this.Application_Idle);
        }


        /// <summary>
        /// Derives each layout button's checked state from the split container on every idle pass,
        /// so no click handler has to update the buttons itself.
        /// </summary>
        void Application_Idle(object sender, EventArgs e)
        {
            // A collapsed Panel2 hides the result, leaving only the source.
            this.sourceToolStripButton.Checked = this.splitContainer.Panel2Collapsed;
            this.resultToolStripButton.Checked = this.splitContainer.Panel1Collapsed;
            // In WinForms, Vertical orientation places the panels side by side and Horizontal
            // stacks them, which is why "Vertical" pairs with the side-by-side button.
            this.twinToolStripButton.Checked = this.splitContainer.Orientation == Orientation.Vertical
                && !this.splitContainer.Panel1Collapsed && !this.splitContainer.Panel2Collapsed;
            this.twinhorizontalToolStripButton.Checked = this.splitContainer.Orientation == Orientation.Horizontal
                 && !this.splitContainer.Panel1Collapsed && !this.splitContainer.Panel2Collapsed;
        }


        #region Source Image : Property - Method
        Image sourceImage;

        public Image SourceImage
        {
            get { return (this.sourceImage); }
            set
            {
                this.sourceImage = value;
                this.sourceImageView.Image = this.sourceImage;
            }
        }

        /// <summary>
        /// Designer convention: the designer writes SourceImage to code only when an image is set.
        /// </summary>
        private Boolean ShouldSerializeSourceImage()
        {
            return (this.sourceImage != null);
        }

        private void ResetSourceImage()
        {
            this.sourceImage = null;
        }
        #endregion

        #region Result Image : Property - Method
        Image resultImage;

        public Image ResultImage
        {
            get { return (this.resultImage); }
            set
            {
                this.resultImage = value;
                this.resultImageView.Image = this.resultImage;
            }
        }

        /// <summary>
        /// Same designer convention as for the source image.
        /// </summary>
        private Boolean ShouldSerializeResultImage()
        {
            return (this.resultImage != null);
        }

        private void ResetResultImage()
        {
            this.resultImage = null;
        }
        #endregion

        #region Scaling : Property
        [DefaultValue(1.0f)]
        public float Scaling
        {
            get { return (this.scaling); }
            set
            {
                this.scaling = value;

            }
        }
        #endregion


        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (this.splitContainer.Orientation == Orientation.Horizontal)
            {
                // Centres the splitter. For example, a height of 284 with a splitter width of 2
                // gives 142 - 1 = 141.
                this.splitContainer.SplitterDistance = this.splitContainer.Height / 2 - this.splitContainer.SplitterWidth / 2;
            }
            else
            {
                this.splitContainer.SplitterDistance = this.splitContainer.Width / 2 - this.splitContainer.SplitterWidth / 2;
            }
        }


        #region Events
        private Boolean safeAction;

        private List<float> scalingValues;


        /// <summary>
        /// Zoom changed inside the source view: the factor is copied to the result view and the
        /// combo box. The flag stops the result view's own ScalingChanged event and the combo box's
        /// change handler from re-entering.
        /// </summary>
        private void sourceImageView_ScalingChanged(object sender, EventArgs e)
        {
            if (!this.safeAction)
            {
                this.safeAction = true;
                this.scaling = this.sourceImageView.Scaling;
                this.resultImageView.Scaling = this.scaling;
                // A factor missing from scalingValues makes IndexOf return -1, which clears the
                // combo box selection.
                this.zoomToolStripComboBox.SelectedIndex = this.scalingValues.IndexOf(this.scaling);
                this.safeAction = false;
            }
        }


        private void resultImageView_ScalingChanged(object sender, EventArgs e)
        {
            if (!this.safeAction)
            {
                this.safeAction = true;
                this.scaling = this.resultImageView.Scaling;
                this.sourceImageView.Scaling = this.scaling;
                this.zoomToolStripComboBox.SelectedIndex = this.scalingValues.IndexOf(this.scaling);
                this.safeAction = false;
            }
        }


        /// <summary>
        /// Only moves the selection, stopping at the last entry. The SelectedIndexChanged handler
        /// then applies the zoom. With no selection (-1), the selection moves to index 0 (25%).
        /// </summary>
        private void zoominToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.zoomToolStripComboBox.SelectedIndex < this.zoomToolStripComboBox.Items.Count - 1)
            {
                this.zoomToolStripComboBox.SelectedIndex = this.zoomToolStripComboBox.SelectedIndex + 1;
            }

        }


        /// <summary>
        /// Stops at index 0; with no selection (-1), nothing happens.
        /// </summary>
        private void zoomoutToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.zoomToolStripComboBox.SelectedIndex > 0)
            {
                this.zoomToolStripComboBox.SelectedIndex = this.zoomToolStripComboBox.SelectedIndex - 1;
            }
        }


        /// <summary>
        /// The user's choice in the combo box is applied to both views. The flag stops their
        /// ScalingChanged events from writing back to the combo box.
        /// </summary>
        private void zoomToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.safeAction)
            {
                this.safeAction = true;
                this.scaling = this.scalingValues[this.zoomToolStripComboBox.SelectedIndex];
                this.sourceImageView.Scaling = this.scaling;
                this.resultImageView.Scaling = this.scaling;
                this.safeAction = false;
            }
        }


        private void sourceToolStripButton_Click(object sender, EventArgs e)
        {
            // Suspending layout means the two collapse changes cause a single relayout.
            this.splitContainer.SuspendLayout();
            this.splitContainer.Panel1Collapsed = false;
            this.splitContainer.Panel2Collapsed = true;
            this.splitContainer.ResumeLayout();
        }


        private void twinToolStripButton_Click(object sender, EventArgs e)
        {
            this.splitContainer.SuspendLayout();
            this.splitContainer.Panel1Collapsed = false;
            this.splitContainer.Panel2Collapsed = false;

            this.splitContainer.Orientation = Orientation.Vertical;
            // The splitter distance is recomputed because the orientation changed. For example, a
            // width of 259 gives 129 - 1 = 128.
            this.splitContainer.SplitterDistance = this.splitContainer.Width / 2 - this.splitContainer.SplitterWidth / 2;
            this.splitContainer.ResumeLayout();
        }


        private void twinhorizontalToolStripButton_Click(object sender, EventArgs e)
        {
            this.splitContainer.SuspendLayout();
            this.splitContainer.Panel1Collapsed = false;
            this.splitContainer.Panel2Collapsed = false;
            this.splitContainer.Orientation = Orientation.Horizontal;
            this.splitContainer.SplitterDistance = this.splitContainer.Height / 2 - this.splitContainer.SplitterWidth / 2;
            this.splitContainer.ResumeLayout();
        }


        private void resultToolStripButton_Click(object sender, EventArgs e)
        {
            this.splitContainer.SuspendLayout();
            this.splitContainer.Panel1Collapsed = true;
            this.splitContainer.Panel2Collapsed = false;
            this.splitContainer.ResumeLayout();
        }


        /// <summary>
        /// Copies the raw scroll offset to the other view, so both views show the same area when
        /// their images share size and zoom. The flag stops the other view's Scroll event from
        /// echoing back.
        /// </summary>
        private void resultImageView_Scroll(object sender, ScrollEventArgs e)
        {
            if (!this.safeAction)
            {
                this.safeAction = true;
                if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
                {
                    this.sourceImageView.HorizontalScroll.Value = e.NewValue;
                }
                else
                {
                    this.sourceImageView.VerticalScroll.Value = e.NewValue;
                }
                this.safeAction = false;
            }
        }


        private void sourceImageView_Scroll(object sender, ScrollEventArgs e)
        {
            if (!this.safeAction)
            {
                this.safeAction = true;
                if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
                {
                    this.resultImageView.HorizontalScroll.Value = e.NewValue;
                }
                else
                {
                    this.resultImageView.VerticalScroll.Value = e.NewValue;
                }
                this.safeAction = false;
            }
        }
        #endregion
    }
}
