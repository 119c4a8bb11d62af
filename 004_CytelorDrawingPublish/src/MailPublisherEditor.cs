/*
 * Edits a MailPublisher through a WinForms panel split into a Message section and a Network (SMTP)
 * section, each behind a collapsible caption. Setting Publisher copies the publisher's values into
 * the controls. Edits flow back into the publisher in two ways: plain fields are written on every
 * change, while validated fields are written only when their validator reports valid. The shared
 * safeAction flag stops the two directions from triggering each other. The five field validators
 * are grouped under one composite validator, whose validity changes are re-raised as this editor's
 * own.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Mail;
using Cytelor.UI;
using Cytelor.Drawing.Export;

namespace Cytelor.Drawing.Publish
{
    /// <summary>
    /// Provides controls to edit <see cref="MailPublisher"/> 
    /// </summary>
    public class MailPublisherEditor : PublisherEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MailPublisherEditor"/> class.
        /// </summary>
        public MailPublisherEditor()
        {
            // The criterion ignores its TextBox argument and reads hostTextBox directly.
            hostValidator.Criteria = delegate(TextBox e)
            {
                // An empty host is rejected before the check.
                if (hostTextBox.Text.Length == 0)
                    return false;
                // The host must be a valid DNS name or IP address, such as "smtp.example.com" or
                // "127.0.0.1"; a URI with a scheme is not a host name.
                return Uri.CheckHostName(hostTextBox.Text) != UriHostNameType.Unknown;
            };
            // This passes only when the host box is non-empty and the port text parses as an int.
            // For example, "587" passes, while "587a" or an empty box fails. An empty host fails
            // this check too, whatever the port says.
            portValidator.Criteria = delegate(TextBox e)
            {
                int port;
                return hostTextBox.Text.Length > 0 && int.TryParse(portTextBox.Text, out port); ;
            };
            // The composite validator watches all five field validators, so any one turning
            // invalid can change the editor's overall validity.
            validator.Validators = new IValidator[] { fromValidator, toValidator, subjectValidator, hostValidator, portValidator };
            validator.IsValidChanged += new EventHandler(validator_IsValidChanged);
        }

        /// <summary>
        /// Re-raises the composite validator's change through the base OnIsValidChanged, with empty
        /// arguments.
        /// </summary>
        void validator_IsValidChanged(object sender, EventArgs e)
        {
            OnIsValidChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Implements a factory-pattern based approach to create an instance of correct <see cref="Publisher"/>
        /// </summary>
        /// <returns>
        /// A <see cref="Publisher"/> reference
        /// </returns>
        protected override Publisher CreatePublisher()
        {
            // Every publisher created here is a MailPublisher, which is what the pub cast below
            // expects.
            return new MailPublisher();
        }

        /// <summary>
        /// A hard cast: it yields null when publisher is null and throws InvalidCastException for a
        /// publisher of any other type.
        /// </summary>
        private MailPublisher pub
        {
            get { return (MailPublisher)publisher; }
        }
        /// <summary>
        /// Gets or sets the <see cref="Publisher"/> instance 
        /// </summary>
        public override Publisher Publisher
        {
            get
            {
                return base.Publisher;
            }
            set
            {
                base.Publisher = value;
                // safeAction is raised before filling the controls because each assignment fires
                // change handlers. Without it, those handlers would write half-loaded values back
                // into pub. For example, an empty Body would overwrite pub.Body before Host was
                // even loaded. When pub is null, the controls keep their current values.
                if (pub != null && !safeAction)
                {
                    safeAction = true;
                    fromTextBox.Text = pub.From;
                    toTextBox.Text = pub.To;
                    subjectTextBox.Text = pub.Subject;
                    bodyTextBox.Text = pub.Body;
                    includeThumbnailsCheckBox.Checked = pub.IncludeThumbnails;
                    hostTextBox.Text = pub.Host;
                    // The port is shown as decimal text and parsed back by
                    // portValidator_WasValidated.
                    portTextBox.Text = pub.Port.ToString();
                    useCustomCredentialsCheckBox.Checked = pub.SmtpAutenticate;
                    usernameTextBox.Text = pub.UserName;
                    passwordTextBox.Text = pub.Password;
                    safeAction = false;
                }
            }
        }

        /// <summary>
        /// Toggles authentication on the publisher.
        /// </summary>
        private void useCustomCredentialsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                pub.SmtpAutenticate = useCustomCredentialsCheckBox.Checked;
                safeAction = false;
            }
            // This runs outside the guard, so the credentials panel follows the checkbox even
            // while the Publisher setter is loading values.
            credentialsPanel.Enabled = useCustomCredentialsCheckBox.Checked;
        }

        /// <summary>
        /// User name, password and body are copied on every keystroke, with no validation.
        /// </summary>
        private void usernameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                pub.UserName = usernameTextBox.Text;
                safeAction = false;
            }
        }

        private void passwordTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                pub.Password = passwordTextBox.Text;
                safeAction = false;
            }
        }

        private void bodyTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                pub.Body = bodyTextBox.Text;
                safeAction = false;
            }
        }

        private void includeThumbnailsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                pub.IncludeThumbnails = includeThumbnailsCheckBox.Checked;
                safeAction = false;
            }
        }

        /// <summary>
        /// From, To, Subject and Host are copied only when their validator reports valid. An empty
        /// From therefore leaves pub.From at its last valid value.
        /// </summary>
        private void fromValidator_WasValidated(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                if (fromValidator.IsValid)
                {
                    pub.From = fromTextBox.Text;
                }
                safeAction = false;
            }
        }

        private void toValidator_WasValidated(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                if (toValidator.IsValid)
                {
                    pub.To = toTextBox.Text;
                }
                safeAction = false;
            }
        }

        private void subjectValidator_WasValidated(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                if (subjectValidator.IsValid)
                {
                    pub.Subject = subjectTextBox.Text;
                }
                safeAction = false;
            }
        }

        private void hostValidator_WasValidated(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                if (hostValidator.IsValid)
                {
                    pub.Host = hostTextBox.Text;
                }
                safeAction = false;
            }
        }

        private void portValidator_WasValidated(object sender, EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                if (portValidator.IsValid)
                {
                    // This runs only when portValidator reports valid, and the constructor's
                    // criterion allows that only after int.TryParse has accepted the same text.
                    pub.Port = int.Parse(portTextBox.Text);
                }
                safeAction = false;
            }
        }

        /// <summary>
        /// Wired to both table panels' SizeChanged and both captions' ExpandedChanged, so
        /// collapsing or resizing a section re-fits the editor.
        /// </summary>
        private void onNeedResize(object sender, EventArgs e)
        {
            FitToSize();
        }

        /// <summary>
        /// Disposes the components container, if present, before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

	    #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void InitializeComponent()
        {
            base.InitializeComponent();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.serverLabel = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.hostLabel = new System.Windows.Forms.Label();
            this.hostTextBox = new System.Windows.Forms.TextBox();
            this.portTextBox = new System.Windows.Forms.TextBox();
            this.portLabel = new System.Windows.Forms.Label();
            this.hostValidator = new Cytelor.UI.CustomCriteriaTextBoxValidator();
            this.portValidator = new Cytelor.UI.CustomCriteriaTextBoxValidator();
            this.credentialsPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.usernameLabel = new System.Windows.Forms.Label();
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.useCustomCredentialsCheckBox = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.fromLabel = new System.Windows.Forms.Label();
            this.includeThumbnailsCheckBox = new System.Windows.Forms.CheckBox();
            this.fromTextBox = new System.Windows.Forms.TextBox();
            this.bodyTextBox = new System.Windows.Forms.TextBox();
            this.toLabel = new System.Windows.Forms.Label();
            this.subjectTextBox = new System.Windows.Forms.TextBox();
            this.toTextBox = new System.Windows.Forms.TextBox();
            this.subjectLabel = new System.Windows.Forms.Label();
            this.fromValidator = new Cytelor.UI.RequiredFieldTextBoxValidator();
            this.toValidator = new Cytelor.UI.RequiredFieldTextBoxValidator();
            this.subjectValidator = new Cytelor.UI.RequiredFieldTextBoxValidator();
            this.captionControl1 = new Cytelor.UI.Caption();
            this.captionControl2 = new Cytelor.UI.Caption();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.credentialsPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.serverLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.credentialsPanel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.useCustomCredentialsCheckBox, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 217);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(273, 152);
            this.tableLayoutPanel1.TabIndex = 8;
            this.tableLayoutPanel1.SizeChanged += new System.EventHandler(this.onNeedResize);
            // 
            // serverLabel
            // 
            this.serverLabel.AutoSize = true;
            this.serverLabel.Location = new System.Drawing.Point(15, 0);
            this.serverLabel.Name = "serverLabel";
            this.serverLabel.Size = new System.Drawing.Size(71, 13);
            this.serverLabel.TabIndex = 20;
            this.serverLabel.Text = "Smtp Server: ";
            this.serverLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tableLayoutPanel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(24, 19);
            this.panel3.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(246, 49);
            this.panel3.TabIndex = 19;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel4.Controls.Add(this.hostLabel, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.hostTextBox, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.portTextBox, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.portLabel, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.hostValidator, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.portValidator, 2, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(246, 49);
            this.tableLayoutPanel4.TabIndex = 16;
            // 
            // hostLabel
            // 
            this.hostLabel.AutoSize = true;
            this.hostLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.hostLabel.Location = new System.Drawing.Point(72, 0);
            this.hostLabel.Name = "hostLabel";
            this.hostLabel.Size = new System.Drawing.Size(35, 24);
            this.hostLabel.TabIndex = 13;
            this.hostLabel.Text = "Host: ";
            this.hostLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // hostTextBox
            // 
            this.hostTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "MailPublisherHost", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.hostTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpString(this.hostTextBox, "Smtp server host name");
            this.hostTextBox.Location = new System.Drawing.Point(113, 3);
            this.hostTextBox.Name = "hostTextBox";
            this.helpProvider.SetShowHelp(this.hostTextBox, true);
            this.hostTextBox.Size = new System.Drawing.Size(104, 20);
            this.hostTextBox.TabIndex = 12;
            this.hostTextBox.Text = global::Cytelor.Drawing.Publish.Properties.Settings.Default.MailPublisherHost;
            // 
            // portTextBox
            // 
            this.portTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "MailPublisherPort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.portTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpString(this.portTextBox, "Smtp server port");
            this.portTextBox.Location = new System.Drawing.Point(113, 27);
            this.portTextBox.Name = "portTextBox";
            this.helpProvider.SetShowHelp(this.portTextBox, true);
            this.portTextBox.Size = new System.Drawing.Size(104, 20);
            this.portTextBox.TabIndex = 15;
            this.portTextBox.Text = global::Cytelor.Drawing.Publish.Properties.Settings.Default.MailPublisherPort;
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.portLabel.Location = new System.Drawing.Point(75, 24);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(32, 25);
            this.portLabel.TabIndex = 14;
            this.portLabel.Text = "Port: ";
            this.portLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // hostValidator
            // 
            this.hostValidator.BackColor = System.Drawing.Color.Transparent;
            this.hostValidator.ControlToValidate = this.hostTextBox;
            this.hostValidator.InvalidToolTip = "Host address should be correct";
            this.hostValidator.Location = new System.Drawing.Point(223, 3);
            this.hostValidator.Name = "hostValidator";
            this.hostValidator.Size = new System.Drawing.Size(19, 18);
            this.hostValidator.TabIndex = 16;
            this.hostValidator.Text = "customCriteriaTextBoxValidator1";
            this.hostValidator.WasValidated += new System.EventHandler(this.hostValidator_WasValidated);
            // 
            // portValidator
            // 
            this.portValidator.BackColor = System.Drawing.Color.Transparent;
            this.portValidator.ControlToValidate = this.portTextBox;
            this.portValidator.InvalidToolTip = "Port number should be correct";
            this.portValidator.Location = new System.Drawing.Point(223, 27);
            this.portValidator.Name = "portValidator";
            this.portValidator.Size = new System.Drawing.Size(19, 19);
            this.portValidator.TabIndex = 17;
            this.portValidator.Text = "customCriteriaTextBoxValidator2";
            this.portValidator.WasValidated += new System.EventHandler(this.portValidator_WasValidated);
            // 
            // credentialsPanel
            // 
            this.credentialsPanel.Controls.Add(this.tableLayoutPanel2);
            this.credentialsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.credentialsPanel.Location = new System.Drawing.Point(24, 97);
            this.credentialsPanel.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.credentialsPanel.Name = "credentialsPanel";
            this.credentialsPanel.Size = new System.Drawing.Size(246, 52);
            this.credentialsPanel.TabIndex = 9;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel2.Controls.Add(this.usernameLabel, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.usernameTextBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.passwordTextBox, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.passwordLabel, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(246, 52);
            this.tableLayoutPanel2.TabIndex = 16;
            // 
            // usernameLabel
            // 
            this.usernameLabel.AutoSize = true;
            this.usernameLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.usernameLabel.Location = new System.Drawing.Point(46, 0);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Size = new System.Drawing.Size(61, 26);
            this.usernameLabel.TabIndex = 13;
            this.usernameLabel.Text = "User name:";
            this.usernameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // usernameTextBox
            // 
            this.usernameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "MailPublisherUserName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.usernameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpString(this.usernameTextBox, "User Name for Smtp authentication");
            this.usernameTextBox.Location = new System.Drawing.Point(113, 3);
            this.usernameTextBox.Name = "usernameTextBox";
            this.helpProvider.SetShowHelp(this.usernameTextBox, true);
            this.usernameTextBox.Size = new System.Drawing.Size(104, 20);
            this.usernameTextBox.TabIndex = 12;
            this.usernameTextBox.Text = global::Cytelor.Drawing.Publish.Properties.Settings.Default.MailPublisherUserName;
            this.usernameTextBox.TextChanged += new System.EventHandler(this.usernameTextBox_TextChanged);
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpString(this.passwordTextBox, "Password for Smtp authentication");
            this.passwordTextBox.Location = new System.Drawing.Point(113, 29);
            this.passwordTextBox.Name = "passwordTextBox";
            this.helpProvider.SetShowHelp(this.passwordTextBox, true);
            this.passwordTextBox.Size = new System.Drawing.Size(104, 20);
            this.passwordTextBox.TabIndex = 15;
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.passwordTextBox.TextChanged += new System.EventHandler(this.passwordTextBox_TextChanged);
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.passwordLabel.Location = new System.Drawing.Point(51, 26);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(56, 26);
            this.passwordLabel.TabIndex = 14;
            this.passwordLabel.Text = "Password:";
            this.passwordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // useCustomCredentialsCheckBox
            // 
            this.useCustomCredentialsCheckBox.AutoSize = true;
            this.useCustomCredentialsCheckBox.Checked = global::Cytelor.Drawing.Publish.Properties.Settings.Default.MailPublisherUseAuthentication;
            this.useCustomCredentialsCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "MailPublisherUseAuthentication", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.helpProvider.SetHelpString(this.useCustomCredentialsCheckBox, "Use Smtp authentication to access to Smtp server");
            this.useCustomCredentialsCheckBox.Location = new System.Drawing.Point(15, 74);
            this.useCustomCredentialsCheckBox.Name = "useCustomCredentialsCheckBox";
            this.helpProvider.SetShowHelp(this.useCustomCredentialsCheckBox, true);
            this.useCustomCredentialsCheckBox.Size = new System.Drawing.Size(115, 17);
            this.useCustomCredentialsCheckBox.TabIndex = 7;
            this.useCustomCredentialsCheckBox.Text = "Use authentication";
            this.useCustomCredentialsCheckBox.UseVisualStyleBackColor = true;
            this.useCustomCredentialsCheckBox.CheckedChanged += new System.EventHandler(this.useCustomCredentialsCheckBox_CheckedChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel3.Controls.Add(this.fromLabel, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.includeThumbnailsCheckBox, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.fromTextBox, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.bodyTextBox, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.toLabel, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.subjectTextBox, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.toTextBox, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.subjectLabel, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.fromValidator, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.toValidator, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.subjectValidator, 2, 2);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 23);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel3.RowCount = 5;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(273, 170);
            this.tableLayoutPanel3.TabIndex = 19;
            this.tableLayoutPanel3.SizeChanged += new System.EventHandler(this.onNeedResize);
            // 
            // fromLabel
            // 
            this.fromLabel.AutoSize = true;
            this.fromLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.fromLabel.Location = new System.Drawing.Point(42, 0);
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.Size = new System.Drawing.Size(36, 24);
            this.fromLabel.TabIndex = 0;
            this.fromLabel.Text = "From: ";
            this.fromLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // includeThumbnailsCheckBox
            // 
            this.includeThumbnailsCheckBox.AutoSize = true;
            this.includeThumbnailsCheckBox.Checked = global::Cytelor.Drawing.Publish.Properties.Settings.Default.MailPublisherIncludeThumbnails;
            this.tableLayoutPanel3.SetColumnSpan(this.includeThumbnailsCheckBox, 3);
            this.includeThumbnailsCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "MailPublisherIncludeThumbnails", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.helpProvider.SetHelpString(this.includeThumbnailsCheckBox, "Include thumbnails to attachments");
            this.includeThumbnailsCheckBox.Location = new System.Drawing.Point(15, 150);
            this.includeThumbnailsCheckBox.Name = "includeThumbnailsCheckBox";
            this.helpProvider.SetShowHelp(this.includeThumbnailsCheckBox, true);
            this.includeThumbnailsCheckBox.Size = new System.Drawing.Size(114, 17);
            this.includeThumbnailsCheckBox.TabIndex = 17;
            this.includeThumbnailsCheckBox.Text = "Include thumbnails";
            this.includeThumbnailsCheckBox.UseVisualStyleBackColor = true;
            this.includeThumbnailsCheckBox.CheckedChanged += new System.EventHandler(this.includeThumbnailsCheckBox_CheckedChanged);
            // 
            // fromTextBox
            // 
            this.fromTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "MailPublisherFrom", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fromTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpString(this.fromTextBox, "Sender e-mail address");
            this.fromTextBox.Location = new System.Drawing.Point(84, 3);
            this.fromTextBox.Name = "fromTextBox";
            this.helpProvider.SetShowHelp(this.fromTextBox, true);
            this.fromTextBox.Size = new System.Drawing.Size(155, 20);
            this.fromTextBox.TabIndex = 13;
            this.fromTextBox.Text = global::Cytelor.Drawing.Publish.Properties.Settings.Default.MailPublisherFrom;
            // 
            // bodyTextBox
            // 
            this.bodyTextBox.AcceptsReturn = true;
            this.bodyTextBox.AcceptsTab = true;
            this.tableLayoutPanel3.SetColumnSpan(this.bodyTextBox, 3);
            this.bodyTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpString(this.bodyTextBox, "Body text");
            this.bodyTextBox.Location = new System.Drawing.Point(15, 75);
            this.bodyTextBox.Multiline = true;
            this.bodyTextBox.Name = "bodyTextBox";
            this.helpProvider.SetShowHelp(this.bodyTextBox, true);
            this.bodyTextBox.Size = new System.Drawing.Size(255, 69);
            this.bodyTextBox.TabIndex = 16;
            this.bodyTextBox.TextChanged += new System.EventHandler(this.bodyTextBox_TextChanged);
            // 
            // toLabel
            // 
            this.toLabel.AutoSize = true;
            this.toLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.toLabel.Location = new System.Drawing.Point(52, 24);
            this.toLabel.Name = "toLabel";
            this.toLabel.Size = new System.Drawing.Size(26, 24);
            this.toLabel.TabIndex = 1;
            this.toLabel.Text = "To: ";
            this.toLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // subjectTextBox
            // 
            this.subjectTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpString(this.subjectTextBox, "Subject text");
            this.subjectTextBox.Location = new System.Drawing.Point(84, 51);
            this.subjectTextBox.Name = "subjectTextBox";
            this.helpProvider.SetShowHelp(this.subjectTextBox, true);
            this.subjectTextBox.Size = new System.Drawing.Size(155, 20);
            this.subjectTextBox.TabIndex = 15;
            // 
            // toTextBox
            // 
            this.toTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "MailPublisherTo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.toTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpString(this.toTextBox, "Reciever e-mail address");
            this.toTextBox.Location = new System.Drawing.Point(84, 27);
            this.toTextBox.Name = "toTextBox";
            this.helpProvider.SetShowHelp(this.toTextBox, true);
            this.toTextBox.Size = new System.Drawing.Size(155, 20);
            this.toTextBox.TabIndex = 14;
            this.toTextBox.Text = global::Cytelor.Drawing.Publish.Properties.Settings.Default.MailPublisherTo;
            // 
            // subjectLabel
            // 
            this.subjectLabel.AutoSize = true;
            this.subjectLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.subjectLabel.Location = new System.Drawing.Point(29, 48);
            this.subjectLabel.Name = "subjectLabel";
            this.subjectLabel.Size = new System.Drawing.Size(49, 24);
            this.subjectLabel.TabIndex = 2;
            this.subjectLabel.Text = "Subject: ";
            this.subjectLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fromValidator
            // 
            this.fromValidator.BackColor = System.Drawing.Color.Transparent;
            this.fromValidator.ControlToValidate = this.fromTextBox;
            this.fromValidator.InvalidToolTip = "\'From\' field can not have null length";
            this.fromValidator.Location = new System.Drawing.Point(245, 3);
            this.fromValidator.Name = "fromValidator";
            this.fromValidator.Size = new System.Drawing.Size(19, 18);
            this.fromValidator.TabIndex = 18;
            this.fromValidator.Text = "requiredFieldTextBoxValidator1";
            this.fromValidator.WasValidated += new System.EventHandler(this.fromValidator_WasValidated);
            // 
            // toValidator
            // 
            this.toValidator.BackColor = System.Drawing.Color.Transparent;
            this.toValidator.ControlToValidate = this.toTextBox;
            this.toValidator.InvalidToolTip = "\'To\' field can not have null length";
            this.toValidator.Location = new System.Drawing.Point(245, 27);
            this.toValidator.Name = "toValidator";
            this.toValidator.Size = new System.Drawing.Size(19, 18);
            this.toValidator.TabIndex = 19;
            this.toValidator.Text = "requiredFieldTextBoxValidator2";
            this.toValidator.WasValidated += new System.EventHandler(this.toValidator_WasValidated);
            // 
            // subjectValidator
            // 
            this.subjectValidator.BackColor = System.Drawing.Color.Transparent;
            this.subjectValidator.ControlToValidate = this.subjectTextBox;
            this.subjectValidator.InvalidToolTip = "\'Subject\' field can not have null length";
            this.subjectValidator.Location = new System.Drawing.Point(245, 51);
            this.subjectValidator.Name = "subjectValidator";
            this.subjectValidator.Size = new System.Drawing.Size(19, 18);
            this.subjectValidator.TabIndex = 20;
            this.subjectValidator.Text = "requiredFieldTextBoxValidator3";
            this.subjectValidator.WasValidated += new System.EventHandler(this.subjectValidator_WasValidated);
            // 
            // captionControl1
            // 
            this.captionControl1.ControlToExpand = this.tableLayoutPanel1;
            this.captionControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.captionControl1.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "MailPublisherNetworkEditorExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.captionControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionControl1.Expanded = global::Cytelor.Drawing.Publish.Properties.Settings.Default.MailPublisherNetworkEditorExpanded;
            this.captionControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.helpProvider.SetHelpString(this.captionControl1, "Show/Hide Network properties");
            this.captionControl1.Location = new System.Drawing.Point(0, 193);
            this.captionControl1.Name = "captionControl1";
            this.helpProvider.SetShowHelp(this.captionControl1, true);
            this.captionControl1.Size = new System.Drawing.Size(273, 24);
            this.captionControl1.TabIndex = 15;
            this.captionControl1.Text = "Network";
            this.captionControl1.ExpandedChanged += new System.EventHandler(this.onNeedResize);
            // 
            // captionControl2
            // 
            this.captionControl2.ControlToExpand = this.tableLayoutPanel3;
            this.captionControl2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.captionControl2.DataBindings.Add(new System.Windows.Forms.Binding("Expanded", global::Cytelor.Drawing.Publish.Properties.Settings.Default, "MailPublisherMessageEditorExpanded", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.captionControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionControl2.Expanded = global::Cytelor.Drawing.Publish.Properties.Settings.Default.MailPublisherMessageEditorExpanded;
            this.captionControl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.helpProvider.SetHelpString(this.captionControl2, "Show/Hide Message properties");
            this.captionControl2.Location = new System.Drawing.Point(0, 0);
            this.captionControl2.Name = "captionControl2";
            this.helpProvider.SetShowHelp(this.captionControl2, true);
            this.captionControl2.Size = new System.Drawing.Size(273, 23);
            this.captionControl2.TabIndex = 16;
            this.captionControl2.Text = "Message";
            this.captionControl2.ExpandedChanged += new System.EventHandler(this.onNeedResize);
            // 
            // MailPublisherEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.captionControl1);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.captionControl2);
            this.Name = "MailPublisherEditor";
            this.Size = new System.Drawing.Size(273, 218);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.credentialsPanel.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        IContainer components;
        TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Drives both pub.SmtpAutenticate and credentialsPanel.Enabled.
        /// </summary>
        CheckBox useCustomCredentialsCheckBox;
        Caption captionControl1;
        Caption captionControl2;
        Panel credentialsPanel;
        TableLayoutPanel tableLayoutPanel2;
        Label usernameLabel;
        TextBox usernameTextBox;
        TextBox passwordTextBox;
        Label passwordLabel;
        Panel panel3;
        TableLayoutPanel tableLayoutPanel4;
        Label hostLabel;
        TextBox hostTextBox;
        Label portLabel;
        Label serverLabel;
        TextBox portTextBox;
        /// <summary>
        /// Host and port use the custom criteria assigned in the constructor.
        /// </summary>
        CustomCriteriaTextBoxValidator hostValidator;
        CustomCriteriaTextBoxValidator portValidator;
        TableLayoutPanel tableLayoutPanel3;
        Label fromLabel;
        CheckBox includeThumbnailsCheckBox;
        TextBox fromTextBox;
        TextBox bodyTextBox;
        Label toLabel;
        TextBox subjectTextBox;
        TextBox toTextBox;
        Label subjectLabel;
        /// <summary>
        /// From, To and Subject are required-field validators; their tooltips say only that the
        /// text must not be empty.
        /// </summary>
        RequiredFieldTextBoxValidator fromValidator;
        RequiredFieldTextBoxValidator toValidator;
        RequiredFieldTextBoxValidator subjectValidator;
        HelpProvider helpProvider;
    }
}
