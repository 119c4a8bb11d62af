/*
 * A color chooser control. A swatch and a label show the current color. The Change button, or a
 * double-click on the swatch or label, opens a shared picker dialog. A drop-down menu offers fixed
 * colors, lighter and darker shades, alpha presets and a typed color string. Every path ends in
 * the Color setter, which updates the swatch and label and raises ColorChanged. ParseColor and
 * FormatColor convert between colors and text, and the menu's shade previews are redrawn only when
 * the color differs from the one they were last drawn for.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
	public partial class ColorCombo : ThemedUserControl
	{
		/// <summary>
		/// Backing value for Color. Only the setter writes it, so the swatch and label always
		/// follow it after a set.
		/// </summary>
		private Color color = Color.White;
        /// <summary>
        /// True only while the setter pushes a value into the swatch. This makes
        /// colorDisplay_ItemChanged ignore that echo instead of re-entering the setter.
        /// </summary>
        private bool safeAction = false;
        /// <summary>
        /// The color the shade previews were last drawn for. It starts Empty, so the first menu
        /// opening draws them.
        /// </summary>
        private Color menuDrawnColor = Color.Empty;

        public ColorCombo()
        {
            InitializeComponent();

            // The white, black and transparent previews do not depend on the current color, so
            // they are drawn once here. The other previews are redrawn in SetMenuImages.
            whiteToolStripMenuItem.Image = ImagesHelper.DrawColor(Color.White, colorsContextMenuStrip.ImageScalingSize, SystemColors.ControlDark);
            blackToolStripMenuItem.Image = ImagesHelper.DrawColor(Color.Black, colorsContextMenuStrip.ImageScalingSize, SystemColors.ControlDark);
            transparentToolStripMenuItem.Image = ImagesHelper.DrawColor(Color.Transparent, colorsContextMenuStrip.ImageScalingSize, SystemColors.ControlDark);

            FitPaddingNoResizable();

            // Selecting all on focus lets typed text replace the hex value filled in when the menu
            // opens.
            rgbToolStripTextBox.GotFocus += new EventHandler(rgbToolStripTextBox_GotFocus);
            rgbToolStripTextBox.KeyPress += new KeyPressEventHandler(rgbToolStripTextBox_KeyPress);
            colorDisplay.ItemChanged += new EventHandler(colorDisplay_ItemChanged);
        }

        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                safeAction = true;
                colorDisplay.Item = color;
                safeAction = false;
                // Named colors show their name, such as White. Other colors show eight hex digits,
                // such as 80FF0000 for half-transparent red.
                colorLabel.Text = color.IsNamedColor ? color.Name : FormatColor(color);
                // This event is raised on every assignment, even when the new value equals the old
                // one.
                OnColorChanged(EventArgs.Empty);
            }
        }
        public event EventHandler ColorChanged;
        protected virtual void OnColorChanged(EventArgs e)
        {
            if (ColorChanged != null)
                ColorChanged(this, e);
        }

        /// <summary>
        /// The designer also wires the double-clicks on the label and swatch to this handler.
        /// </summary>
        private void changeButton_Click(object sender, EventArgs e)
        {
            // The dialog is one shared instance, so it is seeded with this control's color before
            // each showing. Any result other than OK leaves Color unchanged.
            ColorPickerDialog cpd = ColorPickerDialog.Instance;

            cpd.Color = color;
            if (cpd.ShowDialog(Form.ActiveForm) == DialogResult.OK)
                Color = cpd.Color;
        }

        private void colorDisplay_ItemChanged(object sender, EventArgs e)
        {
            // Only changes that come from the swatch itself reach the setter. Without this check,
            // the setter's own write would call the setter again.
            if (safeAction) return;
            Color = colorDisplay.Item;
        }

        #region Colors menu actions

        private void colorsContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            SetMenuImages();
            // The text box is refilled with the current value in eight-digit ARGB hex form each
            // time the menu opens.
            rgbToolStripTextBox.Text = FormatColor(color);
        }

        private void colorsContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Separators have no Tag. The RGB text box has an empty Tag that matches no case, so
            // clicking it changes nothing.
            if (e.ClickedItem.Tag == null) return;
            switch ((string)e.ClickedItem.Tag)
            {
                case "white":
                    Color = Color.White;
                    break;
                case "black":
                    Color = Color.Black;
                    break;
                case "lighter":
                    // Shades keep the current alpha. For example, a color at alpha 127 made
                    // lighter stays at alpha 127.
                    Color = UpdateColorTransparency(ControlPaint.Light(color, 0.3f));
                    break;
                case "dlighter":
                    Color = UpdateColorTransparency(ControlPaint.Light(color, 0.6f));
                    break;
                case "darker":
                    Color = UpdateColorTransparency(ControlPaint.Dark(color, 0.3f));
                    break;
                case "ddarker":
                    Color = UpdateColorTransparency(ControlPaint.Dark(color, 0.6f));
                    break;
                case "transparent":
                    // These three presets keep R, G and B and replace only alpha. The 50% option
                    // uses 127.
                    Color = Color.FromArgb(0, color);
                    break;
                case "semitransparent":
                    Color = Color.FromArgb(127, color);
                    break;
                case "nontransparent":
                    Color = Color.FromArgb(255, color);
                    break;
            }
        }

        private void rgbToolStripTextBox_GotFocus(object sender, EventArgs e)
        {
            rgbToolStripTextBox.SelectAll();
        }

        private void rgbToolStripTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter applies the typed text, and the menu is then closed with the ItemClicked
            // reason.
            if (e.KeyChar == '\r')
            {
                SetColor(rgbToolStripTextBox.Text);

                colorsContextMenuStrip.Close(ToolStripDropDownCloseReason.ItemClicked);
            }
        }
       #endregion
        #region utils

        private Color UpdateColorTransparency(Color c)
        {
            // Returns c with the current color's alpha. If the alpha already matches, c is
            // returned as is.
            if (color.A == c.A) return c;
            return Color.FromArgb(color.A, c);
        }

        private void SetMenuImages()
        {
            // The previews are redrawn only when the color has changed since the last drawing.
            if (menuDrawnColor == color) return;
            lighterToolStripMenuItem.Image = ImagesHelper.DrawColor(UpdateColorTransparency(ControlPaint.Light(color, 0.3f)), colorsContextMenuStrip.ImageScalingSize, SystemColors.ControlDark);
            dlighterToolStripMenuItem.Image = ImagesHelper.DrawColor(UpdateColorTransparency(ControlPaint.Light(color, 0.6f)), colorsContextMenuStrip.ImageScalingSize, SystemColors.ControlDark);
            darkerToolStripMenuItem.Image = ImagesHelper.DrawColor(UpdateColorTransparency(ControlPaint.Dark(color, 0.3f)), colorsContextMenuStrip.ImageScalingSize, SystemColors.ControlDark);
            ddarkerToolStripMenuItem.Image = ImagesHelper.DrawColor(UpdateColorTransparency(ControlPaint.Dark(color, 0.6f)), colorsContextMenuStrip.ImageScalingSize, SystemColors.ControlDark);
            semitransparentToolStripMenuItem.Image = ImagesHelper.DrawColor(Color.FromArgb(127, color), colorsContextMenuStrip.ImageScalingSize, SystemColors.ControlDark);
            nontransparentToolStripMenuItem.Image = ImagesHelper.DrawColor(Color.FromArgb(255, color), colorsContextMenuStrip.ImageScalingSize, SystemColors.ControlDark);
            menuDrawnColor = color;
        }

        public void SetColor(string rgb)
        {
            // Empty marks a failed parse. After the message is shown, Color is left as it was.
            Color newColor = Color.Empty;

            try
            {
                newColor = ParseColor(rgb, color, true);
            }
            catch (FormatException)
            {
                MessageBox.Show(ParentForm, "Cannot parse color string", "Invalid format", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            if (newColor != Color.Empty)
                Color = newColor;
        }

        /// <summary>
        /// Parses hex shorthand, full hex, or comma- or semicolon-separated components. A component
        /// that is not given keeps its value from original. On any failure it throws
        /// FormatException when throws is set, and otherwise returns original.
        /// </summary>
        public static Color ParseColor(string color, Color original, bool throws)
        {
            Color c = original;
            try
            {
                // Every '#' is removed, so "#F80" and "F80" parse the same way.
                if (color.Contains("#"))
                    color = color.Replace("#", "");
                byte a = original.A;
                byte r = original.R;
                byte g = original.G;
                byte b = original.B;
                bool ok = false;
                // For 3 or 4 digits, each digit is doubled. For example, "F80" gives R=FF, G=88,
                // B=00. With 4 digits the first one is alpha, so "8F80" gives A=88.
                if (color.IndexOfAny(new[] { ',', ';' }) < 0 && (color.Length == 3 || color.Length == 4))
                {
                    if (color.Length == 4)
                    {
                        a = byte.Parse(new string(color[0], 2), System.Globalization.NumberStyles.HexNumber);
                        color = color.Substring(1, 3);
                    }
                    r = byte.Parse(new string(color[0], 2), System.Globalization.NumberStyles.HexNumber);
                    g = byte.Parse(new string(color[1], 2), System.Globalization.NumberStyles.HexNumber);
                    b = byte.Parse(new string(color[2], 2), System.Globalization.NumberStyles.HexNumber);
                    ok = true;
                }
                else if (color.IndexOfAny(new[] { ',', ';' }) < 0 && (color.Length == 6 || color.Length == 8))
                {
                    if (color.Length == 8)
                    {
                        a = byte.Parse(color.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                        color = color.Substring(2, 6);
                    }
                    r = byte.Parse(color.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                    g = byte.Parse(color.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                    b = byte.Parse(color.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                    ok = true;
                }
                else
                {
                    // Spaces are removed before splitting. A list of 3 or 4 parts puts alpha first
                    // when there are 4.
                    string[] args = color.Replace(" ", "").Split(',', ';');
                    if (args.Length == 3 || args.Length == 4)
                    {
                        if (args.Length == 4)
                        {
                            // Alpha is tried as decimal first, then as hex.
                            if (!byte.TryParse(args[0], out a))
                                a = byte.Parse(args[0], System.Globalization.NumberStyles.HexNumber);
                            args = new string[] { args[1], args[2], args[3] };
                        }
                        // If any one of the three components is not a decimal byte, all three are
                        // re-read as hex. So "10,FF,20" gives R=16, G=255, B=32, not R=10.
                        if (!byte.TryParse(args[0], out r) || !byte.TryParse(args[1], out g) || !byte.TryParse(args[2], out b))
                        {
                            r = byte.Parse(args[0], System.Globalization.NumberStyles.HexNumber);
                            g = byte.Parse(args[1], System.Globalization.NumberStyles.HexNumber);
                            b = byte.Parse(args[2], System.Globalization.NumberStyles.HexNumber);
                        }
                        ok = true;
                    }
                }
                // No recognized shape, such as "1,2", falls into the catch as a failure.
                if (!ok) throw new Exception();
                c = Color.FromArgb(a, r, g, b);
            }
            catch (Exception ex)
            {
                // The catch also turns a null string or a component that overflows a byte into
                // FormatException.
                if (throws) throw new FormatException("Invalid color format", ex);
            }
            return c;
        }

        public static string FormatColor(Color color)
        {
            // Padding keeps the result at eight digits when alpha is below 0x10. For example,
            // alpha 0 with R=0x12 gives "120000", padded to "00120000", which ParseColor reads
            // back as its 8-digit form.
            string c = color.ToArgb().ToString("X").PadLeft(8, '0');
            return c;
        }
        #endregion
    }
}
