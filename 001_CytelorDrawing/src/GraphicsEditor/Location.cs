/*
 * Holds a non-negative left/top position bounded by adjustable maxima and raises a change event
 * for each property. An out-of-range assignment to Left or Top is dropped silently, without an
 * event, so the stored value keeps its last accepted state.
 */
using System;
using System.ComponentModel;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class Location
    {
        int left;

        /// <summary>
        /// DefaultValue tells designers and property grids the reset value; it does not initialise
        /// the field.
        /// </summary>
        [DefaultValue(0)]
        public int Left
        {
            get { return left; }
            set {
                // The accepted range is 0 to MaxLeft inclusive; with MaxLeft 100, setting 150 or
                // −1 leaves Left unchanged.
                if (value >= 0 && value <= maxLeft)
                {
                    left = value;
                    OnLeftChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler LeftChanged;
        protected virtual void OnLeftChanged(EventArgs e)
        {
            if (LeftChanged != null)
                LeftChanged(this, e);
        }

        int maxLeft = 65535;
        
        [DefaultValue(65535)]
        public int MaxLeft
        {
            get { return maxLeft; }
            // Changing the maximum does not re-check the current Left, so lowering it can leave
            // Left above MaxLeft.
            set
            {
                maxLeft = value;
                OnMaxLeftChanged(EventArgs.Empty);
            }
        }
        public event EventHandler MaxLeftChanged;
        protected virtual void OnMaxLeftChanged(EventArgs e)
        {
            if (MaxLeftChanged != null)
                MaxLeftChanged(this, e);
        }

        int top;
        [DefaultValue(0)]
        public int Top
        {
            get { return top; }
            set {
                if (value >= 0 && value <= maxTop)
                {
                    top = value;
                    OnTopChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler TopChanged;
        protected virtual void OnTopChanged(EventArgs e)
        {
            if (TopChanged != null)
                TopChanged(this, e);
        }

        int maxTop = 65536;
        [DefaultValue(65536)]
        public int MaxTop
        {
            get { return maxTop; }
            // As with MaxLeft, the current Top is not clamped to a new maximum.
            set
            {
                maxTop = value;
                OnMaxTopChanged(EventArgs.Empty);
            }
        }

        public event EventHandler MaxTopChanged;
        protected virtual void OnMaxTopChanged(EventArgs e)
        {
            if (MaxTopChanged != null)
                MaxTopChanged(this, e);
        }

        public Location()
        {
        }

        /// <summary>
        /// Assigns the fields directly, bypassing the range checks and raising no events.
        /// </summary>
        public Location(int x, int y)
        {
            left = x;
            top = y;
        }

    }
}
