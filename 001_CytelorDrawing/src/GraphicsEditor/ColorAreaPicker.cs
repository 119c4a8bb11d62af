/*
 * Combines a large color area, a hue-style color slider and a transparency slider into one
 * square-ish picker whose alpha-bearing result is Color. Picking on the slider feeds the area's
 * MainColor, and picking in the area yields RGB that is merged with the current alpha. Setting
 * Color pushes it to the transparency slider and raises ColorChanged, while the safeSet flag keeps
 * the slider handlers from feeding the value back in. SetColor drives all three children from
 * outside but is ignored while a set is in progress.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class ColorAreaPicker : System.Windows.Forms.UserControl
	{
		public  ColorAreaPicker()
		{
			InitializeComponent();
			// The area's base color must follow the slider before the first Color is pushed out.
			colorsArea.MainColor = colorSlider.Color;
			Color = Color.Red;
		}
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Keeps Width equal to Height plus the 36-pixel slider column, e.g. 350x267 becomes
			// 350x314.
			if(Height + 36 < Width) Height = Width - 36;
			else if(Height + 36 > Width) Width = Height + 36;
		}
		Color color;
		public Color Color
		{
			get
			{
				return color;
			}
			protected set
			{
				color = value;
				// Stays true while the transparency slider and ColorChanged subscribers run, so
				// that any change event coming back from the slider is ignored.
				safeSet = true;
				transparencySlider.Color = color;
				OnColorChanged(EventArgs.Empty);
				safeSet = false;
			}
		}
		public event EventHandler ColorChanged;
		protected virtual void OnColorChanged(EventArgs e)
		{
			if(ColorChanged != null) ColorChanged(this, e);
		}
		/// <summary>
		/// A parent reacting to ColorChanged may call this again, and the safeSet check drops that
		/// echo.
		/// </summary>
		public void SetColor(Color c)
		{
			if(!safeSet)
			{
				colorSlider.SetColor(c);
				colorsArea.SetColor(c);
				transparencySlider.Color = c;
			}
		}

		bool safeSet = false;
		private void transparencySlider_ColorChanged(object sender, EventArgs e)
		{
			if(!safeSet) Color = transparencySlider.Color;
		}
		private void colorSlider_ColorChanged(object sender, EventArgs e)
		{
			colorsArea.MainColor = colorSlider.Color;
		}
		private void colorsArea_ColorChanged(object sender, EventArgs e)
		{
			// Only RGB comes from the area, and the current alpha is kept.
			if(!safeSet) Color = Color.FromArgb(color.A, colorsArea.Color);
		}
		
		#region Collected Code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ColorsArea colorsArea;
		private ColorSlider colorSlider;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private TransparencySlider transparencySlider;
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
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
			this.colorsArea = new Cytelor.Drawing.GraphicsEditor.ColorsArea();
			this.colorSlider = new Cytelor.Drawing.GraphicsEditor.ColorSlider();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.transparencySlider = new Cytelor.Drawing.GraphicsEditor.TransparencySlider();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// colorsArea
			// 
			this.colorsArea.Color = System.Drawing.Color.FromArgb(((System.Byte)(251)), ((System.Byte)(4)), ((System.Byte)(4)));
			this.colorsArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.colorsArea.Location = new System.Drawing.Point(6, 6);
			this.colorsArea.MainColor = System.Drawing.Color.Red;
			this.colorsArea.Margin = new System.Windows.Forms.Padding(6);
			this.colorsArea.Name = "colorsArea";
			this.tableLayoutPanel1.SetRowSpan(this.colorsArea, 2);
			this.colorsArea.Size = new System.Drawing.Size(302, 255);
			this.colorsArea.TabIndex = 0;
			this.colorsArea.ColorChanged += new System.EventHandler(this.colorsArea_ColorChanged);
			// 
			// colorSlider
			// 
			this.colorSlider.Dock = System.Windows.Forms.DockStyle.Fill;
			this.colorSlider.Location = new System.Drawing.Point(314, 0);
			this.colorSlider.Margin = new System.Windows.Forms.Padding(0);
			this.colorSlider.MaximumSize = new System.Drawing.Size(36, 32000);
			this.colorSlider.MinimumSize = new System.Drawing.Size(36, 0);
			this.colorSlider.Name = "colorSlider";
			this.colorSlider.Padding = new System.Windows.Forms.Padding(0, 6, 12, 6);
			this.colorSlider.Position = 0;
			this.colorSlider.Size = new System.Drawing.Size(36, 133);
			this.colorSlider.TabIndex = 1;
			this.colorSlider.ColorChanged += new System.EventHandler(this.colorSlider_ColorChanged);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.tableLayoutPanel1.Controls.Add(this.colorSlider, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.colorsArea, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.transparencySlider, 1, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(350, 267);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// transparencySlider
			// 
			this.transparencySlider.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.transparencySlider.Dock = System.Windows.Forms.DockStyle.Fill;
			this.transparencySlider.Location = new System.Drawing.Point(314, 133);
			this.transparencySlider.Margin = new System.Windows.Forms.Padding(0);
			this.transparencySlider.MaximumSize = new System.Drawing.Size(36, 32000);
			this.transparencySlider.MinimumSize = new System.Drawing.Size(36, 0);
			this.transparencySlider.Name = "transparencySlider";
			this.transparencySlider.Padding = new System.Windows.Forms.Padding(0, 6, 12, 6);
			this.transparencySlider.Position = 0;
			this.transparencySlider.Size = new System.Drawing.Size(36, 134);
			this.transparencySlider.TabIndex = 2;
			this.transparencySlider.ColorChanged += new System.EventHandler(this.transparencySlider_ColorChanged);
			// 
			// ColorAreaPicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MinimumSize = new System.Drawing.Size(76, 40);
			this.Name = "ColorAreaPicker";
			this.Size = new System.Drawing.Size(350, 267);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
