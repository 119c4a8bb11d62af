/*
 * Edits how a Capturer draws the mouse cursor: a combo box picks no cursor, automatic, a browsed
 * file or one of the listed screen cursors, and a check box sets whether the cursor goes on a new
 * layer. The saved combo box index is restored at construction under the safeAction flag, so that
 * first selection leaves the Capturer untouched, since none has been assigned yet. Later changes
 * write straight to the Capturer property, which must be set before the user edits. Child size
 * changes re-run FitToSize, and the cursor file dialog is made on first use and disposed with the
 * control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cytelor.UI;
using System.Drawing;

namespace Cytelor.Drawing.Capture
{
    public partial class CapturerEditor : ThemedUserControl
    {
        /// <summary>
        /// True only while the constructor restores the saved index; the change handler ignores
        /// selections made then.
        /// </summary>
        private bool safeAction;
        public CapturerEditor()
        {
            InitializeComponent();
            this.FitPadding();
            safeAction = true;
            cursorsComboBox.SelectedIndex = Properties.Settings.Default.CaptureCursor;
            safeAction = false;
        }

        public bool CursorEditorVisible
        {
            get { return tableLayoutPanel.Visible || cursorLabel.Visible; }
            set
            {
                tableLayoutPanel.Visible = cursorLabel.Visible = value;
                if (value)
                {
                    // Both controls dock to the top and docking follows z-order, so bringing the
                    // panel to front last keeps the caption above it.
                    cursorLabel.BringToFront();
                    tableLayoutPanel.BringToFront();
                }
            }
        }

        protected Capturer capturer;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Capturer Capturer
        {
            get { return capturer; }
            set
            {
                capturer = value;
                OnCapturerChanged(EventArgs.Empty);
            }
        }

        public event EventHandler CapturerChanged;
        protected virtual void OnCapturerChanged(EventArgs e)
        {
            if (CapturerChanged != null)
                CapturerChanged(this, e);
        }

        private void cursorOnNewLayerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            capturer.CursorOnNewLayer = cursorOnNewLayerCheckBox.Checked;
        }

        private void cursorsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                // Indices follow the order built in CursorsComboBox: 0 is (None), 1 is (Auto), 2
                // is (Browse...), and higher ones are screen cursors.
                switch (cursorsComboBox.SelectedIndex)
                {
                    case 0:
                        capturer.ShowCursor = false;
                        capturer.Cursor = null;
                        capturer.CursorBitmap = null;
                        break;
                    case 1:
                        capturer.ShowCursor = true;
                        capturer.Cursor = null;
                        capturer.CursorBitmap = null;
                        break;
                    case 2:
                        capturer.ShowCursor = true;
                        capturer.Cursor = null;
                        // A chosen file sets either Cursor or CursorBitmap; on cancel only
                        // ShowCursor and the cleared Cursor change.
                        BrowseForCursor();
                        break;
                    default:
                        capturer.ShowCursor = true;
                        capturer.CursorBitmap = null;
                        capturer.Cursor = ((ScreenCursor)cursorsComboBox.SelectedItem).Cursor;
                        break;
                }
                // Browse is not saved because the chosen file is not stored, so the saved index
                // stays at the previous choice.
                if (cursorsComboBox.SelectedIndex != 2)
                    Properties.Settings.Default.CaptureCursor = cursorsComboBox.SelectedIndex;
            }
        }

        private void BrowseForCursor()
        {
            if (OpenCursorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // FilterIndex is one-based, so 1 is the .cur entry loaded as a Cursor; any other
                // filter loads the file as a Bitmap.
                if (openCursorDialog.FilterIndex == 1)
                {
                    capturer.Cursor = new Cursor(openCursorDialog.FileName);
                }
                else
                {
                    capturer.CursorBitmap = new Bitmap(openCursorDialog.FileName);
                }
            }
        }

        private OpenFileDialog openCursorDialog;
        public OpenFileDialog OpenCursorDialog
        {
            get
            {
                // The dialog is made on first use and the same instance is reused afterwards,
                // keeping its last filter choice.
                if (openCursorDialog == null)
                    openCursorDialog = CreateOpenCursorDialog(); 
                return openCursorDialog;
            }
        }

        protected OpenFileDialog CreateOpenCursorDialog()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.DefaultExt = "cur";
            dialog.Filter = "Cursor files (.cur) | *.cur | "
                + "Image Files(.bmp, .emf, .exif, .gif, .ico, .jpeg, .png, .tiff, .wmf) | "
                + "*.bmp; *.emf; *.exif; *.gif; *.ico; *.jpeg; *.jpg; *.png; *.tiff; *.tif; *.wmf";
            dialog.Title = "Open Cursor";
            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            return dialog;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Every added child is watched so the editor re-fits through FitToSize whenever any
            // child resizes.
            e.Control.SizeChanged += new EventHandler(Control_SizeChanged);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            // A new delegate over the same method and target compares equal, so this removes the
            // handler added above.
            e.Control.SizeChanged -= new EventHandler(Control_SizeChanged);
        }

        private void Control_SizeChanged(object sender, EventArgs e)
        {
            FitToSize();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Children and the lazily made dialog are disposed before the base dispose runs.
                foreach (Control control in Controls)
                    if (control != null)
                        control.Dispose();
                if (openCursorDialog != null)
                    openCursorDialog.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
