/*
 * A docked label-and-dropdown control that picks one of five color depths. The depths list maps
 * each combo index to a ColorDepth value. Both the ColorDepth setter and a user selection update
 * colorDepth and raise ColorDepthChanged.
 */
namespace Cytelor.Drawing.Export
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class ColorDepthEditor : UserControl
	{
		/// <summary>
		/// The order must match the combo items in InitializeComponent, because item i selects
		/// depths[i].
		/// </summary>
		private List<ColorDepth> depths = new List<ColorDepth>(new[]
			{
				ColorDepth.Depth4Bit,
				ColorDepth.Depth8Bit,
				ColorDepth.Depth16Bit,
				ColorDepth.Depth24Bit,
				ColorDepth.Depth32Bit
			});
		private ColorDepth colorDepth = ColorDepth.Depth32Bit;

		private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private Label colordepthLabel;
		private ComboBox colordepthComboBox;

		public ColorDepthEditor()
		{
			InitializeComponent();
			// Index 4 is Depth32Bit, which matches the colorDepth default.
			colordepthComboBox.SelectedIndex = 4;
		}

		public ColorDepth ColorDepth
		{
			get
			{
				return colorDepth;
			}
			set
			{
				colorDepth = value;
				// If the index actually changes, the combo handler also raises ColorDepthChanged,
				// so a listener can be notified twice for one assignment.
				colordepthComboBox.SelectedIndex = depths.IndexOf(colorDepth);
				OnColorDepthChanged(EventArgs.Empty);
			}
		}
		/// <summary>
		/// The designer writes ColorDepth only when it differs from the Depth32Bit default.
		/// </summary>
		private bool ShouldSerializeColorDepth()
		{
			return colorDepth != ColorDepth.Depth32Bit;
		}
		private void ResetColorDepth()
		{
			colorDepth = ColorDepth.Depth32Bit;
		}

		public event EventHandler ColorDepthChanged;

		protected virtual void OnColorDepthChanged(EventArgs e)
		{
			if (ColorDepthChanged != null)
				ColorDepthChanged(this, e);
		}

		private void colordepthComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			colorDepth = depths[colordepthComboBox.SelectedIndex];
			OnColorDepthChanged(EventArgs.Empty);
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

		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.colordepthLabel = new System.Windows.Forms.Label();
			this.colordepthComboBox = new System.Windows.Forms.ComboBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.colordepthLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.colordepthComboBox, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "buttonsTableLayoutPanel";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(252, 44);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// colordepthLabel
			// 
			this.colordepthLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.colordepthLabel.Location = new System.Drawing.Point(3, 0);
			this.colordepthLabel.Name = "colordepthLabel";
			this.colordepthLabel.Size = new System.Drawing.Size(246, 20);
			this.colordepthLabel.TabIndex = 0;
			this.colordepthLabel.Text = "Color Depth";
			this.colordepthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// colordepthComboBox
			// 
			this.colordepthComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.colordepthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.colordepthComboBox.FormattingEnabled = true;
			this.colordepthComboBox.Items.AddRange(new object[] {
            "16 colors (4 bit)",
            "256 colors (8 bit)",
            "65535 colors (16 bit)",
            "16 million colors (24 bit)",
            "2 billion colors (32 bit)"});
			this.colordepthComboBox.Location = new System.Drawing.Point(3, 23);
			this.colordepthComboBox.Name = "colordepthComboBox";
			this.colordepthComboBox.Size = new System.Drawing.Size(246, 21);
			this.colordepthComboBox.TabIndex = 1;
			this.colordepthComboBox.SelectedIndexChanged += new System.EventHandler(this.colordepthComboBox_SelectedIndexChanged);
			// 
			// ColorDepthEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MaximumSize = new System.Drawing.Size(32000, 44);
			this.MinimumSize = new System.Drawing.Size(0, 44);
			this.Name = "ColorDepthEditor";
			this.Size = new System.Drawing.Size(252, 44);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
