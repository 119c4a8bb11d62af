/*
 * Rebuilds the combo box items from an array of browser objects, wrapping each in an IEWindow, and
 * tries to keep the earlier selection across the rebuild.
 */
using System;
using System.Windows.Forms;
using SHDocVw;

namespace Cytelor.Drawing.Capture
{
    public class IEComboBox : ComboBox
    {
        public delegate void PopulateWindowsCallback(SHDocVw.WebBrowser[] browsers);
        
        public void PopulateWindows(SHDocVw.WebBrowser[] browsers)
        {
            object selected = SelectedItem;
            this.SuspendLayout();

            Items.Clear();
            foreach (SHDocVw.WebBrowser b in browsers)
                Items.Add(new IEWindow(b));

            // Restore selection
            if (selected != null)
            {
                // If the old item isn't in the new list, the first item is selected instead; with
                // no earlier selection, none is made.
                if (Items.Contains(selected))
                    SelectedItem = selected;
                else if (Items.Count > 0)
                    SelectedIndex = 0;
            }

            this.ResumeLayout();
        }
    }
}
