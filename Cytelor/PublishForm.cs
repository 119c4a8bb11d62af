using System;
using System.Drawing;
using System.Windows.Forms;
using Cytelor.Drawing.Format;
using Cytelor.Drawing.Publish;

namespace Cytelor
{
	/// <summary>
	/// Publishing in three pages: the target (PublishTargetsEditor), the editor of the publisher it
	/// navigates to, and the items (PublishItemsEditor); then the publisher runs with its progress
	/// shown.
	/// </summary>
	public class PublishForm : Form
	{
		private FileDrawing[] drawings;
		private Publisher publisher;
		private Control page;
		private PublishItemsEditor itemsEditor;
		private Button nextButton = new Button();
		private ProgressBar progressBar = new ProgressBar();
		private Label stateLabel = new Label();

		public PublishForm(FileDrawing[] drawings)
		{
			this.drawings = drawings;
			Text = "Publish";
			ClientSize = new Size(560, 440);
			nextButton.Text = "Next";
			nextButton.Enabled = false;
			nextButton.Dock = DockStyle.Bottom;
			nextButton.Click += nextButton_Click;
			progressBar.Dock = DockStyle.Bottom;
			stateLabel.Dock = DockStyle.Bottom;
			Controls.AddRange(new Control[] { nextButton, progressBar, stateLabel });

			PublishTargetsEditor targets = new PublishTargetsEditor();
			targets.NavigateFileSystem += delegate { ShowEditor(new FileSystemPublisherEditor()); };
			targets.NavigateMail += delegate { ShowEditor(new MailPublisherEditor()); };
			// The FTP publisher has no editor of its own: its properties are edited directly.
			targets.NavigateFtp += delegate {
				PropertyGrid grid = new PropertyGrid();
				grid.SelectedObject = publisher = new FtpPublisher();
				nextButton.Enabled = true;
				ShowPage(grid);
			};
			ShowPage(targets);
		}

		private void ShowEditor(PublisherEditor editor)
		{
			publisher = editor.Publisher;
			editor.IsValidChanged += delegate { nextButton.Enabled = editor.IsValid; };
			nextButton.Enabled = editor.IsValid;
			ShowPage(editor);
		}

		private void ShowPage(Control control)
		{
			if (page != null) {
				Controls.Remove(page);
			}
			page = control;
			page.Dock = DockStyle.Fill;
			Controls.Add(page);
			page.BringToFront();
		}

		private void nextButton_Click(object sender, EventArgs e)
		{
			if (itemsEditor == null) {
				itemsEditor = new PublishItemsEditor();
				itemsEditor.Drawigns = drawings;
				itemsEditor.IsValidChanged += delegate { nextButton.Enabled = itemsEditor.IsValid; };
				nextButton.Text = "Publish";
				ShowPage(itemsEditor);
				return;
			}
			nextButton.Enabled = false;
			publisher.Items = itemsEditor.CheckedItems;
			publisher.PublishProgressChanged += delegate(object s, System.ComponentModel.ProgressChangedEventArgs p) {
				progressBar.Value = Math.Max(0, Math.Min(100, p.ProgressPercentage));
				stateLabel.Text = ((PublisherState)p.UserState).Message;
			};
			publisher.PublishCompleted += delegate(object s, System.ComponentModel.RunWorkerCompletedEventArgs c) {
				if (c.Error != null) {
					stateLabel.Text = c.Error.Message;
				}
			};
			publisher.Publish();
		}
	}
}
