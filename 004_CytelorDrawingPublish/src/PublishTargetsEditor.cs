using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
 
namespace Cytelor.Drawing.Publish
{
	#region UserControl:PublishTargetsEditor

	/// <summary>
	/// This control contains the PublishTargetsEditor
	/// </summary>
	public class PublishTargetsEditor : Cytelor.UI.ThemedUserControl
	{
		#region Designer

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The three buttons share one 90x100 size and sit 96 pixels apart, so the control's 282
		/// width is exactly 2 * 96 + 90.
		/// </summary>
		private System.Windows.Forms.Button filesystemButton;
		private System.Windows.Forms.Button ftpButton;
		private System.Windows.Forms.Button mailButton;
		private System.Windows.Forms.HelpProvider helpProvider;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container owns the help provider and other components, so it is
			// released only on an explicit dispose.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.filesystemButton = new System.Windows.Forms.Button();
			this.ftpButton = new System.Windows.Forms.Button();
			this.mailButton = new System.Windows.Forms.Button();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.SuspendLayout();

			// filesystemButton
			this.filesystemButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.helpProvider.SetHelpString(this.filesystemButton, "Publish drawing to file system");
			this.filesystemButton.Image = global::Cytelor.Drawing.Publish.Properties.Resources.TargetFileSystem72;
			this.filesystemButton.Location = new System.Drawing.Point(0, 0);
			this.filesystemButton.Name = "filesystemButton";
			this.helpProvider.SetShowHelp(this.filesystemButton, true);
			this.filesystemButton.Size = new System.Drawing.Size(90, 100);
			this.filesystemButton.TabIndex = 0;
			this.filesystemButton.Text = "File System";
			this.filesystemButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.filesystemButton.UseVisualStyleBackColor = true;
			this.filesystemButton.Click += new System.EventHandler(this.filesystemButton_Click);

			// ftpButton
			this.ftpButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.helpProvider.SetHelpString(this.ftpButton, "Publish drawing to FTP server");
			this.ftpButton.Image = global::Cytelor.Drawing.Publish.Properties.Resources.TargetFtp72;
			this.ftpButton.Location = new System.Drawing.Point(96, 0);
			this.ftpButton.Name = "ftpButton";
			this.helpProvider.SetShowHelp(this.ftpButton, true);
			this.ftpButton.Size = new System.Drawing.Size(90, 100);
			this.ftpButton.TabIndex = 1;
			this.ftpButton.Text = "FTP";
			this.ftpButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.ftpButton.UseVisualStyleBackColor = true;
			this.ftpButton.Click += new System.EventHandler(this.ftpButton_Click);

			// mailButton
			this.mailButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.helpProvider.SetHelpString(this.mailButton, "Publish drawing to e-mail address");
			this.mailButton.Image = global::Cytelor.Drawing.Publish.Properties.Resources.TargetMail72;
			this.mailButton.Location = new System.Drawing.Point(192, 0);
			this.mailButton.Name = "mailButton";
			this.helpProvider.SetShowHelp(this.mailButton, true);
			this.mailButton.Size = new System.Drawing.Size(90, 100);
			this.mailButton.TabIndex = 2;
			this.mailButton.Text = "E-Mail";
			this.mailButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.mailButton.UseVisualStyleBackColor = true;
			this.mailButton.Click += new System.EventHandler(this.mailButton_Click);

			// PublishTargetsEditor
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mailButton);
			this.Controls.Add(this.ftpButton);
			this.Controls.Add(this.filesystemButton);
			this.Name = "PublishTargetsEditor";
			this.Size = new System.Drawing.Size(282, 100);

			this.ResumeLayout(false);
		}

		#endregion

		#region Events

		/// <summary>
		/// Fired when the user requests to edit the file system publish target.
		/// </summary>
		public event EventHandler NavigateFileSystem;
		
		/// <summary>
		/// Fires the <see cref="NavigateFileSystem" /> event.
		/// </summary>
		protected virtual void OnNavigateFileSystem(EventArgs e)
		{
			// Handlers are optional; with none attached the click is simply dropped.
			if (NavigateFileSystem != null) {
				NavigateFileSystem(this, e);
			}
		}

		/// <summary>
		/// Fired when the user requests to edit the ftp publish target.
		/// </summary>
		public event EventHandler NavigateFtp;
		
		/// <summary>
		/// Fires the <see cref="NavigateFtp" /> event.
		/// </summary>
		protected virtual void OnNavigateFtp(EventArgs e)
		{
			if (NavigateFtp != null) {
				NavigateFtp(this, e);
			}
		}

		/// <summary>
		/// Fired when the user requests to edit the mail publish target.
		/// </summary>
		public event EventHandler NavigateMail;
		
		/// <summary>
		/// Fires the <see cref="NavigateMail" /> event.
		/// </summary>
		protected virtual void OnNavigateMail(EventArgs e)
		{
			if (NavigateMail != null) {
				NavigateMail(this, e);
			}
		}

		#endregion
		/// <summary>
		/// Initializes a new instance of the <c>PublishTargetsEditor</c> class.
		/// </summary>
		public PublishTargetsEditor()
		{
			InitializeComponent();
			// Runs after InitializeComponent so the buttons exist and have their designer sizes
			// when the padding is fitted.
			FitPadding();
		}

		private void filesystemButton_Click(object sender, EventArgs e)
		{
			// Each button maps to exactly one navigation event, and the button's own event
			// arguments are not passed on.
			OnNavigateFileSystem(EventArgs.Empty);
		}

		private void ftpButton_Click(object sender, EventArgs e)
		{
			OnNavigateFtp(EventArgs.Empty);
		}

		private void mailButton_Click(object sender, EventArgs e)
		{
			OnNavigateMail(EventArgs.Empty);
		}
	}
	#endregion
}
