using System.Diagnostics;

namespace Cytelor.Drawing.Capture
{
    /// <summary>
    /// An item of WindowComboBox: a process shown by the title of its main window.
    /// </summary>
    public class Window
    {
        private Process process;

        public Window(Process process)
        {
            this.process = process;
        }

        public Process Process
        {
            get { return process; }
        }

        public override string ToString()
        {
            return process.MainWindowTitle;
        }

        /// <summary>
        /// Equal to an item holding the same process, or to that process itself, so the combo box
        /// can find the item of a capturer's selected process.
        /// </summary>
        public override bool Equals(object obj)
        {
            Window window = obj as Window;
            Process other = window != null ? window.process : obj as Process;
            return other != null && process != null && other.Id == process.Id;
        }

        public override int GetHashCode()
        {
            return process == null ? 0 : process.Id;
        }
    }
}
