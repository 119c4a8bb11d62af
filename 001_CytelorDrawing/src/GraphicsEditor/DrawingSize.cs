using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Cytelor.Drawing.GraphicsEditor {
	/// <summary>
	/// Provides save-style properties oriented Size construct.
	/// </summary>
	public class DrawingSize : ICloneable {

		/// <summary>
		/// Initializes a new instance of the DrawingSize class.
		/// </summary>
		public DrawingSize() {
		}
		
		/// <summary>
		/// Gets or sets width.
		/// </summary>
		[DefaultValue(240)]
		public int Width {
			get {
				return this.width;
			}
			set {
				
				// Values of 0 and 1, and anything above MaxWidth, are ignored without notice.
				if (value > 1 && value <= this.maxWidth) {

					this.width = value;

					// safeAction stops the Height setter from calling back into Width without end.
					if (this.constrainProportions && !safeAction) { // automatically calculate height value
						safeAction = true;
						// The height follows the initial ratio, for example 300 * (160 / 240) =
						// 200, truncated toward zero.
						this.Height = (int)(width * ((float)this.initialHeight / (float)this.initialWidth));
						safeAction = false;
					}

					OnWidthChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Occurs when Width property value has changed.
		/// </summary>
		public event EventHandler WidthChanged;

		/// <summary>
		/// Raises WidthChanged event.
		/// </summary>
		/// <param name="e">Default event arguments object.</param>
		protected virtual void OnWidthChanged(EventArgs e) {

			if (WidthChanged != null)
				WidthChanged(this, e);
		}

		/// <summary>
		/// Gets or sets the width constraint (used when ConstrainProportions is true).
		/// </summary>
		[DefaultValue(240)]
		public int InitialWidth {
			get {
				return this.initialWidth;
			}
			set {

				if (value > 1 && value <= this.maxWidth) {
					this.initialWidth = value;
					OnInitialWidthChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Occurs when InitialWidth property value has changed.
		/// </summary>
		public event EventHandler InitialWidthChanged;

		/// <summary>
		/// Raises InitialWidthChanged event.
		/// </summary>
		/// <param name="e">Default event arguments object.</param>
		protected virtual void OnInitialWidthChanged(EventArgs e) {

			if (InitialWidthChanged != null)
				InitialWidthChanged(this, e);
		}

		/// <summary>
		/// Gets or sets the width value limit.
		/// </summary>
		[DefaultValue(65535)]
		public int MaxWidth {
			get {
				return this.maxWidth;
			}
			set {
				this.maxWidth = value;
				OnMaxWidthChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when MaxWidth property value has changed.
		/// </summary>
		public event EventHandler MaxWidthChanged;

		/// <summary>
		/// Raises MaxWidthChanged event.
		/// </summary>
		/// <param name="e">Default event arguments object.</param>
		protected virtual void OnMaxWidthChanged(EventArgs e) {

			if (MaxWidthChanged != null)
				MaxWidthChanged(this, e);
		}

		/// <summary>
		/// Gets or sets the height.
		/// </summary>
		[DefaultValue(160)]
		public int Height {
			get {
				return this.height;
			}
			set {

				if (value > 1 && value <= this.maxHeight) {

					this.height = value;

					// This mirrors the Width setter; the flag keeps the two setters from calling
					// each other in a loop.
					if (this.constrainProportions && !safeAction) { // automatically calculate width value
						safeAction = true;
						// For example, height 80 gives width 80 * (240 / 160) = 120.
						this.Width = (int)(height * ((float)this.initialWidth / (float)this.initialHeight));
						safeAction = false;
					}

					OnHeightChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Occurs when Height property value has changed.
		/// </summary>
		public event EventHandler HeightChanged;

		/// <summary>
		/// Raises HeightChanged event.
		/// </summary>
		/// <param name="e">Default event arguments object.</param>
		protected virtual void OnHeightChanged(EventArgs e) {

			if (HeightChanged != null)
				HeightChanged(this, e);
		}

		/// <summary>
		/// Gets or sets the height constraint (used when ConstrainProportions is true).
		/// </summary>
		[DefaultValue(160)]
		public int InitialHeight {
			get {
				return this.initialHeight;
			}
			set {

				if (value > 1 && value <= this.maxHeight) {
					this.initialHeight = value;
					OnInitialHeightChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Occurs when InitialHeight property value has changed.
		/// </summary>
		public event EventHandler InitialHeightChanged;

		/// <summary>
		/// Raises InitialHeightChanged event.
		/// </summary>
		/// <param name="e">Default event arguments object.</param>
		protected virtual void OnInitialHeightChanged(EventArgs e) {

			if (InitialHeightChanged != null)
				InitialHeightChanged(this, e);
		}

		/// <summary>
		/// Gets or sets the height value limit.
		/// </summary>
		[DefaultValue(65536)]
		public int MaxHeight {
			get {
				return this.maxHeight;
			}
			set {
				this.maxHeight = value;
				OnMaxHeightChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when MaxHeight property value has changed.
		/// </summary>
		public event EventHandler MaxHeightChanged;

		/// <summary>
		/// Raises MaxHeightChanged event.
		/// </summary>
		/// <param name="e">Default event arguments object.</param>
		protected virtual void OnMaxHeightChanged(EventArgs e) {

			if (MaxHeightChanged != null)
				MaxHeightChanged(this, e);
		}

		/// <summary>
		/// Gets or sets a value indicating whether to keep size proportions.
		/// </summary>
		[DefaultValue(true)]
		public bool ConstrainProportions {
			get {
				return this.constrainProportions;
			}
			set {

				this.constrainProportions = value;

				// Turning the constraint on fixes the current size as the ratio that later changes
				// keep.
				if (this.constrainProportions) { // update initial size proportions value
					// The fields are set directly, so no InitialWidth or InitialHeight event fires
					// and the limit checks are skipped.
					this.initialWidth = width;
					this.initialHeight = height;
				}

				OnConstrainProportionsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when ConstrainProportions property value has changed.
		/// </summary>
		public event EventHandler ConstrainProportionsChanged;

		/// <summary>
		/// Raises ConstrainProportionsChanged event.
		/// </summary>
		/// <param name="e">Default event arguments object.</param>
		protected virtual void OnConstrainProportionsChanged(EventArgs e) {

			if (ConstrainProportionsChanged != null)
				ConstrainProportionsChanged(this, e);
		}

		/// <summary>
		/// cretes a Size object from the current instance.
		/// </summary>
		/// <returns>A new Size instance.</returns>
		public Size ToSize() {
			return new Size(this.width, this.height);
		}

		/// <summary>
		/// Guard flag that is true only while one dimension setter is updating the other.
		/// </summary>
		private bool safeAction;
		private int width = 240;
		private int initialWidth = 240;
		private int maxWidth = 65535;
		private int height = 160;
		private int initialHeight = 160;
		private int maxHeight = 65536;
		private bool constrainProportions = true;

		#region ICloneable Membros

		public object Clone() {
			// A shallow copy, which also copies the event delegates, so the clone notifies the
			// same subscribers.
			DrawingSize size = (DrawingSize)this.MemberwiseClone();
			return size;
		}

		#endregion

	} // class DrawingSize;

} // namespace Cytelor.Drawing.GraphicsEditor;
