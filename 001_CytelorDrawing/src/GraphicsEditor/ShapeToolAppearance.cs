/*
 * Holds the fill brush and outline pen for shape tools, raising a change event when either is
 * replaced. Equality compares brush and pen by value through BrushesHelper, and Clone gives the
 * copy its own brush and pen. A single static editor form is shared by every instance and
 * retargeted on request. Dispose releases whatever brush and pen are currently assigned.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using Cytelor.Drawing;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class ShapeToolAppearance : ToolAppearance
	{
        /// <summary>
        /// Static, so every instance, subclasses included, gets back the same editor form until it
        /// is disposed.
        /// </summary>
        static ToolAppearanceEditor editor;

        public ShapeToolAppearance()
		{
            // Clones are taken because the stock pen is immutable, so the settings below would
            // fail on it, and because this instance disposes what it holds.
            brush = (Brush)Brushes.Transparent.Clone();
            pen = (Pen)Pens.Black.Clone();
			// Inset keeps the stroke inside the shape outline instead of straddling it.
			pen.Alignment = PenAlignment.Inset;
			pen.DashCap = DashCap.Round;
            pen.LineJoin = LineJoin.Round;
            pen.StartCap = pen.EndCap = LineCap.Round;
		}

		#region Brush
		Brush brush;
		public Brush Brush 
		{
			get { return brush; }
			set
			{
				brush = value;
				OnBrushChanged(EventArgs.Empty);
			}
		}

		public event EventHandler BrushChanged;
		protected virtual void OnBrushChanged(EventArgs e)
		{
			if (BrushChanged != null)
			{
				BrushChanged(this, e);
			}
        }
        #endregion

		#region Pen
		Pen pen;

		public Pen Pen 
		{
			get { return pen; }
			set
			{
				pen = value;
				OnPenChanged(EventArgs.Empty);
			}
		}

		public event EventHandler PenChanged;
		protected virtual void OnPenChanged(EventArgs e)
		{
			if (PenChanged != null)
			{
				PenChanged(this, e);
			}
        }
        #endregion

        /// <summary>
        /// A new editor is built only when none exists or the last one was disposed. Otherwise the
        /// existing form is pointed at this appearance.
        /// </summary>
        public override ToolAppearanceEditor GetEditor()
        {
            if (editor == null || editor.IsDisposed)
            {
                editor = new ShapeToolAppearanceEditor(this);
            }
            else if (editor.Appearance != this)
            {
                editor.Appearance = this;
            }
            return editor;
        }

        public override bool Equals(object obj)
        {
            // An exact type match is required, so a subclass instance never equals a plain
            // ShapeToolAppearance.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            ShapeToolAppearance ta = (ShapeToolAppearance)obj;
            return BrushesHelper.BrushesEquals(Brush, ta.Brush) && BrushesHelper.PensEquals(Pen, ta.Pen);
        }

        public override int GetHashCode()
        {
            // The sum is taken in long so three large hashes cannot overflow, and dividing by 3
            // brings it back into int range. Three int.MaxValue values give int.MaxValue.
            return (int)(((long)base.GetHashCode() + (long)Brush.GetHashCode() + (long)Pen.GetHashCode()) / 3);
        }

        public override object Clone()
        {
            // The copies go through the setters, so the clone raises its own BrushChanged and
            // PenChanged.
            ShapeToolAppearance result = (ShapeToolAppearance)base.Clone();
            result.Brush = BrushesHelper.CloneBrush(Brush);
            result.Pen = BrushesHelper.ClonePen(Pen);
            return result;
        }

        /// <summary>
        /// Brushes and pens handed in through the setters are disposed here as well, so callers
        /// must not keep using them afterwards.
        /// </summary>
        public override void Dispose()
        {
            if (brush != null) brush.Dispose();
            if (pen != null) pen.Dispose();
            base.Dispose();
        }
	}
}
