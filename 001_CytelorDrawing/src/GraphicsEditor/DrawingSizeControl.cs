/*
 * Edits a DrawingSize through two NumericUpDown fields and a constrain-proportions check box,
 * keeping the fields and the model in step in both directions. User edits in the controls are
 * written into drawingSize and announced through ValueChanged, while changes made to drawingSize
 * elsewhere come back through its events and are copied into the controls. The shared safeAction
 * flag marks programmatic updates, so each side's handlers skip the echoes of the other side's
 * writes. lastSize holds the baseline size that proportional resizing scales from.
 */
using Cytelor.UI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class DrawingSizeControl : ThemedUserControl
    {
        private NumericUpDown widthNumericUpDown;
        private NumericUpDown heightNumericUpDown;
        private TableLayoutPanel tableLayoutPanel1;
        private Label widthLabel;
        private Label heightLabel;
        private CheckBox proportionsCheckBox;
        /// <summary>
        /// Baseline for proportional scaling. It is refreshed when Value is assigned, when
        /// proportions are toggled, and when drawingSize reports a width or height change outside a
        /// guarded update.
        /// </summary>
        private Size lastSize;
        /// <summary>
        /// True while this control is itself writing to the fields or the model, so the matching
        /// change handlers return without acting.
        /// </summary>
        private bool safeAction;
        private DrawingSize drawingSize;
        public DrawingSizeControl()
        {
            InitializeComponent();
            Value = new DrawingSize();
            lastSize = drawingSize.ToSize();
            FitPaddingNoResizable();
        }

        public DrawingSize Value 
        {
            get { return drawingSize; }
            // A null assignment is ignored and keeps the current size.
            set
            {
                if (value == null)
                    return;
                drawingSize = value;
                lastSize = drawingSize.ToSize();
                safeAction = true;
                // The maximums are set before the values because NumericUpDown rejects a Value
                // above its Maximum with an ArgumentOutOfRangeException.
                widthNumericUpDown.Maximum = drawingSize.MaxWidth;
                heightNumericUpDown.Maximum = drawingSize.MaxHeight;
                widthNumericUpDown.Value = drawingSize.Width;
                heightNumericUpDown.Value = drawingSize.Height;
                proportionsCheckBox.Checked = drawingSize.ConstrainProportions;
                safeAction = false;
                // From here on, changes made directly on this DrawingSize are mirrored into the
                // fields.
                drawingSize.ConstrainProportionsChanged += new EventHandler(drawingSize_ConstrainProportionsChanged);
                drawingSize.HeightChanged += new EventHandler(drawingSize_HeightChanged);
                drawingSize.MaxHeightChanged += new EventHandler(drawingSize_MaxHeightChanged);
                drawingSize.MaxWidthChanged += new EventHandler(drawingSize_MaxWidthChanged);
                drawingSize.WidthChanged += new EventHandler(drawingSize_WidthChanged);
                OnValueChanged(EventArgs.Empty);
            }
        }
            
        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(this, e);
        }

        private void drawingSize_MaxWidthChanged(object sender, EventArgs e)
        {
            widthNumericUpDown.Maximum = drawingSize.MaxWidth;
        }

        private void drawingSize_MaxHeightChanged(object sender, EventArgs e)
        {
            heightNumericUpDown.Maximum = drawingSize.MaxHeight;
        }

        private void drawingSize_WidthChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                widthNumericUpDown.Value = drawingSize.Width;
                lastSize = drawingSize.ToSize();
                safeAction = false;
            }
        }

        private void drawingSize_HeightChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                heightNumericUpDown.Value = drawingSize.Height;
                lastSize = drawingSize.ToSize();
                safeAction = false;
            }
        }

        private void drawingSize_ConstrainProportionsChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                proportionsCheckBox.Checked = drawingSize.ConstrainProportions;
                safeAction = false;
            }
        }

        private void widthNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                drawingSize.Width = (int)widthNumericUpDown.Value;
                // ValueChanged fires once for the typed dimension, then again below for the
                // derived dimension when proportions are constrained.
                OnValueChanged(EventArgs.Empty);
                if (proportionsCheckBox.Checked)
                {
                    safeAction = true;
                    // Scales height by the width ratio against lastSize and truncates the result.
                    // From 240x160, a new width of 360 gives (int)(160 * 1.5) = 240, and a width
                    // of 100 gives (int)66.67 = 66. safeAction stops the height field's handler
                    // from recomputing the width in turn.
                    drawingSize.Height = (int)(lastSize.Height * (float)(drawingSize.Width / (float)lastSize.Width));
                    heightNumericUpDown.Value = drawingSize.Height;
                    OnValueChanged(EventArgs.Empty);
                    safeAction = false;
                }
            }
        }

        private void heightNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                drawingSize.Height = (int)heightNumericUpDown.Value;
                OnValueChanged(EventArgs.Empty);
                if (proportionsCheckBox.Checked)
                {
                    safeAction = true;
                    // Mirror of the width case, with width scaled by the height ratio: from
                    // 240x160, a height of 80 gives (int)(240 * 0.5) = 120.
                    drawingSize.Width = (int)(lastSize.Width * (float)(drawingSize.Height / (float)lastSize.Height));
                    widthNumericUpDown.Value = drawingSize.Width;
                    OnValueChanged(EventArgs.Empty);
                    safeAction = false;
                }
            }
        }

        private void proportionsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                drawingSize.ConstrainProportions = proportionsCheckBox.Checked;
                OnValueChanged(EventArgs.Empty);
                // Resets the baseline so that later proportional edits keep the aspect ratio the
                // size had at the moment of toggling.
                lastSize = drawingSize.ToSize();
            }
        }

#region Designer Generated Code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.widthLabel = new System.Windows.Forms.Label();
            this.widthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.heightLabel = new System.Windows.Forms.Label();
            this.heightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.proportionsCheckBox = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.widthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.widthLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.widthNumericUpDown, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.heightLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.heightNumericUpDown, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.proportionsCheckBox, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "buttonsTableLayoutPanel";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(244, 70);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // widthLabel
            // 
            this.widthLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.widthLabel.Location = new Point(3, 0);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new System.Drawing.Size(116, 20);
            this.widthLabel.TabIndex = 0;
            this.widthLabel.Text = "Width:";
            this.widthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // widthNumericUpDown
            // 
            this.widthNumericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.widthNumericUpDown.Location = new Point(125, 3);
            this.widthNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.widthNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.widthNumericUpDown.Name = "widthNumericUpDown";
            this.widthNumericUpDown.Size = new System.Drawing.Size(116, 20);
            this.widthNumericUpDown.TabIndex = 1;
            this.widthNumericUpDown.Value = new decimal(new int[] {
            240,
            0,
            0,
            0});
            this.widthNumericUpDown.ValueChanged += new System.EventHandler(this.widthNumericUpDown_ValueChanged);
            // 
            // heightLabel
            // 
            this.heightLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.heightLabel.Location = new System.Drawing.Point(3, 20);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Size = new System.Drawing.Size(116, 20);
            this.heightLabel.TabIndex = 2;
            this.heightLabel.Text = "Height:";
            this.heightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // heightNumericUpDown
            // 
            this.heightNumericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.heightNumericUpDown.Location = new System.Drawing.Point(125, 23);
            this.heightNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.heightNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.heightNumericUpDown.Name = "heightNumericUpDown";
            this.heightNumericUpDown.Size = new System.Drawing.Size(116, 20);
            this.heightNumericUpDown.TabIndex = 3;
            this.heightNumericUpDown.Value = new decimal(new int[] {
            160,
            0,
            0,
            0});
            this.heightNumericUpDown.ValueChanged += new System.EventHandler(this.heightNumericUpDown_ValueChanged);
            // 
            // proportionsCheckBox
            // 
            this.proportionsCheckBox.AutoSize = true;
            this.proportionsCheckBox.Checked = true;
            this.proportionsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this.proportionsCheckBox, 2);
            this.proportionsCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.proportionsCheckBox.Location = new System.Drawing.Point(3, 43);
            this.proportionsCheckBox.Name = "proportionsCheckBox";
            this.proportionsCheckBox.Size = new System.Drawing.Size(238, 24);
            this.proportionsCheckBox.TabIndex = 5;
            this.proportionsCheckBox.Text = "&Constrain proportions";
            this.proportionsCheckBox.UseVisualStyleBackColor = true;
            this.proportionsCheckBox.CheckedChanged += new System.EventHandler(this.proportionsCheckBox_CheckedChanged);
            // 
            // SizeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximumSize = new System.Drawing.Size(32000, 70);
            this.MinimumSize = new System.Drawing.Size(0, 70);
            this.Name = "SizeControl";
            this.Size = new System.Drawing.Size(244, 70);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.widthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
