/*
 * Lets the user choose which Internet Explorer window an IECapturer captures. The constructor
 * refreshes the static browser list, fills the combo box and preselects the first browser. The
 * static BrowsersChanged event refills the list until the editor is disposed. The safeAction flag
 * stops the combo box and OnCapturerChanged from updating each other in a loop.
 */
using System;
using System.Windows.Forms;
using SHDocVw;
using Cytelor.Drawing;
using Cytelor.UI;

namespace Cytelor.Drawing.Capture {
	public partial class IECapturerEditor : CapturerEditor {
		public IECapturerEditor() {
			InitializeComponent();

			this.CursorEditorVisible = false;
			FitPadding();

			IECapturer.UpdateBrowsers();
			PopulateWindows();
			EventHandler browsersChanged = delegate { PopulateWindows(); };
			IECapturer.BrowsersChanged += browsersChanged;
			// Unsubscribing here keeps the static event from holding this editor alive after
			// disposal.
			this.Disposed += delegate { IECapturer.BrowsersChanged -= browsersChanged; };
			IECapturer c = new IECapturer();
			if (IECapturer.Browsers.Length > 0) {
				c.SelectedBrowser = IECapturer.Browsers[0];
			}
			this.Capturer = c;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private delegate int SafeIntCallback();

		private bool safeAction;

		private void PopulateWindows() {
			safeAction = true;
			// When called from another thread, Invoke runs the refill on the combo box's own
			// thread.
			if (windowComboBox.InvokeRequired) {
				windowComboBox.Invoke(new IEComboBox.PopulateWindowsCallback(
					windowComboBox.PopulateWindows), new object[] { IECapturer.Browsers });
			}
			else {
				windowComboBox.PopulateWindows(IECapturer.Browsers);
			}
			safeAction = false;
		}

		protected override void OnCapturerChanged(EventArgs e) {	
			base.OnCapturerChanged(e);

			// Skipped while the combo box itself is pushing a selection or being refilled, so the
			// index is not set back during that change.
			if (!safeAction) {
				IECapturer c = (IECapturer)capturer;
				if (c.SelectedBrowser != null) {
					int i = windowComboBox.Items.IndexOf(c.SelectedBrowser);
					if (i >= 0) {
						windowComboBox.SelectedIndex = i;
					}
				}
			}
		}

		private void windowComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			if (!safeAction) {
				safeAction = true;
				((IECapturer)capturer).SelectedBrowser = ((IEWindow)windowComboBox.SelectedItem).Browser;
				OnCapturerChanged(EventArgs.Empty);
				safeAction = false;
			}
		}

		private void refreshLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			IECapturer.UpdateBrowsers();
		}
	}
}
