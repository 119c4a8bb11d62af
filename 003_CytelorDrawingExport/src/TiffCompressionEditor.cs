namespace Cytelor.Drawing.Export
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class TiffCompressionEditor : UserControl
	{
		/// <summary>
		/// The order must match the combo box items in InitializeComponent, because the selected
		/// index maps straight into this list.
		/// </summary>
		private List<TiffCompression> compressions = new List<TiffCompression>(new[]
			{
				TiffCompression.CompressionNone,
				TiffCompression.CompressionLZW
			});
		/// <summary>
		/// The default is the second entry (LZW), so the constructor selects index 1 to show the
		/// same value.
		/// </summary>
		private TiffCompression compression = TiffCompression.CompressionLZW;

		private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private Label compressionLabel;
		private ComboBox compressionComboBox;

		public TiffCompressionEditor()
		{
			InitializeComponent();
			compressionComboBox.SelectedIndex = 1;
		}

		public TiffCompression Compression
		{
			get
			{
				return compression;
			}
			set
			{
				compression = value;
				compressionComboBox.SelectedIndex = compressions.IndexOf(compression);
				OnCompressionChanged(EventArgs.Empty);
			}
		}
		/// <summary>
		/// Follows the designer's ShouldSerialize/Reset naming pattern, so the default compression
		/// is not written to designer code.
		/// </summary>
		private bool ShouldSerializeCompression()
		{
			return compression != TiffCompression.CompressionLZW;
		}
		private void ResetCompression()
		{
			compression = TiffCompression.CompressionLZW;
		}

		public event EventHandler CompressionChanged;

		protected virtual void OnCompressionChanged(EventArgs e)
		{
			if (CompressionChanged != null)
				CompressionChanged(this, e);
		}

		/// <summary>
		/// Maps the selected combo row back to a compression by position in the list; a cleared
		/// selection keeps the current value.
		/// </summary>
		private void compressionComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (compressionComboBox.SelectedIndex < 0)
				return;
			compression = compressions[compressionComboBox.SelectedIndex];
			OnCompressionChanged(EventArgs.Empty);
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
			this.compressionLabel = new System.Windows.Forms.Label();
			this.compressionComboBox = new System.Windows.Forms.ComboBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.compressionLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.compressionComboBox, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(252, 44);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// compressionLabel
			// 
			this.compressionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.compressionLabel.Location = new System.Drawing.Point(3, 0);
			this.compressionLabel.Name = "compressionLabel";
			this.compressionLabel.Size = new System.Drawing.Size(246, 20);
			this.compressionLabel.TabIndex = 0;
			this.compressionLabel.Text = "Compression";
			this.compressionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// compressionComboBox
			// 
			this.compressionComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.compressionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.compressionComboBox.FormattingEnabled = true;
			this.compressionComboBox.Items.AddRange(new object[] {
            "None",
            "LZW"});
			this.compressionComboBox.Location = new System.Drawing.Point(3, 23);
			this.compressionComboBox.Name = "compressionComboBox";
			this.compressionComboBox.Size = new System.Drawing.Size(246, 21);
			this.compressionComboBox.TabIndex = 1;
			this.compressionComboBox.SelectedIndexChanged += new System.EventHandler(this.compressionComboBox_SelectedIndexChanged);
			// 
			// TiffCompressionEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MaximumSize = new System.Drawing.Size(32000, 44);
			this.MinimumSize = new System.Drawing.Size(0, 44);
			this.Name = "TiffCompressionEditor";
			this.Size = new System.Drawing.Size(252, 44);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
