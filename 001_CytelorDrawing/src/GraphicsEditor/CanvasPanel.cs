/*
 * Hosts a Canvas and paints in the panel space around it: a drop shadow offset 6 pixels behind the
 * canvas, four translucent quarter-circle gradients in the bottom-right corner when visual styles
 * are on, and a camera picture with a skewed preview of the canvas in the free area right of and
 * below it. The Canvas setter subscribes to the canvas's Resize and CanvasChanged events. A resize
 * or a system colour change re-renders the cached shadow bitmap, while a content change only
 * invalidates the camera area. Settings.Default.ShowDocumentCamera sets how much is painted: 2
 * stops after the shadow, 0 adds the preview, and any other value draws only the camera.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cytelor.Drawing.Properties;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class CanvasPanel : Panel
    {
        Canvas canvas;

        public CanvasPanel()
        {
            // Double buffering, with all painting done in WM_PAINT, keeps the layered drawing in
            // OnPaint from flickering; ResizeRedraw repaints the whole panel on resize, because
            // the corner gradients and the camera area depend on Width and Height.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Camera image from resources, loaded on first use by the Camera property.
        /// </summary>
        Bitmap camera;
        /// <summary>
        /// Cached shadow bitmap the size of the canvas, rebuilt by RenderShadow when the canvas
        /// size or the system colours change.
        /// </summary>
        Bitmap shadow;

        public Canvas Canvas
        {
            get { return canvas; }
            // Unhooks the handlers from the previous canvas before hooking the new one, so a
            // replaced canvas no longer triggers repaints here and reassigning the same canvas
            // leaves a single subscription.
            set {
                if (canvas != null)
                {
                    canvas.CanvasChanged -= new EventHandler(canvas_CanvasChanged);
                    canvas.Resize -= new EventHandler(canvas_Resize);
                }

                canvas = value;

                if (canvas != null)
                {
                    canvas.CanvasChanged += new EventHandler(canvas_CanvasChanged);
                    canvas.Resize += new EventHandler(canvas_Resize);
                 }
            }
        }

        void canvas_Resize(object sender, EventArgs e)
        {
            Invalidate();
            // The shadow bitmap is sized to the canvas, so it must be rebuilt after a resize;
            // CanDrawShadow also keeps RenderShadow away from a null or tiny canvas.
            if (CanDrawShadow())
            {
                RenderShadow();
            }
        }

        protected override void OnSystemColorsChanged(EventArgs e)
        {
            base.OnSystemColorsChanged(e);
            // The shadow has AppWorkspace and ControlDarkDark baked into its pixels, so a colour
            // scheme change needs a fresh render.
            if (CanDrawShadow())
            {
                RenderShadow();
            }
            Invalidate();
        }

        void canvas_CanvasChanged(object sender, EventArgs e)
        {
            if (canvas != null)
            {
                // Only the region right of and below the canvas's bottom-right corner is
                // repainted, which is where the camera and its preview of the canvas content are
                // drawn.
                Invalidate(new Rectangle(canvas.Right, canvas.Bottom, Width - canvas.Right, Height - canvas.Bottom));
            }
        }

        Bitmap Camera
        {
            get
            {
                if (camera == null)
                {
                    camera = Resources.PreviewCamera;
                }
                return camera;
            }
        }

        Bitmap Shadow
        {
            get
            {
                // Renders on first use; OnPaint reaches this only after CanDrawShadow has passed,
                // because RenderShadow dereferences canvas.
                if (shadow == null)
                {
                    RenderShadow();
                }
                return shadow;
            }
        }

        bool CanDrawShadow()
        {
            // Both canvas sides must exceed 5 pixels, so the one-fifth bitmap in RenderShadow is
            // at least 1×1, and the panel must have more than 12 pixels of spare width or height.
            // Example: an 800×600 panel with a 790×590 canvas leaves 10 and 10, so no shadow is
            // drawn.
            return canvas != null && canvas.Width > 5 && canvas.Height > 5 && (Width - canvas.Width > 12 || Height - canvas.Height > 12);
        }

        void RenderShadow()
        {
            shadow = new Bitmap(canvas.Width, canvas.Height);
            using (Graphics g = Graphics.FromImage(shadow))
            {
                g.InterpolationMode = InterpolationMode.High;
                // this paints the shadow to be the same color as the Apps Workspace
                g.FillRectangle(SystemBrushes.AppWorkspace, new Rectangle(0, 0, shadow.Width, shadow.Height));
                // A solid ControlDarkDark bitmap one fifth the canvas size is stretched with high
                // interpolation over the AppWorkspace fill; a 500×400 canvas uses a 100×80 source.
                using (Bitmap darkBmp = new Bitmap(canvas.Width / 5, canvas.Height / 5))
                {
                    using (Graphics darkGfx = Graphics.FromImage(darkBmp))
                    {
                        darkGfx.FillRectangle(SystemBrushes.ControlDarkDark, new Rectangle(0, 0, darkBmp.Width, darkBmp.Height));
                    }
                    g.DrawImage(darkBmp, new RectangleF(0, 0, shadow.Width, shadow.Height));
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (CanDrawShadow())
            {
                // The shadow is placed 6 pixels right of and below the canvas's position.
                e.Graphics.DrawImageUnscaled(Shadow, canvas.Left + 6, canvas.Top + 6);
            }

            if (Settings.Default.ShowDocumentCamera == 2) return;

            e.Graphics.InterpolationMode = InterpolationMode.High;
            if (Renderer.VisualStylesEnabled)
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                // Each rectangle is centred on the panel's bottom-right corner with radius
                // fromDiameter, and FillPie from 180° sweeping 90° fills only its upper-left
                // quarter, the part inside the panel. The radius shrinks by 0.8 each step: a
                // 900×600 panel gives 300, 240, 192 and 153.
                int fromDiameter = Math.Max(Width, Height) / 3;
                Rectangle lightRectangle = new Rectangle(Width - fromDiameter, Height - fromDiameter, fromDiameter * 2, fromDiameter * 2);
                fromDiameter = (int)(fromDiameter * 0.8f);
                Rectangle darkerRectangle = new Rectangle(Width - fromDiameter, Height - fromDiameter, fromDiameter * 2, fromDiameter * 2);
                fromDiameter = (int)(fromDiameter * 0.8f);
                Rectangle lihgterRectangle = new Rectangle(Width - fromDiameter, Height - fromDiameter, fromDiameter * 2, fromDiameter * 2);
                fromDiameter = (int)(fromDiameter * 0.8f);
                Rectangle darkestRectangle = new Rectangle(Width - fromDiameter, Height - fromDiameter, fromDiameter * 2, fromDiameter * 2);

                Color fromDarkestColor, toDarkestColor;

                // An alpha of 51 out of 255 gives the gradients one fifth opacity; successive
                // rings swap the from and to colours so the bands alternate.
                fromDarkestColor = Color.FromArgb(51, ControlPaint.DarkDark(SystemColors.AppWorkspace));

                toDarkestColor = Color.FromArgb(51, ControlPaint.LightLight(SystemColors.AppWorkspace));
                using (LinearGradientBrush lgb = new LinearGradientBrush(lightRectangle, fromDarkestColor, toDarkestColor, LinearGradientMode.BackwardDiagonal))
                {
                    e.Graphics.FillPie(lgb, lightRectangle, 180, 90);
                }

                using (LinearGradientBrush lgb = new LinearGradientBrush(darkerRectangle, toDarkestColor, fromDarkestColor, LinearGradientMode.BackwardDiagonal))
                {
                    e.Graphics.FillPie(lgb, darkerRectangle, 180, 90);
                }

                using (LinearGradientBrush lgb = new LinearGradientBrush(lihgterRectangle, fromDarkestColor, toDarkestColor, LinearGradientMode.BackwardDiagonal))
                {
                    e.Graphics.FillPie(lgb, lihgterRectangle, 180, 90);
                }

                using (LinearGradientBrush lgb = new LinearGradientBrush(darkestRectangle, toDarkestColor, fromDarkestColor, LinearGradientMode.BackwardDiagonal))
                {
                    e.Graphics.FillPie(lgb, darkestRectangle, 180, 90);
                }
            }

            if (canvas == null)
                return;

            // 1.3333334 is 4/3: the free area is trimmed to a 4:3 shape anchored to the panel's
            // bottom-right corner. Example: a 400×120 area gives maxHeight 160, which is less than
            // 400, so it becomes 160 wide starting at Width − 160.
            Rectangle r = new Rectangle(canvas.Right, canvas.Bottom, Width - canvas.Right, Height - canvas.Bottom);
            int maxHeight = (int)(r.Height * 1.3333334f);
            int maxWidth = (int)(r.Width / 1.3333334f);
            if (maxHeight < r.Width)
            {
                r.X = Width - maxHeight;
                r.Width = maxHeight;
            }
            else if (maxWidth < r.Height)
            {
                r.Y = Height - maxWidth;
                r.Height = maxWidth;
            }

            // A free area 60 pixels wide or less gets no camera and no preview.
            if (r.Width > 60)
            {
                if (Settings.Default.ShowDocumentCamera == 0)
                {
                    PointF[] dp = new PointF[3];
                    // The three points place the preview's upper-left, upper-right and lower-left
                    // corners, so GDI+ maps it onto a skewed parallelogram. Coordinates are given
                    // on a 424×300 grid and scaled to r; a 212-wide r puts the first x at r.X +
                    // 64.
                    dp[0] = new PointF(r.X + r.Width / 424f * 128f, r.Y + r.Height / 300f * 138f);
                    dp[1] = new PointF(r.X + r.Width / 424f * 296f, r.Y + r.Height / 300f * 167f);
                    dp[2] = new PointF(r.X + r.Width / 424f * 107f, r.Y + r.Height / 300f * 255f);

                    e.Graphics.DrawImage(canvas.GetPreview(new Size(r.Width / 2, r.Height / 2)), dp);
                }
                // The camera is drawn after the preview, over it.
                e.Graphics.DrawImage(Camera, r);
            }
        }
    }
}
