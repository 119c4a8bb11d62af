/*
 * Publishes items by email. Application settings supply the defaults for sender, recipient, SMTP
 * host, port, authentication flag, user name and the thumbnail choice. Every setting is a property
 * that raises its own change event on assignment. PreparePublish turns this state into a
 * MailMessage, an SmtpClient with optional credentials and a MailPublisherArguments that also
 * holds the items. DoPublish then attaches each item's stream, and its thumbnail when asked,
 * reporting progress through the BackgroundWorker before it sends the message in one call.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.ComponentModel;

namespace Cytelor.Drawing.Publish
{
    public class MailPublisher : Publisher
    {
        /// <summary>
        /// Stays null when the From setting is empty, so From has to be assigned before publishing.
        /// </summary>
        private string from;
        /// <summary>
        /// Each property has a private handler field like this one, exposed through explicit add
        /// and remove accessors on the matching event.
        /// </summary>
        private EventHandler fromChanged;
        private string to;
        private EventHandler toChanged;
        private string subject;
        private EventHandler subjectChanged;
        private string body;
        private EventHandler bodyChanged;
        private string host;
        private EventHandler hostChanged;
        /// <summary>
        /// SMTP port; it is 25 only until the constructor replaces it with the parsed setting.
        /// </summary>
        private int port = 25;
        private EventHandler portChanged;
        private bool smtpAutenticate = true;
        private EventHandler smtpAutenticateChanged;
        private string userName;
        private EventHandler userNameChanged;
        /// <summary>
        /// Never read from settings; when authentication is on, the credential uses whatever was
        /// assigned through Password, which may still be null.
        /// </summary>
        private string password;
        private EventHandler passwordChanged;
        private bool includeThumbnails = false;
        private EventHandler includeThumbnailsChanged;

        public MailPublisher()
        {
            // Only a non-empty setting is copied, so an empty one leaves from at null.
            if (Properties.Settings.Default.MailPublisherFrom.Length > 0)
            {
                this.from = Properties.Settings.Default.MailPublisherFrom;
            }

            this.to = Properties.Settings.Default.MailPublisherTo;

            this.includeThumbnails = Properties.Settings.Default.MailPublisherIncludeThumbnails;

            this.host = Properties.Settings.Default.MailPublisherHost;
            // int.Parse throws FormatException if the stored port is not a whole number, so a bad
            // setting makes construction fail.
            this.port = int.Parse(Properties.Settings.Default.MailPublisherPort);
            this.smtpAutenticate = Properties.Settings.Default.MailPublisherUseAuthentication;
            this.userName = Properties.Settings.Default.MailPublisherUserName;
        }

        public string From
        {
            get { return from; }
            // The event fires on every assignment, even when the new value equals the old one.
            set
            {
                from = value;
                this.OnFromChanged(EventArgs.Empty);
            }
        }

        public event EventHandler FromChanged
        {
            add { fromChanged += value; }
            remove { fromChanged -= value; }
        }

        /// <summary>
        /// Virtual, so a subclass can override it to act before or instead of raising the event.
        /// The null check covers the case where nobody has subscribed.
        /// </summary>
        protected virtual void OnFromChanged(EventArgs e)
        {
            if (fromChanged != null)
                fromChanged(this, e);
        }

        public string To
        {
            get { return to; }
            set
            {
                to = value;
                this.OnToChanged(EventArgs.Empty);
            }
        }

        public event EventHandler ToChanged
        {
            add { toChanged += value; }
            remove { toChanged -= value; }
        }

        protected virtual void OnToChanged(EventArgs e)
        {
            if (toChanged != null)
                toChanged(this, e);
        }

        public string Subject
        {
            get { return subject; }
            set
            {
                subject = value;
                this.OnSubjectChanged(EventArgs.Empty);
            }
        }

        public event EventHandler SubjectChanged
        {
            add { subjectChanged += value; }
            remove { subjectChanged -= value; }
        }

        protected virtual void OnSubjectChanged(EventArgs e)
        {
            if (subjectChanged != null)
                subjectChanged(this, e);
        }

        public string Body
        {
            get { return body; }
            set
            {
                body = value;
                this.OnBodyChanged(EventArgs.Empty);
            }
        }

        public event EventHandler BodyChanged
        {
            add { bodyChanged += value; }
            remove { bodyChanged -= value; }
        }

        protected virtual void OnBodyChanged(EventArgs e)
        {
            if (bodyChanged != null)
                bodyChanged(this, e);
        }

        public string Host
        {
            get { return host; }
            set
            {
                host = value;
                this.OnHostChanged(EventArgs.Empty);
            }
        }

        public event EventHandler HostChanged
        {
            add { hostChanged += value; }
            remove { hostChanged -= value; }
        }

        protected virtual void OnHostChanged(EventArgs e)
        {
            if (hostChanged != null)
                hostChanged(this, e);
        }

        public int Port
        {
            get { return port; }
            set
            {
                // No range check here; the value goes unchanged to the SmtpClient built in
                // PreparePublish.
                port = value;
                this.OnPortChanged(EventArgs.Empty);
            }
        }

        public event EventHandler PortChanged
        {
            add { portChanged += value; }
            remove { portChanged -= value; }
        }

        protected virtual void OnPortChanged(EventArgs e)
        {
            if (portChanged != null)
                portChanged(this, e);
        }

        public bool SmtpAutenticate
        {
            get { return smtpAutenticate; }
            set
            {
                // Decides only whether PreparePublish attaches a NetworkCredential; the user name
                // and password are kept either way.
                smtpAutenticate = value;
                this.OnSmtpAutenticateChanged(EventArgs.Empty);
            }
        }

        public event EventHandler SmtpAutenticateChanged
        {
            add { smtpAutenticateChanged += value; }
            remove { smtpAutenticateChanged -= value; }
        }

        protected virtual void OnSmtpAutenticateChanged(EventArgs e)
        {
            if (smtpAutenticateChanged != null)
                smtpAutenticateChanged(this, e);
        }

        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                this.OnUserNameChanged(EventArgs.Empty);
            }
        }

        public event EventHandler UserNameChanged
        {
            add { userNameChanged += value; }
            remove { userNameChanged -= value; }
        }

        protected virtual void OnUserNameChanged(EventArgs e)
        {
            if (userNameChanged != null)
                userNameChanged(this, e);
        }

        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                this.OnPasswordChanged(EventArgs.Empty);
            }
        }

        public event EventHandler PasswordChanged
        {
            add { passwordChanged += value; }
            remove { passwordChanged -= value; }
        }

        protected virtual void OnPasswordChanged(EventArgs e)
        {
            if (passwordChanged != null)
                passwordChanged(this, e);
        }

        public bool IncludeThumbnails
        {
            get { return includeThumbnails; }
            set
            {
                // Read once in PreparePublish and copied into the arguments, so a change made
                // during a publish does not affect that run.
                includeThumbnails = value;
                this.OnIncludeThumbnailsChanged(EventArgs.Empty);
            }
        }

        public event EventHandler IncludeThumbnailsChanged
        {
            add { includeThumbnailsChanged += value; }
            remove { includeThumbnailsChanged -= value; }
        }

        protected virtual void OnIncludeThumbnailsChanged(EventArgs e)
        {
            if (includeThumbnailsChanged != null)
                includeThumbnailsChanged(this, e);
        }

        protected override PublisherArguments PreparePublish()
        {
            // A null result from the base preparation is passed on, and no message or client is
            // built.
            if (base.PreparePublish() == null) return null;

            MailMessage m = new MailMessage();
            // MailAddressCollection.Add is used here, so To may hold several comma-separated
            // addresses, while From must be a single address.
            m.To.Add(to);
            m.From = new MailAddress(from);
            m.Subject = subject;
            m.Body = body;
            // Both the body and the subject are encoded as UTF-16 (Encoding.Unicode).
            m.BodyEncoding = System.Text.Encoding.Unicode;
            m.SubjectEncoding = System.Text.Encoding.Unicode;

            // Constructing the client opens no connection; nothing is sent until Send in
            // DoPublish.
            SmtpClient client = new SmtpClient(host, port);

            if (smtpAutenticate)
            {
                client.Credentials = new NetworkCredential(userName, password);
            }

            // items is the list held by the base class; the message, client and thumbnail flag
            // travel with it to DoPublish.
            return new MailPublisherArguments(items, m, client, includeThumbnails);
        }

        protected override void DoPublish(PublisherArguments args, BackgroundWorker worker, DoWorkEventArgs e)
        {
            worker.ReportProgress(0, new PublisherState(null, "Preparing copy..."));

            // The cast expects the MailPublisherArguments built by PreparePublish; any other type
            // throws InvalidCastException.
            MailPublisherArguments mail = (MailPublisherArguments)args;

            // Attachments share the first 90 percent of progress. With 3 items each step is 30, so
            // the reports read 0, 30 and 60 before the 90 for sending. With no items the division
            // gives infinity, but the loop never runs.
            float deltaForeachFile = 90f / mail.Items.Length;
            float progressPercentage = 0f;
            int copyed = 0;

            for (int i = 0; i < mail.Items.Length; i++)
            {
                worker.ReportProgress((int)progressPercentage, new PublisherState(mail.Items[i], string.Format("Adding attachment {0}...", mail.Items[i].GetFileName())));

                AddAttachment(mail.Items[i], mail.Message);
                // Counts main items only; thumbnails attached alongside are not added to the total
                // shown in the final message.
                copyed++;

                // A thumbnail is attached as a separate file right after its image. For example, 3
                // items of which 2 have thumbnails give the message 5 attachments.
                if (mail.IncludeThumbnails && mail.Items[i].HasThumbnail)
                {
                    AddAttachment(mail.Items[i].Thumbnail, mail.Message);
                }

                // The int cast at report time truncates, so with 7 items the steps of about 12.86
                // show as 0, 12, 25, 38 and so on.
                progressPercentage += deltaForeachFile;
            }

            worker.ReportProgress(90, new PublisherState(null, "Sending message..."));

            // Sends synchronously on the worker thread; an SMTP failure propagates out of
            // DoPublish, and the final report is never made.
            mail.Client.Send(mail.Message);

            worker.ReportProgress(100, new PublisherState(null, string.Format("Completed. {0} files copied", copyed)));
        }

        /// <summary>
        /// The attachment name is the item's file name, which already ends in the encoder's
        /// extension, such as "photo.jpg".
        /// </summary>
        private static void AddAttachment(PublishItem item, MailMessage message)
        {
            // The attachment reads from the item's stream when the message is sent, so that stream
            // must stay open until Send has run.
            Attachment attachment = new Attachment(item.GetStream(), item.GetFileName());
            ContentDisposition disposition = attachment.ContentDisposition;

            // All three disposition dates get the same value, the local time at which the
            // attachment is added.
            disposition.CreationDate = disposition.ModificationDate = disposition.ReadDate = DateTime.Now;

            message.Attachments.Add(attachment);
        } 
    }
}
