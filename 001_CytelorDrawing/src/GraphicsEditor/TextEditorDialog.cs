using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor
{
    /// <summary>
    /// Dialog that edits a text tool's appearance (font, style, alignment) and content through a
    /// TextEditor.
    /// </summary>
    public class TextEditorDialog : Form
    {
        #region Constructors

        public TextEditorDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        // Singleton
        static TextEditorDialog instance;
        /// <summary>
        /// Created on first access and reused. OK and Cancel only hide the form, so the same
        /// instance can be shown again.
        /// </summary>
        public static TextEditorDialog Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TextEditorDialog();
                }

                return instance;
            }
        }

        /// <summary>
        /// Gets or sets the edited appearance. The editor replaces it with a changed clone on
        /// every edit, so the object set here is never changed.
        /// </summary>
        public TextToolAppearance Appearance
        {
            get { return this.textEditor.Appearance; }
            set { this.textEditor.Appearance = value; }
        }

        /// <summary>
        /// Gets or sets the edited text.
        /// </summary>
        public string Content
        {
            get { return this.textEditor.Content; }
            set { this.textEditor.Content = value; }
        }

        #endregion

        #region Eventhandlers

        void okButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

        void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        #endregion

        #region Designer

        private IContainer components = null;
        private TextEditor textEditor;
        private Button cancelButton;
        private Button okButton;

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
            this.textEditor = new TextEditor();
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.SuspendLayout();
            // 
            // textEditor
            // 
            this.textEditor.Dock = DockStyle.Fill;
            this.textEditor.Location = new Point(0, 0);
            this.textEditor.Name = "textEditor";
            this.textEditor.Size = new Size(367, 197);
            this.textEditor.TabIndex = 0;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(289, 203);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new Point(208, 203);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "&OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // TextEditorDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(367, 229);
            this.Controls.Add(this.textEditor);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(300, 200);
            this.Name = "TextEditorDialog";
            this.Padding = new Padding(0, 0, 0, 32);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit Text";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
