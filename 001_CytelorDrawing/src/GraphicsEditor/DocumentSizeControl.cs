/*
 * Groups the drawing size, canvas size and canvas alignment editors under two collapsible captions
 * and exposes each child's value as a property. Each setter writes the value into its child
 * control and then raises the matching change event. These events fire only from the setters,
 * because nothing in this class subscribes to the child controls. Each caption's expanded state is
 * bound to an application setting and written back as soon as it changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Cytelor.Drawing.GraphicsEditor
{
	public class DocumentSizeControl : Cytelor.UI.ThemedUserControl
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Both size editors use the same control type; per their help strings, drawingSizeControl
		/// scales the objects on the drawing and canvasSizeControl resizes without scaling them.
		/// </summary>
		private DrawingSizeControl canvasSizeControl;
		private AlignmentControl canvasAlignControl;
		private DrawingSizeControl drawingSizeControl;
		private Cytelor.UI.Caption captionControl1;
		private Cytelor.UI.Caption captionControl2;
		private System.Windows.Forms.Panel drawingPanel;
		private System.Windows.Forms.Panel canvasPanel;
		private System.Windows.Forms.HelpProvider helpProvider;
		public DocumentSizeControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.FitPadding();
			this.Text = "Drawing Size";

		}

		#region DrawingSize property
		public DrawingSize DrawingSize
		{
			get
			{
				return drawingSizeControl.Value;
			}
			set
			{
				// The event is raised even when the new value equals the current one.
				drawingSizeControl.Value = value;
				OnDrawingSizeChanged(EventArgs.Empty);
			}
		}

		public event System.EventHandler DrawingSizeChanged;

		protected virtual void OnDrawingSizeChanged(System.EventArgs e)
		{
			if (DrawingSizeChanged != null)
			{
				DrawingSizeChanged(this, e);
			}
		}
		#endregion

		#region CanvasSize property
		public DrawingSize CanvasSize
		{
			get
			{
				return canvasSizeControl.Value;
			}
			set
			{
				canvasSizeControl.Value = value;
				// Like the other setters, this raises its event on every assignment, including
				// unchanged values.
				OnCanvasSizeChanged(EventArgs.Empty);
			}
		}

		public event System.EventHandler CanvasSizeChanged;

		protected virtual void OnCanvasSizeChanged(System.EventArgs e)
		{
			if (CanvasSizeChanged != null)
			{
				CanvasSizeChanged(this, e);
			}
		}
		#endregion

		#region CanvasAlignment property
		public Alignment CanvasAlignment
		{
			get
			{
				return canvasAlignControl.Alignment;
			}
			set
			{
				canvasAlignControl.Alignment = value;
				OnCanvasAlignmentChanged(EventArgs.Empty);
			}
		}
		
		public event System.EventHandler CanvasAlignmentChanged;

		protected virtual void OnCanvasAlignmentChanged(System.EventArgs e)
		{
			if (CanvasAlignmentChanged != null)
			{
				CanvasAlignmentChanged(this, e);
			}
		}
		#endregion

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
			DrawingSize canvasSizeValue = new DrawingSize();
			DrawingSize drawingSizeValue = new DrawingSize();
			this.canvasAlignControl = new Cytelor.Drawing.GraphicsEditor.AlignmentControl();
			this.canvasSizeControl = new Cytelor.Drawing.GraphicsEditor.DrawingSizeControl();
			this.drawingSizeControl = new Cytelor.Drawing.GraphicsEditor.DrawingSizeControl();
			this.drawingPanel = new System.Windows.Forms.Panel();
			this.captionControl2 = new Cytelor.UI.Caption();
			this.canvasPanel = new System.Windows.Forms.Panel();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.captionControl1 = new Cytelor.UI.Caption();
			this.drawingPanel.SuspendLayout();
			this.canvasPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// canvasAlignControl
			// 
			this.canvasAlignControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.helpProvider.SetHelpString(this.canvasAlignControl, "Alignment of drawing objects on canvas");
			this.canvasAlignControl.Location = new System.Drawing.Point(12, 70);
			this.canvasAlignControl.Name = "canvasAlignControl";
			this.helpProvider.SetShowHelp(this.canvasAlignControl, true);
			this.canvasAlignControl.Size = new System.Drawing.Size(219, 82);
			this.canvasAlignControl.TabIndex = 3;
			// 
			// canvasSizeControl
			// 
			this.canvasSizeControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.helpProvider.SetHelpString(this.canvasSizeControl, "Canvas size (without scaling objects located on drawing)");
			this.canvasSizeControl.Location = new System.Drawing.Point(12, 0);
			this.canvasSizeControl.MaximumSize = new System.Drawing.Size(32000, 70);
			this.canvasSizeControl.MinimumSize = new System.Drawing.Size(0, 70);
			this.canvasSizeControl.Name = "canvasSizeControl";
			this.canvasSizeControl.Padding = new System.Windows.Forms.Padding(2);
			this.helpProvider.SetShowHelp(this.canvasSizeControl, true);
			this.canvasSizeControl.Size = new System.Drawing.Size(219, 70);
			this.canvasSizeControl.TabIndex = 1;
			this.canvasSizeControl.Value = canvasSizeValue;
			// 
			// drawingSizeControl
			// 
			this.drawingSizeControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpString(this.drawingSizeControl, "Drawing size (with scaling objects located on drawing)");
			this.drawingSizeControl.Location = new System.Drawing.Point(12, 0);
			this.drawingSizeControl.MaximumSize = new System.Drawing.Size(32000, 70);
			this.drawingSizeControl.MinimumSize = new System.Drawing.Size(0, 70);
			this.drawingSizeControl.Name = "drawingSizeControl";
			this.drawingSizeControl.Padding = new System.Windows.Forms.Padding(2);
			this.helpProvider.SetShowHelp(this.drawingSizeControl, true);
			this.drawingSizeControl.Size = new System.Drawing.Size(219, 70);
			this.drawingSizeControl.TabIndex = 4;
			this.drawingSizeControl.Value = drawingSizeValue;
			// 
			// drawingPanel
			// 
			this.drawingPanel.Controls.Add(this.drawingSizeControl);
			this.drawingPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.drawingPanel.Location = new System.Drawing.Point(0, 23);
			this.drawingPanel.Name = "drawingPanel";
			this.drawingPanel.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
			this.drawingPanel.Size = new System.Drawing.Size(231, 73);
			this.drawingPanel.TabIndex = 7;
			// 
			// captionControl2
			// 
			this.captionControl2.ControlToExpand = this.canvasPanel;
			this.captionControl2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.captionControl2.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", global::Cytelor.Drawing.Properties.Settings.Default, "DrawingPropertiesCanvasSizeExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.captionControl2.Dock = System.Windows.Forms.DockStyle.Top;
			this.captionControl2.Expanded = global::Cytelor.Drawing.Properties.Settings.Default.DrawingPropertiesCanvasSizeExpanded;
			this.captionControl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.helpProvider.SetHelpString(this.captionControl2, "Show/Hide Canvas size editor");
			this.captionControl2.Location = new System.Drawing.Point(0, 96);
			this.captionControl2.Name = "captionControl2";
			this.helpProvider.SetShowHelp(this.captionControl2, true);
			this.captionControl2.Size = new System.Drawing.Size(231, 23);
			this.captionControl2.TabIndex = 6;
			this.captionControl2.Text = "Canvas";
			// 
			// canvasPanel
			// 
			this.canvasPanel.Controls.Add(this.canvasAlignControl);
			this.canvasPanel.Controls.Add(this.canvasSizeControl);
			this.canvasPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.canvasPanel.Location = new System.Drawing.Point(0, 119);
			this.canvasPanel.Name = "canvasPanel";
			this.canvasPanel.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
			this.canvasPanel.Size = new System.Drawing.Size(231, 154);
			this.canvasPanel.TabIndex = 8;
			// 
			// captionControl1
			// 
			this.captionControl1.ControlToExpand = this.drawingPanel;
			this.captionControl1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.captionControl1.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", global::Cytelor.Drawing.Properties.Settings.Default, "DrawingPropertiesDrawingSizeExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.captionControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.captionControl1.Expanded = global::Cytelor.Drawing.Properties.Settings.Default.DrawingPropertiesDrawingSizeExpanded;
			this.captionControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.helpProvider.SetHelpString(this.captionControl1, "Show/Hide Drawing size editor");
			this.captionControl1.Location = new System.Drawing.Point(0, 0);
			this.captionControl1.Name = "captionControl1";
			this.helpProvider.SetShowHelp(this.captionControl1, true);
			this.captionControl1.Size = new System.Drawing.Size(231, 23);
			this.captionControl1.TabIndex = 5;
			this.captionControl1.Text = "Drawing";
			// 
			// DocumentSizeControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.canvasPanel);
			this.Controls.Add(this.captionControl2);
			this.Controls.Add(this.drawingPanel);
			this.Controls.Add(this.captionControl1);
			this.MinimumSize = new System.Drawing.Size(100, 276);
			this.Name = "DocumentSizeControl";
			this.Size = new System.Drawing.Size(231, 280);
			this.drawingPanel.ResumeLayout(false);
			this.canvasPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
