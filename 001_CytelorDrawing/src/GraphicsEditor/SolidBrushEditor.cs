/*
 * Edits a solid brush through a colour combo box and reports each new brush through BrushChanged.
 * Picking a colour builds a new SolidBrush and assigns it via Brush, while assigning Brush from
 * outside pushes its colour into the combo. Two flags steer the setter: silentAction mutes the
 * event, and safeAction stops the colour being written back to the combo it came from.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Cytelor.Drawing.GraphicsEditor
{
	public class SolidBrushEditor : Cytelor.UI.ThemedUserControl, IBrushEditor
	{
		private bool safeAction;
		private bool silentAction;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel solidTableLayoutPanel;
		private ColorCombo solidColorCombo;
		private System.Windows.Forms.Label solidLabel;
		private Cytelor.UI.Caption caption1;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.Drawing.SolidBrush brush;
		public SolidBrushEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.FitPadding();
			// Silenced so that the initial white brush raises no BrushChanged during construction.
			silentAction = true;
			this.Brush = new SolidBrush(Color.White);
			silentAction = false;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.solidTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.solidColorCombo = new Cytelor.Drawing.GraphicsEditor.ColorCombo();
			this.solidLabel = new System.Windows.Forms.Label();
			this.caption1 = new Cytelor.UI.Caption();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.solidTableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// solidTableLayoutPanel
			// 
			this.solidTableLayoutPanel.ColumnCount = 1;
			this.solidTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.solidTableLayoutPanel.Controls.Add(this.solidColorCombo, 0, 1);
			this.solidTableLayoutPanel.Controls.Add(this.solidLabel, 0, 0);
			this.solidTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.solidTableLayoutPanel.Location = new System.Drawing.Point(0, 23);
			this.solidTableLayoutPanel.Name = "solidTableLayoutPanel";
			this.solidTableLayoutPanel.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
			this.solidTableLayoutPanel.RowCount = 2;
			this.solidTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.solidTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.solidTableLayoutPanel.Size = new System.Drawing.Size(231, 52);
			this.solidTableLayoutPanel.TabIndex = 4;
			// 
			// solidColorCombo
			// 
			this.solidColorCombo.Color = System.Drawing.Color.White;
			this.solidColorCombo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpString(this.solidColorCombo, "Color");
			this.solidColorCombo.Location = new System.Drawing.Point(15, 23);
			this.solidColorCombo.MaximumSize = new System.Drawing.Size(32000, 27);
			this.solidColorCombo.MinimumSize = new System.Drawing.Size(0, 27);
			this.solidColorCombo.Name = "solidColorCombo";
			this.solidColorCombo.Padding = new System.Windows.Forms.Padding(2);
			this.helpProvider.SetShowHelp(this.solidColorCombo, true);
			this.solidColorCombo.Size = new System.Drawing.Size(213, 27);
			this.solidColorCombo.TabIndex = 0;
			this.solidColorCombo.ColorChanged += new EventHandler(solidColorCombo_ColorChanged);
			// 
			// solidLabel
			// 
			this.solidLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.solidLabel.Location = new System.Drawing.Point(15, 0);
			this.solidLabel.Name = "solidLabel";
			this.solidLabel.Size = new System.Drawing.Size(213, 20);
			this.solidLabel.TabIndex = 1;
			this.solidLabel.Text = "Color:";
			this.solidLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// caption1
			// 
			this.caption1.ControlToExpand = this.solidTableLayoutPanel;
			this.caption1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.caption1.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", global::Cytelor.Drawing.Properties.Settings.Default, "BrushSolidEditorExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.caption1.Dock = System.Windows.Forms.DockStyle.Top;
			this.caption1.Expanded = global::Cytelor.Drawing.Properties.Settings.Default.BrushSolidEditorExpanded;
			this.caption1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.helpProvider.SetHelpString(this.caption1, "Show/Hide Solid Brush editor");
			this.caption1.Location = new System.Drawing.Point(0, 0);
			this.caption1.Name = "caption1";
			this.helpProvider.SetShowHelp(this.caption1, true);
			this.caption1.Size = new System.Drawing.Size(231, 23);
			this.caption1.TabIndex = 5;
			this.caption1.Text = "Solid";
			// 
			// SolidBrushEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.solidTableLayoutPanel);
			this.Controls.Add(this.caption1);
			this.Name = "SolidBrushEditor";
			this.Size = new Size(231, 104);
			this.solidTableLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public System.Drawing.Brush Brush
		{
			get
			{
				return brush;
			}
			set
			{
				if(value != null)
				{
					// The cast throws InvalidCastException for any non-solid brush; a null value
					// is ignored and leaves the current brush in place.
					brush = (SolidBrush)value;
					if(!silentAction)
						OnBrushChanged(EventArgs.Empty);
					if(brush != null && !safeAction)
					{
						solidColorCombo.Color = brush.Color;
					
					}
				}
			}
		}
		
		#region BrushChanged Event

		public event System.EventHandler BrushChanged;

		protected virtual void OnBrushChanged(System.EventArgs e)
		{
			if (BrushChanged != null)
			{
				BrushChanged(this, e);
			}
		}
		#endregion

		private void solidColorCombo_ColorChanged(object sender, EventArgs e)
		{
			// Assigns a new brush of the chosen colour, leaving the previous brush untouched.
			safeAction = true;
			this.Brush = new SolidBrush(solidColorCombo.Color);
			safeAction = false;
		}
		
	}
}
