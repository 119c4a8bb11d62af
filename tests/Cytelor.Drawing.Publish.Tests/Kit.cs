using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Cytelor.Drawing.Format;
using Cytelor.Drawing.GraphicsEditor;
using Xunit;

namespace Cytelor.Drawing.Publish.Tests
{
    /// <summary>
    /// Shared set-up: drawings built from the editor's tools, publish items made the way the
    /// publish dialog makes them, and a wait for a publisher's background run.
    /// </summary>
    static class Kit
    {
        public static string Env(string name, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        /// <summary>The folder a local test server stores into; .ci/run starts the servers.</summary>
        public static string ServerDirectory(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            Assert.False(string.IsNullOrEmpty(value), name + " is not set: start the local test servers as .ci/run does");
            return value;
        }

        public static FileDrawing MakeDrawing(Size size, Color fill, string title)
        {
            RectangleTool background = new RectangleTool();
            ((ShapeToolAppearance)background.Appearance).Brush = new SolidBrush(fill);
            background.FitTo(new RectangleF(0, 0, size.Width, size.Height));
            EllipseTool ellipse = new EllipseTool();
            ((ShapeToolAppearance)ellipse.Appearance).Brush = new SolidBrush(Color.White);
            ellipse.FitTo(new RectangleF(size.Width / 4f, size.Height / 4f, size.Width / 2f, size.Height / 2f));

            FileCanvas page = new FileCanvas();
            page.Size = size;
            page.Title = title;
            page.Tools = new ToolRepresentative[] { new RectangleToolRepresentative(background), new EllipseToolRepresentative(ellipse) };
            FileDrawing drawing = new FileDrawing();
            drawing.Information.Title = title;
            drawing.Information.Author = "Tests";
            drawing.Pages.Add(page);
            return drawing;
        }

        public static FileDrawing[] MakeDrawings()
        {
            return new FileDrawing[] { MakeDrawing(new Size(120, 90), Color.Red, "first"), MakeDrawing(new Size(90, 120), Color.Blue, "second") };
        }

        /// <summary>Items as the publish dialog's item list makes them, all checked.</summary>
        public static PublishItem[] MakeItems(bool thumbnails)
        {
            PublishItemsEditor editor = new PublishItemsEditor();
            editor.Drawigns = MakeDrawings();
            PublishItem[] items = editor.CheckedItems;
            foreach (PublishItem item in items)
                item.HasThumbnail = thumbnails;
            return items;
        }

        /// <summary>
        /// Publishes and pumps messages until PublishCompleted; returns the progress messages in
        /// order and rethrows an error the run ended with.
        /// </summary>
        public static List<string> Run(Publisher publisher)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            List<string> messages = new List<string>();
            RunWorkerCompletedEventArgs done = null;
            ProgressChangedEventHandler progress = (s, e) => messages.Add(((PublisherState)e.UserState).Message);
            RunWorkerCompletedEventHandler completed = (s, e) => done = e;
            publisher.PublishProgressChanged += progress;
            publisher.PublishCompleted += completed;
            try
            {
                publisher.Publish();
                DateTime until = DateTime.Now.AddSeconds(60);
                while (done == null && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            finally
            {
                publisher.PublishProgressChanged -= progress;
                publisher.PublishCompleted -= completed;
            }
            Assert.True(done != null, "publishing did not finish in 60 s");
            if (done.Error != null)
                throw new InvalidOperationException("publishing failed", done.Error);
            return messages;
        }

        public static string TempDirectory()
        {
            string path = Path.Combine(Path.GetTempPath(), "cytelor-publish-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        public static Size ImageSize(string file)
        {
            using (Image image = Image.FromFile(file))
                return image.Size;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            Control[] found = parent.Controls.Find(name, true);
            Assert.True(found.Length == 1, name + " not found");
            return (T)found[0];
        }
    }
}
