/*
 * Uploads publish items, and their thumbnails, to an FTP folder. The constructor loads the target,
 * the folder options, the credential choice, the user name and the proxy settings from application
 * settings. PreparePublish checks that the target is an ftp URI, builds one FtpWebRequest carrying
 * the credentials and proxy, and works out the images and thumbnails folder URIs and whether each
 * must be created. DoPublish creates those folders and then uploads every item through CopyItem,
 * which builds a fresh request per file with the template's credentials and proxy, reporting
 * progress through the BackgroundWorker.
 */
using System;
using System.Net;
using System.IO;

using System.ComponentModel;
using System.Windows.Forms;
using Cytelor.Drawing.Publish.Properties;

namespace Cytelor.Drawing.Publish
{
    public class FtpPublisher : FilePublisher
    {
        public FtpPublisher()
        {
            // An empty stored target leaves target at the value it had before this constructor
            // body ran.
            if (Settings.Default.FtpPublisherTarget.Length > 0)
            {
                this.target = Settings.Default.FtpPublisherTarget;
            }
            this.imagesFolder = Settings.Default.FtpPublisherImagesFolder;
            this.thumbnailsFolder = Settings.Default.FtpPublisherThumbnailsFolder;
            this.imagesInSeparateFolder = Settings.Default.FtpPublisherImageInSeparateFolder;
            this.thumbnailsInSeparateFolder = Settings.Default.FtpPublisherThumbnailsInSeparateFolder;
            this.useCustomCredentials = Settings.Default.FtpPublisherUseCustomCredentials;
            this.userName = Settings.Default.FtpPublisherUserName;
            this.useProxy = Settings.Default.FtpPublisherUseProxy;
            this.proxy = Settings.Default.FtpPublisherProxy;
        }

        private string userName;
        /// <summary>
        /// The constructor replaces this initial value with the stored setting.
        /// </summary>
        private bool useCustomCredentials = true;
        private bool useProxy;
        private string proxy;

        /// <summary>
        /// Each setter in this class raises its changed event, even when the value is unchanged.
        /// </summary>
        public string UserName
        {
            get
            {
                return this.userName;
            }
            set
            {
                this.userName = value;
                OnUserNameChanged(EventArgs.Empty);
            }
        }
        protected virtual void OnUserNameChanged(EventArgs e)
        {
            if (this.UserNameChanged != null)
            {
                this.UserNameChanged(this, e);
            }
        }
        public event EventHandler UserNameChanged;

        private string password;
        /// <summary>
        /// The constructor doesn't load the password, so it stays null until this setter is called.
        /// </summary>
        public string Password
        {
            get
            {
                return this.password;
            }
            set
            {
                this.password = value;
                OnPasswordChanged(EventArgs.Empty);
            }
        }
        protected virtual void OnPasswordChanged(EventArgs e)
        {
            if (this.PasswordChanged != null)
            {
                this.PasswordChanged(this, e);
            }
        }
        public event EventHandler PasswordChanged;

        public bool UseCustomCredentials
        {
            get
            {
                return this.useCustomCredentials;
            }
            set
            {
                this.useCustomCredentials = value;
                OnUseCustomCredentialsChanged(EventArgs.Empty);
            }
        }
        protected virtual void OnUseCustomCredentialsChanged(EventArgs e)
        {
            if (this.UseCustomCredentialsChanged != null)
            {
                this.UseCustomCredentialsChanged(this, e);
            }
        }
        public event EventHandler UseCustomCredentialsChanged;

        public bool UseProxy
        {
            get
            {
                return this.useProxy;
            }
            set
            {
                this.useProxy = value;
                OnUseProxyChanged(EventArgs.Empty);
            }
        }
        protected virtual void OnUseProxyChanged(EventArgs e)
        {
            if (this.UseProxyChanged != null)
            {
                this.UseProxyChanged(this, e);
            }
        }
        public event EventHandler UseProxyChanged;

        public string Proxy
        {
            get
            {
                return this.proxy;
            }
            set
            {
                this.proxy = value;
                OnProxyChanged(EventArgs.Empty);
            }
        }
        protected virtual void OnProxyChanged(EventArgs e)
        {
            if (this.ProxyChanged != null)
            {
                this.ProxyChanged(this, e);
            }
        }
        public event EventHandler ProxyChanged;

        protected override PublisherArguments PreparePublish()
        {
            if (base.PreparePublish() == null)
            {
                return null;
            }

            // The target is a folder, so it ends in a slash, whether typed with one or not, and
            // names resolve inside it.
            Uri uri = new Uri(this.target.TrimEnd('/') + "/");
            // Any scheme other than ftp returns null, the same result as a failed base
            // preparation, before any request is made.
            if (uri.Scheme != Uri.UriSchemeFtp)
            {
                return null;
            }

            // DoPublish does not send this request; it passes it to CopyItem and CreateFolder,
            // which copy its Credentials and Proxy into each request they create.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
            if (useCustomCredentials)
            {
                request.Credentials = new NetworkCredential(userName, password);
            }
            else
            {
                // Anonymous login is used whenever custom credentials are off, whatever userName
                // and password hold.
                request.Credentials = new NetworkCredential("anonymous", "anonymous");
            }
            request.Method = WebRequestMethods.Ftp.UploadFile;

            // A proxy is set only when it is enabled, non-empty and an http URI; otherwise the
            // request keeps its default proxy.
            if (useProxy && proxy.Length > 0 && new Uri(proxy).Scheme == Uri.UriSchemeHttp)
            {
                request.Proxy = new WebProxy(proxy);
            }

            Uri imagesFolderUri;
            if (this.imagesInSeparateFolder)
            {
                // The folder name resolves relative to the target URI, inside the target. The
                // trailing slash makes file names resolve inside the folder.
                imagesFolderUri = new Uri(uri, this.imagesFolder + "/");
            }
            else
            {
                imagesFolderUri = uri;
            }

            Uri thumbnailsFolderUri;
            if (this.thumbnailsInSeparateFolder)
            {
                thumbnailsFolderUri = new Uri(uri, this.thumbnailsFolder + "/");
            }
            else
            {
                thumbnailsFolderUri = uri;
            }

            // A create flag is true only when its folder URI differs from the target, so the
            // target itself never gets a make-directory request. The paths are passed as strings,
            // and DoPublish parses them back into URIs.
            return new FtpPublisherArguments(imagesFolderUri.ToString(), thumbnailsFolderUri.ToString(), items, request, !imagesFolderUri.Equals(uri), !thumbnailsFolderUri.Equals(uri));
        }

        protected override void DoPublish(PublisherArguments args, BackgroundWorker worker, DoWorkEventArgs e)
        {
            worker.ReportProgress(0, new PublisherState(null, "Preparing copy..."));
            FtpPublisherArguments a = (FtpPublisherArguments)args;
            // Each item gets 100 divided by the item count; with 5 items the reports run 0, 20,
            // 40, 60 and 80, then 100 at the end.
            float perFileProgress = 100f / a.Items.Length;
            float fileProgress = 0f;
            int copied = 0;

            // Both folders are requested before the first upload, and the status CreateFolder
            // returns is not checked here.
            if (a.CreateImagesFolder)
            {
                // A folder that already exists, from an earlier publish, is used as it is.
                CreateFolder(a.Request, a.ImagesPath);
            }

            if (a.CreateThumbnailsFolder)
            {
                CreateFolder(a.Request, a.ThumbnailsPath);
            }

            for (int i = 0; i < a.Items.Length; i++)
            {
                worker.ReportProgress((int)fileProgress, new PublisherState(a.Items[i], String.Format("Copying {0}...", a.Items[i].GetFileName())));

                FtpStatusCode fileCopyStatus = CopyItem(a.Items[i], a.Request, new Uri(new Uri(a.ImagesPath), a.Items[i].GetFileName()).ToString());
                if (IsCompleted(fileCopyStatus))
                {
                    copied++;
                    // The thumbnail is uploaded only after its item's upload completed, and it
                    // counts toward copied only if its own upload completes; a failed thumbnail
                    // gets no message.
                    if (a.Items[i].HasThumbnail && IsCompleted(CopyItem(a.Items[i].Thumbnail, a.Request, new Uri(new Uri(a.ThumbnailsPath), a.Items[i].Thumbnail.GetFileName()).ToString())))
                    {
                        copied++;
                    }
                }
                else
                {
                    worker.ReportProgress((int)fileProgress, new PublisherState(a.Items[i], String.Format("File copying failed. Status code '{0}'", fileCopyStatus.ToString())));
                }
                fileProgress += perFileProgress;
            }
            worker.ReportProgress(100, new PublisherState(null, String.Format("Completed. {0} files copied", copied)));
        }

        /// <summary>
        /// Uploads one item to url through a new request, since an FtpWebRequest serves a single
        /// operation, with credentials and proxy copied from parent. The data goes through the
        /// request stream, which the writer closes before GetResponse reads the server's final
        /// status. Exceptions from the request are not caught here.
        /// </summary>
        private FtpStatusCode CopyItem(PublishItem item, FtpWebRequest parent, string url)
        {
            byte[] buffer = new byte[1024];
            int pos = 0;
            int count = 0;

            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
            request.Credentials = parent.Credentials;
            request.Proxy = parent.Proxy;
            request.Method = WebRequestMethods.Ftp.UploadFile;

            using (Stream stream = item.GetStream())
            {
                using (BinaryWriter writer = new BinaryWriter(request.GetRequestStream()))
                {
                    // Chunks of up to 1024 bytes are written until the bytes read reach the
                    // stream's length.
                    while (pos < stream.Length)
                    {
                        count = stream.Read(buffer, 0, 1024);
                        writer.Write(buffer, 0, count);
                        pos += count;
                    }
                }
            }

            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                return response.StatusCode;
        }

        /// <summary>
        /// A 2xx reply (such as 226 after an upload or 250) means the server completed the action.
        /// </summary>
        private static bool IsCompleted(FtpStatusCode status)
        {
            return (int)status >= 200 && (int)status < 300;
        }

        /// <summary>
        /// Sends a make-directory request to url with parent's credentials and proxy and returns
        /// the server's status. Only a 550 reply is caught; any other WebException reaches the
        /// caller.
        /// </summary>
        private FtpStatusCode CreateFolder(FtpWebRequest parent, string url)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
            request.Credentials = parent.Credentials;
            request.Proxy = parent.Proxy;
            request.Method = WebRequestMethods.Ftp.MakeDirectory;
            try
            {
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                    return response.StatusCode;
            }
            catch (WebException ex) when (ex.Response is FtpWebResponse response && response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
            {
                // 550: the folder can't be made, most often because it is there already; were it
                // missing, the uploads into it fail.
                response.Close();
                return response.StatusCode;
            }
        }
    }
}
