using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Cytelor.Drawing.Format;
using Cytelor.Drawing.GraphicsEditor;
using Xunit;

namespace Cytelor.Program.Tests
{
    public class PublishFormTests
    {
        static void Pump(Func<bool> until)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void OnePressOfPublishWritesTheDrawingIntoAFolder()
        {
            List<Exception> thrown = new List<Exception>();
            ThreadExceptionEventHandler record = (s, e) => thrown.Add(e.Exception);
            Application.ThreadException += record;
            string folder = Path.Combine(Path.GetTempPath(), "cytelor-publish-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (MainForm main = new MainForm())
                {
                    main.Show();
                    GraphicsEditor editor = main.NewDocument();
                    RectangleTool rectangle = new RectangleTool();
                    rectangle.SimpleMove(20, 20);
                    rectangle.SimpleScaleTo(200, 100);
                    editor.Canvas.SafelyAdd(rectangle);
                    FileDrawing drawing = new FileDrawing();
                    drawing.Pages.Add(new FileCanvas(editor.Canvas));

                    using (PublishForm form = new PublishForm(new FileDrawing[] { drawing }))
                    {
                        form.Show(main);
                        Application.DoEvents();
                        ((Button)form.Controls.Find("filesystemButton", true)[0]).PerformClick();
                        form.Controls.Find("targetTextBox", true)[0].Text = folder;
                        Button next = null;
                        foreach (Control control in form.Controls)
                            next = next ?? control as Button;
                        next.PerformClick();

                        CheckedListBox list = (CheckedListBox)form.Controls.Find("checkedListBox", true)[0];
                        bool painted = false;
                        list.Paint += delegate { painted = true; };
                        list.Invalidate();
                        Pump(() => painted || thrown.Count > 0);
                        Assert.Empty(thrown);
                        Assert.True(painted, "the items page did not paint");
                        Assert.Equal(1, list.CheckedItems.Count);
                        Assert.Equal("Publish", next.Text);

                        next.PerformClick();
                        string file = Path.Combine(folder, "img0.gif");
                        Pump(() => form.Controls.OfType<Label>().Single().Text.StartsWith("Completed"));
                        using (Image image = Image.FromFile(file))
                            Assert.Equal(drawing.Pages[0].Size, image.Size);
                    }
                }
            }
            finally
            {
                Application.ThreadException -= record;
                Directory.Delete(folder, true);
            }
            Assert.Empty(thrown);
        }
    }
}
