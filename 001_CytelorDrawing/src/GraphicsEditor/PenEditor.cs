/*
 * Edits a pen's start cap, end cap and width through two combo boxes and a track bar, keeping the
 * controls and the backing fields in step. The safeAction flag stops feedback between the two
 * sides: property setters update the controls while it is set, and control handlers update the
 * fields while it is set. Setting a property raises that property's changed event, while a user
 * edit in a control raises only PenChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.GraphicsEditor
{
    public partial class PenEditor : UserControl
    {
        /// <summary>
        /// Starts at 1, matching the DefaultValue attribute and the track bar's initial value.
        /// </summary>
        float lineWidth = 1;

        public PenEditor()
        {
            InitializeComponent();
        }

        public LineCap StartCap
        {
            get { return startCap; }
            set
            {
                startCap = value;
                // Setting SelectedIndex fires startcapComboBox_SelectedIndexChanged; the flag
                // makes that handler skip writing startCap back and raising PenChanged. When this
                // setter runs from inside a handler, the control sync is skipped.
                if (!safeAction)
                {
                    safeAction = true;
                    startcapComboBox.SelectedIndex = GetLineCapIndex(startCap);
                    safeAction = false;
                }
                OnStartCapChanged(EventArgs.Empty);
            }
        }
        public event EventHandler StartCapChanged;
        protected virtual void OnStartCapChanged(EventArgs e)
        {
            if (StartCapChanged != null)
                StartCapChanged(this, e);
        }

        public LineCap EndCap
        {
            get { return endCap; }
            set
            {
                endCap = value;
                if (!safeAction)
                {
                    safeAction = true;
                    endcapComboBox.SelectedIndex = GetLineCapIndex(endCap);
                    safeAction = false;
                }
                OnEndCapChanged(EventArgs.Empty);
            }
        }
        public event EventHandler EndCapChanged;
        protected virtual void OnEndCapChanged(EventArgs e)
        {
            if (EndCapChanged != null)
                EndCapChanged(this, e);
        }

        [DefaultValue(1f)]
        public float LineWidth
        {
            get { return lineWidth; }
            set
            {
                lineWidth = value;
                if (!safeAction)
                {
                    safeAction = true;
                    // The track bar holds whole numbers, so the width is truncated for display:
                    // 2.7 shows as 2 while lineWidth keeps 2.7.
                    widthNumericTrackBar.Value = (int)lineWidth;
                    safeAction = false;
                }
                OnLineWidthChanged(EventArgs.Empty);
            }
        }

        public event EventHandler LineWidthChanged;
        protected virtual void OnLineWidthChanged(EventArgs e)
        {
            if (LineWidthChanged != null)
                LineWidthChanged(this, e);
        }

        public event EventHandler PenChanged;
        protected virtual void OnPenChanged(EventArgs e)
        {
            if (PenChanged != null)
                PenChanged(this, e);
        }

        /// <summary>
        /// Indexes follow the item order in both combo boxes; -1 (no selection) or any other value
        /// falls back to NoAnchor.
        /// </summary>
        private LineCap GetLineCap(int comboIndex)
        {
            switch (comboIndex)
            {
                case 0:
                    return LineCap.ArrowAnchor;
                case 1:
                    return LineCap.DiamondAnchor;
                case 2:
                    return LineCap.Flat;
                case 3:
                    return LineCap.NoAnchor;
                case 4:
                    return LineCap.Round;
                case 5:
                    return LineCap.RoundAnchor;
                case 6:
                    return LineCap.Square;
                case 7:
                    return LineCap.SquareAnchor;
                case 8:
                    return LineCap.Triangle;
                default:
                    return LineCap.NoAnchor;
            }
        }

        /// <summary>
        /// Inverse of GetLineCap: NoAnchor, and any cap not listed such as Custom, map to index 3.
        /// </summary>
        private int GetLineCapIndex(LineCap lineCap)
        {
            switch (lineCap)
            {
                case LineCap.ArrowAnchor:
                    return 0;
                case LineCap.DiamondAnchor:
                    return 1;
                case LineCap.Flat:
                    return 2;
                case LineCap.Round:
                    return 4;
                case LineCap.RoundAnchor:
                    return 5;
                case LineCap.Square:
                    return 6;
                case LineCap.SquareAnchor:
                    return 7;
                case LineCap.Triangle:
                    return 8;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Writes the field rather than the property, so StartCapChanged is not raised and the
        /// combo box is not set again; subscribers see PenChanged instead. A PenChanged handler
        /// that sets a property at this point skips the control sync, because the flag is still
        /// set.
        /// </summary>
        private void startcapComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                startCap = GetLineCap(startcapComboBox.SelectedIndex);
                OnPenChanged(EventArgs.Empty);
                safeAction = false;
            }
        }

        private void widthNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                // After a user edit the width is always a whole number.
                lineWidth = widthNumericTrackBar.Value;
                OnPenChanged(EventArgs.Empty);
                safeAction = false;
            }
        }

        LineCap startCap;
        LineCap endCap;
        /// <summary>
        /// True while one side is pushing a value to the other; every setter and handler checks it
        /// to break the loop.
        /// </summary>
        bool safeAction;

        private void endcapComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                endCap = GetLineCap(endcapComboBox.SelectedIndex);
                OnPenChanged(EventArgs.Empty);
                safeAction = false;
            }
        }
    }
}
