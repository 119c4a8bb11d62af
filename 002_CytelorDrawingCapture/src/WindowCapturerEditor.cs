/*
 * Editor panel that connects a WindowCapturer to a window-list combo box and an auto checkbox. The
 * list comes from the static WindowCapturer.WindowProcesses and is rebuilt whenever the static
 * WindowProcessesChanged event fires. The safeAction flag breaks the loop between the two
 * directions: while the list is refilled or a UI change is written into the capturer,
 * OnCapturerChanged leaves the controls alone and the control handlers don't write back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Diagnostics;
using Cytelor.Drawing;

namespace Cytelor.Drawing.Capture
{
    public partial class WindowCapturerEditor : CapturerEditor
    {
        private bool safeAction = false;

        public WindowCapturerEditor()
        {
            InitializeComponent();
            CursorEditorVisible = true;

            base.FitPadding();

            WindowCapturer.UpdateProcesses();
            PopulateWindows();
            // The event is static, so the handler is removed on Disposed; otherwise the shared
            // event would keep this editor reachable and keep refilling its disposed combo box.
            WindowCapturer.WindowProcessesChanged += WindowCapturer_WindowProcessesChanged;
            this.Disposed += delegate(object sender, EventArgs e)
            {
                WindowCapturer.WindowProcessesChanged -= WindowCapturer_WindowProcessesChanged;
            };

            // Default Settings
            WindowCapturer wc = new WindowCapturer();
            // The default capturer follows the active window and, when any window process is
            // listed, has the first one preselected for when auto is turned off.
            wc.AutoProcess = true;
            if (WindowCapturer.WindowProcesses.Length > 0)
                wc.SelectedProcess = WindowCapturer.WindowProcesses[0];
            this.Capturer = wc;
        }

        private void WindowCapturer_WindowProcessesChanged(object sender, EventArgs e)
        {
            PopulateWindows();
        }

        private void PopulateWindows()
        {
            safeAction = true;
            // When called off the UI thread, the refill is marshalled with Invoke; Invoke waits
            // for it to finish, so safeAction stays set for the whole refill.
            if (windowComboBox.InvokeRequired)
                windowComboBox.Invoke(new WindowComboBox.PopulateWindowsCallback(windowComboBox.PopulateWindows), new object[] { WindowCapturer.WindowProcesses });
            else
                windowComboBox.PopulateWindows(WindowCapturer.WindowProcesses);
            safeAction = false;
        }

        protected override void OnCapturerChanged(EventArgs e)
        {
            base.OnCapturerChanged(e);

            // Update UI
            if (!safeAction)
            {
                // Pushes the capturer's state into the controls; if the selected process is
                // missing from the list, the combo selection is left as it is.
                WindowCapturer wc = (WindowCapturer)capturer;

                autoCheckBox.Checked = wc.AutoProcess;

                if (wc.SelectedProcess != null)
                {
                    int index = windowComboBox.Items.IndexOf(wc.SelectedProcess);
                    if (index >= 0)
                        windowComboBox.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Writes the chosen window's process into the capturer. If that process has exited, the
        /// handler shows a warning and refreshes the list. It then reselects the same index, or the
        /// last one if the list got shorter, and each reselection re-enters this handler.
        /// </summary>
        private void windowComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                try
                {
                    if (windowComboBox.SelectedItem == null)
                        return;
                    System.Diagnostics.Process selectedProcess = ((Window)windowComboBox.SelectedItem).Process;

                    if (selectedProcess.HasExited)
                    {
                        MessageBox.Show(this.ParentForm, "Selected process has exited. Please select other process", "Process has exited", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        int i = windowComboBox.SelectedIndex;
                        WindowCapturer.UpdateProcesses();
                        if (windowComboBox.Items.Count > 0)
                        {
                            if (i >= windowComboBox.Items.Count)
                                windowComboBox.SelectedIndex = windowComboBox.Items.Count - 1;
                            else
                                windowComboBox.SelectedIndex = i;
                        }
                        return;
                    }

                    // Set around the write so that the OnCapturerChanged call doesn't push the
                    // value back into the combo box.
                    safeAction = true;
                    ((WindowCapturer)capturer).SelectedProcess = ((Window)windowComboBox.SelectedItem).Process;
                    OnCapturerChanged(EventArgs.Empty);
                    safeAction = false;
                }
                catch (Win32Exception)
                {
                    // Reading process details can throw Win32Exception. The selection then moves
                    // to the last item, else to the second-to-last, else it is cleared: with 5
                    // items and index 4 failing, it goes to 3.
                    if (windowComboBox.Items.Count > 0 && windowComboBox.SelectedIndex != windowComboBox.Items.Count - 1)
                        windowComboBox.SelectedIndex = windowComboBox.Items.Count - 1;
                    else if (windowComboBox.Items.Count > 1 && windowComboBox.SelectedIndex != windowComboBox.Items.Count - 2)
                        windowComboBox.SelectedIndex = windowComboBox.Items.Count - 2;
                    else
                        windowComboBox.SelectedItem = null;
                }
            }
        }

        private void autoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                ((WindowCapturer)capturer).AutoProcess = autoCheckBox.Checked;
                OnCapturerChanged(EventArgs.Empty);
                safeAction = false;
            }
            // Runs even while safeAction is set, so the combo box is disabled whenever auto is on,
            // however the checkbox was changed.
            windowComboBox.Enabled = !autoCheckBox.Checked;
        }

        private void refreshLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Refreshes the shared process list only; no refill happens here, so the combo box
            // changes only if that refresh raises WindowProcessesChanged.
            WindowCapturer.UpdateProcesses();
        }
    }
}
