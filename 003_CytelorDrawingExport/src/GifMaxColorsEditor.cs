using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cytelor.Drawing.Export
{
	public class GifMaxColorsEditor : UserControl
	{
		private IContainer components;
		private Label maxColorsLabel;
		private TableLayoutPanel tableLayoutPanel1;
		private Cytelor.UI.NumericTrackBar maxColorsNumericTrackBar;

		public GifMaxColorsEditor()
		{
			InitializeComponent();
		}

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		private void InitializeComponent()
		{
			this.maxColorsLabel = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.maxColorsNumericTrackBar = new Cytelor.UI.NumericTrackBar();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// maxColorsLabel
			// 
			this.maxColorsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.maxColorsLabel.Location = new System.Drawing.Point(3, 0);
			this.maxColorsLabel.Name = "maxColorsLabel";
			this.maxColorsLabel.Size = new System.Drawing.Size(200, 20);
			this.maxColorsLabel.TabIndex = 0;
			this.maxColorsLabel.Text = "Colors in palette (2 - 255)";
			this.maxColorsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.maxColorsLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.maxColorsNumericTrackBar, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(206, 44);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// maxColorsNumericTrackBar
			// 
			this.maxColorsNumericTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.maxColorsNumericTrackBar.Location = new System.Drawing.Point(3, 23);
			this.maxColorsNumericTrackBar.MaximumSize = new System.Drawing.Size(32000, 20);
			this.maxColorsNumericTrackBar.MinimumSize = new System.Drawing.Size(4, 20);
			this.maxColorsNumericTrackBar.Name = "maxColorsNumericTrackBar";
			this.maxColorsNumericTrackBar.Size = new System.Drawing.Size(200, 20);
			this.maxColorsNumericTrackBar.TabIndex = 1;
			// The range is set before the value, which must lie inside it.
			this.maxColorsNumericTrackBar.Minimum = 2;
			this.maxColorsNumericTrackBar.Maximum = 255;
			this.maxColorsNumericTrackBar.Value = 255;
			this.maxColorsNumericTrackBar.ValueChanged += new System.EventHandler(this.maxColorsNumericTrackBar_ValueChanged);
			// 
			// GifMaxColorsEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MaximumSize = new System.Drawing.Size(32000, 44);
			this.MinimumSize = new System.Drawing.Size(0, 44);
			this.Name = "GifMaxColorsEditor";
			this.Size = new System.Drawing.Size(206, 44);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Starts at 255, matching the track bar's designer value, the DefaultValue attribute and
		/// GifBitmapEncoder's default; change them together.
		/// </summary>
		private int maxColors = 255;

		/// <summary>
		/// Raises MaxColorsChanged for assignments from code, so listeners see programmatic
		/// changes as well as slider moves.
		/// </summary>
		[DefaultValueAttribute(255)]
		public int MaxColors
		{
			get
			{
				return maxColors;
			}
			set
			{
				maxColors = value;
				maxColorsNumericTrackBar.Value = maxColors;
				OnMaxColorsChanged(EventArgs.Empty);
			}
		}

		public event EventHandler MaxColorsChanged;

		protected virtual void OnMaxColorsChanged(EventArgs e)
		{
			if (MaxColorsChanged != null)
				MaxColorsChanged(this, e);
		}

		/// <summary>
		/// Keeps the backing field in step with the slider when the user drags it.
		/// </summary>
		private void maxColorsNumericTrackBar_ValueChanged(object sender, EventArgs e)
		{
			maxColors = maxColorsNumericTrackBar.Value;
			OnMaxColorsChanged(EventArgs.Empty);
		}
	}
}
