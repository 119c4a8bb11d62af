using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cytelor.UI
{
    /// <summary>
    /// Serves as the base UserControl for all Palette classes.
    /// </summary>
    /// <typeparam name="T">The palette's item type.</typeparam>
    public abstract class Palette<T> : ThemedUserControl
    {
        private IContainer components;
        private Button changeButton;
        private BoardItemDisplay<T> itemDisplay;
        private TableLayoutPanel tableLayoutPanel;
        private LinkLabel presetsLinkLabel;
        private RemoveItemDisplay<T> removeItemDisplay;
        private Board<T> presetsBoard;

        #region Private nondesigner fields
        private Caption additionalCaptionControl;
        /// <summary>
        /// Set while the Item setter pushes a value into the display, so itemDisplay_ItemChanged
        /// does not route it back through PrepareFromDisplay and re-enter the setter.
        /// </summary>
        bool safeAction = false;
        #endregion
        #region Private designable fields
        private T item;
        private bool showAdditionalOptions = false;
        private Control additionalOptionsControl;
        private bool additionalOptionsExpanded = true;
        private bool presetsExpanded = true;
        private int lastSize;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the Palette class.
        /// </summary>
        public Palette()
        {
            InitializeComponent();

            // UserPaint with double buffering lets the themed background and the table's cell
            // painting draw without flicker.
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);

            // FitPadding is called after InitializeComponent, because it works on the child
            // controls created there.
            FitPadding();
        }
        #endregion
        #region Virtual methods
        /// <summary>
        /// When overridden in a child class, prepares an input item for output to the display.
        /// </summary>
        /// <param name="t">The item to prepare.</param>
        /// <returns>The prepared item.</returns>
        protected virtual T PrepareToDisplay(T t) { return t; }
        /// <summary>
        /// When overridden in a child class, prepares an input item from the presets for use when
        /// changing it.
        /// </summary>
        /// <param name="t">The item to prepare.</param>
        /// <returns>The prepared item.</returns>
        protected virtual T PrepareFromPresets(T t) { return t; }
        /// <summary>
        /// When overridden in a child class, prepares an input item from the display for use when
        /// changing it.
        /// </summary>
        /// <param name="t">The item to prepare.</param>
        /// <returns>The prepared item.</returns>
        protected virtual T PrepareFromDisplay(T t) { return t; }
        #endregion
        #region Abstract methods
        /// <summary>
        /// When overridden in a child class, creates a new Board control for the presets.
        /// </summary>
        /// <returns>A new instance of Board.</returns>
        protected abstract Board<T> CreateBoard();
        /// <summary>
        /// When overridden in a child class, creates a new BoardItemDisplay control for the display.
        /// </summary>
        /// <returns>A new instance of BoardItemDisplay.</returns>
        protected abstract BoardItemDisplay<T> CreateBoardItemDisplay();
        /// <summary>
        /// When overridden in a child class, creates a new RemoveItemDisplay control to remove items
        /// from the presets.
        /// </summary>
        /// <returns>A new instance of RemoveItemDisplay.</returns>
        protected abstract RemoveItemDisplay<T> CreateRemoveItemDisplay();
        /// <summary>
        /// When overridden in a child class, handles changing the display's item.
        /// </summary>
        /// <returns>The new item. Leave null for no change.</returns>
        protected abstract T ChangeItem();
        #endregion
        #region Control overrides
        /// <summary>
        /// Releases the unmanaged resources used by the Palette and its child controls
        /// and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
        /// <summary>
        /// Gets a value indicating whether the palette draws a border.
        /// </summary>
        public override bool HasBorder { get { return false; } }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.changeButton = new Button();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.itemDisplay = CreateBoardItemDisplay();
            this.presetsLinkLabel = new LinkLabel();
            this.removeItemDisplay = CreateRemoveItemDisplay();
            this.presetsBoard = CreateBoard();
            this.tableLayoutPanel.SuspendLayout();
            this.additionalCaptionControl = new Caption();
            this.SuspendLayout();
            // 
            // additionalCaptionControl
            // 
            this.additionalCaptionControl.Dock = DockStyle.Top;
            this.additionalCaptionControl.Size = new Size(248, 24);
            this.additionalCaptionControl.TabIndex = 0;
            this.additionalCaptionControl.Text = "Additional";
            this.additionalCaptionControl.Visible = false;
            this.additionalCaptionControl.ExpandedChanged += new EventHandler(this.onNeedResize);
            // 
            // changeButton
            // 
            this.changeButton.Dock = DockStyle.Fill;
            this.changeButton.Location = new Point(174, 3);
            this.changeButton.Margin = new Padding(6, 3, 3, 3);
            this.changeButton.Name = "changeButton";
            this.changeButton.Size = new Size(71, 24);
            this.changeButton.TabIndex = 4;
            this.changeButton.Text = "&Change";
            this.changeButton.UseVisualStyleBackColor = false;
            this.changeButton.Click += new EventHandler(this.changeButton_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanel.Controls.Add(this.changeButton, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.itemDisplay, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.presetsLinkLabel, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.removeItemDisplay, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.presetsBoard, 0, 2);
            this.tableLayoutPanel.Dock = DockStyle.Top;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new Padding(0, 0, 0, 2);
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new Size(248, 182);
            this.tableLayoutPanel.TabIndex = 7;
            this.tableLayoutPanel.CellPaint += new TableLayoutCellPaintEventHandler(this.tableLayoutPanel_CellPaint);
            // 
            // itemDisplay
            // 
            this.itemDisplay.AllowDrop = true;
            this.itemDisplay.Dock = DockStyle.Fill;
            this.itemDisplay.Location = new Point(3, 3);
            this.itemDisplay.Name = "itemDisplay";
            this.tableLayoutPanel.SetRowSpan(this.itemDisplay, 2);
            this.itemDisplay.Size = new Size(162, 44);
            this.itemDisplay.TabIndex = 5;
            this.itemDisplay.ItemChanged += new EventHandler(this.itemDisplay_ItemChanged);
            this.itemDisplay.DoubleClick += new EventHandler(this.changeButton_Click);
            // 
            // presetsLinkLabel
            // 
            this.presetsLinkLabel.BackColor = Color.Transparent;
            this.presetsLinkLabel.LinkColor = SystemColors.InactiveCaptionText;
            this.presetsLinkLabel.ActiveLinkColor = SystemColors.ActiveCaptionText;
            this.presetsLinkLabel.Dock = DockStyle.Fill;
            this.presetsLinkLabel.Location = new Point(16, 0);
            this.presetsLinkLabel.Name = "presetsLinkLabel";
            this.presetsLinkLabel.Size = new Size(58, 14);
            this.presetsLinkLabel.TabIndex = 6;
            this.presetsLinkLabel.Margin = new Padding(16, 3, 3, 3);
            this.presetsLinkLabel.TabStop = true;
            this.presetsLinkLabel.Text = "Presets";
            this.presetsLinkLabel.LinkBehavior = LinkBehavior.NeverUnderline;
            this.presetsLinkLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.presetsLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.presetsLinkLabel_LinkClicked);
            // 
            // removeItemDisplay
            // 
            this.removeItemDisplay.AllowDrop = true;
            this.tableLayoutPanel.SetColumnSpan(this.removeItemDisplay, 2);
            this.removeItemDisplay.Dock = DockStyle.Right;
            this.removeItemDisplay.Location = new Point(225, 160);
            this.removeItemDisplay.Margin = new Padding(0, 0, 3, 2);
            this.removeItemDisplay.Name = "removeItemDisplay";
            this.removeItemDisplay.Size = new Size(20, 18);
            this.removeItemDisplay.TabIndex = 9;
            this.removeItemDisplay.ItemRemoved += new EventHandler<BoardItemEventArgs>(this.removeItemDisplay_ItemRemoved);
            // 
            // presetsBoard
            // 
            this.presetsBoard.AllowDrop = true;
            this.presetsBoard.AutoScroll = true;
            this.presetsBoard.AutoScrollMinSize = new Size(240, 25);
            this.tableLayoutPanel.SetColumnSpan(this.presetsBoard, 2);
            this.presetsBoard.Dock = DockStyle.Fill;
            this.presetsBoard.ItemSize = new Size(24, 24);
            this.presetsBoard.Location = new Point(3, 53);
            this.presetsBoard.Name = "presetsBoard";
            this.presetsBoard.Rendered = true;
            this.presetsBoard.Size = new Size(242, 104);
            this.presetsBoard.TabIndex = 11;
            this.presetsBoard.ItemClicked += new EventHandler<BoardItemEventArgs>(this.presetsBoard_ItemClicked);
            // 
            // Palette
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.additionalCaptionControl);
            this.Name = "Palette";
            this.Padding = new Padding(0, 0, 0, 4);
            this.Size = new Size(248, 160);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Gets the size of the visible area of the child display.
        /// </summary>
        public Size DisplaySize { get { return itemDisplay.Size; } }

        /// <summary>
        /// Gets or sets the item contained in the palette.
        /// </summary>
        public T Item
        {
            get { return item; }
            set
            {
                item = value;
                // The flag is cleared only after ItemChanged has been raised; if a handler throws,
                // it stays true and later display edits are ignored.
                safeAction = true;
                itemDisplay.Item = PrepareToDisplay(value);
                // ItemChanged is raised on every assignment, even when the new value equals the
                // old one.
                OnItemChanged(EventArgs.Empty);
                safeAction = false;
            }
        }
        /// <summary>
        /// The designer writes Item only when it differs from default(T), so a null reference or a
        /// zero-valued struct is never serialized.
        /// </summary>
        private bool ShouldSerializeItem() { return !object.Equals(item, default(T)); }
        private void ResetItem() { item = default(T); }
        /// <summary>
        /// Occurs when the Item property has changed.
        /// </summary>
        public event EventHandler ItemChanged;
        /// <summary>
        /// Raises the ItemChanged event.
        /// </summary>
        /// <param name="e">An EventArgs object that contains the event data.</param>
        protected virtual void OnItemChanged(EventArgs e)
        {
            if (ItemChanged != null)
                ItemChanged(this, e);
        }

        private void changeButton_Click(object sender, EventArgs e)
        {
            T t = ChangeItem();
            // object.Equals(t, null) boxes t, so for a value type T it is never null and every
            // result of ChangeItem is assigned; only a reference or nullable T can mean "no
            // change".
            if (!object.Equals(t, null))
                Item = t;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the additional options for the palette should be visible.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowAdditionalOptions
        {
            get { return showAdditionalOptions; }
            set
            {
                showAdditionalOptions = value;
                additionalCaptionControl.Visible = showAdditionalOptions;
                if (!showAdditionalOptions)
                    additionalCaptionControl.Expanded = false;
                OnShowAdditionalOptionsChanged(EventArgs.Empty);
            }
        }
        /// <summary>
        /// Occurs when the ShowAdditionalOptions property has changed.
        /// </summary>
        public event EventHandler ShowAdditionalOptionsChanged;
        /// <summary>
        /// Raises the ShowAdditionalOptionsChanged event.
        /// </summary>
        /// <param name="e">An EventArgs object that contains the event data.</param>
        protected virtual void OnShowAdditionalOptionsChanged(EventArgs e)
        {
            if (ShowAdditionalOptionsChanged != null)
                ShowAdditionalOptionsChanged(this, e);
        }

        /// <summary>
        /// Gets or sets the control that will go in the additional options group box.
        /// </summary>
        public Control AdditionalOptionsControl
        {
            get { return additionalOptionsControl; }
            set
            {
                SuspendLayout();
                if (additionalOptionsControl != null)
                {
                    Controls.Remove(additionalOptionsControl);
                    // Removes the old control from the designer container as well, so a replaced
                    // control is not left sited on the form.
                    if (components != null)
                        components.Remove(additionalOptionsControl);
                }
                additionalOptionsControl = value;
                if (additionalOptionsControl != null)
                {
                    additionalCaptionControl.ControlToExpand = additionalOptionsControl;
                    additionalCaptionControl.Visible = true;
                    additionalOptionsControl.Dock = DockStyle.Top;
                    Controls.Add(additionalOptionsControl);
                    // Index 1 places the options control just behind the table in docking order;
                    // with DockStyle.Top, controls at higher indexes dock first, so the caption
                    // ends up on top, then the options control, then the table.
                    Controls.SetChildIndex(additionalOptionsControl, 1);
                    // Enforces a left indent of at least 12 pixels under the caption, keeping any
                    // larger padding the caller set.
                    if (additionalOptionsControl.Padding.Left < 12)
                        additionalOptionsControl.Padding = new Padding(12, additionalOptionsControl.Padding.Top, additionalOptionsControl.Padding.Right, additionalOptionsControl.Padding.Bottom);
                }
                else
                    additionalCaptionControl.Visible = false;
                ResumeLayout();
                // FitToSize runs after ResumeLayout, so it measures the new child layout.
                FitToSize();
                OnAdditionalOptionsControlChanged(EventArgs.Empty);
            }
        }
        private bool ShouldSerializeAdditionalOptionsControl() { return !(additionalOptionsControl == null); }
        private void ResetAdditionalOptionsControl() { additionalOptionsControl = null; }
        /// <summary>
        /// Occurs when the AdditionalOptionsControl property has changed.
        /// </summary>
        public event EventHandler AdditionalOptionsControlChanged;
        /// <summary>
        /// Raises the AdditionalOptionsControlChanged event.
        /// </summary>
        /// <param name="e">An EventArgs object that contains the event data.</param>
        protected virtual void OnAdditionalOptionsControlChanged(EventArgs e)
        {
            if (AdditionalOptionsControlChanged != null)
                AdditionalOptionsControlChanged(this, e);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the additional options for the palette are
        /// visible.
        /// </summary>
        [DefaultValue(true)]
        public bool AddionalOptionsExpanded
        {
            get { return additionalOptionsExpanded; }
            set
            {
                // Only the field changes; nothing in the shown code reads it to expand or collapse
                // the caption.
                additionalOptionsExpanded = value;
                OnAddionalOptionsExpandedChanged(EventArgs.Empty);
            }
        }
        /// <summary>
        /// Occurs when the AddionalOptionsExpanded property has changed.
        /// </summary>
        public event EventHandler AddionalOptionsExpandedChanged;
        /// <summary>
        /// Raises the AddionalOptionsExpandedChanged event.
        /// </summary>
        /// <param name="e">An EventArgs object that contains the event data.</param>
        protected virtual void OnAddionalOptionsExpandedChanged(EventArgs e)
        {
            if (AddionalOptionsExpandedChanged != null)
                AddionalOptionsExpandedChanged(this, e);
        }

        #region Layout handlers
        private void tableLayoutPanel_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            if (Renderer.VisualStylesEnabled)
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            // Rows 2 and 3 are the presets board and the remove target; the shaded frame around
            // them is painted only while the presets are expanded.
            if ((e.Row == 2 || e.Row == 3) && presetsExpanded)
            {
                if (Renderer.VisualStylesEnabled)
                {
                    if (e.Row == 2)
                    {
                        using (LinearGradientBrush brush = new LinearGradientBrush(e.CellBounds, SystemColors.Control, ControlPaint.LightLight(SystemColors.ControlDark), LinearGradientMode.Vertical))
                            e.Graphics.FillRectangle(brush, e.CellBounds);
                    }
                    else if (e.Row == 3)
                    {
                        using (LinearGradientBrush brush = new LinearGradientBrush(e.CellBounds, ControlPaint.LightLight(SystemColors.ControlDark), SystemColors.Control, LinearGradientMode.Vertical))
                            e.Graphics.FillRectangle(brush, e.CellBounds);
                    }
                }
                using (Pen pen = new Pen(SystemColors.ControlDark, 1f))
                {
                    if (e.Column == 0)
                        e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Left, e.CellBounds.Bottom - 1);
                    else
                        e.Graphics.DrawLine(pen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                }
            }

            if ((e.Column == 0 && e.Row == 1) || e.Row == 3)
            {
                using (Pen pen = new Pen(SystemColors.ControlDark, 1f))
                    e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right, e.CellBounds.Bottom - 1);
            }
            else if (e.Column == 1 && e.Row == 1)
            {
                // Draws the tab behind the Presets link: a Bezier rise of 16 pixels from the left
                // edge, then a top edge and a right edge. When collapsed, the figure is closed so
                // the bottom edge is drawn too; when expanded, the bottom stays open into the
                // frame below.
                GraphicsPath path = new GraphicsPath();
                path.AddBezier(e.CellBounds.Left, e.CellBounds.Bottom - 1,
                    e.CellBounds.Left + 8, e.CellBounds.Bottom - 1,
                    e.CellBounds.Left + 8, e.CellBounds.Top,
                    e.CellBounds.Left + 16, e.CellBounds.Top);
                path.AddLine(e.CellBounds.Left + 16, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Top);
                path.AddLine(e.CellBounds.Right - 1, e.CellBounds.Top,
                    e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                if (!presetsExpanded)
                    path.CloseFigure();

                if (Renderer.VisualStylesEnabled)
                {
                    using (LinearGradientBrush brush = new LinearGradientBrush(e.CellBounds, SystemColors.InactiveCaption, SystemColors.Control, LinearGradientMode.Vertical))
                        e.Graphics.FillPath(brush, path);
                }
                else
                    e.Graphics.FillPath(SystemBrushes.InactiveCaption, path);
                e.Graphics.DrawPath(SystemPens.ControlDark, path);
            }
        }

        /// <summary>
        /// Gets or sets whether to expand the presets area.
        /// </summary>
        [DefaultValue(true)]
        public bool PresetsExpanded
        {
            get { return presetsExpanded; }
            set 
            {
                SuspendLayout();
                if (value)
                {
                    // The getter still returns the old state at this point, because
                    // presetsExpanded is assigned only after the rows are resized. This check
                    // skips work when the value does not change.
                    if (!PresetsExpanded)
                    {
                        // Restores the height saved when the area was collapsed. lastSize is 0
                        // until the first collapse.
                        tableLayoutPanel.Size = new Size(tableLayoutPanel.Width, lastSize);
                        tableLayoutPanel.RowStyles[2].Height = 100f;
                        // Row 3 is restored to 16, not its designer height of 20.
                        tableLayoutPanel.RowStyles[3].Height = 16;
                    }
                }
                else
                {
                    if (PresetsExpanded)
                    {
                        lastSize = tableLayoutPanel.Height;
                        // The collapsed height is rows 0 and 1 plus 4, so 30 + 20 + 4 = 54 pixels
                        // with the designer values.
                        tableLayoutPanel.Size = new Size(tableLayoutPanel.Width, (int)(tableLayoutPanel.RowStyles[0].Height + tableLayoutPanel.RowStyles[1].Height) + 4);
                        tableLayoutPanel.RowStyles[2].Height = 0;
                        tableLayoutPanel.RowStyles[3].Height = 0;
                    }
                }
                ResumeLayout();
                presetsExpanded = value;
                FitToSize();
                OnPresetsExpandedChanged(EventArgs.Empty);
            }
        }
        /// <summary>
        /// Occurs when the PresetsExpanded property has changed.
        /// </summary>
        public event EventHandler PresetsExpandedChanged;
        /// <summary>
        /// Raises the PresetsExpandedChanged event.
        /// </summary>
        /// <param name="e">An EventArgs object that contains the event data.</param>
        protected virtual void OnPresetsExpandedChanged(EventArgs e)
        {
            if (PresetsExpandedChanged != null)
                PresetsExpandedChanged(this, e);
        }

        private void presetsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SuspendLayout();
            this.PresetsExpanded = !this.PresetsExpanded;
            ResumeLayout();
        }
        #endregion

        /// <summary>
        /// Overrides the OnLayout method of the control.
        /// </summary>
        /// <param name="e">A LayoutEventArgs object that contains the event data.</param>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            FitToSize();
        }

        private void onNeedResize(object sender, EventArgs e) { FitToSize(); }

        /// <summary>
        /// Adds a preset to the list without copying it.
        /// </summary>
        /// <param name="item">The BoardItem to add.</param>
        public void AddPreset(BoardItem item)
        {
            // An item of any other type would make the cast in presetsBoard_ItemClicked throw when
            // the item is clicked. A null Item also fails this check.
            if (!(item.Item is T))
                throw new ArgumentException("Invalid BoardItem type");
            presetsBoard.AddItem(item); 
        }
        private void presetsBoard_ItemClicked(object sender, BoardItemEventArgs e)
        {
            // A click on a preset goes through PrepareFromPresets, then through the Item setter,
            // which applies PrepareToDisplay before showing it.
            Item = PrepareFromPresets((T)(e.Item.Item));
        }
        private void itemDisplay_ItemChanged(object sender, EventArgs e)
        {
            if (!safeAction)
                Item = PrepareFromDisplay(itemDisplay.Item);
        }
        private void removeItemDisplay_ItemRemoved(object sender, BoardItemEventArgs e)
        {
            // Items dropped on the remove target are taken off the presets board.
            presetsBoard.RemoveItem(e.Item);
        }
    }
}
