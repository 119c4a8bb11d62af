/*
 * A small UserControl that pairs a label with a NumericTrackBar for choosing a GIF frame delay in
 * milliseconds and mirrors the value in DelayTime. A change made through either the property
 * setter or the track bar raises DelayTimeChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cytelor.Drawing.Export
{
    public class AnimatedGifDelayTimeEditor : System.Windows.Forms.UserControl
    {
        public AnimatedGifDelayTimeEditor()
        {
            InitializeComponent();
        }

  		private System.ComponentModel.IContainer components = null;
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
        private System.Windows.Forms.Label delayTimeLabel;
    	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cytelor.UI.NumericTrackBar delayTimeNumericTrackBar;

		private void InitializeComponent()
		{
            this.delayTimeLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.delayTimeNumericTrackBar = new Cytelor.UI.NumericTrackBar();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // delayTimeLabel
            // 
            this.delayTimeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.delayTimeLabel.Location = new System.Drawing.Point(3, 0);
            this.delayTimeLabel.Name = "delayTimeLabel";
            this.delayTimeLabel.Size = new System.Drawing.Size(200, 20);
            this.delayTimeLabel.TabIndex = 0;
            this.delayTimeLabel.Text = "Animation delay time, ms";
            this.delayTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.delayTimeLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.delayTimeNumericTrackBar, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "buttonsTableLayoutPanel";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(206, 44);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // delayTimeNumericTrackBar
            // 
            this.delayTimeNumericTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.delayTimeNumericTrackBar.Location = new System.Drawing.Point(3, 23);
            this.delayTimeNumericTrackBar.MaximumSize = new System.Drawing.Size(32000, 20);
            this.delayTimeNumericTrackBar.MinimumSize = new System.Drawing.Size(4, 20);
            this.delayTimeNumericTrackBar.Name = "delayTimeNumericTrackBar";
            this.delayTimeNumericTrackBar.Size = new System.Drawing.Size(200, 20);
            this.delayTimeNumericTrackBar.TabIndex = 1;
            this.delayTimeNumericTrackBar.Value = 100;
            this.delayTimeNumericTrackBar.ValueChanged += new System.EventHandler(this.delayTimeNumericTrackBar_ValueChanged);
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

        /// <summary>
        /// Starts at 100 to match the track bar's initial Value and the DefaultValue attribute on
        /// the property.
        /// </summary>
        int delayTime=100;
        [DefaultValue(100)]
        public int DelayTime
        {
            get { return delayTime; }
            set
            {
                delayTime = value;
                delayTimeNumericTrackBar.Value = delayTime;
                OnDelayTimeChanged(EventArgs.Empty);
            }
        }

        public event EventHandler DelayTimeChanged;
        protected virtual void OnDelayTimeChanged(EventArgs e)
        {
            if (DelayTimeChanged != null)
                DelayTimeChanged(this, e);
        }

        /// <summary>
        /// Keeps the field in step when the user moves the track bar, without writing back to the
        /// control.
        /// </summary>
        private void delayTimeNumericTrackBar_ValueChanged(object sender, EventArgs e)
        {
            delayTime = delayTimeNumericTrackBar.Value;
            OnDelayTimeChanged(EventArgs.Empty);
        }

	
	}
}
