using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cytelor.Drawing.Capture;
using Cytelor.Drawing.Format;
using Cytelor.Drawing.GraphicsEditor;
using Xunit;

namespace Cytelor.Drawing.Capture.Tests
{
    public class CaptureTests
    {
        private static void Pump()
        {
            for (int i = 0; i < 25; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// A borderless form of one colour at a known place on the screen, focused.
        /// </summary>
        private static Form ShowForm(Color color, Rectangle bounds)
        {
            Form form = new Form();
            form.FormBorderStyle = FormBorderStyle.None;
            form.StartPosition = FormStartPosition.Manual;
            form.ShowInTaskbar = false;
            form.TopMost = true;
            form.BackColor = color;
            form.Bounds = bounds;
            form.Show();
            form.Activate();
            Pump();
            return form;
        }

        private static Bitmap ImageOf(ToolRepresentative tool)
        {
            return (Bitmap)((BitmapToolRepresentative)tool).Image.GenerateOriginal();
        }

        private static float TransparencyOf(ToolRepresentative tool)
        {
            return ((BitmapToolAppearanceRepresentative)tool.Appearance).Transparency;
        }

        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T ?? Find<T>(c);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void ScreenCapturerCapturesThePrimaryScreen()
        {
            Color color = Color.FromArgb(255, 20, 160, 90);
            using (Form form = ShowForm(color, new Rectangle(100, 120, 200, 150)))
            {
                ScreenCapturer capturer = new ScreenCapturer();
                capturer.CaptureScreen = CaptureScreen.PrimaryScreen;
                FileDrawing[] drawings = capturer.Capture();

                FileCanvas page = Assert.Single(drawings).Pages.Single();
                Assert.Equal(Screen.PrimaryScreen.Bounds.Size, page.Size);
                Bitmap bitmap = ImageOf(Assert.Single(page.Tools));
                Assert.Equal(1f, TransparencyOf(page.Tools[0]));
                Assert.Equal(page.Size, bitmap.Size);
                Assert.Equal(color.ToArgb(), bitmap.GetPixel(200, 195).ToArgb());
                Assert.NotEqual(color.ToArgb(), bitmap.GetPixel(90, 195).ToArgb());
            }
        }

        [Fact]
        public void AllScreensSetGivesOneDrawingPerScreen()
        {
            ScreenCapturer capturer = new ScreenCapturer();
            capturer.CaptureScreen = CaptureScreen.AllScreensSet;
            FileDrawing[] drawings = capturer.Capture();

            Assert.Equal(Screen.AllScreens.Length, drawings.Length);
            for (int i = 0; i < drawings.Length; i++)
                Assert.Equal(Screen.AllScreens[i].Bounds.Size, drawings[i].Pages[0].Size);
        }

        [Fact]
        public void ScreenLayersCarryTheTransparencyAndTheCursorOnce()
        {
            ScreenCapturer capturer = new ScreenCapturer();
            capturer.CaptureScreen = CaptureScreen.AllScreensLeftToRight;
            capturer.Transparency = 0.5f;
            capturer.ShowCursor = true;
            capturer.CursorBitmap = new Bitmap(8, 8);

            // Burnt into the screen image: no cursor layer.
            ToolRepresentative[] tools = capturer.Capture()[0].Pages[0].Tools;
            Assert.Equal(Screen.AllScreens.Length, tools.Length);
            Assert.Equal(0.5f, TransparencyOf(tools[0]));

            // On its own layer, at the pointer.
            capturer.CursorOnNewLayer = true;
            tools = capturer.Capture()[0].Pages[0].Tools;
            Assert.Equal(Screen.AllScreens.Length + 1, tools.Length);
            Point pointer = Cursor.Position;
            Assert.Equal(new PointF(pointer.X, pointer.Y), tools[1].Bounds.Location);

            // A single bitmap drawing takes the transparency it is given.
            ToolRepresentative tool = Capturer.BuildDrawing(new Bitmap(4, 4), 0.25f, "t").Pages[0].Tools.Single();
            Assert.Equal(0.25f, TransparencyOf(tool));
        }

        [Fact]
        public void CustomCapturerCapturesItsBounds()
        {
            CustomCapturer capturer = new CustomCapturer();
            capturer.Bounds = new Rectangle(10, 20, 300, 200);
            FileDrawing drawing = Assert.Single(capturer.Capture());

            FileCanvas page = drawing.Pages.Single();
            Assert.Equal(new Size(300, 200), page.Size);
            Assert.Equal("(10,20), (300,200)", page.Title);
            Assert.Equal("(10,20), (300,200)", drawing.Information.Title);
            Assert.Equal(new Size(300, 200), ImageOf(page.Tools.Single()).Size);
        }

        [Fact]
        public void FloatingFrameDrivesTheCustomCapturer()
        {
            CustomCapturer capturer = new CustomCapturer();
            FloatingFrame frame = capturer.Frame;
            int starts = 0, ends = 0;
            capturer.CaptureStart += delegate { starts++; };
            capturer.CaptureEnd += delegate { ends++; };
            capturer.Activate();
            try
            {
                frame.Bounds = new Rectangle(40, 50, 220, 160);
                Assert.Equal(new Rectangle(40, 50, 220, 160), capturer.Bounds);

                // Clicking Start begins a capture: the frame shrinks to nothing until it is taken.
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0);
                Invoke(frame, "OnMouseDown", click);
                Invoke(frame, "OnMouseUp", click);
                Assert.Equal(1, starts);
                Assert.True(capturer.WaitingForCapture);
                Assert.True(frame.TinyMode);
                Assert.Equal(new Size(220, 160), capturer.Capture()[0].Pages[0].Size);
                Assert.False(frame.TinyMode);

                // Escape ends a pending capture.
                capturer.WaitingForCapture = true;
                Invoke(frame, "OnKeyDown", new KeyEventArgs(Keys.Escape));
                Assert.Equal(1, ends);
                Assert.False(capturer.WaitingForCapture);
                Assert.False(frame.TinyMode);

                // Without permission Start does nothing.
                capturer.AllowCapture = false;
                Invoke(frame, "OnMouseDown", click);
                Invoke(frame, "OnMouseUp", click);
                Assert.Equal(1, starts);
            }
            finally
            {
                capturer.Deactivate();
            }
        }

        private static void Invoke(Form form, string method, EventArgs e)
        {
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { e });
        }

        [Fact]
        public void BackgroundColorAddsALockedBackgroundRectangle()
        {
            Capturer.BackgroundColor = Color.Yellow;
            try
            {
                CustomCapturer capturer = new CustomCapturer();
                capturer.Bounds = new Rectangle(0, 0, 120, 80);
                ToolRepresentative[] tools = capturer.Capture()[0].Pages[0].Tools;

                Assert.Equal(2, tools.Length);
                RectangleTool background = (RectangleTool)Assert.IsType<RectangleToolRepresentative>(tools[0]).GenerateOriginal();
                Assert.True(background.Locked);
                Assert.Equal(ToolDockStyle.Fill, background.Dock);
                Assert.Equal(new RectangleF(0, 0, 120, 80), background.Bounds);
                Assert.Equal(Color.Yellow.ToArgb(), ((SolidBrush)((ShapeToolAppearance)background.Appearance).Brush).Color.ToArgb());
                Assert.IsType<BitmapToolRepresentative>(tools[1]);
            }
            finally
            {
                Capturer.BackgroundColor = Color.Transparent;
            }
        }

        [Fact]
        public void CapturerAndWindowEditorsListTheirChoices()
        {
            using (CapturerEditor editor = new CapturerEditor())
            {
                CursorsComboBox cursors = Find<CursorsComboBox>(editor);
                Assert.Equal(3 + ScreenCursor.GetCursors().Count(), cursors.Items.Count);
                Assert.Equal("(None)", cursors.Items[0].ToString());
                // Refitting to a child's new height keeps the editor's width.
                int width = editor.Width;
                editor.Controls[0].Height += 10;
                Assert.Equal(width, editor.Width);
            }
            using (WindowCapturerEditor editor = new WindowCapturerEditor())
            {
                WindowComboBox windows = Find<WindowComboBox>(editor);
                Assert.Equal(WindowCapturer.WindowProcesses.Length, windows.Items.Count);
                Assert.True(((WindowCapturer)editor.Capturer).AutoProcess);
            }
            // The requested size, whatever size the platform gives the cursor.
            Assert.Equal(new Size(48, 40), new ScreenCursor(Cursors.Arrow, "Arrow").ToBitmap(new Size(48, 40)).Size);
        }

        private class Browser : SHDocVw.WebBrowser
        {
            public Browser(string name) { LocationName = name; }
            public object Document { get { return null; } }
            public int HWND { get { return 0; } }
            public string LocationName { get; private set; }
            public string LocationURL { get { return "http://localhost/" + LocationName; } }
        }

        [Fact]
        public void IECapturerEditorListsTheBrowsersAndSelectsTheChosenOne()
        {
            using (IECapturerEditor editor = new IECapturerEditor())
            {
                IEComboBox windows = Find<IEComboBox>(editor);
                // The stand-in shell has no browser windows.
                Assert.Equal(IECapturer.Browsers.Length, windows.Items.Count);

                Browser first = new Browser("First"), second = new Browser("Second");
                IECapturer.Browsers = new SHDocVw.WebBrowser[] { first, second };
                try
                {
                    Assert.Equal(new[] { "First", "Second" }, windows.Items.Cast<object>().Select(o => o.ToString()));
                    windows.SelectedIndex = 1;
                    Assert.Same(second, ((IECapturer)editor.Capturer).SelectedBrowser);
                }
                finally
                {
                    IECapturer.UpdateBrowsers();
                }
            }
        }

        [Fact]
        public void WindowCapturerInAutoModeCapturesTheFocusedWindow()
        {
            // Under the pointer: on a display without a window manager the focus follows it.
            Color color = Color.FromArgb(255, 200, 60, 140);
            Point pointer = Cursor.Position;
            using (Form form = ShowForm(color, new Rectangle(pointer.X - 120, pointer.Y - 80, 240, 160)))
            {
                WindowCapturer capturer = new WindowCapturer();
                capturer.AutoProcess = true;
                FileCanvas page = Assert.Single(capturer.Capture()).Pages.Single();

                Assert.Equal(form.Size, page.Size);
                Bitmap bitmap = ImageOf(page.Tools.Single());
                Assert.Equal(color.ToArgb(), bitmap.GetPixel(120, 80).ToArgb());
            }
        }
    }
}
