using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cytelor.Drawing.Format;
using Cytelor.Drawing.GraphicsEditor;
using Xunit;
using ContentAlignment = Cytelor.Drawing.GraphicsEditor.ContentAlignment;

namespace Cytelor.Drawing.Tests
{
    public class DrawingTests
    {
        static Brush RoundTrip(Brush b)
        {
            return BrushBoardItem.BrushFromString(BrushBoardItem.BrushToString(b));
        }

        [Fact]
        public void BrushAndColorSurviveBoardItemStrings()
        {
            Brush solid = RoundTrip(new SolidBrush(Color.FromArgb(128, 10, 20, 30)));
            Assert.Equal(Color.FromArgb(128, 10, 20, 30), ((SolidBrush)solid).Color);

            LinearGradientBrush source = new LinearGradientBrush(new Rectangle(0, 0, 20, 20), Color.Red, Color.Blue, 45f);
            BrushesHelper.AddBrushAngle(source, 45f);
            LinearGradientBrush linear = (LinearGradientBrush)RoundTrip(source);
            Assert.Equal(Color.Red.ToArgb(), linear.LinearColors[0].ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), linear.LinearColors[1].ToArgb());
            Assert.Equal(45f, BrushesHelper.GetBrushAngle(linear));
            Assert.Equal(LinearGradientAngle.ForwardDiagonal, BrushesHelper.GetGradientMode(linear));

            HatchBrush hatch = (HatchBrush)RoundTrip(new HatchBrush(HatchStyle.DiagonalCross, Color.Green, Color.Transparent));
            Assert.Equal(HatchStyle.DiagonalCross, hatch.HatchStyle);
            Assert.Equal(Color.Green.ToArgb(), hatch.ForegroundColor.ToArgb());
            Assert.Equal(0, hatch.BackgroundColor.A);

            PathGradientBrush path = new PathGradientBrush(new PointF[] { new PointF(0, 0), new PointF(10, 0), new PointF(10, 10), new PointF(0, 10) });
            path.CenterColor = Color.Yellow;
            path.SurroundColors = new Color[] { Color.Black };
            PathGradientBrush pathBack = (PathGradientBrush)RoundTrip(path);
            Assert.True(BrushesHelper.BrushesEquals(path, pathBack));

            Bitmap image = new Bitmap(4, 4);
            image.SetPixel(1, 2, Color.Red);
            TextureBrush texture = (TextureBrush)RoundTrip(new TextureBrush(image, WrapMode.TileFlipX));
            Assert.Equal(WrapMode.TileFlipX, texture.WrapMode);
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)texture.Image).GetPixel(1, 2).ToArgb());

            Color color = Color.FromArgb(7, 200, 100, 50);
            Assert.Equal(color.ToArgb(), ColorBoardItem.ColorFromString(ColorBoardItem.ColorToString(color)).ToArgb());

            // A string of another shape is refused with a FormatException, which the custom
            // boards catch and skip.
            Assert.Throws<FormatException>(() => BrushBoardItem.BrushFromString("X;1"));
            Assert.Throws<FormatException>(() => BrushBoardItem.BrushFromString("L;255,0,0,0"));
            Assert.Throws<FormatException>(() => ColorBoardItem.ColorFromString("nonsense"));
        }

        [Fact]
        public void HatchPenSurvivesPenBoardItemString()
        {
            Pen pen = new Pen(new HatchBrush(HatchStyle.Plaid, Color.Navy, Color.White), 3.5f);
            pen.StartCap = LineCap.Triangle;
            Pen back = PenBoardItem.PenFromString(PenBoardItem.PenToString(pen));
            Assert.Equal(3.5f, back.Width);
            Assert.Equal(LineCap.Triangle, back.StartCap);
            // Mono's Pen.Brush hands every pen brush back as a SolidBrush, so there the hatch
            // cannot be read from a pen at all; the brush itself is checked in the test above.
            if (pen.Brush is HatchBrush)
            {
                Assert.True(BrushesHelper.PensEquals(pen, back));
                Assert.Equal(HatchStyle.Plaid, ((HatchBrush)back.Brush).HatchStyle);
            }
        }

        [Fact]
        public void ColorPickersReportTheColourSetOnThem()
        {
            Color c = Color.FromArgb(128, 30, 144, 255);
            using (ColorAreaPicker area = new ColorAreaPicker())
            {
                area.SetColor(c);
                Assert.Equal(c.ToArgb(), area.Color.ToArgb());
            }
            using (ColorPicker picker = new ColorPicker())
            {
                picker.Color = c;
                Assert.Equal(c.ToArgb(), picker.Color.ToArgb());
                picker.Color = Color.Gray;
                Assert.Equal(Color.Gray.ToArgb(), picker.Color.ToArgb());
            }
            // Decimal values whose text is as long as a hex colour's.
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), ColorCombo.ParseColor("10,20,30", Color.Black, true).ToArgb());
        }

        [Fact]
        public void HueLineAndAreaMapPositionsToColours()
        {
            using (ColorsLine line = new ColorsLine())
            using (ColorsArea area = new ColorsArea())
            {
                line.Size = new Size(24, 360);
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), line.GetValue(0).ToArgb());
                Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), line.GetValue(120).ToArgb());
                Assert.Equal(240, line.GetValuePosition(Color.Blue));
                // Outside the line the hue is clamped, not wrapped or thrown.
                Assert.Equal(line.GetValue(360).ToArgb(), line.GetValue(1000).ToArgb());

                // A new hue only re-tints the area; a click picks saturation (across) and
                // brightness (down) of that hue.
                area.Size = new Size(101, 101);
                area.SetColor(Color.FromArgb(128, 0, 0));
                area.MainColor = Color.Lime;
                Assert.Equal(Color.FromArgb(128, 0, 0).ToArgb(), area.Color.ToArgb());
                Mouse(area, "OnMouseDown", 100, 50);
                Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), area.Color.ToArgb());
                Mouse(area, "OnMouseDown", 0, 0);
                Assert.Equal(Color.White.ToArgb(), area.Color.ToArgb());
            }
        }

        [Fact]
        public void TextToolAppearanceSurvivesFileDrawingSaveAndLoad()
        {
            TextTool tool = new TextTool();
            TextToolAppearance app = new TextToolAppearance();
            app.Font = new Font(FontFamily.GenericSerif, 20f, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Pixel);
            app.Alignment = ContentAlignment.BottomRight;
            app.Brush = new SolidBrush(Color.Maroon);
            tool.Appearance = app;
            tool.Content = "Hello";

            FileDrawing drawing = new FileDrawing();
            drawing.Information.Title = "T";
            FileCanvas page = new FileCanvas();
            page.Size = new Size(200, 100);
            page.Tools = new ToolRepresentative[] { tool.CreateRepresentative() };
            drawing.Pages.Add(page);

            MemoryStream ms = new MemoryStream();
            drawing.Save(ms);
            ms.Position = 0;
            FileDrawing loaded = FileDrawing.Load(ms);

            Assert.Equal("T", loaded.Information.Title);
            TextTool back = (TextTool)loaded.Pages[0].Tools[0].GenerateOriginal();
            TextToolAppearance backApp = (TextToolAppearance)back.Appearance;
            Assert.Equal("Hello", back.Content);
            Assert.Equal(app.Font.FontFamily.Name, backApp.Font.FontFamily.Name);
            Assert.Equal(20f, backApp.Font.Size);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic, backApp.Font.Style);
            Assert.Equal(ContentAlignment.BottomRight, backApp.Alignment);
            Assert.Equal(Color.Maroon.ToArgb(), ((SolidBrush)backApp.Brush).Color.ToArgb());
        }

        static Canvas NewCanvas()
        {
            Canvas canvas = new GraphicsEditor.GraphicsEditor().Canvas;
            canvas.CanvasSize = new Size(400, 300);
            canvas.ViewScale = 1f;
            return canvas;
        }

        [Fact]
        public void ChangeTextToolAppearanceAndItsUndoRestoreFontAndText()
        {
            Canvas canvas = NewCanvas();
            TextTool tool = new TextTool();
            tool.Content = "before";
            canvas.SafelyAdd(tool);
            Font oldFont = ((TextToolAppearance)tool.Appearance).Font;

            TextToolAppearance app = (TextToolAppearance)tool.Appearance.Clone();
            app.Font = new Font(FontFamily.GenericMonospace, 30f, FontStyle.Underline, GraphicsUnit.Pixel);
            canvas.ExecuteCommand("ChangeTextToolAppearance", new object[] { new object[] { app, "after" }, tool });
            Assert.Equal("after", tool.Content);
            Assert.Equal(30f, ((TextToolAppearance)tool.Appearance).Font.Size);

            canvas.ExecuteCommand("Edit.Undo", null);
            Assert.Equal("before", tool.Content);
            Assert.Same(oldFont, ((TextToolAppearance)tool.Appearance).Font);

            canvas.ExecuteCommand("Edit.Redo", null);
            Assert.Equal("after", tool.Content);
            Assert.Equal(FontStyle.Underline, ((TextToolAppearance)tool.Appearance).Font.Style);
        }

        static void Mouse(Control c, string method, int x, int y)
        {
            MethodInfo m = typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            m.Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void GridModeDrawsAGridAndFitToGridFillsItsFirstCells()
        {
            Canvas canvas = NewCanvas();
            canvas.ExecuteCommand("Modes.Grid", null);
            Mouse(canvas, "OnMouseDown", 0, 0);
            Mouse(canvas, "OnMouseMove", 150, 90);
            Mouse(canvas, "OnMouseMove", 300, 180);
            Mouse(canvas, "OnMouseUp", 300, 180);

            GridTool grid = canvas.GetTools<GridTool>().Single();
            Assert.Equal(new RectangleF(0, 0, 300, 180), grid.Bounds);
            RectangleF[] cells = grid.GetCells();
            Assert.Equal(9, cells.Length);
            Assert.Equal(new RectangleF(100, 0, 100, 60), cells[1]);

            // The grid lines are painted: a point on the first inner vertical line is dark, a
            // point inside a cell is not.
            using (Bitmap preview = canvas.GetPreview(new Size(400, 300)))
            {
                Assert.True(preview.GetPixel(100, 30).GetBrightness() < 0.5f);
                Assert.True(preview.GetPixel(50, 30).GetBrightness() > 0.5f || preview.GetPixel(50, 30).A == 0);
            }

            RectangleTool r1 = new RectangleTool();
            RectangleTool r2 = new RectangleTool();
            canvas.SafelyAdd(new Tool[] { r1, r2 });
            canvas.SelectAll();
            canvas.ExecuteCommand("Layout.FitToGrid", null);
            Assert.True(cells[0].Contains(r1.Bounds), r1.Bounds.ToString());
            Assert.True(cells[1].Contains(r2.Bounds), r2.Bounds.ToString());
            // A 60 x 40 rectangle keeps its proportions: 90 x 60 in a 100 x 60 cell.
            Assert.Equal(60f, r1.Bounds.Height, 3);

            // Sized cells: 70 x 50 cells fit 4 x 3 times into 300 x 180.
            GridToolAppearance ga = (GridToolAppearance)grid.Appearance;
            ga.ScaleMode = GridScaleMode.ByCellsSize;
            ga.ColumnSize = 70;
            ga.RowSize = 50;
            Assert.Equal(12, grid.GetCells().Length);
            Assert.Equal(new RectangleF(70, 50, 70, 50), grid.GetCells()[5]);
        }

        [Fact]
        public void ResizeDrawingIsUndoneByEditUndo()
        {
            Canvas canvas = NewCanvas();
            RectangleTool rect = new RectangleTool();
            canvas.SafelyAdd(rect);
            rect.Move(40, 30);
            RectangleF before = rect.Bounds;
            float scale = canvas.ViewScale;

            canvas.ExecuteCommand("ResizeDrawing", new Size(800, 600));
            Assert.Equal(new Size(800, 600), canvas.CanvasSize);
            Assert.NotEqual(before, rect.Bounds);

            canvas.ExecuteCommand("Edit.Undo", null);
            Assert.Equal(new Size(400, 300), canvas.CanvasSize);
            Assert.Equal(scale, canvas.ViewScale, 3);
            Assert.Equal(before.X, rect.Bounds.X, 2);
            Assert.Equal(before.Width, rect.Bounds.Width, 2);

            canvas.ExecuteCommand("Edit.Redo", null);
            Assert.Equal(new Size(800, 600), canvas.CanvasSize);
        }

        /// <summary>
        /// Shows the dialog modally; from inside its message loop act runs and OK is clicked.
        /// </summary>
        static DialogResult ShowAndAccept(Form dialog, Action act, Func<DialogResult> show)
        {
            using (Timer timer = new Timer())
            {
                timer.Interval = 200;
                timer.Tick += (s, e) =>
                {
                    if (!dialog.Visible)
                        return;
                    timer.Stop();
                    act();
                    ((Button)dialog.Controls.Find("okButton", true)[0]).PerformClick();
                };
                timer.Start();
                return show();
            }
        }

        static T FindControl<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T ?? FindControl<T>(c);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void DialogsTakeAValueAndGiveItBack()
        {
            BrushEditorDialog brushDialog = BrushEditorDialog.Instance;
            HatchBrush hatch = new HatchBrush(HatchStyle.Sphere, Color.Red, Color.White);
            brushDialog.Brush = hatch;
            Assert.Equal(DialogResult.OK, ShowAndAccept(brushDialog, () => { }, () => brushDialog.ShowDialog(null)));
            Assert.True(BrushesHelper.BrushesEquals(hatch, brushDialog.Brush));
            // A hatch of another style shows its own colours in the hatch editor.
            HatchBrush cross = new HatchBrush(HatchStyle.Cross, Color.Blue, Color.Yellow);
            brushDialog.Brush = cross;
            Assert.True(BrushesHelper.BrushesEquals(cross, FindControl<HatchBrushEditor>(brushDialog).Brush));

            // A gradient comes back with its angle.
            LinearGradientBrush vertical = new LinearGradientBrush(new Rectangle(0, 0, 10, 10), Color.Black, Color.White, 90f);
            BrushesHelper.AddBrushAngle(vertical, 90f);
            brushDialog.Brush = vertical;
            Assert.Equal(DialogResult.OK, ShowAndAccept(brushDialog, () => { }, () => brushDialog.ShowDialog(null)));
            Assert.Equal(LinearGradientAngle.Vertical, BrushesHelper.GetGradientMode((LinearGradientBrush)brushDialog.Brush));

            // A wrap mode picked beside the textures goes into the texture brush.
            brushDialog.Brush = new TextureBrush(new Bitmap(4, 4), WrapMode.Tile);
            TexturePalette textures = FindControl<TexturePalette>(brushDialog);
            ((ComboBox)textures.AdditionalOptionsControl).SelectedIndex = (int)WrapMode.TileFlipY;
            Assert.Equal(WrapMode.TileFlipY, ((TextureBrush)brushDialog.Brush).WrapMode);

            TextEditorDialog textDialog = TextEditorDialog.Instance;
            TextToolAppearance app = new TextToolAppearance();
            app.Alignment = ContentAlignment.MiddleCenter;
            app.Font = new Font(FontFamily.GenericSansSerif, 16f, FontStyle.Italic);
            textDialog.Appearance = app;
            textDialog.Content = "abc";
            Assert.Equal(DialogResult.OK, ShowAndAccept(textDialog,
                () => textDialog.Controls.Find("textBox", true)[0].Text = "typed", () => textDialog.ShowDialog()));
            Assert.Equal("typed", textDialog.Content);
            Assert.Equal(ContentAlignment.MiddleCenter, textDialog.Appearance.Alignment);
            Assert.Equal(FontStyle.Italic, textDialog.Appearance.Font.Style);

            ColorPickerDialog colorDialog = ColorPickerDialog.Instance;
            Color c = Color.FromArgb(200, 12, 34, 56);
            colorDialog.Color = c;
            Assert.Equal(DialogResult.OK, ShowAndAccept(colorDialog, () => { }, () => colorDialog.ShowDialog(null)));
            Assert.Equal(c.ToArgb(), colorDialog.Color.ToArgb());
        }
    }
}
