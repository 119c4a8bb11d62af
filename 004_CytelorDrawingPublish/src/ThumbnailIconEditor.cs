/*
 * Property panel for a thumbnail icon: a collapsible palette chooses the icon and a collapsible
 * alignment picker places it. Icon and IconAlignment read and write those child controls, and
 * their change events are relayed as IconChanged and IconAlignmentChanged. The expanded state of
 * each section is bound to application settings, and expanding, collapsing or resizing the palette
 * triggers FitToSize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cytelor.UI;
using Cytelor.Drawing;
using Cytelor.Drawing.GraphicsEditor;

namespace Cytelor.Drawing.Publish
{
    public class ThumbnailIconEditor : ThemedUserControl
    {
        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Cytelor.Drawing.GraphicsEditor.AlignmentControl alignmentControl;
        private Cytelor.UI.Caption captionControl1;
        private Cytelor.UI.Caption captionControl2;
        private ThumbnailIconPalette thumbnailIconPalette;
        private System.Windows.Forms.HelpProvider helpProvider;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The four children all dock to the top and are added in reverse of their screen order,
        /// since the last control added docks first; from the top down this gives the Icon caption,
        /// palette, Alignment caption and alignment picker, as their locations show.
        /// </summary>
        private void InitializeComponent()
        {
            this.alignmentControl = new Cytelor.Drawing.GraphicsEditor.AlignmentControl();
            this.captionControl1 = new Cytelor.UI.Caption();
            this.thumbnailIconPalette = new ThumbnailIconPalette();
            this.captionControl2 = new Cytelor.UI.Caption();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            // 
            // alignmentControl
            // 
            this.alignmentControl.Alignment = Cytelor.Drawing.GraphicsEditor.Alignment.Center;
            this.alignmentControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.helpProvider.SetHelpString(this.alignmentControl, "Icon alignment on thumbnail");
            this.alignmentControl.Location = new System.Drawing.Point(0, 230);
            this.alignmentControl.Name = "alignmentControl";
            this.alignmentControl.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.helpProvider.SetShowHelp(this.alignmentControl, true);
            this.alignmentControl.Size = new System.Drawing.Size(312, 72);
            this.alignmentControl.TabIndex = 14;
            this.alignmentControl.AlignmentChanged += new System.EventHandler(this.alignmentControl_AlignmentChanged);
            // 
            // captionControl1
            // 
            this.captionControl1.ControlToExpand = this.thumbnailIconPalette;
            this.captionControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.captionControl1.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", Cytelor.Drawing.Publish.Properties.Settings.Default, "ThumbnailIconIconEditorExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.captionControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionControl1.Expanded = Cytelor.Drawing.Publish.Properties.Settings.Default.ThumbnailIconIconEditorExpanded;
            this.captionControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.helpProvider.SetHelpString(this.captionControl1, "Show/Hide Icon properties");
            this.captionControl1.Location = new System.Drawing.Point(0, 0);
            this.captionControl1.Name = "captionControl1";
            this.helpProvider.SetShowHelp(this.captionControl1, true);
            this.captionControl1.Size = new System.Drawing.Size(312, 24);
            this.captionControl1.TabIndex = 15;
            this.captionControl1.Text = "Icon";
            this.captionControl1.ExpandedChanged += new System.EventHandler(this.onNeedResize);
            // 
            // thumbnailIconPalette
            // 
            this.thumbnailIconPalette.Dock = System.Windows.Forms.DockStyle.Top;
            this.helpProvider.SetHelpString(this.thumbnailIconPalette, "Icon image on thumbnail");
            this.thumbnailIconPalette.Item = null;
            this.thumbnailIconPalette.Location = new System.Drawing.Point(0, 24);
            this.thumbnailIconPalette.Name = "thumbnailIconPalette";
            this.thumbnailIconPalette.Padding = new System.Windows.Forms.Padding(14, 2, 2, 2);
            this.helpProvider.SetShowHelp(this.thumbnailIconPalette, true);
            this.thumbnailIconPalette.Size = new System.Drawing.Size(312, 182);
            this.thumbnailIconPalette.TabIndex = 17;
            this.thumbnailIconPalette.PresetsExpandedChanged += new System.EventHandler(this.onNeedResize);
            this.thumbnailIconPalette.ItemChanged += new System.EventHandler(this.thumbnailIconPalette_ItemChanged);
            this.thumbnailIconPalette.SizeChanged += new System.EventHandler(this.onNeedResize);
            // 
            // captionControl2
            // 
            this.captionControl2.ControlToExpand = this.alignmentControl;
            this.captionControl2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.captionControl2.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", Cytelor.Drawing.Publish.Properties.Settings.Default, "ThumbnailIconAlignmentEditorExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.captionControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionControl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.helpProvider.SetHelpString(this.captionControl2, "Show/Hide Alignment properties");
            this.captionControl2.Location = new System.Drawing.Point(0, 206);
            this.captionControl2.Name = "captionControl2";
            this.helpProvider.SetShowHelp(this.captionControl2, true);
            this.captionControl2.Size = new System.Drawing.Size(312, 24);
            this.captionControl2.TabIndex = 16;
            this.captionControl2.Text = "Alignment";
            // 
            // ThumbnailIconEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.alignmentControl);
            this.Controls.Add(this.captionControl2);
            this.Controls.Add(this.thumbnailIconPalette);
            this.Controls.Add(this.captionControl1);
            this.MaximumSize = new System.Drawing.Size(32000, 32000);
            this.MinimumSize = new System.Drawing.Size(0, 173);
            this.Name = "ThumbnailIconEditor";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.Size = new System.Drawing.Size(312, 309);
            this.ResumeLayout(false);
        }

        #endregion

        #region Initialization
        public ThumbnailIconEditor()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the child controls exist.
            FitPadding();
        }
        #endregion

        #region Icon
        public string Icon 
        {
            get
            {
                return thumbnailIconPalette.Item;
            }
            set 
            {
                thumbnailIconPalette.Item = value;
                // Raised here directly as well as through the relay from the palette's
                // ItemChanged.
                OnIconChanged(EventArgs.Empty);
            }
        }


        public event EventHandler IconChanged;
        protected virtual void OnIconChanged(EventArgs e)
        {
            if (IconChanged != null)
            {
                IconChanged(this, e);
            }
        }

        void thumbnailIconPalette_ItemChanged(object sender, EventArgs e)
        {
            OnIconChanged(EventArgs.Empty);
        }

        #endregion


        #region Icon Alignment
        public Alignment IconAlignment
        {
            get { return alignmentControl.Alignment; }
            set { alignmentControl.Alignment = value; }
        }
        /// <summary>
        /// The designer persists the alignment only when it differs from Center, which
        /// matches the default set in InitializeComponent.
        /// </summary>
        private bool ShouldSerializeIconAlignment()
        {
            return IconAlignment != Alignment.Center; 
        }
        /// <summary>
        /// Designer reset, paired with ShouldSerializeIconAlignment, which restores the Center
        /// default.
        /// </summary>
        private void ResetIconAlignment()
        {
            IconAlignment = Alignment.Center;
        }
        public event EventHandler IconAlignmentChanged;
        protected virtual void OnIconAlignmentChanged(EventArgs e)
        {
            if (IconAlignmentChanged != null)
            {
                IconAlignmentChanged(this, e);
            }
        }
        private void alignmentControl_AlignmentChanged(object sender, EventArgs e)
        {
            OnIconAlignmentChanged(EventArgs.Empty);
        }
        private void onNeedResize(object sender, EventArgs e)
        {
            FitToSize();
        }
        #endregion
    }
}
