using System.Windows.Forms;
using Cytelor.Drawing.GraphicsEditor;
using Xunit;

namespace Cytelor.Program.Tests
{
    public class MainFormTests
    {
        static ToolStripMenuItem FindItem(ToolStripItemCollection items, string commandId)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem == null) continue;
                if ((string)menuItem.Tag == commandId) return menuItem;
                ToolStripMenuItem found = FindItem(menuItem.DropDownItems, commandId);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void ModesMenuItemSetsTheModeOnTheActiveCanvas()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                GraphicsEditor editor = form.NewDocument();
                Application.DoEvents();
                Assert.Same(editor, form.ActiveEditor);
                Assert.IsType<Canvas.ManipulationMode>(editor.Canvas.Mode);

                FindItem(form.MainMenuStrip.Items, "Modes.Rectangle").PerformClick();

                Assert.IsType<Canvas.RectangleCreatorMode>(editor.Canvas.Mode);
                form.Close();
            }
        }

        [Fact]
        public void SettingsAtTheirDefaultsSurviveClosingTheMainWindow()
        {
            Cytelor.Drawing.Publish.Properties.Settings settings = Cytelor.Drawing.Publish.Properties.Settings.Default;
            string brush = settings.ThumbnailBackgroundBrush;
            using (MainForm form = new MainForm())
            {
                form.Show();
                form.Close();
            }
            settings.Reload();
            Assert.Equal(brush, settings.ThumbnailBackgroundBrush);
        }
    }
}
