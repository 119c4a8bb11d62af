namespace Cytelor.UI
{
	partial class PreviewSelectList
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.previewPictureBox = new System.Windows.Forms.PictureBox();
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.captionLabel = new System.Windows.Forms.Label();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.itemsCheckedList = new Cytelor.UI.CheckedList();
			((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// previewPictureBox
			// 
			this.previewPictureBox.BackColor = System.Drawing.Color.Transparent;
			this.previewPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewPictureBox.Location = new System.Drawing.Point(232, 12);
			this.previewPictureBox.Margin = new System.Windows.Forms.Padding(12);
			this.previewPictureBox.Name = "previewPictureBox";
			this.tableLayoutPanel.SetRowSpan(this.previewPictureBox, 2);
			this.previewPictureBox.Size = new System.Drawing.Size(76, 76);
			this.previewPictureBox.TabIndex = 2;
			this.previewPictureBox.TabStop = false;
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.BackColor = System.Drawing.Color.Transparent;
			this.descriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.descriptionLabel.Location = new System.Drawing.Point(0, 28);
			this.descriptionLabel.Margin = new System.Windows.Forms.Padding(0);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new System.Drawing.Size(220, 72);
			this.descriptionLabel.TabIndex = 4;
			// 
			// captionLabel
			// 
			this.captionLabel.BackColor = System.Drawing.Color.Transparent;
			this.captionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.captionLabel.Font = new System.Drawing.Font(System.Drawing.SystemFonts.CaptionFont.Name, 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.captionLabel.Location = new System.Drawing.Point(0, 0);
			this.captionLabel.Margin = new System.Windows.Forms.Padding(0);
			this.captionLabel.Name = "captionLabel";
			this.captionLabel.Size = new System.Drawing.Size(220, 28);
			this.captionLabel.TabIndex = 3;
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel.Controls.Add(this.previewPictureBox, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.itemsCheckedList, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.descriptionLabel, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.captionLabel, 0, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 3;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(320, 240);
			this.tableLayoutPanel.TabIndex = 5;
			this.tableLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel_Paint);
			// 
			// itemsCheckedList
			// 
			this.itemsCheckedList.Checked = false;
			this.tableLayoutPanel.SetColumnSpan(this.itemsCheckedList, 2);
			this.itemsCheckedList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.itemsCheckedList.Location = new System.Drawing.Point(3, 103);
			this.itemsCheckedList.Name = "itemsCheckedList";
			this.itemsCheckedList.SelectedIndex = -1;
			this.itemsCheckedList.SelectedItem = null;
			this.itemsCheckedList.Size = new System.Drawing.Size(314, 134);
			this.itemsCheckedList.TabIndex = 4;
			this.itemsCheckedList.SelectedIndexChanged += new System.EventHandler(this.itemsCheckedList_SelectedIndexChanged);
			// 
			// PreviewSelectList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "PreviewSelectList";
			this.Size = new System.Drawing.Size(320, 240);
			((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).EndInit();
			this.tableLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.PictureBox previewPictureBox;
		private System.Windows.Forms.Label captionLabel;
		private System.Windows.Forms.Label descriptionLabel;
		private CheckedList itemsCheckedList;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
	}
}
