/*
 * Editor panel for one Hotkey. Its labels show the title and description resolved through the
 * resource callback, and two drop-down lists pick the keyboard key and the mouse button. Each list
 * mirrors a parallel List, so a combo index is also an index into allKeys or allButtons. Picking a
 * value in one list resets the other to None, and user changes are written straight into the
 * assigned Hotkey and announced through HotkeyChanged. Modifiers are neither shown nor changed
 * here.
 */
namespace Cytelor.UI {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class HotkeySelector : UserControl {
        #region Fields
        private ResourceCallback getResource;
        private GraphicsPath framePath;
        private Hotkey hotkey;
        /// <summary>
        /// Enum.GetValues order. The constructor adds the combo items in this same order, which
        /// keeps combo index and list index equal.
        /// </summary>
        private List<FavouriteKeys> allKeys = new List<FavouriteKeys>((FavouriteKeys[])Enum.GetValues(typeof(FavouriteKeys)));
        private List<MouseButtons> allButtons = new List<MouseButtons>((MouseButtons[])Enum.GetValues(typeof(MouseButtons)));
        private IContainer components;
        private ComboBox keyComboBox;
        private Label titleLabel;
        private Label descriptionLabel;
        private Panel keyPanel;
        private ComboBox mouseButtonComboBox;
        private Panel keyControlsPanel;
        private Panel mouseControlsPanel;
        private Label mouseLabel;
        private Label keyboardLabel;
        private EventHandler HotkeyChangedEvent;
        /// <summary>
        /// True while ApplyHotkey selects entries, so the change handlers neither write back into
        /// the hotkey nor raise HotkeyChanged.
        /// </summary>
        private bool safeAction;
        #endregion Fields
        #region Constructors
        public HotkeySelector() {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.FixedHeight | ControlStyles.UserPaint, true);
            this.InitializeComponent();
            this.keyComboBox.SuspendLayout();
            foreach (FavouriteKeys key in this.allKeys) {
                this.keyComboBox.Items.Add(key);
            }
            this.keyComboBox.ResumeLayout();
            // XButton1 and XButton2 are removed before the combo is filled, so the index match
            // holds. What remains is None, Left, Right and Middle at indices 0 to 3.
            this.allButtons.Remove(MouseButtons.XButton1);
            this.allButtons.Remove(MouseButtons.XButton2);
            this.mouseButtonComboBox.SuspendLayout();
            foreach (MouseButtons button in this.allButtons) {
                this.mouseButtonComboBox.Items.Add(button);
            }
            this.mouseButtonComboBox.ResumeLayout();
        }
        #endregion Constructors
        #region Properties
        /// <summary>
        /// Resolves TitleKey and DescriptionKey to display text. It must be assigned before Hotkey,
        /// because ApplyHotkey does nothing while it is null.
        /// </summary>
        public ResourceCallback GetRecource {
            get {
                return this.getResource;
            }
            set {
                this.getResource = value;
            }
        }

        /// <summary>
        /// Drops the cached outline, since keyPanel is anchored bottom-right and moves on resize;
        /// FramePath rebuilds the outline at the next paint.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            if (this.framePath != null) {
                this.framePath.Dispose();
                this.framePath = null;
            }
            this.Invalidate();
            base.OnResize(e);
        }

        protected override void OnMove(EventArgs e) {
            if (this.framePath != null) {
                this.framePath.Dispose();
                this.framePath = null;
            }
            this.Invalidate();
            base.OnMove(e);
        }

        public GraphicsPath FramePath {
            get {
                if (this.framePath == null) {
                    this.CreateFramePath();
                }
                return this.framePath;
            }
        }

        /// <summary>
        /// Traces an outline around keyPanel with a rounded top-left corner whose diameter is half
        /// the panel height. With the designer layout (panel at 71,33, size 225x59), the diameter
        /// is 29 and a quarter arc sits in a 31x31 box at (40,32). The path then runs along the top
        /// to (297,32), down to (297,92) and left to (40,92), and CloseFigure returns it to the
        /// arc's start.
        /// </summary>
        private void CreateFramePath() {
            this.framePath = new GraphicsPath();
            int diameter = this.keyPanel.Height / 2;
            this.framePath.AddArc(this.keyPanel.Left - diameter - 2, this.keyPanel.Top - 1, diameter + 2, diameter + 2, 180, 90);
            this.framePath.AddLine(this.keyPanel.Right + 1, this.keyPanel.Top - 1, this.keyPanel.Right + 1, this.keyPanel.Bottom);
            this.framePath.AddLine(this.keyPanel.Right + 1, this.keyPanel.Bottom, this.keyPanel.Left - diameter - 2, this.keyPanel.Bottom);
            this.framePath.CloseFigure();
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // Three vertical gradients are drawn. The top half goes from lightest to light, the
            // band from 50% to 80% goes from dark to lightest, and the bottom fifth goes back to
            // dark.
            if (Renderer.VisualStylesEnabled) {
                Color dark = SystemColors.Highlight;
                Color light = ControlPaint.Light(SystemColors.Highlight);
                Color lightlight = ControlPaint.LightLight(SystemColors.Highlight);
                RectangleF rect = new RectangleF(0, (float)this.Height * 0.8f, this.Width, (float)this.Height * 0.2f);
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, lightlight, dark, LinearGradientMode.Vertical)) {
                    e.Graphics.FillRectangle(brush, rect);
                }
                rect = new RectangleF(0, (float)this.Height * 0.5f, this.Width, (float)this.Height * 0.3f + 1);
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, dark, lightlight, LinearGradientMode.Vertical)) {
                    e.Graphics.FillRectangle(brush, rect);
                }
                rect = new RectangleF(0, 0, this.Width, (float)this.Height * 0.5f);
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, lightlight, light, LinearGradientMode.Vertical)) {
                    e.Graphics.FillRectangle(brush, rect);
                }
                // Set after the fills, so only the outline drawn below is antialiased.
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            } else {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, new Rectangle(0, 0, this.Width, this.Height));
            }
            e.Graphics.DrawPath(SystemPens.HighlightText, this.FramePath);

        }
        #endregion Properties
        #region Methods
        public Hotkey Hotkey {
            get {
                return this.hotkey;
            }
            set {
                // Null disables the whole control. Otherwise the control is enabled and its lists
                // and labels are refreshed. HotkeyChanged fires in both cases.
                this.hotkey = value;
                if (this.hotkey == null) {
                    this.Enabled = false;
                } else {
                    if (!this.Enabled) {
                        this.Enabled = true;
                    }
                    this.ApplyHotkey();
                }
                this.OnHotkeyChanged(EventArgs.Empty);
            }
        }

        public event EventHandler HotkeyChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                this.HotkeyChangedEvent = (EventHandler)Delegate.Combine(this.HotkeyChangedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                this.HotkeyChangedEvent = (EventHandler)Delegate.Remove(this.HotkeyChangedEvent, value);
            }
        }

        protected virtual void OnHotkeyChanged(EventArgs e) {
            if (this.HotkeyChangedEvent != null) {
                this.HotkeyChangedEvent(this, e);
            }
        }

        private void ApplyHotkey() {
            if (this.getResource != null) {
                this.SuspendLayout();
                this.titleLabel.Text = this.getResource(this.hotkey.TitleKey);
                this.descriptionLabel.Text = this.getResource(this.hotkey.DescriptionKey);
                this.safeAction = true;
                // Selecting a real key here still resets the mouse list to None. The next line
                // then selects the hotkey's button, which resets the key list when the button is
                // not None, so a hotkey with both set shows only its button. A Keys value missing
                // from FavouriteKeys gives index -1 and clears the selection.
                this.keyComboBox.SelectedIndex = this.allKeys.IndexOf((FavouriteKeys)this.hotkey.Key);
                this.mouseButtonComboBox.SelectedIndex = this.allButtons.IndexOf(this.hotkey.MouseButton);
                this.safeAction = false;
                this.keyControlsPanel.Enabled = (this.hotkey.Target & HookTarget.Keyboard) != 0;
                this.mouseControlsPanel.Enabled = (this.hotkey.Target & HookTarget.Mouse) != 0;
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Suppose the user picks a key while a button is selected. The mouse list switches to
        /// None, and its handler writes MouseButtons.None into the hotkey and raises HotkeyChanged.
        /// This handler then writes the key and raises the event again. The reset comes before the
        /// safeAction check, so it also happens during ApplyHotkey.
        /// </summary>
        private void keyComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.keyComboBox.SelectedIndex != this.allKeys.IndexOf(FavouriteKeys.None)) {
                this.mouseButtonComboBox.SelectedIndex = this.allButtons.IndexOf(MouseButtons.None);
            }
            if (this.safeAction) {
                return;
            }
            this.hotkey.Key = (Keys)this.allKeys[this.keyComboBox.SelectedIndex];
            this.OnHotkeyChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Works like the key handler in reverse: a real button switches the key list to its None
        /// entry, and that list's handler writes the entry into the hotkey.
        /// </summary>
        private void mouseButtonComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.mouseButtonComboBox.SelectedIndex != this.allButtons.IndexOf(MouseButtons.None)) {
                this.keyComboBox.SelectedIndex = this.allKeys.IndexOf(FavouriteKeys.None);
            }
            if (this.safeAction) {
                return;
            }
            this.hotkey.MouseButton = this.allButtons[this.mouseButtonComboBox.SelectedIndex];
            this.OnHotkeyChanged(EventArgs.Empty);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.keyComboBox = new System.Windows.Forms.ComboBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.keyPanel = new System.Windows.Forms.Panel();
            this.mouseLabel = new System.Windows.Forms.Label();
            this.keyboardLabel = new System.Windows.Forms.Label();
            this.mouseControlsPanel = new System.Windows.Forms.Panel();
            this.mouseButtonComboBox = new System.Windows.Forms.ComboBox();
            this.keyControlsPanel = new System.Windows.Forms.Panel();
            this.keyPanel.SuspendLayout();
            this.mouseControlsPanel.SuspendLayout();
            this.keyControlsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // keyComboBox
            // 
            this.keyComboBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.keyComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.keyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.keyComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.keyComboBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.keyComboBox.FormattingEnabled = true;
            this.keyComboBox.Location = new System.Drawing.Point(7, 4);
            this.keyComboBox.Name = "keyComboBox";
            this.keyComboBox.Size = new System.Drawing.Size(131, 21);
            this.keyComboBox.TabIndex = 3;
            this.keyComboBox.SelectedIndexChanged += new System.EventHandler(this.keyComboBox_SelectedIndexChanged);
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.titleLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.titleLabel.Location = new System.Drawing.Point(0, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(32, 13);
            this.titleLabel.TabIndex = 4;
            this.titleLabel.Text = "Title";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.descriptionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.descriptionLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.descriptionLabel.Location = new System.Drawing.Point(0, 13);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(60, 13);
            this.descriptionLabel.TabIndex = 5;
            this.descriptionLabel.Text = "Description";
            // 
            // keyPanel
            // 
            this.keyPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.keyPanel.BackColor = System.Drawing.Color.Transparent;
            this.keyPanel.Controls.Add(this.mouseLabel);
            this.keyPanel.Controls.Add(this.keyboardLabel);
            this.keyPanel.Controls.Add(this.mouseControlsPanel);
            this.keyPanel.Controls.Add(this.keyControlsPanel);
            this.keyPanel.Location = new System.Drawing.Point(71, 33);
            this.keyPanel.Name = "keyPanel";
            this.keyPanel.Size = new System.Drawing.Size(225, 59);
            this.keyPanel.TabIndex = 6;
            // 
            // mouseLabel
            // 
            this.mouseLabel.AutoSize = true;
            this.mouseLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mouseLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.mouseLabel.Location = new System.Drawing.Point(3, 37);
            this.mouseLabel.Name = "mouseLabel";
            this.mouseLabel.Size = new System.Drawing.Size(52, 13);
            this.mouseLabel.TabIndex = 6;
            this.mouseLabel.Text = "Mouse: ";
            // 
            // keyboardLabel
            // 
            this.keyboardLabel.AutoSize = true;
            this.keyboardLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.keyboardLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.keyboardLabel.Location = new System.Drawing.Point(4, 11);
            this.keyboardLabel.Name = "keyboardLabel";
            this.keyboardLabel.Size = new System.Drawing.Size(68, 13);
            this.keyboardLabel.TabIndex = 5;
            this.keyboardLabel.Text = "Keyboard: ";
            // 
            // mouseControlsPanel
            // 
            this.mouseControlsPanel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.mouseControlsPanel.Controls.Add(this.mouseButtonComboBox);
            this.mouseControlsPanel.Location = new System.Drawing.Point(82, 31);
            this.mouseControlsPanel.Name = "mouseControlsPanel";
            this.mouseControlsPanel.Size = new System.Drawing.Size(140, 28);
            this.mouseControlsPanel.TabIndex = 4;
            // 
            // mouseButtonComboBox
            // 
            this.mouseButtonComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mouseButtonComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.mouseButtonComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mouseButtonComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mouseButtonComboBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mouseButtonComboBox.FormattingEnabled = true;
            this.mouseButtonComboBox.Location = new System.Drawing.Point(7, 3);
            this.mouseButtonComboBox.Name = "mouseButtonComboBox";
            this.mouseButtonComboBox.Size = new System.Drawing.Size(129, 21);
            this.mouseButtonComboBox.TabIndex = 3;
            this.mouseButtonComboBox.SelectedIndexChanged += new System.EventHandler(this.mouseButtonComboBox_SelectedIndexChanged);
            // 
            // keyControlsPanel
            // 
            this.keyControlsPanel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.keyControlsPanel.Controls.Add(this.keyComboBox);
            this.keyControlsPanel.Location = new System.Drawing.Point(82, 0);
            this.keyControlsPanel.Name = "keyControlsPanel";
            this.keyControlsPanel.Size = new System.Drawing.Size(143, 28);
            this.keyControlsPanel.TabIndex = 4;
            // 
            // HotkeySelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Highlight;
            this.Controls.Add(this.keyPanel);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.titleLabel);
            this.Name = "HotkeySelector";
            this.Size = new System.Drawing.Size(299, 95);
            this.keyPanel.ResumeLayout(false);
            this.keyPanel.PerformLayout();
            this.mouseControlsPanel.ResumeLayout(false);
            this.keyControlsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Methods
    }
}
