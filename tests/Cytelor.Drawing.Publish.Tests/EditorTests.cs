using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Cytelor.UI;
using Xunit;

namespace Cytelor.Drawing.Publish.Tests
{
    public class EditorTests
    {
        [Fact]
        public void MailPublisherEditor_PassesTypedValuesAndRequiresFields()
        {
            using (Form form = new Form())
            {
                MailPublisherEditor editor = new MailPublisherEditor();
                form.Controls.Add(editor);
                MailPublisher publisher = (MailPublisher)editor.Publisher;
                Kit.Find<TextBox>(editor, "fromTextBox").Text = "me@example.com";
                Kit.Find<TextBox>(editor, "toTextBox").Text = "you@example.com";
                Kit.Find<TextBox>(editor, "subjectTextBox").Text = "Drawings";
                Kit.Find<TextBox>(editor, "bodyTextBox").Text = "Two drawings";
                Kit.Find<TextBox>(editor, "hostTextBox").Text = "smtp.example.com";
                Kit.Find<TextBox>(editor, "portTextBox").Text = "2525";
                CheckBox thumbnails = Kit.Find<CheckBox>(editor, "includeThumbnailsCheckBox");
                thumbnails.Checked = !thumbnails.Checked;

                Assert.Equal("me@example.com", publisher.From);
                Assert.Equal("you@example.com", publisher.To);
                Assert.Equal("Drawings", publisher.Subject);
                Assert.Equal("Two drawings", publisher.Body);
                Assert.Equal("smtp.example.com", publisher.Host);
                Assert.Equal(2525, publisher.Port);
                Assert.Equal(thumbnails.Checked, publisher.IncludeThumbnails);
                Assert.True(editor.IsValid);

                int validityChanges = 0;
                editor.IsValidChanged += delegate { validityChanges++; };
                Kit.Find<TextBox>(editor, "subjectTextBox").Text = "";
                Assert.False(editor.IsValid);
                Assert.NotEqual(0, validityChanges);
                Kit.Find<TextBox>(editor, "subjectTextBox").Text = "Drawings";
                Kit.Find<TextBox>(editor, "hostTextBox").Text = "smtp://smtp.example.com/";
                Assert.False(editor.IsValid);
            }
        }

        [Fact]
        public void FileSystemPublisherEditor_PassesTypedValuesAndRequiresFolderNames()
        {
            using (Form form = new Form())
            {
                FileSystemPublisherEditor editor = new FileSystemPublisherEditor();
                form.Controls.Add(editor);
                FileSystemPublisher publisher = (FileSystemPublisher)editor.Publisher;
                string target = Kit.TempDirectory();
                Kit.Find<TextBox>(editor, "targetTextBox").Text = target;
                Kit.Find<CheckBox>(editor, "imagesInSeparateFolderCheckBox").Checked = true;
                Kit.Find<TextBox>(editor, "imagesFolderTextBox").Text = "pictures";
                Kit.Find<CheckBox>(editor, "thumbnailsInSeparateFolderCheckBox").Checked = true;
                Kit.Find<TextBox>(editor, "thumbnailsFolderTextBox").Text = "small";

                Assert.Equal(target, publisher.Target);
                Assert.True(publisher.ImagesInSeparateFolder);
                Assert.Equal("pictures", publisher.ImagesFolder);
                Assert.True(publisher.ThumbnailsInSeparateFolder);
                Assert.Equal("small", publisher.ThumbnailsFolder);
                Assert.True(editor.IsValid);

                Kit.Find<TextBox>(editor, "imagesFolderTextBox").Text = "";
                Assert.False(editor.IsValid);
                Kit.Find<TextBox>(editor, "imagesFolderTextBox").Text = "pictures";
                Kit.Find<TextBox>(editor, "targetTextBox").Text = "";
                Assert.False(editor.IsValid);
            }
        }

        [Fact]
        public void PublishItemsEditor_SelectsFirstItemKeepsSelectionOnRefillAndReportsNoneChecked()
        {
            PublishItemsEditor editor = new PublishItemsEditor();
            editor.Drawigns = Kit.MakeDrawings();
            CheckedList list = Kit.Find<CheckedList>(editor, "checkedList");
            Assert.Equal(0, list.SelectedIndex);
            Assert.Same(editor.Items[0], editor.SelectedItem);

            list.SelectedIndex = 1;
            editor.Names = new[] { "firstCOUNTER", "secondCOUNTER" };
            Assert.Equal(1, list.SelectedIndex);
            Assert.Same(editor.Items[1], editor.SelectedItem);

            // A name edited and left keeps the check the user took off another row.
            CheckedListBox rows = Kit.Find<CheckedListBox>(list, "checkedListBox");
            rows.SetItemChecked(0, false);
            TextBox name = Kit.Find<TextBox>(editor, "nameTextBox");
            name.Text = "renamed1";
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(name, new object[] { EventArgs.Empty });
            Assert.Equal("renamed1", list.Items[1]);
            Assert.Equal(new[] { 1 }, editor.CheckedIndices);
            // So does the name given to every row.
            rows.SetItemChecked(0, true);
            rows.SetItemChecked(1, false);
            LinkLabel applyName = Kit.Find<LinkLabel>(editor, "applyNameLinkLabel");
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(applyName, new object[] { new LinkLabelLinkClickedEventArgs(null) });
            Assert.Equal("renamed0", list.Items[0]);
            Assert.Equal(new[] { 0 }, editor.CheckedIndices);

            // Other drawings take the place of the first ones.
            editor.Drawigns = new[] { Kit.MakeDrawing(new Size(60, 40), Color.Green, "third") };
            Assert.Single(editor.Items);
            Assert.Single(list.Items);
            Assert.Same(editor.Items[0], editor.SelectedItem);

            int changes = 0;
            editor.IsValidChanged += delegate { changes++; };
            list.Checked = false;
            Assert.Empty(editor.CheckedItems);
            Assert.True(changes > 0);
            Assert.False(editor.IsValid);
        }

        [Fact]
        public void PublishItem_TakesAThumbnailSetBeforeAnyRead()
        {
            PublishItem item = new PublishItem();
            item.FormattedName = "img0";
            ThumbnailPublishItem thumbnail = new ThumbnailPublishItem();
            item.Thumbnail = thumbnail;
            Assert.Same(thumbnail, item.Thumbnail);
            Assert.Equal("img0.thumbnail.gif", thumbnail.GetFileName());

            // A thumbnail first read after the name was formatted takes that name as well.
            PublishItem named = new PublishItem();
            named.FormattedName = "img1";
            Assert.Equal("img1.thumbnail.gif", named.Thumbnail.GetFileName());
        }
    }
}
