/*
 * Base for collapsible editor panels that each own a DrawingEncoder. The constructor builds the
 * caption and panel, calls the subclass's Initialize so it can add property controls to Editors,
 * and finally sets Encoder from CreateEncoder, which raises EncoderChanged. Because these virtual
 * calls run inside the base constructor, subclass field initializers have already run, but
 * subclass constructor bodies, such as the ones that set Caption, have not.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Cytelor.Drawing.Export
{
  public  abstract class DrawingEncoderEditor:Cytelor.UI.ThemedUserControl
  {
            public DrawingEncoderEditor()
            {
                InitializeComponent();
              
                Initialize();
                FitPadding();
                Encoder = CreateEncoder();

            }

            /// <summary>
            /// A method called in a constructor.
            /// </summary>
            protected virtual void Initialize()
            {
            }
            /// <summary>
            /// Called once from the constructor; its result goes through the virtual Encoder
            /// setter, so subclass setter overrides also run on it.
            /// </summary>
            protected abstract DrawingEncoder CreateEncoder();

            public System.Windows.Forms.Control.ControlCollection Editors
            {
                get { return panel1.Controls; }
            }

            public string Caption
            {
                get { return caption1.Text; }
                set { caption1.Text = value; }
            }

            protected HelpProvider helpProvider;
            /// <summary>
            /// Subclasses set this flag while they copy encoder values into their controls, so
            /// their change handlers do not write those values back into the encoder.
            /// </summary>
            protected bool safeAction = false;
            protected DrawingEncoder encoder;
            /// <summary>
            /// The setter always raises EncoderChanged, even when the same encoder is assigned
            /// again.
            /// </summary>
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public virtual DrawingEncoder Encoder
            {
                get { return encoder; }
                set
                {
                    encoder = value;
                    OnEncoderChanged(EventArgs.Empty);
                }
            }

            private bool ShouldSerializeEncoder()
            {
                return (encoder != null);
            }
            private void ResetEncoder()
            {
                encoder = null;
            }

            public event EventHandler EncoderChanged;
            protected virtual void OnEncoderChanged(EventArgs e)
            {
                if (EncoderChanged != null)
                    EncoderChanged(this, e);
            }
        


        #region Component Designer
        private void InitializeComponent()
        {
            this.caption1 = new Cytelor.UI.Caption();
            this.panel1 = new System.Windows.Forms.Panel();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            // 
            // caption1
            // 
            this.caption1.ControlToExpand = this.panel1;
            this.caption1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.caption1.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", global::Cytelor.Drawing.Export.Properties.Settings.Default, "EncoderEditorExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.caption1.Dock = System.Windows.Forms.DockStyle.Top;
            this.caption1.Expanded = global::Cytelor.Drawing.Export.Properties.Settings.Default.EncoderEditorExpanded;
            this.caption1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.helpProvider.SetHelpString(this.caption1, "Show/Hide Encoder properties");
            this.caption1.Location = new System.Drawing.Point(0, 0);
            this.caption1.Name = "caption1";
            this.helpProvider.SetShowHelp(this.caption1, true);
            this.caption1.Size = new System.Drawing.Size(150, 23);
            this.caption1.TabIndex = 0;
            this.caption1.Text = "Bmp";
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 23);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.panel1.Size = new System.Drawing.Size(150, 127);
            this.panel1.TabIndex = 1;
            // 
            // DrawingEncoderEditor
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.caption1);
            this.Name = "DrawingEncoderEditor";
            this.ResumeLayout(false);

        }
        private Cytelor.UI.Caption caption1;
        private System.Windows.Forms.Panel panel1;
      
        #endregion
  }
}
