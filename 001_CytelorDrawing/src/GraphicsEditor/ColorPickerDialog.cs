/*
 * A shared colour-picking form with a picker control on the left and two colour boards, custom and
 * known colours, on tabs to the right. The current choice is kept in color and synchronized with
 * the picker in both directions, and safeSet stops the picker's change event from echoing back.
 * Clicking a board swatch loads that colour into both places. OK and Cancel set DialogResult and
 * hide the form instead of closing it, so the same Instance is reused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class ColorPickerDialog : Form
    {
        #region Constructors

        public ColorPickerDialog()
        {
            InitializeComponent();

            // Events
            this.colorPicker.ColorChanged += new EventHandler(colorPicker_ColorChanged);
            // Both boards share one click handler, which reads the colour from the clicked item.
            this.customColorsBoard.ItemClicked += new EventHandler<Cytelor.UI.BoardItemEventArgs>(colorsBoard_ItemClicked);
            this.knownColorsBoard.ItemClicked += new EventHandler<Cytelor.UI.BoardItemEventArgs>(colorsBoard_ItemClicked);
        }

        #endregion

        #region Properties

        // Singleton
        static ColorPickerDialog instance;
        /// <summary>
        /// The instance is created lazily on first access and is never reset here, so all callers
        /// share its colour and board state.
        /// </summary>
        public static ColorPickerDialog Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ColorPickerDialog();
                }

                return instance;
            }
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

        #endregion

        #region Properties

        /// <summary>
        /// True while this class writes to the picker itself, so that the picker's ColorChanged
        /// event does not copy a value back into color.
        /// </summary>
        bool safeSet = false;

        /// <summary>
        /// Color, that display on control.
        /// </summary>
        Color color;
        public Color Color
        {
            get { return this.color; }
            set 
            {
                this.color = value;
                // Writing to the picker raises ColorChanged; because safeSet is true, the handler
                // ignores that event and color stays exactly as assigned.
                if (!this.safeSet)
                {
                    this.safeSet = true;
                    this.colorPicker.Color = this.color;
                    this.safeSet = false;
                }
            }
        }

        #endregion

        #region ColorPicker

        void colorPicker_ColorChanged(object sender, EventArgs e)
        {
            // An empty colour from the picker is ignored, so color keeps its last real value.
            if (!this.safeSet && this.colorPicker.Color != Color.Empty)
            {
                this.color = this.colorPicker.Color;
            }
        }

        #endregion

        #region Palette

        void colorsBoard_ItemClicked(object sender, Cytelor.UI.BoardItemEventArgs e)
        {
            if (!safeSet)
            {
                ColorsBoard board = sender as ColorsBoard;
                if (board != null)
                {
                    // Board items hold Color values, and an item of any other type would throw
                    // here.
                    Color color = (Color)e.Item.Item;
                    if (color != Color.Empty)
                    {
                        // The picker and color are both set while safeSet is true, so the picker's
                        // change event does not write color a second time.
                        this.safeSet = true;
                        this.colorPicker.Color = color;
                        this.color = color;
                        this.safeSet = false;
                    }
                }
            }   
        }

        #endregion

        #region Remove Color Indicator
        void removeColorDisplay_ItemRemoved(object sender, Cytelor.UI.BoardItemEventArgs e)
        {
            if (e.Item != null)
            {
                this.customColorsBoard.RemoveItem(e.Item);
            }
        }
        #endregion

        #region Help rendering

        void helpButton_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(
                this,
                Path.Combine(Application.StartupPath, "HeliCapture.Help.chm"),
                HelpNavigator.KeywordIndex,
                "Color Picker");
        }

        #endregion

        #region Designer

        private IContainer components = null;
        private ColorPicker colorPicker;
        private CustomColorsBoard customColorsBoard;
        private Button cancelButton;
        private Button okButton;
        private Button helpButton;
        private TabControl tabControl;
        private TabPage customTabPage;
        private TabPage knownTabPage;
        private KnownColorsBoard knownColorsBoard;
        private Panel customColorsTasksPanel;
        private RemoveColorDisplay removeColorDisplay;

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
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.helpButton = new Button();
            this.tabControl = new TabControl();
            this.customTabPage = new TabPage();
            this.customColorsBoard = new CustomColorsBoard();
            this.customColorsTasksPanel = new Panel();
            this.knownTabPage = new TabPage();
            this.knownColorsBoard = new KnownColorsBoard();
            this.colorPicker = new ColorPicker();
            this.removeColorDisplay = new RemoveColorDisplay();
            this.tabControl.SuspendLayout();
            this.customTabPage.SuspendLayout();
            this.customColorsTasksPanel.SuspendLayout();
            this.knownTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(415, 258);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new Point(334, 258);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "&OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // helpButton
            // 
            this.helpButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.helpButton.Location = new Point(3, 258);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new Size(75, 23);
            this.helpButton.TabIndex = 4;
            this.helpButton.Text = "&Help";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new EventHandler(this.helpButton_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.customTabPage);
            this.tabControl.Controls.Add(this.knownTabPage);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(202, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(291, 252);
            this.tabControl.TabIndex = 5;
            // 
            // customTabPage
            // 
            this.customTabPage.Controls.Add(this.customColorsBoard);
            this.customTabPage.Controls.Add(this.customColorsTasksPanel);
            this.customTabPage.Location = new Point(4, 22);
            this.customTabPage.Name = "customTabPage";
            this.customTabPage.Padding = new Padding(3);
            this.customTabPage.Size = new Size(283, 226);
            this.customTabPage.TabIndex = 0;
            this.customTabPage.Text = "Custom";
            this.customTabPage.UseVisualStyleBackColor = true;
            // 
            // customColorsBoard
            // 
            this.customColorsBoard.AllowDrop = true;
            this.customColorsBoard.AutoScroll = true;
            this.customColorsBoard.AutoScrollMinSize = new Size(275, 17);
            this.customColorsBoard.Dock = DockStyle.Fill;
            this.customColorsBoard.Location = new Point(3, 3);
            this.customColorsBoard.Name = "customColorsBoard";
            this.customColorsBoard.Rendered = true;
            this.customColorsBoard.Size = new Size(277, 202);
            this.customColorsBoard.TabIndex = 1;
            // 
            // customColorsTasksPanel
            // 
            this.customColorsTasksPanel.Controls.Add(this.removeColorDisplay);
            this.customColorsTasksPanel.Dock = DockStyle.Bottom;
            this.customColorsTasksPanel.Location = new Point(3, 205);
            this.customColorsTasksPanel.Name = "customColorsTasksPanel";
            this.customColorsTasksPanel.Size = new Size(277, 18);
            this.customColorsTasksPanel.TabIndex = 0;
            // 
            // knownTabPage
            // 
            this.knownTabPage.Controls.Add(this.knownColorsBoard);
            this.knownTabPage.Location = new Point(4, 22);
            this.knownTabPage.Name = "knownTabPage";
            this.knownTabPage.Padding = new Padding(3);
            this.knownTabPage.Size = new Size(244, 226);
            this.knownTabPage.TabIndex = 1;
            this.knownTabPage.Text = "Known Colors";
            this.knownTabPage.UseVisualStyleBackColor = true;
            // 
            // knownColorsBoard
            // 
            this.knownColorsBoard.AllowDrop = true;
            this.knownColorsBoard.AutoScroll = true;
            this.knownColorsBoard.AutoScrollMinSize = new Size(220, 221);
            this.knownColorsBoard.Dock = DockStyle.Fill;
            this.knownColorsBoard.Location = new Point(3, 3);
            this.knownColorsBoard.Name = "knownColorsBoard";
            this.knownColorsBoard.Rendered = true;
            this.knownColorsBoard.Size = new Size(238, 220);
            this.knownColorsBoard.TabIndex = 1;
            // 
            // colorPicker
            // 
            this.colorPicker.Color = Color.FromArgb(253, 10, 15);
            this.colorPicker.Dock = DockStyle.Left;
            this.colorPicker.Location = new Point(0, 0);
            this.colorPicker.Name = "colorPicker";
            this.colorPicker.Size = new Size(202, 252);
            this.colorPicker.TabIndex = 0;
            // 
            // removeColorDisplay
            // 
            this.removeColorDisplay.Dock = DockStyle.Right;
            this.removeColorDisplay.Location = new Point(259, 0);
            this.removeColorDisplay.Name = "removeColorDisplay";
            this.removeColorDisplay.Size = new Size(18, 18);
            this.removeColorDisplay.TabIndex = 0;
            this.removeColorDisplay.ItemRemoved += new EventHandler<Cytelor.UI.BoardItemEventArgs>(this.removeColorDisplay_ItemRemoved);
            // 
            // ColorPickerDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(493, 284);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.colorPicker);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorPickerDialog";
            this.Padding = new Padding(0, 0, 0, 32);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Сolor";
            this.tabControl.ResumeLayout(false);
            this.customTabPage.ResumeLayout(false);
            this.customColorsTasksPanel.ResumeLayout(false);
            this.knownTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
