/*
 * Holds process-wide rendering flags read from the UIRenderMode setting and from the OS
 * visual-style state, and draws tree glyphs and menu arrows with or without visual styles. The
 * static constructor calls InitRenderMode once. DrawTreeViewGlyph calls it again when styled
 * drawing fails, so the flags can change while the program runs.
 */
namespace Cytelor.UI
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Windows.Forms.VisualStyles;
    using System.Drawing.Drawing2D;

    public static class Renderer
    {
        private static bool visualStylesEnabled;
        private static bool visualStylesSupported;

        /// <summary>
        /// Initializes the static instance.
        /// </summary>
        static Renderer()
        {
            InitRenderMode();
        }

        public static void InitRenderMode()
        {
            UIRenderMode r = (UIRenderMode)Properties.Settings.Default.UIRenderMode;
            // Auto follows Application.RenderWithVisualStyles; any other value enables styles only
            // when it is UseStyles.
            visualStylesEnabled =
                r == UIRenderMode.Auto ? Application.RenderWithVisualStyles :
                r == UIRenderMode.UseStyles;
            // True only when the OS supports styles and the user has them switched on; styled
            // drawing needs both this and the enabled flag.
            visualStylesSupported = VisualStyleInformation.IsSupportedByOS && VisualStyleInformation.IsEnabledByUser;
            // ToolStrips get the Professional renderer whenever styles are enabled, whether or not
            // the OS supports them.
            ToolStripManager.RenderMode = visualStylesEnabled ? ToolStripManagerRenderMode.Professional : ToolStripManagerRenderMode.System;
        }

        /// <summary>
        /// Returns true if the user wants visual styles.
        /// </summary>
        public static bool VisualStylesEnabled
        {
            get { return visualStylesEnabled; }
        }

        /// <summary>
        /// Returns true if visual styles are supported by the OS.
        /// </summary>
        public static bool VisualStylesSupported
        {
            get { return visualStylesSupported; }
        }

        /// <summary>
        /// Gets the current border color for controls.
        /// </summary>
        public static Color BorderColor
        {
            get
            {
                // Either flag being false falls back to the classic window-frame colour.
                if (!visualStylesEnabled || !visualStylesSupported)
                    return SystemColors.WindowFrame;
                return VisualStyleInformation.TextControlBorder;
            }
        }

        /// <summary>
        /// Fixes up rendering on TreeView endpoints.
        /// </summary>
        public static void DrawTreeViewGlyph(Graphics g, Rectangle bounds, bool opened)
        {
            if (VisualStylesEnabled && VisualStylesSupported)
            {
                try
                {
                    // VisualStyleRenderer throws InvalidOperationException when visual styles are
                    // off or the element is not defined, and the catch below handles that case.
                    VisualStyleRenderer vsr = new VisualStyleRenderer(opened ?
                        VisualStyleElement.TreeView.Glyph.Opened :
                        VisualStyleElement.TreeView.Glyph.Closed);
                    vsr.DrawBackground(g, bounds);
                }
                catch (InvalidOperationException)
                {
                    // Re-reads the flags. If they are now off, the recursive call takes the plain
                    // else branch, so the recursion goes only one level deep.
                    InitRenderMode();
                    if (VisualStylesEnabled && VisualStylesSupported)
                        ControlPaint.DrawScrollButton(g, bounds, opened ? ScrollButton.Down : ScrollButton.Right, opened ? ButtonState.Flat | ButtonState.Pushed : ButtonState.Flat);
                    else
                        DrawTreeViewGlyph(g, bounds, opened);
                }
            }
            else
            {
                if (opened)
                    ControlPaint.DrawScrollButton(g, bounds, ScrollButton.Down, ButtonState.Flat | ButtonState.Pushed);
                else
                    ControlPaint.DrawScrollButton(g, bounds, ScrollButton.Right, ButtonState.Flat);
            }
        }

        public static void DrawSubmenuArrow(Graphics g, Size buttonSize, bool expanded)
        {
            // For a 90 by 24 button the arrow box starts at x = 90 - 16 = 74 and y = 6 and is 12
            // by 12, which places it near the right edge and centred vertically.
            ControlPaint.DrawMenuGlyph(g, buttonSize.Width - (int)((float)buttonSize.Height / 1.5F), buttonSize.Height / 4, buttonSize.Height / 2, buttonSize.Height / 2, MenuGlyph.Arrow, expanded ? SystemColors.ControlDark : SystemColors.ControlText, Color.Transparent);
        }
    }
}
