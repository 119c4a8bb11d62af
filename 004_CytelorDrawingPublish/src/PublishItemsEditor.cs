/*
 * Lists one publish item per drawing in a checkable list and edits the selected item's name, file
 * encoder and optional thumbnail in a details pane. Setting the drawing array rebuilds every item
 * from the encoder and name-format settings, checks every row and selects the first one. Picking a
 * row loads that item into the pane through SelectedIndex and ShowItemProperties. The safeAction
 * flag is raised while code fills the list or pane, so the list and combo handlers don't treat
 * those updates as user edits. Items, list rows and checked indices are matched by position, so
 * the rows must stay in the same order as items.
 */
namespace Cytelor.Drawing.Publish
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Cytelor.Drawing.Format;
    using Cytelor.Drawing.Export;
    using System.Collections.Generic;
    using System.Media;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using Cytelor.UI;

    public partial class PublishItemsEditor : ThemedUserControl
    {
        /// <summary>
        /// True while code itself fills the list or the details pane; the list and encoder-combo
        /// handlers return early while it is set.
        /// </summary>
        private bool safeAction;

        /// <summary>
        /// The three lists are created before InitializeComponent, so nothing that touches them
        /// meets null.
        /// </summary>
        public PublishItemsEditor() {
            items = new List<PublishItem>();
            checkedIndices = new List<int>();
            checkedItems = new List<PublishItem>();

            InitializeComponent();

            FitPadding();

            // An empty name fails only while an item is selected; with no selection the name box
            // is not checked.
            nameValidator.Criteria = e => selectedItem == null || this.nameTextBox.Text.Length > 0;
            validator.Validators = new IValidator[] { nameValidator };

            // The list rule passes when Checked is true or null and fails only when it is false.
            // Validating once here sets the initial state.
            checkedItemsValidator.Criteria = e => this.checkedList.Checked == null || this.checkedList.Checked == true;
            checkedItemsValidator.Validate();
        }

        public event EventHandler IsValidChanged;

        private void checkedItemsValidator_IsValidChanged(object sender, EventArgs e) {
            OnIsValidChanged(EventArgs.Empty);
        }

        private void validator_IsValidChanged(object sender, EventArgs e) {
            OnIsValidChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Both validators report through this one event, so a listener re-reads IsValid whichever
        /// of them changed.
        /// </summary>
        protected virtual void OnIsValidChanged(EventArgs e) {
            IsValidChanged?.Invoke(this, EventArgs.Empty);
        }

        public virtual bool IsValid {
            // The && chain short-circuits, so the two validator flags are read only when the
            // control's own Validate succeeds.
            get => Validate() && validator.IsValid && checkedItemsValidator.IsValid;
        }

        private FileDrawing[] drawings;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FileDrawing[] Drawigns {
            get => drawings;
            // Fill reads the new array at once and replaces every item, so earlier per-item edits
            // are lost.
            set {
                drawings = value;
                Fill();
            }
        }

        private List<PublishItem> items;

        public string[] Names {
            // Names are assigned by position up to the shorter length. With 3 items and 2 names,
            // items 0 and 1 are renamed and item 2 keeps its name. Nothing happens while there are
            // no items.
            set {
                if (items.Count > 0) {
                    for (int i = 0; i < items.Count && i < value.Length; i++) {
                        items[i].Name = value[i];
                    }

                    FillListView();
                }
            }
        }

        /// <summary>
        /// Each item gets its own clones of the format and thumbnail encoders from settings, each
        /// bound to just that item's drawing, so later edits to one item don't reach another.
        /// </summary>
        private void Fill() {
            var encoder = DrawingEncoder.EncoderFromString(Properties.Settings.Default.PublishEncoder);
            var tEncoder = DrawingEncoder.EncoderFromString(Properties.Settings.Default.PublishThumbnailEncoder);

            // The items and rows of earlier drawings go, so FillListView selects the first new one.
            items.Clear();
            checkedList.Items.Clear();
            for (int i = 0; i < drawings.Length; i++) {
                var p = new PublishItem();
                p.Index = i;
                p.Encoder = (DrawingEncoder)encoder.Clone();
                p.Encoder.Drawings = new FileDrawing[] { drawings[i] };
                p.Thumbnail.Encoder = (DrawingEncoder)tEncoder.Clone();
                p.Thumbnail.Encoder.Drawings = new FileDrawing[] { drawings[i] };
                p.Name = Properties.Settings.Default.PublishItemNameFormat;
                p.FormatName(drawings);
                items.Add(p);
            };

            // Every item starts checked, matching the rows FillListView adds as checked.
            checkedItems = new List<PublishItem>(items);

            checkedIndices.Clear();
            for (int i = 0; i < items.Count; i++) {
                checkedIndices.Add(i);
            }

            FillListView();
        }

        /// <summary>
        /// Rows are rebuilt from items by index, so items must have one entry per drawing.
        /// </summary>
        private void FillListView() {
            safeAction = true;

            int selectedIndex = -1;
            if (checkedList.SelectedIndex >= 0) {
                selectedIndex = checkedList.SelectedIndex;
            }

            checkedList.Items.Clear();

            checkedList.SuspendLayout();
            for (int i = 0; i < drawings.Length; i++) {
                var s = drawings[i].Pages[0].Size;
                // Every row is re-added as checked, so any earlier unchecking is lost.
                checkedList.Items.Add(items[i].FormattedName, true);
            }
            checkedList.Checked = true;
            checkedList.ResumeLayout();

            if (selectedIndex != -1) {
                checkedList.SelectedIndex = selectedIndex;
            }

            safeAction = false;

            // This runs after safeAction is cleared, so the list handler reacts and loads the
            // first item into the pane.
            if (selectedIndex == -1 && checkedList.SelectedIndex < 0 && checkedList.Items.Count > 0) {
                checkedList.SelectedIndex = 0;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PublishItem[] Items {
            get => items.ToArray();
            set {
                // Only the backing list changes; the list rows are not rebuilt here.
                items = new List<PublishItem>(value);
                OnItemsChanged(EventArgs.Empty);
            }
        }

        public event EventHandler ItemsChanged;

        protected virtual void OnItemsChanged(EventArgs e) {
            ItemsChanged?.Invoke(this, e);
        }

        private int selectedIndex;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex {
            get => selectedIndex;
            // An index outside items, including -1, throws in the indexer before any state
            // changes. The event fires before the pane is refreshed.
            set {
                selectedIndex = value;
                selectedItem = items[selectedIndex];
                OnSelectedIndexChanged(EventArgs.Empty);

                ShowItemProperties();
            }
        }

        public event EventHandler SelectedIndexChanged;

        protected virtual void OnSelectedIndexChanged(EventArgs e) {
            SelectedIndexChanged?.Invoke(this, e);
        }

        private PublishItem selectedItem;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PublishItem SelectedItem {
            get => selectedItem;
            set {
                // An item not in the list is ignored; for a repeated item, IndexOf picks the first
                // match.
                if (items.Contains(value)) {
                    SelectedIndex = items.IndexOf(value);
                }
            }
        }

        private List<int> checkedIndices;

        public int[] CheckedIndices {
            get {
                // The cached lists are rebuilt from the list's current checks on every read.
                UpdateCheckedItems();
                return checkedIndices.ToArray();
            }
            set {
                // This raises the event but doesn't change the list's checks, so the next read
                // replaces these values.
                checkedIndices = new List<int>(value);
                OnCheckedIndicesChanged(EventArgs.Empty);
            }
        }

        public event EventHandler CheckedIndicesChanged;

        protected virtual void OnCheckedIndicesChanged(EventArgs e) {
            CheckedIndicesChanged?.Invoke(this, e);
        }

        private List<PublishItem> checkedItems;

        public PublishItem[] CheckedItems {
            get {
                UpdateCheckedItems();
                return checkedItems.ToArray();
            }
            set {
                // The next read of CheckedItems rebuilds this list from the list's checks.
                checkedItems = new List<PublishItem>(value);
            }
        }

        /// <summary>
        /// Built on the first paint of the preview cell and reused after that.
        /// </summary>
        private GraphicsPath previewPath;

        /// <summary>
        /// safeAction is held while loading, so the combo change events raised here don't write
        /// back into the item.
        /// </summary>
        private void ShowItemProperties() {
            safeAction = true;

            nameTextBox.Text = selectedItem.FormattedName;
            previewPictureBox.Image = selectedItem.Encoder.GetPreview(0);

            formatEncoderCombo.Drawing = drawings[selectedIndex];
            // The combo gets a copy; the item's encoder changes only when
            // formatEncoderCombo_EncoderChanged assigns the combo's encoder back.
            formatEncoderCombo.Encoder = (DrawingEncoder)selectedItem.Encoder.Clone();

            thumbnailLinkLabel.Text = selectedItem.HasThumbnail ? "Change" : "Create";
            thumbnailEncoderCombo.Enabled = removeThumbnailLinkLabel.Enabled = selectedItem.HasThumbnail;

            // The thumbnail combo is loaded only when the item has a thumbnail; otherwise it keeps
            // its last values but stays disabled.
            if (selectedItem.HasThumbnail) {
                thumbnailEncoderCombo.Drawing = selectedItem.Thumbnail.Properties.CreateThumbnailDrawing(drawings[selectedIndex]);
                thumbnailEncoderCombo.Encoder = (DrawingEncoder)selectedItem.Thumbnail.Encoder.Clone();
            }

            safeAction = false;

            propertiesTableLayoutPanel.Enabled = true;
            previewPictureBox.Enabled = true;
        }

        private void checkedList_SelectedIndexChanged(object sender, EventArgs e) {
            if (safeAction) {
                return;
            }

            // A move to another row is refused while the current name is empty: the list is put
            // back on the old row. Reselecting the same index skips this check.
            if (checkedList.SelectedIndex != selectedIndex && !validator.Validate()) {
                SystemSounds.Beep.Play();
                checkedList.SelectedIndex = selectedIndex;
                return;
            }

            if (checkedList.SelectedIndex >= 0) {
                SelectedIndex = checkedList.SelectedIndex;
            } else {
                // With no row selected, the pane and preview are disabled instead of loaded.
                propertiesTableLayoutPanel.Enabled = false;
                previewPictureBox.Enabled = false;
            }
        }

        private void checkedList_CheckedIndicesChanged(object sender, EventArgs e) {
            if (safeAction) {
                return;
            }

            // Check changes made by FillListView are filtered out by safeAction, so only user
            // changes are forwarded.
            OnCheckedIndicesChanged(EventArgs.Empty);
        }

        private void UpdateCheckedItems() {
            // Indices map to items by position, so row i must be items[i].
            checkedIndices = new List<int>(checkedList.CheckedIndices.Count);
            checkedItems = new List<PublishItem>(checkedIndices.Count);

            foreach (int index in checkedList.CheckedIndices) {
                checkedIndices.Add(index);
                checkedItems.Add(items[index]);
            }
        }

        private void tableLayoutPanel1_CellPaint(object sender, TableLayoutCellPaintEventArgs e) {
            // Only the preview cell, column 0 of row 0, gets the decorated frame.
            if (e.Column == 0 && e.Row == 0) {
                if (Renderer.VisualStylesEnabled) {
                    e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                }
                
                // The path uses the cell height from its first paint; later height changes affect
                // only the bottom line drawn below.
                if (previewPath == null) {
                    var r = e.CellBounds;
                    var y = r.Height - 6;

                    previewPath = new GraphicsPath();
                    previewPath.AddLine(94, 6, 14, 6);
                    previewPath.AddArc(6, 6, 8, 8, -90, -90);
                    // With the 198-pixel row, y is 192. The path runs along the top from x 94 to
                    // 14, rounds the corner at 6,6, and curves from 6,94 to 94,192.
                    previewPath.AddBezier(6, 94, 6, 112, 94, 112, 94, y);
                }

                // The gradient fill is drawn only with visual styles; the outline is drawn in both
                // cases.
                if (Renderer.VisualStylesEnabled) {
                    using (var brush = new LinearGradientBrush(
                        new Rectangle(4, 4, 96, e.CellBounds.Height - 4), 
                            ControlPaint.Light(ControlPaint.Dark(this.BackColor)), 
                                this.BackColor, LinearGradientMode.Horizontal)) {
                        e.Graphics.FillPath(brush, previewPath);
                    }
                }

                e.Graphics.DrawPath(SystemPens.ControlDark, previewPath);
                e.Graphics.DrawLine(SystemPens.ControlDark, 94, e.CellBounds.Height - 6, 6, e.CellBounds.Height - 6);
            }
        }

        private void thumbnailLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (selectedItem != null) {
                if (selectedItem.HasThumbnail) {
                    // The shared dialog edits a thumbnail that already exists; its properties are
                    // stored only when it closes with OK.
                    var w = ThumbnailPropertiesDialog.Instance;
                    w.Drawing = drawings[selectedIndex];
                    w.Encoder = selectedItem.Thumbnail.Encoder;
                    w.ThumbnailProperties = selectedItem.Thumbnail.Properties;
                    if (w.ShowDialog(this) == DialogResult.OK) {
                        selectedItem.Thumbnail.Properties = w.ThumbnailProperties;
                    }
                } else {
                    // A first click only turns the thumbnail on; the refresh then shows Change and
                    // enables the thumbnail controls.
                    selectedItem.HasThumbnail = true;
                    ShowItemProperties();
                }
            }
        }

        private void thumbnailEncoderCombo_EncoderChanged(object sender, EventArgs e) {
            // The item takes the combo's encoder only for user changes, not while the pane is
            // loading.
            if (!safeAction && selectedItem != null) {
                selectedItem.Thumbnail.Encoder = thumbnailEncoderCombo.Encoder;
            }
        }

        private void removeThumbnailLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (selectedItem != null) {
                // The refresh disables the thumbnail controls and shows Create again.
                selectedItem.HasThumbnail = false;
                ShowItemProperties();
            }
        }

        private void applyThumbnailLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (selectedItem != null) {
                foreach (var item in items) {
                    if (item != selectedItem) {
                        // Each other item's own drawings are read before its thumbnail is
                        // replaced, then put back on the copy, so only the settings are shared.
                        var drawings = item.Thumbnail.Encoder.Drawings;
                        item.HasThumbnail = selectedItem.HasThumbnail;
                        item.Thumbnail = (ThumbnailPublishItem)selectedItem.Thumbnail.CloneWithoutDrawing();
                        item.Thumbnail.Encoder.Drawings = drawings;
                    }                    
                }
            }
        }

        private void nameTextBox_Leave(object sender, EventArgs e) {
            if (selectedItem != null) {
                selectedItem.ApplyNameFormat(nameTextBox.Text, drawings);
                // The label is updated in place, as applyNameLinkLabel_LinkClicked does, so the
                // user's check choices stay.
                checkedList.SetItem(selectedIndex, selectedItem.FormattedName);
            }
        }

        private void applyNameLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (selectedItem != null) {
                // The stored Name is spread to the other items, not the text shown, and each is
                // formatted against the drawing array.
                var name = selectedItem.Name;
                foreach (var item in items) {
                    if (item != selectedItem) {
                        item.FormatName(name, drawings);
                    }
                }

                // Rows are relabeled in place, the selected one too, so check states stay as they
                // are.
                for (int i = 0; i < items.Count; i++) {
                    checkedList.SetItem(i, items[i].FormattedName);
                }
            }
        }

        private void formatEncoderCombo_EncoderChanged(object sender, EventArgs e) {
            // Write-back follows the same rule as the thumbnail combo: only for user changes.
            if (!safeAction && selectedItem != null) {
                selectedItem.Encoder = formatEncoderCombo.Encoder;
            }
        }

        private void applyFormatLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (selectedItem != null) {
                foreach (var item in items) {
                    if (item != selectedItem) {
                        // The same pattern as the thumbnail copy: each item keeps its own drawings
                        // under a copy of the selected encoder settings.
                        var drawings = item.Encoder.Drawings;
                        item.Encoder =  (DrawingEncoder)selectedItem.Encoder.CloneWithoutDrawing();
                        item.Encoder.Drawings = drawings;
                    }
                    
                }
            }
        }

        /// <summary>
        /// One handler for both panels' size changes and both captions' expand changes.
        /// </summary>
        private void onNeedResize(object sender, EventArgs e) {
            FitToSize();
        }
    }
}
