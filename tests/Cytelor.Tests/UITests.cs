using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cytelor.UI;
using Cytelor.UI.IuiNavigation;
using Xunit;

namespace Cytelor.Tests
{
    public class UITests
    {
        [Fact]
        public void RequiredFieldValidatorFollowsTheText()
        {
            TextBox box = new TextBox();
            RequiredFieldTextBoxValidator validator = new RequiredFieldTextBoxValidator();
            validator.ControlToValidate = box;
            Assert.False(validator.Validate());
            box.Text = "x";
            Assert.True(validator.IsValid);
            box.Text = "";
            Assert.False(validator.IsValid);
        }

        [Fact]
        public void HotkeySurvivesItsStringAndPrintsItsKeyByFavouriteName()
        {
            Hotkey saved = new Hotkey("Save", "SaveTitle", "SaveDesc", Keys.PageDown, Keys.Control | Keys.Shift);
            Hotkey loaded = Hotkey.HotkeyFromString(Hotkey.HotkeyToString(saved));
            Assert.Equal(new object[] { "Save", "SaveTitle", "SaveDesc", Keys.PageDown, Keys.Control | Keys.Shift, MouseButtons.None, HookTarget.Keyboard },
                new object[] { loaded.ActionKey, loaded.TitleKey, loaded.DescriptionKey, loaded.Key, loaded.Modifiers, loaded.MouseButton, loaded.Target });
            // Keys names PageDown "Next"; FavouriteKeys gives the name a user knows.
            Assert.Equal("Keyboard: Ctrl + Shift + PageDown", loaded.ToHotkeyString());

            // A mouse button makes the loaded hotkey a mouse one.
            Hotkey region = Hotkey.HotkeyFromString(Hotkey.HotkeyToString(new Hotkey("Region", "T", "D", MouseButtons.Right)));
            Assert.Equal(HookTarget.Mouse, region.Target);
            Assert.Equal("Mouse: Right", region.ToHotkeyString());
        }

        [Fact]
        public void DockingLayoutSettingsSurviveTheirString()
        {
            DockingLayoutSettings saved = new DockingLayoutSettings();
            saved.Name = "Tools";
            saved.DockByOwner = DockStyle.Right;
            saved.Size = new Size(300, 200);
            saved.Visible = false;
            DockingLayoutSettings loaded = DockingLayoutSettings.DockingLayoutFromString(DockingLayoutSettings.DockingLayoutToString(saved));
            Assert.Equal(new object[] { "Tools", DockStyle.Right, new Size(300, 200), false },
                new object[] { loaded.Name, loaded.DockByOwner, loaded.Size, loaded.Visible });
        }

        private class BitmapPalette : Palette<Bitmap>
        {
            protected override Board<Bitmap> CreateBoard() { return new BitmapsBoard(); }
            protected override BoardItemDisplay<Bitmap> CreateBoardItemDisplay() { return new BitmapDisplay(); }
            protected override RemoveItemDisplay<Bitmap> CreateRemoveItemDisplay() { return new RemoveBitmapDisplay(); }
            protected override Bitmap ChangeItem() { return null; }
        }

        [Fact]
        public void PaletteConstructsTakesPresetsAndFoldsThem()
        {
            using (Form form = new Form())
            {
                BitmapPalette palette = new BitmapPalette();
                form.Controls.Add(palette);
                form.Show();
                palette.AddPreset(new BitmapBoardItem(new Bitmap(8, 8)));
                Assert.Throws<ArgumentException>(() => palette.AddPreset(new BoardItem("not a bitmap")));

                int expanded = palette.Height;
                palette.PresetsExpanded = false;
                Assert.True(palette.Height < expanded);
                palette.PresetsExpanded = true;
                Assert.Equal(expanded, palette.Height);

                // An item dropped on the display becomes the palette's item.
                Bitmap dropped = new Bitmap(8, 8);
                ((BitmapDisplay)palette.Controls.Find("itemDisplay", true)[0]).Item = dropped;
                Assert.Same(dropped, palette.Item);
                // A second options control takes the first one's place.
                palette.AdditionalOptionsControl = new Label();
                Label options = new Label();
                palette.AdditionalOptionsControl = options;
                Assert.Same(options, palette.AdditionalOptionsControl);

                // An item drawn at a new size, as a resized display draws it, lets go of the
                // bitmaps drawn at the sizes before, but not of its own bitmap.
                Bitmap own = new Bitmap(8, 8);
                BitmapBoardItem item = new BitmapBoardItem(own);
                Bitmap small = item.ToBitmap(new Size(10, 10));
                item.ToBitmap(own.Size);
                item.ToBitmap(new Size(12, 12));
                Assert.Throws<ArgumentException>(() => small.Width);
                Assert.Equal(8, own.Width);
            }
        }

        private class StepsBar : NavigationTitleBar<string>
        {
            public void Press(int button) { OnButtonClick(new NavigationButtonClickEventArgs(Buttons[button])); }
        }

        [Fact]
        public void NavigationTitleBarPagesBackAndForward()
        {
            const int back = 0, forward = 1, home = 2;
            using (Form form = new Form())
            {
                StepsBar bar = new StepsBar();
                form.Controls.Add(bar);
                form.Show();
                int clicks = 0;
                bar.ButtonClick += delegate { clicks++; };
                bar.Start("a");
                bar.NavigateTo("b");
                bar.NavigateTo("c");
                bar.Press(back);
                Assert.Equal("b", bar.CurrentStep);
                bar.Press(back);
                Assert.Equal("a", bar.CurrentStep);
                bar.Press(forward);
                bar.Press(forward);
                Assert.Equal("c", bar.CurrentStep);
                bar.Press(home);
                Assert.Equal("a", bar.CurrentStep);
                Assert.Equal(0, bar.CurrentIndex);
                Assert.Equal(5, clicks);

                // Going to a step already behind drops it from the history, so it is never there twice.
                bar.NavigateTo("b");
                bar.NavigateTo("c");
                bar.NavigateTo("b");
                Assert.Equal(new[] { "c", "a" }, bar.GetSteps());

                CancelEventHandler stay = delegate(object sender, CancelEventArgs e) { e.Cancel = true; };
                bar.LeaveStep += stay;
                bar.Press(back);
                Assert.Equal("b", bar.CurrentStep);
            }
        }
    }
}
