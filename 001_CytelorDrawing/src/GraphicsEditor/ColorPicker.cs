/*
 * Keeps one ARGB Color in step across four 0–255 track bars (A, R, G, B), an embedded
 * ColorAreaPicker and a color display. A change in any of them goes through a handler into the
 * Color setter, which writes the value back to every control and then raises ColorChanged. The
 * safeSet flag makes the handlers ignore the change events that these write-backs may cause.
 * OnResize ties the width to the area picker's height.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class ColorPicker : UserControl
	{
		private System.ComponentModel.IContainer components;
		private Label rLabel;
		private Label gLabel;
		private Label bLabel;
		private NumericTrackBar rNumericTrackBar;
		private NumericTrackBar gNumericTrackBar;
		private NumericTrackBar bNumericTrackBar;
		private ColorAreaPicker colorAreaPicker;
		private TableLayoutPanel tableLayoutPanel;
		private ColorDisplay colorDisplay;
		private NumericTrackBar aNumericTrackBar;
		private Label rLlabel;
		private Color color;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.rLabel = new System.Windows.Forms.Label();
			this.gLabel = new System.Windows.Forms.Label();
			this.bLabel = new System.Windows.Forms.Label();
			this.rNumericTrackBar = new Cytelor.UI.NumericTrackBar();
			this.gNumericTrackBar = new Cytelor.UI.NumericTrackBar();
			this.bNumericTrackBar = new Cytelor.UI.NumericTrackBar();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.aNumericTrackBar = new Cytelor.UI.NumericTrackBar();
			this.rLlabel = new System.Windows.Forms.Label();
			this.colorAreaPicker = new Cytelor.Drawing.GraphicsEditor.ColorAreaPicker();
			this.colorDisplay = new Cytelor.Drawing.GraphicsEditor.ColorDisplay();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// rLabel
			// 
			this.rLabel.AutoSize = true;
			this.rLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rLabel.Location = new System.Drawing.Point(117, 20);
			this.rLabel.Name = "rLabel";
			this.rLabel.Size = new System.Drawing.Size(26, 20);
			this.rLabel.TabIndex = 1;
			this.rLabel.Text = "&R: ";
			this.rLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gLabel
			// 
			this.gLabel.AutoSize = true;
			this.gLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gLabel.Location = new System.Drawing.Point(117, 40);
			this.gLabel.Name = "gLabel";
			this.gLabel.Size = new System.Drawing.Size(26, 20);
			this.gLabel.TabIndex = 2;
			this.gLabel.Text = "&G: ";
			this.gLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// bLabel
			// 
			this.bLabel.AutoSize = true;
			this.bLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bLabel.Location = new System.Drawing.Point(117, 60);
			this.bLabel.Name = "bLabel";
			this.bLabel.Size = new System.Drawing.Size(26, 20);
			this.bLabel.TabIndex = 3;
			this.bLabel.Text = "&B: ";
			this.bLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// rNumericTrackBar
			// 
			this.rNumericTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rNumericTrackBar.Location = new System.Drawing.Point(149, 23);
			this.rNumericTrackBar.Maximum = 255;
			this.rNumericTrackBar.MaximumSize = new System.Drawing.Size(32000, 20);
			this.rNumericTrackBar.MinimumSize = new System.Drawing.Size(4, 20);
			this.rNumericTrackBar.Name = "rNumericTrackBar";
			this.rNumericTrackBar.Size = new System.Drawing.Size(96, 20);
			this.rNumericTrackBar.TabIndex = 4;
			this.rNumericTrackBar.Value = 255;
			this.rNumericTrackBar.ValueChanged += new System.EventHandler(this.colorNumericUpDown_ValueChanged);
			// 
			// gNumericTrackBar
			// 
			this.gNumericTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gNumericTrackBar.Location = new System.Drawing.Point(149, 43);
			this.gNumericTrackBar.Maximum = 255;
			this.gNumericTrackBar.MaximumSize = new System.Drawing.Size(32000, 20);
			this.gNumericTrackBar.MinimumSize = new System.Drawing.Size(4, 20);
			this.gNumericTrackBar.Name = "gNumericTrackBar";
			this.gNumericTrackBar.Size = new System.Drawing.Size(96, 20);
			this.gNumericTrackBar.TabIndex = 5;
			this.gNumericTrackBar.ValueChanged += new System.EventHandler(this.colorNumericUpDown_ValueChanged);
			// 
			// bNumericTrackBar
			// 
			this.bNumericTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bNumericTrackBar.Location = new System.Drawing.Point(149, 63);
			this.bNumericTrackBar.Maximum = 255;
			this.bNumericTrackBar.MaximumSize = new System.Drawing.Size(32000, 20);
			this.bNumericTrackBar.MinimumSize = new System.Drawing.Size(4, 20);
			this.bNumericTrackBar.Name = "bNumericTrackBar";
			this.bNumericTrackBar.Size = new System.Drawing.Size(96, 20);
			this.bNumericTrackBar.TabIndex = 6;
			this.bNumericTrackBar.ValueChanged += new System.EventHandler(this.colorNumericUpDown_ValueChanged);
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 3;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 102F));
			this.tableLayoutPanel.Controls.Add(this.aNumericTrackBar, 2, 0);
			this.tableLayoutPanel.Controls.Add(this.rLlabel, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.colorAreaPicker, 0, 4);
			this.tableLayoutPanel.Controls.Add(this.bNumericTrackBar, 2, 3);
			this.tableLayoutPanel.Controls.Add(this.gNumericTrackBar, 2, 2);
			this.tableLayoutPanel.Controls.Add(this.rNumericTrackBar, 2, 1);
			this.tableLayoutPanel.Controls.Add(this.bLabel, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.gLabel, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.rLabel, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.colorDisplay, 0, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 5;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(248, 291);
			this.tableLayoutPanel.TabIndex = 1;
			// 
			// aNumericTrackBar
			// 
			this.aNumericTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aNumericTrackBar.Location = new System.Drawing.Point(149, 3);
			this.aNumericTrackBar.Maximum = 255;
			this.aNumericTrackBar.MaximumSize = new System.Drawing.Size(32000, 20);
			this.aNumericTrackBar.MinimumSize = new System.Drawing.Size(4, 20);
			this.aNumericTrackBar.Name = "aNumericTrackBar";
			this.aNumericTrackBar.Size = new System.Drawing.Size(96, 20);
			this.aNumericTrackBar.TabIndex = 14;
			this.aNumericTrackBar.Value = 255;
			this.aNumericTrackBar.ValueChanged += new System.EventHandler(this.colorNumericUpDown_ValueChanged);
			// 
			// rLlabel
			// 
			this.rLlabel.AutoSize = true;
			this.rLlabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rLlabel.Location = new System.Drawing.Point(117, 0);
			this.rLlabel.Name = "rLlabel";
			this.rLlabel.Size = new System.Drawing.Size(26, 20);
			this.rLlabel.TabIndex = 13;
			this.rLlabel.Text = "&A: ";
			this.rLlabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// colorAreaPicker
			// 
			this.colorAreaPicker.Dock = System.Windows.Forms.DockStyle.Left;
			this.colorAreaPicker.Location = new System.Drawing.Point(3, 83);
			this.colorAreaPicker.MinimumSize = new System.Drawing.Size(76, 40);
			this.colorAreaPicker.Name = "colorAreaPicker";
			this.colorAreaPicker.Size = new System.Drawing.Size(241, 205);
			this.colorAreaPicker.TabIndex = 0;
			this.colorAreaPicker.ColorChanged += new System.EventHandler(this.colorAreaPicker_ColorChanged);
			// 
			// colorDisplay
			// 
			this.colorDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.colorDisplay.Location = new System.Drawing.Point(5, 3);
			this.colorDisplay.Margin = new System.Windows.Forms.Padding(5, 3, 3, 0);
			this.colorDisplay.Name = "colorDisplay";
			this.tableLayoutPanel.SetRowSpan(this.colorDisplay, 4);
			this.colorDisplay.Size = new System.Drawing.Size(106, 77);
			this.colorDisplay.TabIndex = 12;
			// 
			// ColorPicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ColorPicker";
			this.Size = new System.Drawing.Size(248, 291);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		
		public ColorPicker()
		{
			InitializeComponent();
			colorDisplay.ItemChanged += new EventHandler(colorDisplay_ItemChanged);
		}
		public Color Color
		{
			get
			{
				return color;
			}
			set
			{
				// If the track bars raised ValueChanged here and safeSet were false, the color
				// would be rebuilt from bars that are only partly updated, e.g. the new A with the
				// old R, G and B.
				color = value;
				safeSet = true;
				colorAreaPicker.SetColor(color);
				aNumericTrackBar.Value = color.A;
				rNumericTrackBar.Value = color.R;
				gNumericTrackBar.Value = color.G;
				bNumericTrackBar.Value = color.B;
				colorDisplay.Item = color;
				safeSet = false;
				// Raised after safeSet is cleared, so listeners can set Color again.
				OnColorChanged(EventArgs.Empty);
			}
		}
		public event EventHandler ColorChanged;
		protected virtual void OnColorChanged(EventArgs e)
		{
			if(ColorChanged != null) ColorChanged(this, e);
		}
		bool safeResize = false;
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Assigning Width below raises OnResize again, and this flag stops the recursion.
			if(safeResize) return;
			safeResize = true;
			// Matches the area picker's own rule that its width is its height plus 36.
			Width = colorAreaPicker.Height + 36;
			safeResize = false;
		}
		/// <summary>
		/// Ensure that changes in the numeric up downs disable the on screen event handlers.
		/// </summary>
		bool safeSet = false;
		private void colorNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if(safeSet) return;
			safeSet = true;
			// Builds the color from all four bars at once, alpha first.
			Color = Color.FromArgb(aNumericTrackBar.Value, rNumericTrackBar.Value, gNumericTrackBar.Value, bNumericTrackBar.Value);
			safeSet = false;
		}
		private void colorAreaPicker_ColorChanged(object sender, EventArgs e)
		{
			if(safeSet) return;
			safeSet = true;
			Color = colorAreaPicker.Color;
			safeSet = false;
		}
		private void colorDisplay_ItemChanged(object sender, EventArgs e)
		{
			if(safeSet) return;
			safeSet = true;
			Color = colorDisplay.Item;
			safeSet = false;
		}
	}
}
