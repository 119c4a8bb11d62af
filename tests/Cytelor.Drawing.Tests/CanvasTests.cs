using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cytelor.Drawing.Format;
using Cytelor.Drawing.GraphicsEditor;
using Xunit;

namespace Cytelor.Drawing.Tests
{
    /// <summary>
    /// Drives a GraphicsEditor in a Form as a user does: mouse and key events go through the
    /// canvas's modes, the rest through ExecuteCommand.
    /// </summary>
    public class CanvasTests : IDisposable
    {
        readonly Form form;
        readonly GraphicsEditor.GraphicsEditor editor;
        readonly Canvas canvas;

        public CanvasTests()
        {
            form = new Form { ClientSize = new Size(640, 480) };
            editor = new GraphicsEditor.GraphicsEditor { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            form.Show();
            canvas = editor.Canvas;
        }

        public void Dispose()
        {
            form.Dispose();
        }

        static void Raise(Control c, string name, EventArgs e)
        {
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        void Drag(int x1, int y1, int x2, int y2, MouseButtons button = MouseButtons.Left)
        {
            Raise(canvas, "OnMouseDown", new MouseEventArgs(button, 1, x1, y1, 0));
            Raise(canvas, "OnMouseMove", new MouseEventArgs(button, 0, (x1 + x2) / 2, (y1 + y2) / 2, 0));
            Raise(canvas, "OnMouseMove", new MouseEventArgs(button, 0, x2, y2, 0));
            Raise(canvas, "OnMouseUp", new MouseEventArgs(button, 1, x2, y2, 0));
        }

        RectangleTool DrawRectangle(int x1, int y1, int x2, int y2)
        {
            canvas.ExecuteCommand("Modes.Rectangle", null);
            Drag(x1, y1, x2, y2);
            canvas.ExecuteCommand("Modes.Default", null);
            return (RectangleTool)canvas.SelectionGroup[0];
        }

        BitmapTool AddBitmap(Color color)
        {
            Bitmap image = new Bitmap(40, 20);
            using (Graphics g = Graphics.FromImage(image))
                g.Clear(color);
            canvas.AddDataObject(new DataObject(DataFormats.Bitmap, image), null);
            return (BitmapTool)canvas.SelectionGroup[0];
        }

        [Fact]
        public void DraggedRectangleIsAddedUndoneAndRedone()
        {
            canvas.ExecuteCommand("Modes.Rectangle", null);
            Assert.IsType<Canvas.RectangleCreatorMode>(canvas.Mode);
            Drag(20, 30, 120, 90);

            RectangleTool tool = Assert.IsType<RectangleTool>(Assert.Single(canvas.GetTools()));
            Assert.Equal(new RectangleF(20, 30, 100, 60), tool.Bounds);
            Assert.Same(tool, canvas.SelectionGroup[0]);

            canvas.ExecuteCommand("Edit.Undo", null);
            Assert.Empty(canvas.GetTools());
            Assert.False(canvas.SelectionGroup.HasTools);
            canvas.ExecuteCommand("Edit.Redo", null);
            Assert.Same(tool, Assert.Single(canvas.GetTools()));
            Assert.Equal(new RectangleF(20, 30, 100, 60), tool.Bounds);
        }

        [Fact]
        public void ShiftDragsASquareAndControlDragsFromTheCentre()
        {
            canvas.ExecuteCommand("Modes.Ellipse", null);
            Raise(canvas, "OnKeyDown", new KeyEventArgs(Keys.ShiftKey | Keys.Shift));
            Drag(100, 80, 130, 90);
            Raise(canvas, "OnKeyUp", new KeyEventArgs(Keys.ShiftKey));
            Assert.Equal(new RectangleF(100, 80, 30, 30), canvas.SelectionGroup[0].Bounds);

            Raise(canvas, "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
            Drag(100, 80, 130, 90);
            Raise(canvas, "OnKeyUp", new KeyEventArgs(Keys.ControlKey));
            Assert.Equal(new RectangleF(70, 70, 60, 20), canvas.SelectionGroup[0].Bounds);

            // A click without a drag creates nothing.
            Drag(50, 50, 50, 50);
            Assert.Equal(2, canvas.ToolsCount);
            Assert.All(canvas.GetTools(), t => Assert.IsType<EllipseTool>(t));
        }

        [Fact]
        public void MovingAndResizingByMouseAreUndoable()
        {
            RectangleTool tool = DrawRectangle(20, 20, 80, 60);
            Drag(50, 40, 80, 50);
            Assert.Equal(new RectangleF(50, 30, 60, 40), tool.Bounds);

            // The bottom-right grip sits on the selection's corner.
            Drag(110, 70, 130, 100);
            Assert.Equal(new RectangleF(50, 30, 80, 70), tool.Bounds);

            canvas.ExecuteCommand("Edit.Undo", null);
            Assert.Equal(new RectangleF(50, 30, 60, 40), tool.Bounds);
            canvas.ExecuteCommand("Edit.Undo", null);
            Assert.Equal(new RectangleF(20, 20, 60, 40), tool.Bounds);
            canvas.ExecuteCommand("Edit.Redo", null);
            Assert.Equal(new RectangleF(50, 30, 60, 40), tool.Bounds);
        }

        [Fact]
        public void RubberBandSelectionThenAlignLefts()
        {
            RectangleTool a = DrawRectangle(20, 20, 60, 40);
            RectangleTool b = DrawRectangle(90, 80, 150, 120);
            DrawRectangle(200, 10, 230, 30);

            Drag(5, 5, 170, 140);
            Assert.Equal(new Tool[] { a, b }, canvas.SelectionGroup.GetTools());

            canvas.ExecuteCommand("Layout.AlignLefts", null);
            Assert.Equal(20, a.Left);
            Assert.Equal(20, b.Left);
            Assert.Equal(80, b.Top);
            canvas.ExecuteCommand("Edit.Undo", null);
            Assert.Equal(90, b.Left);
        }

        [Fact]
        public void OrderToFrontChangesTheZOrder()
        {
            RectangleTool a = DrawRectangle(20, 20, 60, 40);
            RectangleTool b = DrawRectangle(30, 30, 90, 70);
            canvas.SelectionGroup = new ToolsGroup(a);

            canvas.ExecuteCommand("Order.ToFront", null);
            Assert.Equal(new Tool[] { b, a }, canvas.GetTools());
            canvas.ExecuteCommand("Edit.Undo", null);
            Assert.Equal(new Tool[] { a, b }, canvas.GetTools());
        }

        [Fact]
        public void GroupThenUngroupEachUndoneInOneStep()
        {
            RectangleTool a = DrawRectangle(20, 20, 60, 40);
            RectangleTool b = DrawRectangle(90, 80, 150, 120);
            canvas.ExecuteCommand("Edit.SelectAll", null);

            canvas.ExecuteCommand("Group", null);
            ToolsGroup group = Assert.IsType<ToolsGroup>(Assert.Single(canvas.GetTools()));
            Assert.Equal(new Tool[] { a, b }, group.GetTools());

            canvas.ExecuteCommand("Ungroup", null);
            Assert.Equal(new Tool[] { a, b }, canvas.GetTools());

            canvas.ExecuteCommand("Edit.Undo", null);
            Assert.Same(group, Assert.Single(canvas.GetTools()));
            canvas.ExecuteCommand("Edit.Undo", null);
            Assert.Equal(new Tool[] { a, b }, canvas.GetTools());
            canvas.ExecuteCommand("Edit.Undo", null);
            canvas.ExecuteCommand("Edit.Undo", null);
            Assert.Empty(canvas.GetTools());
            Assert.False(canvas.CanUndo);
        }

        [Fact]
        public void CutThenPaste()
        {
            RectangleTool a = DrawRectangle(20, 20, 60, 40);
            ((ShapeToolAppearance)a.Appearance).Pen = new Pen(Color.Red, 3);

            canvas.ExecuteCommand("Edit.Cut", null);
            Assert.Empty(canvas.GetTools());
            Assert.True(canvas.CanPaste);

            canvas.ExecuteCommand("Edit.Paste", null);
            RectangleTool pasted = Assert.IsType<RectangleTool>(Assert.Single(canvas.GetTools()));
            Assert.NotSame(a, pasted);
            Assert.Equal(a.Bounds, pasted.Bounds);
            Assert.Equal(Color.Red.ToArgb(), ((ShapeToolAppearance)pasted.Appearance).Pen.Color.ToArgb());

            // Pasted again over its copy, it is set off a little.
            canvas.ExecuteCommand("Edit.Paste", null);
            Assert.Equal(new RectangleF(30, 30, 40, 20), canvas.GetTools()[1].Bounds);
        }

        [Fact]
        public void CopyAppearanceThenPasteAppearance()
        {
            RectangleTool a = DrawRectangle(20, 20, 60, 40);
            EllipseTool b = new EllipseTool();
            canvas.SafelyAdd(b);
            BitmapTool bitmap = AddBitmap(Color.Blue);
            ((ShapeToolAppearance)a.Appearance).Brush = new SolidBrush(Color.FromArgb(0, 128, 0));

            canvas.SelectionGroup = new ToolsGroup(a);
            canvas.ExecuteCommand("Edit.CopyAppearance", null);
            canvas.SelectionGroup = new ToolsGroup(new Tool[] { b, bitmap });
            canvas.ExecuteCommand("Edit.PasteAppearance", null);

            Func<Tool, int> fill = t => ((SolidBrush)((ShapeToolAppearance)t.Appearance).Brush).Color.ToArgb();
            Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), fill(b));
            Assert.NotSame(a.Appearance, b.Appearance);
            Assert.IsType<BitmapToolAppearance>(bitmap.Appearance);
            canvas.ExecuteCommand("Edit.Undo", null);
            Assert.Equal(Color.Transparent.ToArgb(), fill(b));
        }

        [Fact]
        public void BitmapGrayscaleAndCropOnAnAddedImage()
        {
            BitmapTool tool = AddBitmap(Color.FromArgb(255, 200, 40, 10));
            Assert.Equal(new RectangleF(100, 70, 40, 20), tool.Bounds);

            canvas.ExecuteCommand("Bitmap.Grayscale", null);
            Color gray = ((Bitmap)tool.Image).GetPixel(5, 5);
            Assert.True(gray.R == gray.G && gray.G == gray.B);
            canvas.ExecuteCommand("Edit.Undo", null);
            Assert.Equal(200, ((Bitmap)tool.Image).GetPixel(5, 5).R);

            canvas.ExecuteCommand("Bitmap.Crop", null);
            Assert.IsType<Canvas.BitmapCropperMode>(canvas.Mode);
            Drag(110, 75, 130, 85);
            Assert.Equal(new RectangleF(110, 75, 20, 10), tool.Bounds);
            Assert.Equal(new Size(20, 10), tool.Image.Size);
            Assert.IsType<Canvas.ManipulationMode>(canvas.Mode);

            canvas.ExecuteCommand("Edit.Undo", null);
            Assert.Equal(new RectangleF(100, 70, 40, 20), tool.Bounds);
            Assert.Equal(new Size(40, 20), tool.Image.Size);
        }

        [Fact]
        public void DroppedFilesAndTextBecomeTools()
        {
            string file = Path.Combine(Path.GetTempPath(), "canvas-test-" + Guid.NewGuid() + ".png");
            new Bitmap(30, 10).Save(file, System.Drawing.Imaging.ImageFormat.Png);
            try
            {
                DataObject files = new DataObject(DataFormats.FileDrop, new string[] { file, file + ".txt" });
                Assert.True(canvas.IsDataCorrect(files));
                canvas.AddDataObject(files, new Point(10, 20));
                BitmapTool bitmap = Assert.IsType<BitmapTool>(Assert.Single(canvas.GetTools()));
                Assert.Equal(new RectangleF(10, 20, 30, 10), bitmap.Bounds);
            }
            finally
            {
                File.Delete(file);
            }
            Assert.False(canvas.IsDataCorrect(new DataObject(DataFormats.FileDrop, new string[] { "missing.txt" })));

            canvas.AddDataObject(new DataObject(DataFormats.UnicodeText, "Hello"), null);
            TextTool text = Assert.IsType<TextTool>(canvas.GetTools()[1]);
            Assert.Equal("Hello", text.Content);
            canvas.ExecuteCommand("Edit.Undo", null);
            Assert.Single(canvas.GetTools());
        }

        [Fact]
        public void ViewScaleFitsAndZooms()
        {
            canvas.ExecuteCommand("View.Scale", "200%");
            Assert.Equal(2f, canvas.ViewScale);
            Assert.Equal(new Size(480, 320), canvas.Size);

            canvas.ExecuteCommand("View.Scale", "FIT_TO_CANVAS");
            Assert.Equal(editor.GetFitCanvasScale(), canvas.ViewScale);
            Assert.True(canvas.ViewScale > 1f);
            Assert.Equal(new Size((int)(240 * canvas.ViewScale), (int)(160 * canvas.ViewScale)), canvas.Size);
            Assert.True(canvas.Width <= editor.EditorSize.Width && canvas.Height <= editor.EditorSize.Height);

            // At twice the size, a drag covers half as many units of the drawing.
            canvas.ExecuteCommand("View.Scale", "200%");
            RectangleTool tool = DrawRectangle(40, 40, 240, 140);
            Assert.Equal(new RectangleF(20, 20, 100, 50), tool.Bounds);
        }

        [Fact]
        public void ResizeCanvasMovesToolsByTheAnchor()
        {
            RectangleTool tool = DrawRectangle(10, 10, 50, 30);

            canvas.ExecuteCommand("ResizeCanvas", new object[] { new Size(340, 260), Alignment.BottomRight });
            Assert.Equal(new Size(340, 260), canvas.CanvasSize);
            Assert.Equal(new RectangleF(110, 110, 40, 20), tool.Bounds);

            canvas.ExecuteCommand("ResizeCanvas", new object[] { new Size(240, 160), Alignment.Center });
            Assert.Equal(new RectangleF(60, 60, 40, 20), tool.Bounds);

            canvas.ExecuteCommand("Edit.Undo", null);
            Assert.Equal(new Size(340, 260), canvas.CanvasSize);
            Assert.Equal(new RectangleF(110, 110, 40, 20), tool.Bounds);
        }

        [Fact]
        public void SavedDocumentLoadsIntoAnotherEditor()
        {
            DrawRectangle(10, 10, 50, 30);
            canvas.ExecuteCommand("Modes.Line", null);
            Drag(60, 100, 200, 150);
            canvas.AddDataObject(new DataObject(DataFormats.UnicodeText, "Hi"), new Point(150, 20));
            canvas.ExecuteCommand("ResizeDrawing", new Size(480, 320));

            FileDrawing drawing = new FileDrawing();
            drawing.Pages.Add(new FileCanvas(canvas));
            MemoryStream stream = new MemoryStream();
            drawing.Save(stream);
            stream.Position = 0;

            GraphicsEditor.GraphicsEditor other = new GraphicsEditor.GraphicsEditor();
            form.Controls.Add(other);
            other.LoadDrawing(FileDrawing.Load(stream).Pages[0]);
            Tool[] loaded = other.Canvas.GetTools();
            Assert.Equal(new Size(480, 320), other.Canvas.CanvasSize);
            Assert.Equal(canvas.GetTools().Select(t => t.GetType()), loaded.Select(t => t.GetType()));
            Assert.Equal(canvas.GetTools().Select(t => Rectangle.Round(t.Bounds)), loaded.Select(t => Rectangle.Round(t.Bounds)));
            Assert.Equal(new RectangleF(20, 20, 80, 40), loaded[0].Bounds);
            Assert.Equal(new RectangleF(120, 200, 280, 100), loaded[1].Bounds);
            Assert.Equal("Hi", ((TextTool)loaded[2]).Content);
        }

        [Fact]
        public void UnknownCommandsAndBadScalesAreRefused()
        {
            Assert.Throws<ArgumentException>(() => canvas.ExecuteCommand("No.Such.Command", null));
            Assert.Throws<ArgumentException>(() => canvas.GetMode(typeof(RectangleTool)));
            Assert.Throws<ArgumentOutOfRangeException>(() => canvas.ViewScale = 0);
            Assert.False(canvas.ExecuteCommand("View.Scale", "-50%"));
            Assert.Equal(1f, canvas.ViewScale);
        }
    }
}
