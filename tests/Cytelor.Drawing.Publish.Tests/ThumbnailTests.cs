using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Cytelor.UI;
using Cytelor.Drawing.Export;
using Cytelor.Drawing.Format;
using Cytelor.Drawing.GraphicsEditor;
using Xunit;

namespace Cytelor.Drawing.Publish.Tests
{
    public class ThumbnailTests
    {
        static ThumbnailProperties Properties(ThumbnailFitType fit)
        {
            ThumbnailProperties properties = new ThumbnailProperties();
            properties.Size = new Size(100, 80);
            properties.FitType = fit;
            properties.BackgroundBrush = new SolidBrush(Color.White);
            properties.BorderPen = new Pen(Color.Black, 4);
            return properties;
        }

        static void AssertColor(Color expected, Bitmap bitmap, int x, int y)
        {
            Color actual = bitmap.GetPixel(x, y);
            Assert.True(expected.ToArgb() == actual.ToArgb(), string.Format("({0},{1}) is {2}, expected {3}", x, y, actual, expected));
        }

        [Fact]
        public void ThumbnailProperties_RendersTheSetSizeWithBorderAndIcon()
        {
            string icon = Path.Combine(Kit.TempDirectory(), "icon.png");
            using (Bitmap bitmap = new Bitmap(10, 10))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.Yellow);
                bitmap.Save(icon, ImageFormat.Png);
            }
            FileDrawing drawing = Kit.MakeDrawing(new Size(200, 100), Color.Lime, "wide");
            ThumbnailPublishItem thumbnail = new ThumbnailPublishItem();
            thumbnail.Properties = Properties(ThumbnailFitType.LeaveBorder);
            thumbnail.Properties.ThumbnailIconName = icon;
            thumbnail.Properties.ThumbnailIconAlignment = Alignment.BottomRight;
            thumbnail.Encoder = new PngBitmapEncoder();
            thumbnail.Encoder.Drawings = new FileDrawing[] { drawing };

            using (Bitmap result = new Bitmap(thumbnail.GetStream()))
            {
                Assert.Equal(new Size(100, 80), result.Size);
                AssertColor(Color.Black, result, 1, 40);
                AssertColor(Color.Black, result, 50, 1);
                AssertColor(Color.White, result, 50, 10);
                AssertColor(Color.Lime, result, 10, 40);
                AssertColor(Color.Yellow, result, 95, 75);
            }
        }

        [Fact]
        public void ThumbnailPropertiesDialog_EditsACopyAndPreviewsTheThumbnail()
        {
            ThumbnailPropertiesDialog dialog = ThumbnailPropertiesDialog.Instance;
            ThumbnailProperties original = Properties(ThumbnailFitType.LeaveBorder);
            dialog.Drawing = Kit.MakeDrawing(new Size(200, 100), Color.Lime, "wide");
            dialog.Encoder = new PngBitmapEncoder();
            dialog.ThumbnailProperties = original;
            Kit.Find<Caption>(dialog, "previewCaption").Expanded = true;
            Kit.Find<SizeControl>(dialog, "sizeControl").Value = new Size(50, 40);

            Assert.Equal(new Size(50, 40), dialog.ThumbnailProperties.Size);
            Assert.Equal(new Size(100, 80), original.Size);
            Assert.Equal(new Size(50, 40), Kit.Find<PictureBox>(dialog, "previewPictureBox").Image.Size);
        }

        [Fact]
        public void RemoveThumbnailIconDisplay_DeletesTheDroppedIconFile()
        {
            string icon = Path.Combine(Kit.TempDirectory(), "icon.png");
            File.WriteAllBytes(icon, new byte[] { 1 });
            new RemoveThumbnailIconDisplay().Item = icon;
            Assert.False(File.Exists(icon));
        }

        [Fact]
        public void ThumbnailProperties_FitTypesCropOrScaleThePreview()
        {
            FileDrawing drawing = Kit.MakeDrawing(new Size(200, 100), Color.Lime, "wide");

            using (Bitmap cropped = Properties(ThumbnailFitType.NoBorder).RenderThumbnail(drawing))
                AssertColor(Color.Lime, cropped, 10, 10);

            ThumbnailProperties custom = Properties(ThumbnailFitType.Custom);
            custom.CustomFitTypeScale = 0.25f;
            custom.CustomFitTypeAlignment = Alignment.TopLeft;
            using (Bitmap scaled = custom.RenderThumbnail(drawing))
            {
                AssertColor(Color.Lime, scaled, 10, 10);
                AssertColor(Color.White, scaled, 60, 40);
            }

            // A thumbnail wider than the drawing's proportions: the whole page fits between
            // bands, or covers the thumbnail to its right edge.
            ThumbnailProperties wide = Properties(ThumbnailFitType.LeaveBorder);
            wide.Size = new Size(100, 40);
            using (Bitmap fitted = wide.RenderThumbnail(drawing))
            {
                AssertColor(Color.White, fitted, 5, 20);
                AssertColor(Color.Lime, fitted, 15, 20);
            }
            wide.FitType = ThumbnailFitType.NoBorder;
            using (Bitmap covered = wide.RenderThumbnail(drawing))
                AssertColor(Color.Lime, covered, 90, 20);
        }
    }
}
