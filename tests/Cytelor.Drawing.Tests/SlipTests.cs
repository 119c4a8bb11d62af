using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cytelor.Drawing.Format;
using Cytelor.Drawing.GraphicsEditor;
using Cytelor.Drawing.GraphicsEditor.Commands;
using Cytelor.Drawing.Properties;
using Xunit;

namespace Cytelor.Drawing.Tests
{
    /// <summary>
    /// Saving, grouping, tools and editor behaviour.
    /// </summary>
    public class SlipTests
    {
        static Canvas NewCanvas()
        {
            Canvas canvas = new GraphicsEditor.GraphicsEditor().Canvas;
            canvas.CanvasSize = new Size(300, 200);
            canvas.ViewScale = 1f;
            return canvas;
        }

        static Bitmap Filled(int width, int height, Color color)
        {
            Bitmap b = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(b))
                g.Clear(color);
            return b;
        }

        static void Place(Tool tool, float x, float y, float width, float height)
        {
            tool.Move(x, y);
            tool.ScaleTo(width, height);
        }

        static MemoryStream Save(Canvas canvas)
        {
            FileDrawing drawing = new FileDrawing();
            drawing.Pages.Add(new FileCanvas(canvas));
            MemoryStream ms = new MemoryStream();
            drawing.Save(ms);
            ms.Position = 0;
            return ms;
        }

        static int CountDifferences(Bitmap a, Bitmap b)
        {
            int n = 0;
            for (int x = 0; x < a.Width; x++)
                for (int y = 0; y < a.Height; y++)
                    if (a.GetPixel(x, y).ToArgb() != b.GetPixel(x, y).ToArgb()) n++;
            return n;
        }

        [Fact]
        public void SavedDrawingWithAGroupGradientAndTextDrawsTheSameWhenLoaded()
        {
            Canvas canvas = NewCanvas();
            BitmapTool bitmap = new BitmapTool();
            bitmap.Image = Filled(40, 20, Color.Red);
            Place(bitmap, 10, 10, 40, 20);
            EllipseTool ellipse = new EllipseTool();
            Place(ellipse, 60, 10, 50, 30);
            RectangleTool rect = new RectangleTool();
            Place(rect, 10, 60, 120, 60);
            LinearGradientBrush gradient = new LinearGradientBrush(rect.Bounds, Color.Red, Color.Blue, 0f);
            BrushesHelper.AddBrushAngle(gradient, 0f);
            ((ShapeToolAppearance)rect.Appearance).Brush = gradient;
            TextTool text = new TextTool();
            text.Content = "Hello";
            Place(text, 150, 60, 140, 60);
            ((TextToolAppearance)text.Appearance).Font = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Regular, GraphicsUnit.Point);
            canvas.SetTools(new Tool[] { new ToolsGroup(new Tool[] { bitmap, ellipse }), rect, text });

            MemoryStream ms = Save(canvas);
            GraphicsEditor.GraphicsEditor other = new GraphicsEditor.GraphicsEditor();
            other.LoadDrawing(FileDrawing.Load(ms).Pages[0]);

            Bitmap before = canvas.GetPreview(canvas.CanvasSize);
            Bitmap after = other.Canvas.GetPreview(other.Canvas.CanvasSize);
            Assert.Equal(Color.Red.ToArgb(), before.GetPixel(30, 20).ToArgb());
            Assert.Equal(0, CountDifferences(before, after));
            Font font = ((TextToolAppearance)other.Canvas.GetTools()[2].Appearance).Font;
            Assert.Equal(GraphicsUnit.Point, font.Unit);
            Assert.Equal(12f, font.Size);
        }

        [Fact]
        public void PathGradientKeepsItsInterpolationColoursThroughAFile()
        {
            Canvas canvas = NewCanvas();
            RectangleTool rect = new RectangleTool();
            Place(rect, 0, 0, 60, 40);
            PathGradientBrush brush = new PathGradientBrush(new PointF[] { new PointF(0, 0), new PointF(60, 0), new PointF(60, 40), new PointF(0, 40) });
            brush.CenterColor = Color.White;
            brush.SurroundColors = new Color[] { Color.Black };
            ((ShapeToolAppearance)rect.Appearance).Brush = brush;
            canvas.SetTools(new Tool[] { rect });

            // The file gets three interpolation colours, as a brush made elsewhere would save them.
            string xml = Encoding.UTF8.GetString(Save(canvas).ToArray());
            xml = Regex.Replace(xml, "<InterpolationColors>.*?</InterpolationColors>",
                "<InterpolationColors><Colors><ColorRepresentative A=\"255\" R=\"255\" G=\"0\" B=\"0\" />" +
                "<ColorRepresentative A=\"255\" R=\"0\" G=\"255\" B=\"0\" /><ColorRepresentative A=\"255\" R=\"0\" G=\"0\" B=\"255\" />" +
                "</Colors><Positions><F>0</F><F>0.5</F><F>1</F></Positions></InterpolationColors>", RegexOptions.Singleline);
            FileDrawing loaded = FileDrawing.Load(new MemoryStream(Encoding.UTF8.GetBytes(xml)));

            Tool back = loaded.Pages[0].Tools[0].GenerateOriginal();
            ColorBlend blend = ((PathGradientBrush)((ShapeToolAppearance)back.Appearance).Brush).InterpolationColors;
            Assert.Equal(new[] { Color.Red.ToArgb(), Color.Lime.ToArgb(), Color.Blue.ToArgb() }, blend.Colors.Select(c => c.ToArgb()));
            Assert.Equal(new[] { 0f, 0.5f, 1f }, blend.Positions);
        }

        [Fact]
        public void UngroupKeepsLockedMembersAndSmallBitmapsTakeRelativeEffects()
        {
            Canvas canvas = NewCanvas();
            RectangleTool free = new RectangleTool();
            RectangleTool locked = new RectangleTool();
            locked.Locked = true;
            ToolsGroup group = new ToolsGroup(new Tool[] { free, locked });
            canvas.SetTools(new Tool[] { group });
            canvas.SelectionGroup = new ToolsGroup(group);
            Command.UngroupCommand ungroup = new Command.UngroupCommand(canvas);
            Assert.True(ungroup.Execute());
            Assert.Equal(new Tool[] { free, locked }, canvas.GetTools(true));
            Assert.IsType<ToolsListReverseCommand>(ungroup.ReverseCommand);

            // Stripes of one column each, so any blur or pixelation changes some pixels.
            Bitmap stripes = new Bitmap(40, 20);
            for (int x = 0; x < 40; x++)
                for (int y = 0; y < 20; y++)
                    stripes.SetPixel(x, y, x % 2 == 0 ? Color.Red : Color.Blue);
            BitmapTool tool = new BitmapTool();
            tool.Image = new Bitmap(stripes);
            Place(tool, 0, 0, 40, 20);
            canvas.SetTools(new Tool[] { tool });
            canvas.SelectionGroup = new ToolsGroup(tool);
            Settings s = Settings.Default;
            int[] saved = { s.BlurEffectValue, s.BlurEffectValueType, s.PixelateEffectValue, s.PixelateEffectValueType };
            try
            {
                s.BlurEffectValue = s.PixelateEffectValue = 10;
                s.BlurEffectValueType = s.PixelateEffectValueType = 1;
                // Relative: 10 scaled by (40 + 20) / 200 gives 3.
                canvas.ExecuteCommand("Bitmap.Blur", null);
                Assert.Equal(0, CountDifferences(new GaussianBlurBitmapFilter(3).Apply(new Bitmap(stripes)), (Bitmap)tool.Image));
                Bitmap blurred = new Bitmap(tool.Image);
                canvas.ExecuteCommand("Bitmap.Pixelate", null);
                Assert.NotEqual(0, CountDifferences(blurred, (Bitmap)tool.Image));
                // An absolute pixel size of 0 leaves the picture as it is.
                s.PixelateEffectValue = s.PixelateEffectValueType = 0;
                Bitmap pixelated = new Bitmap(tool.Image);
                canvas.ExecuteCommand("Bitmap.Pixelate", null);
                Assert.Equal(0, CountDifferences(pixelated, (Bitmap)tool.Image));
            }
            finally
            {
                s.BlurEffectValue = saved[0];
                s.BlurEffectValueType = saved[1];
                s.PixelateEffectValue = saved[2];
                s.PixelateEffectValueType = saved[3];
            }
        }

        [Fact]
        public void GroupListsLockedMembersFindsItsLowestIndexAndClonesItsMembers()
        {
            RectangleTool r1 = new RectangleTool();
            RectangleTool r2 = new RectangleTool();
            r2.Locked = true;
            TextTool t = new TextTool();
            ToolsGroup group = new ToolsGroup(new Tool[] { r1, r2, t });
            Assert.Equal(new[] { r1, r2 }, group.GetTools<RectangleTool, TextTool>(true));
            Assert.Equal(new RectangleTool[] { r1, r2, t }, group.EnumerateTools<RectangleTool>(true));
            Assert.Equal(new[] { r1 }, group.GetTools<RectangleTool, TextTool>());

            Canvas canvas = NewCanvas();
            Tool[] tools = { new RectangleTool(), new RectangleTool(), new RectangleTool(), new RectangleTool() };
            canvas.SetTools(tools);
            Assert.Equal(2, new ToolsGroup(new Tool[] { tools[3], tools[2] }).GetLowerToolIndex(canvas));

            // Members that look different: the group has no common appearance.
            BitmapTool bitmap = new BitmapTool();
            bitmap.Image = Filled(4, 4, Color.Red);
            ToolsGroup mixed = new ToolsGroup(new Tool[] { bitmap, new EllipseTool() });
            ToolsGroup copy = (ToolsGroup)mixed.Clone();
            Assert.NotSame(mixed[0], copy[0]);
            Assert.NotSame(mixed[1].Appearance, copy[1].Appearance);

            // Members sharing one appearance keep it; the copy's members get their own.
            ShapeToolAppearance shared = new ShapeToolAppearance();
            ToolsGroup same = new ToolsGroup(new Tool[] { new RectangleTool(), new RectangleTool() });
            same.Appearance = shared;
            ToolsGroup sameCopy = (ToolsGroup)same.Clone();
            Assert.Same(shared, same[0].Appearance);
            Assert.Same(shared, same[1].Appearance);
            Assert.NotSame(shared, sameCopy[0].Appearance);
        }

        [Fact]
        public void BitmapToolAppliesTransparencyOnceAndSurvivesBeingCloned()
        {
            BitmapTool tool = new BitmapTool();
            tool.Image = Filled(10, 10, Color.Black);
            Place(tool, 0, 0, 10, 10);
            ((BitmapToolAppearance)tool.Appearance).Transparency = 0.5f;
            Bitmap target = Filled(10, 10, Color.White);
            using (Graphics g = Graphics.FromImage(target))
                tool.Draw(g, 1);
            Assert.InRange(target.GetPixel(5, 5).R, 120, 135);

            BitmapTool copy = (BitmapTool)tool.Clone();
            using (Graphics g = Graphics.FromImage(target))
            {
                tool.Draw(g, 1);
                copy.Draw(g, 1);
            }
        }

        [Fact]
        public void RulerCurvesAndCalloutKeepTheirPenAndGeometry()
        {
            RulerTool ruler = new RulerTool();
            Place(ruler, 0, 0, 200, 30);
            Pen pen = ((ShapeToolAppearance)ruler.Appearance).Pen;
            int color = pen.Color.ToArgb();
            using (Bitmap b = new Bitmap(200, 30))
            using (Graphics g = Graphics.FromImage(b))
            {
                ruler.DrawToolColored(g, Brushes.Red);
                Assert.Equal(color, pen.Color.ToArgb());
                ruler.Draw(g, 1);
            }

            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(new RectangleF(10, 20, 30, 40));
            Assert.Equal(new RectangleF(10, 20, 30, 40), new CurvesTool(path).Bounds);
            GraphicsPath line = new GraphicsPath();
            line.AddLine(10, 20, 110, 20);
            CurvesTool straight = new CurvesTool(line);
            straight.SimpleScaleTo(200, 0);
            Assert.Equal(new RectangleF(10, 20, 200, 0), straight.Bounds);

            CalloutTool callout = new CalloutTool();
            callout.Move(100, 50);
            callout.ScaleTo(120, 80);
            Assert.Equal(new RectangleF(100, 50, 120, 80), callout.Rectangle);

            // A tail point right of the box and a little above its centre joins the right edge,
            // and keeps its place on the box when the callout is resized.
            CalloutTool tail = new CalloutTool();
            tail.Rectangle = new RectangleF(20, 20, 100, 100);
            tail.Points = new PointF[] { new PointF(130, 30) };
            tail.Render();
            using (Bitmap b = Filled(200, 200, Color.White))
            {
                using (Graphics g = Graphics.FromImage(b))
                    tail.Draw(g, 1);
                Assert.True(b.GetPixel(125, 50).R < 128, "the tail does not start at the right edge");
            }
            tail.ScaleTo(220, 200);
            Assert.Equal(new PointF(240, 40), tail.Points[0]);
        }

        [Fact]
        public void ShapeFitsBeforeItsAppearanceIsReadAndDrawsItselfToABitmapAwayFromTheOrigin()
        {
            RectangleTool rectangle = new RectangleTool();
            rectangle.FitTo(new RectangleF(50, 40, 20, 10));
            ((ShapeToolAppearance)rectangle.Appearance).Brush = new SolidBrush(Color.Black);
            using (Bitmap b = rectangle.DrawToBitmap(1f))
                Assert.Equal(Color.Black.ToArgb(), b.GetPixel(10, 5).ToArgb());
        }

        [Fact]
        public void RulerTooSmallForItsTicksDrawsAndRedrawsWhenItsRangeChanges()
        {
            RulerTool narrow = new RulerTool();
            Place(narrow, 0, 0, 1, 30);
            RulerTool flat = new RulerTool();
            ((RulerToolAppearance)flat.Appearance).Alignment = RulerAlignment.Left;
            flat.SimpleScaleTo(0, 200);
            using (Bitmap b = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(b))
            {
                Assert.True(System.Threading.Tasks.Task.Run(() => narrow.Draw(g, 1)).Wait(5000), "a ruler 1 px wide never finished drawing");
                flat.Draw(g, 1);
            }

            int redraws = 0;
            narrow.RequestRedraw += delegate { redraws++; };
            ((RulerToolAppearance)narrow.Appearance).Minimum = 10;
            Assert.Equal(1, redraws);
        }

        [Fact]
        public void LookAlikeShapesTakeOneAppearanceChange()
        {
            Canvas canvas = NewCanvas();
            RectangleTool a = new RectangleTool(), b = new RectangleTool();
            Place(a, 10, 10, 50, 50);
            Place(b, 100, 10, 50, 50);
            canvas.SafelyAdd(new Tool[] { a, b });
            float width = ((ShapeToolAppearance)a.Appearance).Pen.Width;
            ShapeToolAppearance app = (ShapeToolAppearance)a.Appearance.Clone();
            app.Pen = new Pen(Color.Red, 4);
            canvas.ExecuteCommand("ChangeToolAppearance", new object[] { app, new Tool[] { a, b } });
            Assert.Equal(4f, ((ShapeToolAppearance)b.Appearance).Pen.Width);
            canvas.ExecuteCommand("Edit.Undo", null);
            Assert.Equal(width, ((ShapeToolAppearance)a.Appearance).Pen.Width);

            // Look-alike means the same kind of appearance, and for text the same font too.
            GridTool grid = new GridTool();
            ((ShapeToolAppearance)grid.Appearance).Pen = (Pen)((ShapeToolAppearance)a.Appearance).Pen.Clone();
            ((ShapeToolAppearance)grid.Appearance).Brush = (Brush)((ShapeToolAppearance)a.Appearance).Brush.Clone();
            Assert.Null(new ToolsGroup(new Tool[] { a, grid }).Appearance);
            TextTool small = new TextTool(), large = new TextTool();
            ((TextToolAppearance)large.Appearance).Font = new Font(FontFamily.GenericSansSerif, 20f);
            Assert.Null(new ToolsGroup(new Tool[] { small, large }).Appearance);
            Assert.NotNull(new ToolsGroup(new Tool[] { small, new TextTool() }).Appearance);

            // The docker's shared editor, once disposed with the window that held it, is made anew.
            a.Appearance.GetEditor().Dispose();
            Assert.False(a.Appearance.GetEditor().IsDisposed);
        }

        class DragEditor : GraphicsEditor.GraphicsEditor
        {
            public DragDropEffects Over(IDataObject data)
            {
                DragEventArgs e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                OnDragOver(e);
                return e.Effect;
            }
        }

        class TestMenu : CanvasContextMenuStrip
        {
            public TestMenu(Canvas canvas) : base(canvas) { }
            public void Open() { OnOpening(new CancelEventArgs()); }
        }

        [Fact]
        public void EditorTakesDraggedTextAndItsMenuFollowsTheCanvas()
        {
            DragEditor editor = new DragEditor();
            Assert.Equal(DragDropEffects.Copy, editor.Over(new DataObject(DataFormats.UnicodeText, "Hi")));

            Canvas canvas = editor.Canvas;
            RectangleTool tool = new RectangleTool();
            canvas.SetTools(new Tool[] { tool });
            canvas.SelectionGroup = new ToolsGroup(tool);
            canvas.CacheAppearance();
            canvas.SelectionGroup = null;
            TestMenu menu = new TestMenu(canvas);
            menu.Open();
            Assert.True(menu.Items[7].Enabled);   // Select All: the canvas has tools
            Assert.False(menu.Items[12].Enabled); // Paste Appearance: nothing selected
        }

        [Fact]
        public void TextureDroppedOnTheRemoveDisplayLosesItsFile()
        {
            string file = Path.GetTempFileName();
            new RemoveTextureDisplay().Item = file;
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void ShadowIsDrawnDark()
        {
            Bitmap target = Filled(30, 30, Color.White);
            using (Graphics g = Graphics.FromImage(target))
                DrawingHelper.DrawShadow(g, Filled(10, 10, Color.Red), new Rectangle(0, 0, 20, 20));
            Assert.Equal(Color.Black.ToArgb(), target.GetPixel(15, 15).ToArgb());
        }
    }
}
