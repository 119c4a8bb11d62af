/*
 * Holds the settings for a drawing's thumbnail and renders it. The constructor loads the name
 * format, size, fit type, background brush and border pen from application settings.
 * RenderThumbnail takes the preview at index 0 from a TiffBitmapEncoder and paints, in order, the
 * background, the preview placed by the fit type, the border and an optional icon onto a bitmap of
 * Size. CreateThumbnailDrawing wraps that bitmap as the only page of a new FileDrawing. Rendering
 * replaces the stored brush and pen with scaled versions, and Clone and Dispose treat the brush
 * and pen as held by each instance.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing.Drawing2D;

using Cytelor.Drawing.Format;
using Cytelor.Drawing.Export;
using Cytelor.Drawing.GraphicsEditor;
using Cytelor.Drawing.Publish.Properties;

namespace Cytelor.Drawing.Publish
{
    public class ThumbnailProperties : ICloneable, IDisposable
    {
        public ThumbnailProperties()
        {
            this.nameFormat = Settings.Default.ThumbnailNameFormat;
            this.size = Settings.Default.ThumbnailSize;
            // Custom wins over LeaveBorder when both settings are true; when neither is set,
            // NoBorder is used.
            this.fitType = (Settings.Default.ThumbnailFillTypeCustom) ? ThumbnailFitType.Custom : (Settings.Default.ThumbnailFillTypeLeaveBorder) ? ThumbnailFitType.LeaveBorder : ThumbnailFitType.NoBorder;
            this.backgroundBrush = BrushBoardItem.BrushFromString(Settings.Default.ThumbnailBackgroundBrush);
            this.borderPen = PenBoardItem.PenFromString(Settings.Default.ThumbnailBorderPen);
            // Inset alignment keeps the pen's full width inside the rectangle it outlines, so a
            // border drawn around the whole bitmap is not half cut off.
            this.borderPen.Alignment = PenAlignment.Inset;
        }

        private string nameFormat;
        /// <summary>
        /// The constructor replaces size, fitType, borderPen and backgroundBrush;
        /// customFitTypeAlignment, customFitTypeScale, thumbnailIconName and thumbnailIconAlignment
        /// keep the values set here.
        /// </summary>
        private Size size = new Size(160, 160);
        private ThumbnailFitType fitType = ThumbnailFitType.LeaveBorder;
        private Cytelor.Drawing.GraphicsEditor.Alignment customFitTypeAlignment;
        /// <summary>
        /// In Custom fit this factor applies to the preview's own pixel size; 0.5 turns a 400x200
        /// preview into 200x100.
        /// </summary>
        private float customFitTypeScale = 0.5f;
        private Pen borderPen = Pens.Transparent;
        private Brush backgroundBrush = Brushes.Transparent;
        /// <summary>
        /// Either a path to an image file or a file name in the thumbnail icon presets directory;
        /// when empty, no icon is drawn.
        /// </summary>
        private string thumbnailIconName = String.Empty;
        private Cytelor.Drawing.GraphicsEditor.Alignment thumbnailIconAlignment = Cytelor.Drawing.GraphicsEditor.Alignment.BottomRight;

        public string NameFormat
        {
            get
            {
                return this.nameFormat;
            }
            set
            {
                this.nameFormat = value;
            }
        }
        public Size Size
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
            }
        }
        public ThumbnailFitType FitType
        {
            get
            {
                return this.fitType;
            }
            set
            {
                this.fitType = value;
            }
        }
        public Cytelor.Drawing.GraphicsEditor.Alignment CustomFitTypeAlignment
        {
            get
            {
                return this.customFitTypeAlignment;
            }
            set
            {
                this.customFitTypeAlignment = value;
            }
        }
        public float CustomFitTypeScale
        {
            get
            {
                return this.customFitTypeScale;
            }
            set
            {
                this.customFitTypeScale = value;
            }
        }
        public Pen BorderPen
        {
            get
            {
                return this.borderPen;
            }
            set
            {
                this.borderPen = value;
            }
        }
        public Brush BackgroundBrush
        {
            get
            {
                return this.backgroundBrush;
            }
            set
            {
                this.backgroundBrush = value;
            }
        }
        public string ThumbnailIconName
        {
            get
            {
                return this.thumbnailIconName;
            }
            set
            {
                this.thumbnailIconName = value;
            }
        }
        public Cytelor.Drawing.GraphicsEditor.Alignment ThumbnailIconAlignment
        {
            get
            {
                return this.thumbnailIconAlignment;
            }
            set
            {
                this.thumbnailIconAlignment = value;
            }
        }

        /// <summary>
        /// Renders the thumbnail and puts the bitmap in a BitmapTool, the only tool of a canvas
        /// sized to Size, which becomes the single page of a new FileDrawing with fresh
        /// information.
        /// </summary>
        public FileDrawing CreateThumbnailDrawing(FileDrawing drawing)
        {
            BitmapTool tool = new BitmapTool();
            tool.Image = RenderThumbnail(drawing);
            tool.SimpleMove(0f, 0f);
            tool.FitToImage();
            FileCanvas canvas = new FileCanvas();
            canvas.Size = size;
            canvas.Tools = new ToolRepresentative[] { new BitmapToolRepresentative(tool) };
            FileDrawing fileDrawing = new FileDrawing();
            fileDrawing.Information = new FileDrawingInformation();
            fileDrawing.Pages.Add(canvas);
            return fileDrawing;
        }

        public Bitmap RenderThumbnail(FileDrawing drawing)
        {
            TiffBitmapEncoder encoder = new TiffBitmapEncoder();
			encoder.Drawings = new FileDrawing[]{ drawing };
			Bitmap preview = encoder.GetPreview(0);

			// grect covers the whole thumbnail; prect is the preview's own size, from which the
			// fit methods work out where to draw it.
			Rectangle grect = new Rectangle(0, 0, size.Width, size.Height);
			Rectangle prect = new Rectangle(0, 0, preview.Width, preview.Height);

            Bitmap bitmap = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                if (backgroundBrush != null)
                {
                    // The brush is scaled to the thumbnail and stored back in the field, so each
                    // render starts from the brush the previous render left.
                    backgroundBrush = BrushesHelper.ScaleGradientBrush(backgroundBrush, grect, false);
                    g.FillRectangle(backgroundBrush, grect);
                }

				Rectangle drect = new Rectangle(0, 0, this.Size.Width, this.Size.Height);
				// Custom, and any value not listed, falls to the default case, so drect's starting
				// value is always replaced.
				switch (fitType)
				{
					case ThumbnailFitType.NoBorder:
                        drect = GetNoBorderBounds(prect);
						break;
                    case ThumbnailFitType.LeaveBorder:
                        drect = GetLeaveBorderBounds(prect);
						break;
                    default:
                        drect = GetCustomBorderBounds(prect);
						break;
				}

				// DrawImage stretches the preview into drect, and any part outside the bitmap is
				// cropped, as with NoBorder or a large Custom scale.
				g.DrawImage(preview, drect);

                // The border is drawn after the preview so it lies on top; like the brush, the pen
                // is replaced by its scaled version. A null or zero-width pen draws nothing.
                if (borderPen != null && borderPen.Width > 0)
                {
                    borderPen = BrushesHelper.ScaleGradientPen(borderPen, grect, true);
				    g.DrawRectangle(borderPen, grect);
                }
				
				// The icon is painted last, over the border, at its own pixel size; a null icon
				// means the name could not be resolved to a file.
				if (thumbnailIconName.Length > 0)
				{
					Bitmap icon =GetThumbnailIcon();
                    if (icon != null)
                    {
                        g.DrawImageUnscaled(icon, GetThumbnailIconLocation(icon.Size));
                    }
                }
            }
            return bitmap;
        }

		/// <summary>
		/// Tries thumbnailIconName first as a path as given, then as a name inside the presets
		/// directory, and returns null if neither exists or the directory can't be found. A file
		/// that exists but fails to load yields a 64x64 white bitmap with the error text in red, so
		/// the failure shows in the thumbnail instead of throwing.
		/// </summary>
		private Bitmap GetThumbnailIcon()
		{
			Bitmap bmp = null;
			string path = thumbnailIconName;
			if (!File.Exists(path))
			{
				string presetDirectory = Utility.GetThumbnailIconsPresetsDirectoryName();
				if (presetDirectory == null)
				{
					return null;
				}
				path = Path.Combine(presetDirectory, path);
				if (!File.Exists(path))
				{
					return null;
				}
			}
			try
			{
                // Copying into a new Bitmap yields a bitmap separate from the image read by
                // Image.FromFile, which is disposed so the file is not left locked.
                using (Image icon = Image.FromFile(path))
                {
                    bmp = new Bitmap(icon);
                }
            }
            catch (Exception ex)
            {
				bmp = new Bitmap(64, 64);
				using (Graphics g = Graphics.FromImage(bmp))
				{
					using (Font font = new Font(FontFamily.GenericSansSerif, 8))
					{
						Rectangle rect = new Rectangle(0, 0, 64, 64);
						g.FillRectangle(Brushes.White, rect);
						g.DrawString("Unable to load: " + ex.Message, font, Brushes.Red, rect);
					}
				}
            }
			return bmp;
		}

        /// <summary>
        /// Places the icon against the thumbnail's edges; for a 160x160 thumbnail and a 32x32 icon,
        /// BottomRight gives (128, 128) and Center gives (64, 64). An icon wider than the thumbnail
        /// gets a negative x under right or centred alignments, and an unlisted alignment leaves
        /// (0, 0).
        /// </summary>
        private Point GetThumbnailIconLocation(Size iconSize)
        {
            int x = 0;
            int y = 0;

			switch (thumbnailIconAlignment)
			{
				case Cytelor.Drawing.GraphicsEditor.Alignment.Center:
					x = (this.size.Width - iconSize.Width) / 2;
					y = (this.size.Height - iconSize.Height) / 2;
					break;
				case Cytelor.Drawing.GraphicsEditor.Alignment.Top:
					x = (this.size.Width - iconSize.Width) / 2;
					y = 0;
					break;
				case Cytelor.Drawing.GraphicsEditor.Alignment.TopRight:
					x = (this.size.Width - iconSize.Width);
					y = 0;
					break;
				case Cytelor.Drawing.GraphicsEditor.Alignment.Right:
					x = (this.size.Width - iconSize.Width);
					y = (this.size.Height - iconSize.Height) / 2;
					break;
				case Cytelor.Drawing.GraphicsEditor.Alignment.BottomRight:
					x = (this.size.Width - iconSize.Width);
					y = (this.size.Height - iconSize.Height);
					break;
				case Cytelor.Drawing.GraphicsEditor.Alignment.Bottom:
					x = (this.size.Width - iconSize.Width) / 2;
					y = (this.size.Height - iconSize.Height);
					break;
				case Cytelor.Drawing.GraphicsEditor.Alignment.BottomLeft:
					x = 0;
					y = (this.size.Height - iconSize.Height);
					break;
				case Cytelor.Drawing.GraphicsEditor.Alignment.Left:
					x = 0;
					y = (this.size.Height - iconSize.Height) / 2;
					break;
				case Cytelor.Drawing.GraphicsEditor.Alignment.TopLeft:
					x = 0;
					y = 0;
					break;
				default:
					break;
			}
			
            return new Point(x, y);
        }

        /// <summary>
        /// Scales the preview so it covers the thumbnail and centres it, cropping the rest.
        /// Example: a 400x200 preview in 160x160 gives scale 0.8, size 320x160, x = (160-320)/2 = -80.
        /// </summary>
        private Rectangle GetNoBorderBounds(Rectangle bounds)
        {
			float scaleFactor;
			Rectangle drect = Rectangle.Empty;
            if (bounds.Width > bounds.Height)
            {
                scaleFactor = Math.Max((float)this.Size.Width / (float)bounds.Width, (float)this.Size.Height / (float)bounds.Height);
				drect.Location = Point.Ceiling(new PointF((this.Size.Width - bounds.Width * scaleFactor) / 2, (this.Size.Height - bounds.Height * scaleFactor) / 2));
            }
            else
            {
                scaleFactor = Math.Max((float)this.Size.Width / (float)bounds.Width, (float)this.Size.Height / (float)bounds.Height);
				drect.Location = Point.Ceiling(new PointF((this.Size.Width - bounds.Width * scaleFactor) / 2, (this.Size.Height - bounds.Height * scaleFactor) / 2));
			}
			// Ceiling rounds fractional results up: a 333x200 preview in 160x160 has scale 0.8 and
			// a width of 266.4, drawn as 267, and x = (160-266.4)/2 = -53.2 becomes -53.
			drect.Size = Size.Ceiling(new SizeF(bounds.Width * scaleFactor, bounds.Height * scaleFactor));
            return drect;
        }
        
        /// <summary>
        /// Scales the preview to fit inside the thumbnail and centres it, leaving bands.
        /// Example: 400x200 in 160x160 gives scale 0.4, size 160x80, y = (160-80)/2 = 40.
        /// </summary>
        private Rectangle GetLeaveBorderBounds(Rectangle bounds)
        {
			float scaleFactor;
			Rectangle drect = Rectangle.Empty;
			if (bounds.Width > bounds.Height)
			{
                scaleFactor = Math.Min((float)this.Size.Width / (float)bounds.Width, (float)this.Size.Height / (float)bounds.Height);
				drect.Location = Point.Ceiling(new PointF((this.Size.Width - bounds.Width * scaleFactor) / 2, (this.Size.Height - bounds.Height * scaleFactor) / 2));
			}
			else
			{
                scaleFactor = Math.Min((float)this.Size.Width / (float)bounds.Width, (float)this.Size.Height / (float)bounds.Height);
				drect.Location = Point.Ceiling(new PointF((this.Size.Width - bounds.Width * scaleFactor) / 2, (this.Size.Height - bounds.Height * scaleFactor) / 2));
			}
			drect.Size = Size.Ceiling(new SizeF(bounds.Width * scaleFactor, bounds.Height * scaleFactor));
			return drect;
        }

        /// <summary>
        /// Scales the preview by customFitTypeScale alone, ignoring the thumbnail size, truncates
        /// to whole pixels and aligns the result to an edge or the centre. Example: a 400x200
        /// preview at 0.5 gives 200x100; in 160x160 with Center, x = (160-200)/2 = -20 and y = 30,
        /// so the sides are cropped. An unlisted alignment places it at (0, 0).
        /// </summary>
        private Rectangle GetCustomBorderBounds(Rectangle bounds)
        {
            int width = (int)(bounds.Width * customFitTypeScale);
            int height = (int)(bounds.Height * customFitTypeScale);
			int x = 0;
			int y = 0;

			switch (this.CustomFitTypeAlignment)
			{
				case Cytelor.Drawing.GraphicsEditor.Alignment.Center:
					x = (this.size.Width - width) / 2;
					y = (this.size.Height - height) / 2;
					break;
				case Cytelor.Drawing.GraphicsEditor.Alignment.Top:
					x = (this.size.Width - width) / 2;
					y = 0;
					break;
				case Cytelor.Drawing.GraphicsEditor.Alignment.TopRight:
					x = (this.size.Width - width);
					y = 0;
					break;
				case Cytelor.Drawing.GraphicsEditor.Alignment.Right:
					x = (this.size.Width - width);
					y = (this.size.Height - height) / 2;
					break;
				case Cytelor.Drawing.GraphicsEditor.Alignment.BottomRight:
					x = (this.size.Width - width);
					y = (this.size.Height - height);
					break;
				case Cytelor.Drawing.GraphicsEditor.Alignment.Bottom:
					x = (this.size.Width - width) / 2;
					y = (this.size.Height - height);
					break;
				case Cytelor.Drawing.GraphicsEditor.Alignment.BottomLeft:
					x = 0;
					y = (this.size.Height - height);
					break;
				case Cytelor.Drawing.GraphicsEditor.Alignment.Left:
					x = 0;
					y = (this.size.Height - height) / 2;
					break;
				case Cytelor.Drawing.GraphicsEditor.Alignment.TopLeft:
					x = 0;
					y = 0;
					break;
				default:
					break;
			}
            return new Rectangle(x, y, width, height);
        }

        #region ICloneable Members

        public virtual object Clone()
        {
            // MemberwiseClone copies references, so without the next two lines the copy and the
            // original would share one brush and pen, and Dispose on either would dispose the
            // other's too. Size is a struct and strings are immutable, so the other fields need no
            // copying.
            ThumbnailProperties props = (ThumbnailProperties)this.MemberwiseClone();
            props.backgroundBrush = BrushesHelper.CloneBrush(this.backgroundBrush);
            props.borderPen = BrushesHelper.ClonePen(this.borderPen);
            return props;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the border pen and background brush held now, which after a render are the
        /// scaled versions.
        /// </summary>
        public void Dispose()
        {
            if (this.borderPen != null)
            {
                this.borderPen.Dispose();
            }

            if (this.backgroundBrush != null)
            {
                this.backgroundBrush.Dispose();
            }
        }

        #endregion
    }
}
