namespace Cytelor.Drawing.GraphicsEditor
{
    partial class AlignmentControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            bRadioButton = new System.Windows.Forms.RadioButton();
            cRadioButton = new System.Windows.Forms.RadioButton();
            rRadioButton = new System.Windows.Forms.RadioButton();
            lRadioButton = new System.Windows.Forms.RadioButton();
            brRadioButton = new System.Windows.Forms.RadioButton();
            blRadioButton = new System.Windows.Forms.RadioButton();
            trRadioButton = new System.Windows.Forms.RadioButton();
            tlRadioButton = new System.Windows.Forms.RadioButton();
            tRadioButton = new System.Windows.Forms.RadioButton();
            buttonsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            buttonsTableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // bRadioButton
            // 
            bRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            bRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            bRadioButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            bRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Highlight;
            bRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bRadioButton.Image = Properties.Resources.CanvasAlignBottom;
            bRadioButton.Location = new System.Drawing.Point(24, 47);
            bRadioButton.Margin = new System.Windows.Forms.Padding(1);
            bRadioButton.Name = "bRadioButton";
            bRadioButton.Size = new System.Drawing.Size(21, 21);
            bRadioButton.TabIndex = 1;
            bRadioButton.Tag = 5;
            bRadioButton.UseVisualStyleBackColor = true;
            bRadioButton.CheckedChanged += xRadioButton_CheckedChanged;
            // 
            // cRadioButton
            // 
            cRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            cRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            cRadioButton.Checked = true;
            cRadioButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            cRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Highlight;
            cRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cRadioButton.Image = Properties.Resources.CanvasAlignCenter;
            cRadioButton.Location = new System.Drawing.Point(24, 24);
            cRadioButton.Margin = new System.Windows.Forms.Padding(1);
            cRadioButton.Name = "cRadioButton";
            cRadioButton.Size = new System.Drawing.Size(21, 21);
            cRadioButton.TabIndex = 2;
            cRadioButton.TabStop = true;
            cRadioButton.Tag = 0;
            cRadioButton.UseVisualStyleBackColor = true;
            cRadioButton.CheckedChanged += xRadioButton_CheckedChanged;
            // 
            // rRadioButton
            // 
            rRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            rRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            rRadioButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            rRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Highlight;
            rRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            rRadioButton.Image = Properties.Resources.CanvasAlignRight;
            rRadioButton.Location = new System.Drawing.Point(47, 24);
            rRadioButton.Margin = new System.Windows.Forms.Padding(1);
            rRadioButton.Name = "rRadioButton";
            rRadioButton.Size = new System.Drawing.Size(21, 21);
            rRadioButton.TabIndex = 3;
            rRadioButton.Tag = 3;
            rRadioButton.UseVisualStyleBackColor = true;
            rRadioButton.CheckedChanged += xRadioButton_CheckedChanged;
            // 
            // lRadioButton
            // 
            lRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            lRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            lRadioButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            lRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Highlight;
            lRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lRadioButton.Image = Properties.Resources.CanvasAlignLeft;
            lRadioButton.Location = new System.Drawing.Point(1, 24);
            lRadioButton.Margin = new System.Windows.Forms.Padding(1);
            lRadioButton.Name = "lRadioButton";
            lRadioButton.Size = new System.Drawing.Size(21, 21);
            lRadioButton.TabIndex = 4;
            lRadioButton.Tag = 7;
            lRadioButton.UseVisualStyleBackColor = true;
            lRadioButton.CheckedChanged += xRadioButton_CheckedChanged;
            // 
            // brRadioButton
            // 
            brRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            brRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            brRadioButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            brRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Highlight;
            brRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            brRadioButton.Image = Properties.Resources.CanvasAlignBottomRight;
            brRadioButton.Location = new System.Drawing.Point(47, 47);
            brRadioButton.Margin = new System.Windows.Forms.Padding(1);
            brRadioButton.Name = "brRadioButton";
            brRadioButton.Size = new System.Drawing.Size(21, 21);
            brRadioButton.TabIndex = 7;
            brRadioButton.Tag = 4;
            brRadioButton.UseVisualStyleBackColor = true;
            brRadioButton.CheckedChanged += xRadioButton_CheckedChanged;
            // 
            // blRadioButton
            // 
            blRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            blRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            blRadioButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            blRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Highlight;
            blRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            blRadioButton.Image = Properties.Resources.CanvasAlignBottomLeft;
            blRadioButton.Location = new System.Drawing.Point(1, 47);
            blRadioButton.Margin = new System.Windows.Forms.Padding(1);
            blRadioButton.Name = "blRadioButton";
            blRadioButton.Size = new System.Drawing.Size(21, 21);
            blRadioButton.TabIndex = 8;
            blRadioButton.Tag = 6;
            blRadioButton.UseVisualStyleBackColor = true;
            blRadioButton.CheckedChanged += xRadioButton_CheckedChanged;
            // 
            // trRadioButton
            // 
            trRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            trRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            trRadioButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            trRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Highlight;
            trRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            trRadioButton.Image = Properties.Resources.CanvasAlignTopRight;
            trRadioButton.Location = new System.Drawing.Point(47, 1);
            trRadioButton.Margin = new System.Windows.Forms.Padding(1);
            trRadioButton.Name = "trRadioButton";
            trRadioButton.Size = new System.Drawing.Size(21, 21);
            trRadioButton.TabIndex = 6;
            trRadioButton.Tag = 2;
            trRadioButton.UseVisualStyleBackColor = true;
            trRadioButton.CheckedChanged += xRadioButton_CheckedChanged;
            // 
            // tlRadioButton
            // 
            tlRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            tlRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            tlRadioButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            tlRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Highlight;
            tlRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            tlRadioButton.Image = Properties.Resources.CanvasAlignTopLeft;
            tlRadioButton.Location = new System.Drawing.Point(1, 1);
            tlRadioButton.Margin = new System.Windows.Forms.Padding(1);
            tlRadioButton.Name = "tlRadioButton";
            tlRadioButton.Size = new System.Drawing.Size(21, 21);
            tlRadioButton.TabIndex = 5;
            tlRadioButton.Tag = 8;
            tlRadioButton.UseVisualStyleBackColor = true;
            tlRadioButton.CheckedChanged += xRadioButton_CheckedChanged;
            // 
            // tRadioButton
            // 
            tRadioButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            tRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            tRadioButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            tRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Highlight;
            tRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            tRadioButton.Image = Properties.Resources.CanvasAlignTop;
            tRadioButton.Location = new System.Drawing.Point(24, 1);
            tRadioButton.Margin = new System.Windows.Forms.Padding(1);
            tRadioButton.Name = "tRadioButton";
            tRadioButton.Size = new System.Drawing.Size(21, 21);
            tRadioButton.TabIndex = 0;
            tRadioButton.Tag = 1;
            tRadioButton.UseVisualStyleBackColor = true;
            tRadioButton.CheckedChanged += xRadioButton_CheckedChanged;
            // 
            // buttonsTableLayoutPanel
            // 
            buttonsTableLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            buttonsTableLayoutPanel.ColumnCount = 3;
            buttonsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            buttonsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            buttonsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            buttonsTableLayoutPanel.Controls.Add(tlRadioButton, 0, 0);
            buttonsTableLayoutPanel.Controls.Add(brRadioButton, 2, 2);
            buttonsTableLayoutPanel.Controls.Add(blRadioButton, 0, 2);
            buttonsTableLayoutPanel.Controls.Add(bRadioButton, 1, 2);
            buttonsTableLayoutPanel.Controls.Add(tRadioButton, 1, 0);
            buttonsTableLayoutPanel.Controls.Add(trRadioButton, 2, 0);
            buttonsTableLayoutPanel.Controls.Add(rRadioButton, 2, 1);
            buttonsTableLayoutPanel.Controls.Add(lRadioButton, 0, 1);
            buttonsTableLayoutPanel.Controls.Add(cRadioButton, 1, 1);
            buttonsTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            buttonsTableLayoutPanel.Name = "buttonsTableLayoutPanel";
            buttonsTableLayoutPanel.RowCount = 3;
            buttonsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            buttonsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            buttonsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            buttonsTableLayoutPanel.Size = new System.Drawing.Size(69, 69);
            buttonsTableLayoutPanel.TabIndex = 9;
            // 
            // CanvasAlignmentControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(buttonsTableLayoutPanel);
            Name = "CanvasAlignmentControl";
            Size = new System.Drawing.Size(69, 69);
            buttonsTableLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.RadioButton tRadioButton;
        private System.Windows.Forms.RadioButton bRadioButton;
        private System.Windows.Forms.RadioButton cRadioButton;
        private System.Windows.Forms.RadioButton rRadioButton;
        private System.Windows.Forms.RadioButton lRadioButton;
        private System.Windows.Forms.RadioButton tlRadioButton;
        private System.Windows.Forms.RadioButton trRadioButton;
        private System.Windows.Forms.RadioButton brRadioButton;
        private System.Windows.Forms.RadioButton blRadioButton;
        private System.Windows.Forms.TableLayoutPanel buttonsTableLayoutPanel;
    }
}
