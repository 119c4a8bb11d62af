namespace Cytelor.Drawing.Capture {
	partial class IECapturerEditor {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.windowLabel = new System.Windows.Forms.Label();
			this.windowComboBox = new Cytelor.Drawing.Capture.IEComboBox();
			this.refreshLinkLabel = new System.Windows.Forms.LinkLabel();
			this.caption1 = new Cytelor.UI.Caption();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 1;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel.Controls.Add(this.windowLabel, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.windowComboBox, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.refreshLinkLabel, 0, 2);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel.Location = new System.Drawing.Point(2, 114);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
			this.tableLayoutPanel.RowCount = 3;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(365, 66);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// windowLabel
			// 
			this.windowLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.windowLabel.Location = new System.Drawing.Point(15, 0);
			this.windowLabel.Name = "windowLabel";
			this.windowLabel.Size = new System.Drawing.Size(347, 20);
			this.windowLabel.TabIndex = 0;
			this.windowLabel.Text = "Internet Explorer(R) Window:";
			this.windowLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// windowComboBox
			// 
			this.windowComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.windowComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.windowComboBox.FormattingEnabled = true;
			this.helpProvider.SetHelpString(this.windowComboBox, "Available Internet Explorer® windows");
			this.windowComboBox.Location = new System.Drawing.Point(15, 23);
			this.windowComboBox.Name = "windowComboBox";
			this.helpProvider.SetShowHelp(this.windowComboBox, true);
			this.windowComboBox.Size = new System.Drawing.Size(347, 21);
			this.windowComboBox.TabIndex = 1;
			this.windowComboBox.SelectedIndexChanged += new System.EventHandler(this.windowComboBox_SelectedIndexChanged);
			// 
			// refreshLinkLabel
			// 
			this.refreshLinkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpString(this.refreshLinkLabel, "Refresh windows list");
			this.refreshLinkLabel.Location = new System.Drawing.Point(15, 45);
			this.refreshLinkLabel.Name = "refreshLinkLabel";
			this.helpProvider.SetShowHelp(this.refreshLinkLabel, true);
			this.refreshLinkLabel.Size = new System.Drawing.Size(347, 21);
			this.refreshLinkLabel.TabIndex = 2;
			this.refreshLinkLabel.TabStop = true;
			this.refreshLinkLabel.Text = "Refresh";
			this.refreshLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.refreshLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.refreshLinkLabel_LinkClicked);
			// 
			// caption1
			// 
			this.caption1.ControlToExpand = this.tableLayoutPanel;
			this.caption1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.caption1.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", global::Cytelor.Drawing.Capture.Properties.Settings.Default, "IECapturerEditorExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.caption1.Dock = System.Windows.Forms.DockStyle.Top;
			this.caption1.Expanded = global::Cytelor.Drawing.Capture.Properties.Settings.Default.IECapturerEditorExpanded;
			this.caption1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.helpProvider.SetHelpString(this.caption1, "Show/Hide properties");
			this.caption1.Location = new System.Drawing.Point(2, 91);
			this.caption1.Name = "caption1";
			this.helpProvider.SetShowHelp(this.caption1, true);
			this.caption1.Size = new System.Drawing.Size(365, 23);
			this.caption1.TabIndex = 3;
			this.caption1.Text = "Internet Explorer®";
			// 
			// IECapturerEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.Controls.Add(this.caption1);
			this.Name = "IECapturerEditor";
			this.Size = new System.Drawing.Size(385, 182);
			this.Controls.SetChildIndex(this.caption1, 0);
			this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
			this.tableLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.Label windowLabel;
		private IEComboBox windowComboBox;
		private System.Windows.Forms.LinkLabel refreshLinkLabel;
		private Cytelor.UI.Caption caption1;
		private System.Windows.Forms.HelpProvider helpProvider;
	}
}
