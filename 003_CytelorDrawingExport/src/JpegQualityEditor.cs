/*
 * A labelled trackbar control for a JPEG quality value that starts at 70. Setting Quality moves
 * the trackbar and raises QualityChanged. Dragging the trackbar updates the field and raises the
 * same event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cytelor.Drawing.Export
{
	public class JpegQualityEditor : UserControl
	{
		private IContainer components;
		private Label qualityLabel;
		private TableLayoutPanel tableLayoutPanel1;
		private Cytelor.UI.NumericTrackBar qualityNumericTrackBar;

		public JpegQualityEditor()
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
			this.qualityLabel = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.qualityNumericTrackBar = new Cytelor.UI.NumericTrackBar();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// qualityLabel
			// 
			this.qualityLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualityLabel.Location = new System.Drawing.Point(3, 0);
			this.qualityLabel.Name = "qualityLabel";
			this.qualityLabel.Size = new System.Drawing.Size(200, 20);
			this.qualityLabel.TabIndex = 0;
			this.qualityLabel.Text = "Quality (0 - lower, 100 - higher)";
			this.qualityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.qualityLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.qualityNumericTrackBar, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "buttonsTableLayoutPanel";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(206, 44);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// qualityNumericTrackBar
			// 
			this.qualityNumericTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualityNumericTrackBar.Location = new System.Drawing.Point(3, 23);
			this.qualityNumericTrackBar.MaximumSize = new System.Drawing.Size(32000, 20);
			this.qualityNumericTrackBar.MinimumSize = new System.Drawing.Size(4, 20);
			this.qualityNumericTrackBar.Name = "qualityNumericTrackBar";
			this.qualityNumericTrackBar.Size = new System.Drawing.Size(200, 20);
			this.qualityNumericTrackBar.TabIndex = 1;
			this.qualityNumericTrackBar.Value = 70;
			this.qualityNumericTrackBar.ValueChanged += new System.EventHandler(this.qualityNumericTrackBar_ValueChanged);
			// 
			// JpegQualityEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MaximumSize = new System.Drawing.Size(32000, 44);
			this.MinimumSize = new System.Drawing.Size(0, 44);
			this.Name = "JpegQualityEditor";
			this.Size = new System.Drawing.Size(206, 44);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private int quality = 70;
		
		/// <summary>
		/// The value 70 must match both the field initializer and the trackbar's initial Value, so
		/// the designer omits it as the default.
		/// </summary>
		[DefaultValueAttribute(70)]
		public int Quality
		{
			get
			{
				return quality;
			}
			set
			{
				quality = value;
				qualityNumericTrackBar.Value = quality;
				OnQualityChanged(EventArgs.Empty);
			}
		}
		
		public event EventHandler QualityChanged;

		protected virtual void OnQualityChanged(EventArgs e)
		{
			if (QualityChanged != null)
				QualityChanged(this, e);
		}

		private void qualityNumericTrackBar_ValueChanged(object sender, EventArgs e)
		{
			// The field is refreshed from the trackbar before the event, so handlers reading
			// Quality see the new value.
			quality = qualityNumericTrackBar.Value;
			OnQualityChanged(EventArgs.Empty);
		}
	}
}
