using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Cytelor.Drawing.Capture
{
    public class WindowComboBox : ComboBox
    {
        public delegate void PopulateWindowsCallback(Process[] processes);

        public void PopulateWindows(Process[] processes)
        {
            // The selection is kept across the refill when an equal item is found, otherwise the
            // first item is selected. With no earlier selection, nothing is selected.
            object selected = SelectedItem;
            this.SuspendLayout();

            Items.Clear();
            foreach (Process p in processes)
                Items.Add(new Window(p));

            // Restore selection
            if (selected != null)
            {
                if (Items.Contains(selected))
                    SelectedItem = selected;
                else if (Items.Count > 0)
                    SelectedIndex = 0;
            }

            this.ResumeLayout();
        }
    }
}
