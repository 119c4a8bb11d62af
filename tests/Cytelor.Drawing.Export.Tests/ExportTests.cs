using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using Cytelor.Drawing.Export;
using Cytelor.Drawing.Format;
using Cytelor.Drawing.GraphicsEditor;
using Xunit;

namespace Cytelor.Drawing.Export.Tests
{
    public class ExportTests
    {
        static readonly Rectangle RedArea = new Rectangle(20, 10, 50, 30);

        /// <summary>
        /// A page as the editor saves it: nothing but a rectangle filled with the given brush.
        /// </summary>
        static FileDrawing Drawing(Size size, Brush fill)
        {
            return Drawing(size, new RectangleToolRepresentative(Rectangle(RedArea, fill)));
        }

        static FileDrawing Drawing(Size size, params ToolRepresentative[] tools)
        {
            FileCanvas page = new FileCanvas();
            page.Size = size;
            page.Tools = tools;
            FileDrawing drawing = new FileDrawing();
            drawing.Pages.Add(page);
            return drawing;
        }

        static RectangleTool Rectangle(Rectangle bounds, Brush fill)
        {
            RectangleTool tool = new RectangleTool();
            tool.SimpleMove(bounds.X, bounds.Y);
            tool.SimpleScaleTo(bounds.Width, bounds.Height);
            ShapeToolAppearance appearance = (ShapeToolAppearance)tool.Appearance;
            appearance.Brush = fill;
            appearance.Pen.Width = 0;
            return tool;
        }

        static Bitmap SaveAndDecode(DrawingEncoder encoder, out long length)
        {
            encoder.Encode();
            using (MemoryStream stream = new MemoryStream())
            {
                encoder.Save(0, stream);
                length = stream.Length;
                stream.Position = 0;
                using (Image image = Image.FromStream(stream))
                    return new Bitmap(image);
            }
        }

        static void AssertNear(Color expected, Color actual, int tolerance)
        {
            Assert.True(Math.Abs(expected.R - actual.R) <= tolerance && Math.Abs(expected.G - actual.G) <= tolerance
                && Math.Abs(expected.B - actual.B) <= tolerance, "expected " + expected + ", got " + actual);
        }

        public static IEnumerable<object[]> SingleFrameEncoders()
        {
            GifBitmapEncoder gif = new GifBitmapEncoder();
            gif.MaxColors = 16;
            JpegBitmapEncoder jpeg = new JpegBitmapEncoder();
            jpeg.Quality = 90;
            yield return new object[] { new BmpBitmapEncoder(), 0 };
            yield return new object[] { gif, 0 };
            yield return new object[] { jpeg, 16 };
            yield return new object[] { new PngBitmapEncoder(), 0 };
            yield return new object[] { new TiffBitmapEncoder(), 0 };
        }

        [Theory]
        [MemberData(nameof(SingleFrameEncoders))]
        public void EncodedFileDecodesToTheDrawing(DrawingEncoder encoder, int tolerance)
        {
            encoder.Drawings = new FileDrawing[] { Drawing(new Size(100, 60), new SolidBrush(Color.Red)) };
            long length;
            using (Bitmap decoded = SaveAndDecode(encoder, out length))
            {
                Assert.Equal(new Size(100, 60), decoded.Size);
                AssertNear(Color.Red, decoded.GetPixel(RedArea.X + 5, RedArea.Y + 5), tolerance);
                AssertNear(Color.Red, decoded.GetPixel(RedArea.Right - 5, RedArea.Bottom - 5), tolerance);
                AssertNear(Color.White, decoded.GetPixel(5, 5), tolerance);
                AssertNear(Color.White, decoded.GetPixel(RedArea.Right + 10, RedArea.Bottom + 10), tolerance);
            }
        }

        public static IEnumerable<object[]> OpaqueEncoders()
        {
            yield return new object[] { new BmpBitmapEncoder() };
            yield return new object[] { new GifBitmapEncoder() };
            yield return new object[] { new JpegBitmapEncoder() };
        }

        /// <summary>
        /// A line drawn with the default black pen shows dark on a light page, as on the canvas,
        /// in formats that keep no transparency (BMP read without its alpha).
        /// </summary>
        [Theory]
        [MemberData(nameof(OpaqueEncoders))]
        public void DrawnLineShowsDarkOnALightPage(DrawingEncoder encoder)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddLine(10, 30, 90, 30);
            encoder.Drawings = new FileDrawing[] { Drawing(new Size(100, 60), new CurvesToolRepresentative(new CurvesTool(path))) };
            long length;
            using (Bitmap decoded = SaveAndDecode(encoder, out length))
            {
                Assert.True(decoded.GetPixel(50, 30).GetBrightness() < 0.5f, "line " + decoded.GetPixel(50, 30));
                Assert.True(decoded.GetPixel(50, 10).GetBrightness() > 0.9f, "page " + decoded.GetPixel(50, 10));
            }
        }

        [Fact]
        public void JpegQualityTradesSizeForFidelity()
        {
            FileDrawing[] drawings = { Drawing(new Size(100, 60), new SolidBrush(Color.Red)) };
            JpegBitmapEncoder high = new JpegBitmapEncoder();
            high.Quality = 90;
            high.Drawings = drawings;
            JpegBitmapEncoder low = (JpegBitmapEncoder)high.Clone();
            low.Quality = 10;
            long highLength, lowLength;
            SaveAndDecode(high, out highLength).Dispose();
            SaveAndDecode(low, out lowLength).Dispose();
            Assert.True(highLength > lowLength, highLength + " <= " + lowLength);
        }

        [Fact]
        public void GifKeepsToMaxColors()
        {
            // Forty stripes of different colours: more than the palette may hold.
            FileDrawing drawing = Drawing(new Size(100, 60), new SolidBrush(Color.Red));
            List<ToolRepresentative> tools = new List<ToolRepresentative>(drawing.Pages[0].Tools);
            for (int i = 0; i < 40; i++)
                tools.Add(new RectangleToolRepresentative(Rectangle(new Rectangle(i * 2, 45, 2, 15), new SolidBrush(Color.FromArgb(i * 6, 128, 255 - i * 6)))));
            drawing.Pages[0].Tools = tools.ToArray();

            GifBitmapEncoder gif = new GifBitmapEncoder();
            gif.MaxColors = 16;
            gif.Drawings = new FileDrawing[] { drawing };
            HashSet<Color> colors = new HashSet<Color>();
            long length;
            using (Bitmap decoded = SaveAndDecode(gif, out length))
                for (int y = 0; y < decoded.Height; y++)
                    for (int x = 0; x < decoded.Width; x++)
                        colors.Add(decoded.GetPixel(x, y));
            Assert.InRange(colors.Count, 8, 16);
        }

        [Fact]
        public void EncoderSettingsSurviveTheirString()
        {
            GifBitmapEncoder gif = new GifBitmapEncoder();
            gif.MaxColors = 37;
            JpegBitmapEncoder jpeg = new JpegBitmapEncoder();
            jpeg.Quality = 42;
            TiffBitmapEncoder tiff = new TiffBitmapEncoder();
            tiff.ColorDepth = ColorDepth.Depth8Bit;
            tiff.Compression = TiffCompression.CompressionNone;
            MultiframeTiffBitmapEncoder multiTiff = new MultiframeTiffBitmapEncoder();
            multiTiff.ColorDepth = ColorDepth.Depth32Bit;
            AnimatedGifBitmapEncoder animated = new AnimatedGifBitmapEncoder();
            animated.MaxColors = 12;
            animated.DelayTime = 250;

            foreach (DrawingEncoder encoder in new DrawingEncoder[] { new BmpBitmapEncoder(), gif, jpeg, new PngBitmapEncoder(), tiff, multiTiff, animated })
            {
                DrawingEncoder loaded = DrawingEncoder.EncoderFromString(DrawingEncoder.EncoderToString(encoder));
                Assert.Equal(encoder.GetType(), loaded.GetType());
                Assert.Equal(Options(encoder), Options(loaded));
            }

            // The settings' default, and anything unreadable, is GIF with 255 colours.
            foreach (string text in new[] { "G,255", null, "", "X", "J,abc", "G,300", "T,32,5", "J" })
            {
                DrawingEncoder loaded = DrawingEncoder.EncoderFromString(text);
                Assert.Equal(typeof(GifBitmapEncoder), loaded.GetType());
                Assert.Equal(255, ((GifBitmapEncoder)loaded).MaxColors);
            }
        }

        static string Options(DrawingEncoder encoder)
        {
            List<string> options = new List<string>();
            if (encoder is GifBitmapEncoder) options.Add("colors " + ((GifBitmapEncoder)encoder).MaxColors);
            if (encoder is AnimatedGifBitmapEncoder) options.Add("delay " + ((AnimatedGifBitmapEncoder)encoder).DelayTime);
            if (encoder is JpegBitmapEncoder) options.Add("quality " + ((JpegBitmapEncoder)encoder).Quality);
            if (encoder is TiffBitmapEncoder)
                options.Add(((TiffBitmapEncoder)encoder).ColorDepth + " " + ((TiffBitmapEncoder)encoder).Compression);
            return string.Join(", ", options);
        }

        [Fact]
        public void PreviewFollowsTheDrawingsAndReportsTheFileSize()
        {
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Drawings = new FileDrawing[] { Drawing(new Size(100, 60), new SolidBrush(Color.Red)) };
            int sizeChanges = 0;
            encoder.FileSizeChanged += delegate { sizeChanges++; };
            using (Bitmap preview = encoder.GetPreview(0))
                AssertNear(Color.Red, preview.GetPixel(RedArea.X + 5, RedArea.Y + 5), 0);
            Assert.Equal(1, sizeChanges);
            Assert.Matches(@"^\d+ bytes$", encoder.FormatFileSize());

            // New drawings replace what was encoded from the old ones.
            encoder.Drawings = new FileDrawing[] { Drawing(new Size(80, 50), new SolidBrush(Color.Blue)) };
            using (Bitmap preview = encoder.GetPreview(0))
            {
                Assert.Equal(new Size(80, 50), preview.Size);
                AssertNear(Color.Blue, preview.GetPixel(RedArea.X + 5, RedArea.Y + 5), 0);
            }

            // A clone keeps the drawings but not the listeners; the other copy drops the drawings.
            DrawingEncoder clone = (DrawingEncoder)encoder.Clone();
            Assert.Same(encoder.Drawings, clone.Drawings);
            clone.GetPreview(0).Dispose();
            Assert.Equal(2, sizeChanges);
            Assert.Null(((DrawingEncoder)encoder.CloneWithoutDrawing()).Drawings);
        }

        [Fact]
        public void ExportDialogHandsBackTheChosenJpegEncoderWithItsPreview()
        {
            ExportDialog dialog = ExportDialog.Instance;
            dialog.Drawings = new FileDrawing[]
            {
                Drawing(new Size(100, 60), new SolidBrush(Color.Red)),
                Drawing(new Size(90, 70), new SolidBrush(Color.Green)),
            };
            dialog.SelectedDrawing = 1;
            dialog.StartAt(ExportFormat.Jpeg);

            JpegBitmapEncoder encoder = Assert.IsType<JpegBitmapEncoder>(dialog.Encoder);
            Assert.Equal(2, encoder.Drawings.Length);
            ExportPreview preview = (ExportPreview)dialog.Controls.Find("exportPreview", true)[0];
            Assert.Equal(new Size(90, 70), preview.ResultImage.Size);
            AssertNear(Color.Green, ((Bitmap)preview.ResultImage).GetPixel(RedArea.X + 5, RedArea.Y + 5), 16);
            Assert.Equal(new Size(90, 70), preview.SourceImage.Size);
            Label fileSize = (Label)dialog.Controls.Find("fileSizeLabel", true)[0];
            Assert.Equal(encoder.FormatFileSize(), fileSize.Text);
            Assert.Matches(@"^\d+ bytes$|^\d+[.,]\d KB$", fileSize.Text);
        }
    }
}
