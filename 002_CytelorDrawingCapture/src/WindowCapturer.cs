using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Cytelor.Drawing.GraphicsEditor;
using Cytelor.Drawing.Format;
using Cytelor.UI;

namespace Cytelor.Drawing.Capture
{
    /// <summary>
    /// Captures the rectangle of a window: the foreground window at capture time in auto mode,
    /// otherwise the main window of the selected process.
    /// </summary>
    public class WindowCapturer : Capturer
    {
        private static Process[] windowProcesses;
        /// <summary>
        /// The processes that own a main window. The list is built once and cached; null means it
        /// must be rebuilt on next read.
        /// </summary>
        public static Process[] WindowProcesses
        {
            get
            {
                if (windowProcesses == null)
                    windowProcesses = GetWindowProcesses();
                return windowProcesses;
            }
        }

        public static event EventHandler WindowProcessesChanged;
        protected static void OnWindowProcessesChanged(EventArgs e)
        {
            // Static event, so the sender is always null.
            if (WindowProcessesChanged != null)
                WindowProcessesChanged(null, e);
        }

        public static void UpdateProcesses()
        {
            // Clearing the cache defers the process scan until someone reads WindowProcesses.
            windowProcesses = null;
            OnWindowProcessesChanged(EventArgs.Empty);
        }

        private static Process[] GetWindowProcesses()
        {
            List<Process> processes = new List<Process>();
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    if (process.MainWindowHandle != IntPtr.Zero)
                        processes.Add(process);
                }
                catch (InvalidOperationException)
                {
                    // The process exited while the list was being built.
                }
            }
            return processes.ToArray();
        }

        private bool autoProcess;
        /// <summary>
        /// If true, the window in the foreground at capture time is captured and SelectedProcess is
        /// not used.
        /// </summary>
        public bool AutoProcess
        {
            get { return autoProcess; }
            set { autoProcess = value; }
        }

        private Process selectedProcess;
        public Process SelectedProcess
        {
            get { return selectedProcess; }
            set { selectedProcess = value; }
        }

        /// <summary>
        /// Returns no drawings when no window is found or its rectangle is empty; otherwise one
        /// drawing of the window's size, titled with the window's title when it is known.
        /// </summary>
        public override FileDrawing[] Capture()
        {
            IntPtr handle;
            string title = string.Empty;
            if (autoProcess)
            {
                handle = Win32.GetForegroundWindow();
                foreach (Process process in WindowProcesses)
                    if (process.MainWindowHandle == handle)
                        title = process.MainWindowTitle;
            }
            else
            {
                if (selectedProcess == null)
                    return new FileDrawing[0];
                selectedProcess.Refresh();
                handle = selectedProcess.MainWindowHandle;
                title = selectedProcess.MainWindowTitle;
            }
            if (handle == IntPtr.Zero)
                return new FileDrawing[0];

            Rectangle bounds = Win32.GetWindowRect(handle);
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return new FileDrawing[0];

            List<FileDrawing> drawings = new List<FileDrawing>(base.Capture());
            drawings.Add(BuildDrawing(bounds.Size, CaptureBoundsToTools(bounds), title));
            return drawings.ToArray();
        }
    }
}
