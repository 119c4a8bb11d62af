/*
 * Carries what a mail publish needs: the publish items, which go to the base, plus a MailMessage,
 * an SmtpClient and whether thumbnails are included. Every property has a plain setter, so each
 * value can be replaced after construction.
 */
using System.Net.Mail;
using System.Windows.Forms;
using Cytelor.Drawing.Export;
using Cytelor.Drawing.Publish.Properties;

namespace Cytelor.Drawing.Publish
{
    public class MailPublisherArguments : PublisherArguments
	{
		public MailPublisherArguments(PublishItem[] items, MailMessage message, SmtpClient client, bool includeThumbnails)
			: base(items)
		{
			this.message = message;
			this.client = client;
			this.includeThumbnails = includeThumbnails;
		}

		private MailMessage message;
		public MailMessage Message
		{
			get
			{
				return this.message;
			}
			set
			{
				this.message = value;
			}
		}

		private SmtpClient client;
		public SmtpClient Client
		{
			get
			{
				return this.client;
			}
			set
			{
				this.client = value;
			}
		}

		private bool includeThumbnails;
		public bool IncludeThumbnails
		{
			get
			{
				return this.includeThumbnails;
			}
			set
			{
				this.includeThumbnails = value;
			}
		}
	}
}
