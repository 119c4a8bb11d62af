using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor {
	using StringAlignment = System.Drawing.StringAlignment;

	/// <summary>
	/// Provides appearance for a RulerTool.
	/// </summary>
	public class RulerToolAppearance : ShapeToolAppearance {

		/// <summary>
		/// The defaults give a scale from 0 to 100 with small ticks every 4 and large ticks every
		/// 20.
		/// </summary>
		private RulerAlignment alignment = RulerAlignment.Bottom;
		private float minimum;
		private float maximum = 100.0F;
		private float smallStep = 4.0F;
		private float largeStep = 20.0F;

		/// <summary>
		/// Gets or sets unit alignment.
		/// </summary>
		public RulerAlignment Alignment {
			get {
				return this.alignment;
			}
			set {
				this.alignment = value;

				OnAlignmentChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when Alignment property value has changed.
		/// </summary>
		public event EventHandler AlignmentChanged;

		/// <summary>
		/// Raises AlignmentChanged event.
		/// </summary>
		/// <param name="e">Default event arguments object.</param>
		protected virtual void OnAlignmentChanged(EventArgs e) {

			if (AlignmentChanged != null)
				AlignmentChanged(this, e);
		}

		/// <summary>
		/// Gets or sets minimum value.
		/// </summary>
		public float Minimum {
			get {
				return this.minimum;
			}
			// No check against Maximum is made, so Minimum may be set above it.
			set {
				this.minimum = value;

				OnMinimumChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when Minimum property value has changed.
		/// </summary>
		public event EventHandler MinimumChanged;

		/// <summary>
		/// Raises MinimumChanged event.
		/// </summary>
		/// <param name="e">Default event arguments object.</param>
		protected virtual void OnMinimumChanged(EventArgs e) {

			if (MinimumChanged != null)
				MinimumChanged(this, e);
		}

		/// <summary>
		/// Gets or sets maximum value.
		/// </summary>
		public float Maximum {
			get {
				return this.maximum;
			}
			set {
				this.maximum = value;

				OnMaximumChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when Maximum property value has changed.
		/// </summary>
		public event EventHandler MaximumChanged;

		/// <summary>
		/// Raises MaximumChanged event.
		/// </summary>
		/// <param name="e">Default event arguments object.</param>
		protected virtual void OnMaximumChanged(EventArgs e) {

			if (MaximumChanged != null)
				MaximumChanged(this, e);
		}

		/// <summary>
		/// Gets or sets small step.
		/// </summary>
		public float SmallStep {
			get {
				return this.smallStep;
			}
			// The step values are not validated; zero or negative steps are stored as given.
			set {
				this.smallStep = value;

				OnSmallStepChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when SmallStep property value has changed.
		/// </summary>
		public event EventHandler SmallStepChanged;

		/// <summary>
		/// Raises SmallStepChanged event.
		/// </summary>
		/// <param name="e">Default event arguments object.</param>
		protected virtual void OnSmallStepChanged(EventArgs e) {

			if (SmallStepChanged != null)
				SmallStepChanged(this, e);
		}

		/// <summary>
		/// Gets or sets large step.
		/// </summary>
		public float LargeStep {
			get {
				return this.largeStep;
			}
			set {
				this.largeStep = value;

				OnLargeStepChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when LargeStep property value has changed.
		/// </summary>
		public event EventHandler LargeStepChanged;

		/// <summary>
		/// Raises LargeStepChanged event.
		/// </summary>
		/// <param name="e">Default event arguments object.</param>
		protected virtual void OnLargeStepChanged(EventArgs e) {

			if (LargeStepChanged != null)
				LargeStepChanged(this, e);
		}
	}
}
