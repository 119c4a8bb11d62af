using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cytelor.UI
{
	/// <summary>
	/// NumericTrackBar is a compound control combining a track bar with a numeric up/down text box where you can enter numbers.
	/// </summary>
	public class NumericTrackBar : ThemedUserControl
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public NumericTrackBar()
		{
			InitializeComponent();
			FitPadding();
		}

		protected override void OnResize(EventArgs e) {
			base.OnResize (e);
			
			// The track bar is hidden when less than 48 px remain beside the text. For example,
			// width 90 with text width 48 leaves 42, so it is hidden.
			if (Width - minimumTextWidth < 48) {
				trackBar.Visible = false;
			} else {
				if (!trackBar.Visible) {
					trackBar.Visible = true;
				}
			}
		}
		
		/// <summary>
		/// Width of numeric updown.
		/// </summary>
		/// <value>Ideal width of numeric updown.</value>
		[DefaultValue(48)]
		public int MinimumTextWidth {
			get {
				return minimumTextWidth;
			}
			set {
				// Takes effect only on the next resize or hover.
				minimumTextWidth = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the lower value of the range of the NumericTrackBar.
		/// </summary>
		/// <value>The lower value of the range of the NumericTrackBar.</value>
		[DefaultValue(0)]
		public int Minimum
		{
			get {
				return minimum;
			}
			set {
				minimum = value;
				numericUpDown.Minimum = minimum;
				trackBar.Minimum = minimum;
			}
		}
		
		/// <summary>
		/// Gets or sets the upper value of the range of the NumericTrackBar.
		/// </summary>
		/// <value>The upper value of the range of the NumericTrackBar.</value>
		[DefaultValue(100)]
		public int Maximum
		{
			get {
				return maximum;
			}
			set {
				maximum = value;
				numericUpDown.Maximum = maximum;
				trackBar.Maximum = maximum;
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the NumericTrackBar.
		/// </summary>
		/// <value>The value of the NumericTrackBar.</value>
		[DefaultValue(0)]
		public int Value
		{
			get {
				return val;
			}
			set
			{
				// Out-of-range values throw rather than being clamped.
				if (value < minimum || value > maximum) throw new ArgumentOutOfRangeException();
				val = value;
				// Setting a child raises its ValueChanged when the value differs. That handler
				// also sets val and raises ValueChanged, so one set can raise the event more than
				// once.
				numericUpDown.Value = val;
				trackBar.Value = val;
				OnValueChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when either the Value of the NumericUpDown or the TrackBar changes.
		/// </summary>
		public event EventHandler ValueChanged;

		/// <summary>
		/// Raises the ValueChanged event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnValueChanged(EventArgs e)
		{
			if (ValueChanged != null) ValueChanged(this, e);
		}
		
		private void trackBar_MouseHover(object sender, EventArgs e)
		{
			SuspendLayout();
			// On hover the track bar widens to all but the text width. On leave it shrinks back to
			// 24 px, its designer width.
			trackBar.Width = Width - minimumTextWidth;
			ResumeLayout();
		}


		private void trackBar_MouseLeave(object sender, EventArgs e)
		{
			SuspendLayout();
			trackBar.Width = 24;
			ResumeLayout();
		}

		private void numericUpDown_ValueChanged(object sender, EventArgs e)
		{
			val = (int)numericUpDown.Value;
			trackBar.Value = val;
			OnValueChanged(EventArgs.Empty);
		}

		private void trackBar_ValueChanged(object sender, EventArgs e)
		{
			val = trackBar.Value;
			// The echo stops here: a child whose value is unchanged raises no further
			// ValueChanged.
			numericUpDown.Value = val;
			OnValueChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Releases the unmanaged resources used by the NumericTrackBar and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private NumericUpDown numericUpDown;
		private TrackBar trackBar;
		private System.ComponentModel.IContainer components = null;
		
		#region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
			this.numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.trackBar = new System.Windows.Forms.TrackBar();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
			this.SuspendLayout();
			// 
			// numericUpDown
			// 
			this.numericUpDown.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.numericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
			this.numericUpDown.Location = new System.Drawing.Point(0, 0);
			this.numericUpDown.Name = "numericUpDown";
			this.numericUpDown.Size = new System.Drawing.Size(80, 16);
			this.numericUpDown.TabIndex = 0;
			this.numericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// trackBar
			// 
			this.trackBar.AutoSize = false;
			this.trackBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.trackBar.Location = new System.Drawing.Point(80, 0);
			this.trackBar.Maximum = 100;
			this.trackBar.Name = "trackBar";
			this.trackBar.Size = new System.Drawing.Size(24, 16);
			this.trackBar.TabIndex = 1;
			this.trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBar.MouseLeave += new System.EventHandler(this.trackBar_MouseLeave);
			this.trackBar.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
			this.trackBar.MouseHover += new System.EventHandler(this.trackBar_MouseHover);
			// 
			// NumericTrackBar
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.numericUpDown);
			this.Controls.Add(this.trackBar);
			this.MaximumSize = new System.Drawing.Size(32000, 20);
			this.MinimumSize = new System.Drawing.Size(4, 20);
			this.Name = "NumericTrackBar";
			this.Size = new System.Drawing.Size(104, 16);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
			this.ResumeLayout(false);
		}
		
		#endregion

		private int minimumTextWidth = 48;
		private int minimum;
		private int maximum = 100;
		private int val;
	}
}
