/*
 * Nine toggle buttons in a 3×3 grid let the user pick one of nine alignments, which is exposed
 * through the Alignment property and the AlignmentChanged event. Each button's Tag holds the
 * alignment number for its cell. Checking a button sets Alignment. Setting Alignment checks the
 * matching button and redraws every button's image from a shared lookup table, so each icon shows
 * where its cell lies relative to the selected one. Designer hooks keep the size limits out of
 * generated code and write Alignment only when it is not Center.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor
{
	public partial class AlignmentControl : UserControl
	{
		/// <summary>
		/// Keyed by selected alignment, each array holds nine images indexed by button Tag; a null
		/// entry leaves that cell blank.
		/// </summary>
		private Dictionary<Alignment, Bitmap[]> alignments;
		private Alignment alignment;

		public AlignmentControl()
		{
			FillAlignments();
			InitializeComponent();
		}

		#region Properties

		public Dictionary<Alignment, Bitmap[]> Alignments
		{
			get
			{
				if (alignments == null)
					FillAlignments();
				return alignments;
			}
		}

		/// <summary>
		/// Returning false keeps the designer from writing MaximumSize or MinimumSize into
		/// generated code; the empty Reset methods pair with them by the Windows Forms naming
		/// convention.
		/// </summary>
		private bool ShouldSerializeMaximumSize() { return false; }

		private void ResetMaximumSize() {}

		private bool ShouldSerializeMinimumSize() { return false; }

		private void ResetMinimumSize() {}

		#endregion

		/// <summary>
		/// The grid below maps array positions to cells, matching the Tag values given to the
		/// buttons.
		/// </summary>
		private void FillAlignments()
		{
			// Top:    8, 1, 2
			// Middle: 7, 0, 3
			// Bottom: 6, 5, 4
			alignments = new Dictionary<Alignment, Bitmap[]>(9);
			alignments.Add(Alignment.Center, new[]
			{
				Properties.Resources.CanvasAlignCenter,
				Properties.Resources.CanvasAlignTop,
				Properties.Resources.CanvasAlignTopRight,
				Properties.Resources.CanvasAlignRight,
				Properties.Resources.CanvasAlignBottomRight,
				Properties.Resources.CanvasAlignBottom,
				Properties.Resources.CanvasAlignBottomLeft,
				Properties.Resources.CanvasAlignLeft,
				Properties.Resources.CanvasAlignTopLeft
			});
			// With Top selected, position 0 (the middle cell) shows the bottom icon and position 1
			// (the top middle) shows the centre icon; the bottom row, positions 4 to 6, is two
			// rows away and stays blank.
			alignments.Add(Alignment.Top, new[]
			{
				Properties.Resources.CanvasAlignBottom,
				Properties.Resources.CanvasAlignCenter,
				Properties.Resources.CanvasAlignRight,
				Properties.Resources.CanvasAlignBottomRight,
				null,
				null,
				null,
				Properties.Resources.CanvasAlignBottomLeft,
				Properties.Resources.CanvasAlignLeft
			});
			alignments.Add(Alignment.TopRight, new[]
			{
				Properties.Resources.CanvasAlignBottomLeft,
				Properties.Resources.CanvasAlignLeft,
				Properties.Resources.CanvasAlignCenter,
				Properties.Resources.CanvasAlignBottom,
				null, null, null, null, null
			});
			alignments.Add(Alignment.Right, new[]
			{
				Properties.Resources.CanvasAlignLeft,
				Properties.Resources.CanvasAlignTopLeft,
				Properties.Resources.CanvasAlignTop,
				Properties.Resources.CanvasAlignCenter,
				Properties.Resources.CanvasAlignBottom,
				Properties.Resources.CanvasAlignBottomLeft,
				null, null, null
			});
			alignments.Add(Alignment.BottomRight, new[]
			{
				Properties.Resources.CanvasAlignTopLeft,
				null, null,
				Properties.Resources.CanvasAlignTop,
				Properties.Resources.CanvasAlignCenter,
				Properties.Resources.CanvasAlignLeft,
				null, null, null
			});
			alignments.Add(Alignment.Bottom, new[]
			{
				Properties.Resources.CanvasAlignTop,
				null, null,
				Properties.Resources.CanvasAlignTopRight,
				Properties.Resources.CanvasAlignRight,
				Properties.Resources.CanvasAlignCenter,
				Properties.Resources.CanvasAlignLeft,
				Properties.Resources.CanvasAlignTopLeft,
				null
			});
			alignments.Add(Alignment.BottomLeft, new[]
			{
				Properties.Resources.CanvasAlignTopRight,
				null, null, null, null,
				Properties.Resources.CanvasAlignRight,
				Properties.Resources.CanvasAlignCenter,
				Properties.Resources.CanvasAlignTop,
				null
			});
			alignments.Add(Alignment.Left, new[]
			{
				Properties.Resources.CanvasAlignRight,
				Properties.Resources.CanvasAlignTopRight,
				null, null, null,
				Properties.Resources.CanvasAlignBottomRight,
				Properties.Resources.CanvasAlignBottom,
				Properties.Resources.CanvasAlignCenter,
				Properties.Resources.CanvasAlignTop
			});
			// Only positions 8, 1, 7 and 0, the top-left 2×2 block, get images here.
			alignments.Add(Alignment.TopLeft, new[]
			{
				Properties.Resources.CanvasAlignBottomRight,
				Properties.Resources.CanvasAlignRight,
				null, null, null, null, null,
				Properties.Resources.CanvasAlignBottom,
				Properties.Resources.CanvasAlignCenter
			});

		}

		#region Events

		public event EventHandler AlignmentChanged;

		/// <summary>
		/// The handler is invoked only when one is attached, so raising with no subscribers does
		/// nothing.
		/// </summary>
		protected virtual void OnAlignmentChanged(EventArgs e)
		{
			if (AlignmentChanged != null)
				AlignmentChanged(this, e);
		}

		#endregion

		public Alignment Alignment
		{
			get { return alignment; }
			set
			{
				alignment = value;
				// The flag lets only the first button whose Tag matches be checked, while images
				// are still refreshed on every button.
				bool first = false;
				foreach (Control c in buttonsTableLayoutPanel.Controls)
				{
					RadioButton rb = c as RadioButton;
					if (rb != null)
					{
						if (!first)
						{
							if ((int)rb.Tag == (int)alignment)
							{
								// Checking raises this button's CheckedChanged, which re-enters
								// the setter with the same value and finds the button already
								// checked.
								rb.Checked = true;
								first = true;
							}
						}
						// Tag indexes the nine-entry array, so every Tag must stay within 0 to 8.
						rb.Image = Alignments[alignment][(int)rb.Tag];
					}
				}
				// Raised on every assignment, even when the value has not changed.
				OnAlignmentChanged(EventArgs.Empty);
			}
		}

		private void ResetAlignment()
		{
			Alignment = Alignment.Center;
		}

		/// <summary>
		/// The designer writes Alignment only when it differs from Center, and ResetAlignment
		/// restores that default.
		/// </summary>
		private bool ShouldSerializeAlignment()
		{
			return Alignment != Alignment.Center;
		}

		private void xRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton rb = (RadioButton)sender;
			// The button being unchecked also raises CheckedChanged and is ignored here; Tag
			// numbers and Alignment values must agree for this cast.
			if (rb.Checked)
				Alignment = (Alignment)(int)rb.Tag;
		}
	}
}
