/*
 * Edits a Size through a width spinner, a height spinner and a "constrain proportions" checkbox.
 * The Value setter loads both spinners and records lastSize as the ratio basis. When the box is
 * checked, editing one spinner recomputes the other from lastSize's ratio, clamped to that
 * spinner's range. The safeAction flag stops that write from re-entering. ValueChanged can fire up
 * to three times for one user edit.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using Cytelor.Drawing.Properties;
using Cytelor.UI;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor
{
	/// <summary>
	/// Provides a numeric up down control set allowing for set width and height.
	/// </summary>
	public class SizeControl : ThemedUserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private Label widthLabel;
		private NumericUpDown widthNumericUpDown;
		private Label heightLabel;
		private NumericUpDown heightNumericUpDown;
		private CheckBox proportionsCheckBox;

		/// <summary>
		/// Size whose width-to-height ratio constrained edits scale against; only the Value setter
		/// and a checkbox toggle update it, so repeated spinner edits all scale from one basis
		/// instead of compounding truncation.
		/// </summary>
		private Size lastSize;
		/// <summary>
		/// True while a handler writes the other spinner, so that spinner's ValueChanged handler
		/// returns at once instead of recomputing back.
		/// </summary>
		private bool safeAction;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.widthLabel = new Label();
			this.widthNumericUpDown = new NumericUpDown();
			this.heightLabel = new Label();
			this.heightNumericUpDown = new NumericUpDown();
			this.proportionsCheckBox = new CheckBox();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.widthNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.widthLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.widthNumericUpDown, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.heightLabel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.heightNumericUpDown, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.proportionsCheckBox, 0, 2);
			this.tableLayoutPanel1.Dock = DockStyle.Top;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "buttonsTableLayoutPanel";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(244, 70);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// widthLabel
			// 
			this.widthLabel.Dock = DockStyle.Fill;
			this.widthLabel.Location = new System.Drawing.Point(3, 0);
			this.widthLabel.Name = "widthLabel";
			this.widthLabel.Size = new System.Drawing.Size(116, 20);
			this.widthLabel.TabIndex = 0;
			this.widthLabel.Text = "Width:";
			this.widthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// widthNumericUpDown
			// 
			this.widthNumericUpDown.Dock = DockStyle.Fill;
			this.widthNumericUpDown.Location = new System.Drawing.Point(125, 3);
			this.widthNumericUpDown.Maximum = new decimal(65535);
			this.widthNumericUpDown.Minimum = new decimal(1);
			this.widthNumericUpDown.Name = "widthNumericUpDown";
			this.widthNumericUpDown.Size = new System.Drawing.Size(116, 20);
			this.widthNumericUpDown.TabIndex = 1;
			this.widthNumericUpDown.Value = new decimal(240);
			this.widthNumericUpDown.ValueChanged += new EventHandler(this.widthNumericUpDown_ValueChanged);
			// 
			// heightLabel
			// 
			this.heightLabel.Dock = DockStyle.Fill;
			this.heightLabel.Location = new System.Drawing.Point(3, 20);
			this.heightLabel.Name = "heightLabel";
			this.heightLabel.Size = new System.Drawing.Size(116, 20);
			this.heightLabel.TabIndex = 2;
			this.heightLabel.Text = "Height:";
			this.heightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// heightNumericUpDown
			// 
			this.heightNumericUpDown.Dock = DockStyle.Fill;
			this.heightNumericUpDown.Location = new System.Drawing.Point(125, 23);
			this.heightNumericUpDown.Maximum = new decimal(65535);
			this.heightNumericUpDown.Minimum = new decimal(1);
			this.heightNumericUpDown.Name = "heightNumericUpDown";
			this.heightNumericUpDown.Size = new System.Drawing.Size(116, 20);
			this.heightNumericUpDown.TabIndex = 3;
			this.heightNumericUpDown.Value = new decimal(160);
			this.heightNumericUpDown.ValueChanged += new EventHandler(this.heightNumericUpDown_ValueChanged);
			// 
			// proportionsCheckBox
			// 
			this.proportionsCheckBox.AutoSize = true;
			this.proportionsCheckBox.Checked = true;
			this.proportionsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tableLayoutPanel1.SetColumnSpan(this.proportionsCheckBox, 2);
			this.proportionsCheckBox.Dock = DockStyle.Top;
			this.proportionsCheckBox.Location = new System.Drawing.Point(3, 43);
			this.proportionsCheckBox.Name = "proportionsCheckBox";
			this.proportionsCheckBox.Size = new System.Drawing.Size(238, 24);
			this.proportionsCheckBox.TabIndex = 5;
			this.proportionsCheckBox.Text = "&Constrain proportions";
			this.proportionsCheckBox.UseVisualStyleBackColor = true;
			this.proportionsCheckBox.CheckedChanged += new EventHandler(this.proportionsCheckBox_CheckedChanged);
			// 
			// SizeControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MaximumSize = new System.Drawing.Size(32000, 72);
			this.MinimumSize = new System.Drawing.Size(0, 72);
			this.Name = "SizeControl";
			this.Size = new System.Drawing.Size(244, 72);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.widthNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Creates a new instance of <see cref="SizeControl"/>.
		/// </summary>
		public SizeControl()
		{
			this.InitializeComponent();
			lastSize = new Size(320, 240);
			// Writing Value sets both spinners, which runs their ValueChanged handlers before the
			// setter raises its own event.
			Value = lastSize;
			// If the stored setting differs from the designer's checked state, this raises
			// CheckedChanged, which resets lastSize to the current value.
			proportionsCheckBox.Checked = Settings.Default.ConstrainSizeProportions;
			FitPaddingNoResizable();
		}

		/// <summary>
		/// Gets or sets the width label text.
		/// </summary>
		[DefaultValue("Width: ")]
		public string WidthText
		{
			get { return widthLabel.Text; }
			set { widthLabel.Text = value; }
		}

		/// <summary>
		/// Gets or sets the height label text.
		/// </summary>
		[DefaultValue("Height: ")]
		public string HeightText
		{
			get { return heightLabel.Text; }
			set { heightLabel.Text = value; }
		}


		/// <summary>
		/// Gets or sets the maximum allowable width of this control.
		/// </summary>
		[DefaultValue(65535)]
		public int MaximumWidth
		{
			get { return (int)widthNumericUpDown.Maximum; }
			set { widthNumericUpDown.Maximum = value; }
		}

		/// <summary>
		/// Gets or sets the minimum allowable width of this control.
		/// </summary>
		[DefaultValue(1)]
		public int MinimumWidth
		{
			get { return (int)widthNumericUpDown.Minimum; }
			set { widthNumericUpDown.Minimum = value; }
		}


		/// <summary>
		/// Gets or sets the maximum allowable height of this control.
		/// </summary>
		[DefaultValue(65535)]
		public int MaximumHeight
		{
			get { return (int)heightNumericUpDown.Maximum; }
			set { heightNumericUpDown.Maximum = value; }
		}

		/// <summary>
		/// Gets or sets the minimum allowable height of this control.
		/// </summary>
		[DefaultValue(1)]
		public int MinimumHeight
		{
			get { return (int)heightNumericUpDown.Minimum; }
			set { heightNumericUpDown.Minimum = value; }
		}

		private Size val;
		/// <summary>
		/// Gets or sets the current value or size of this <see cref="SizeControl"/>.
		/// </summary>
		[DefaultValue("320, 240")]
		public Size Value
		{
			get { return val; }
			set
			{
				val = value;
				lastSize = val;
				// Each spinner assignment runs that spinner's handler with safeAction false. A
				// value outside the spinner's Minimum..Maximum makes NumericUpDown throw
				// ArgumentOutOfRangeException.
				widthNumericUpDown.Value = val.Width;
				heightNumericUpDown.Value = val.Height;
				OnValueChanged(EventArgs.Empty);
			}
		}

		private EventHandler valueChanged;
		/// <summary>
		/// Occurs when <see cref="Value"/> is changed.
		/// </summary>
		public event EventHandler ValueChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { valueChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { valueChanged -= value; }
		}
		/// <summary>
		/// Raises the <see cref="ValueChanged"/> event.
		/// </summary>
		protected virtual void OnValueChanged(EventArgs e)
		{
			if (valueChanged != null)
				valueChanged(this, e);
		}

		private void widthNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (!safeAction)
			{
				val.Width = (int)widthNumericUpDown.Value;
				OnValueChanged(EventArgs.Empty);
				if (proportionsCheckBox.Checked)
				{
					safeAction = true;
					// Example: with lastSize 320x240 and width set to 400, height = (int)(240 *
					// 1.25) = 300; the cast truncates the fraction.
					val.Height = (int)(lastSize.Height * ((float)val.Width / (float)lastSize.Width));
					// Clamped because assigning an out-of-range value to NumericUpDown.Value
					// throws.
					val.Height = Math.Max(MinimumHeight, Math.Min(MaximumHeight, val.Height));
					heightNumericUpDown.Value = val.Height;
					OnValueChanged(EventArgs.Empty);
					safeAction = false;
				}
			}
		}

		private void heightNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (!safeAction)
			{
				val.Height = (int)heightNumericUpDown.Value;
				OnValueChanged(EventArgs.Empty);
				if (proportionsCheckBox.Checked)
				{
					safeAction = true;
					// Mirror of the width handler, e.g. 320x240 with height 120 gives width
					// (int)(320 * 0.5) = 160.
					val.Width = (int)(lastSize.Width * ((float)val.Height / (float)lastSize.Height));
					val.Width = Math.Max(MinimumWidth, Math.Min(MaximumWidth, val.Width));
					widthNumericUpDown.Value = val.Width;
					OnValueChanged(EventArgs.Empty);
					safeAction = false;
				}
			}
		}

		private void proportionsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (!safeAction)
			{
				// Persists the choice. Then lastSize takes the current size, so later constrained
				// edits keep the ratio in force when the box was toggled.
				Settings.Default.ConstrainSizeProportions = proportionsCheckBox.Checked;
				OnValueChanged(EventArgs.Empty);
				lastSize = val;
			}
		}
	}
}
