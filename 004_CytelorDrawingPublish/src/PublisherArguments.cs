/*
 * Carry the data a publish run needs from PreparePublish to DoPublish, passed through the
 * BackgroundWorker as its argument object. Each class adds to its base: first the item array, then
 * image and thumbnail paths, then an FTP request and flags for creating both folders. Publisher
 * casts the argument only to the base type, so a DoPublish that expects the file or FTP variant
 * must downcast it itself.
 */
namespace Cytelor.Drawing.Publish
{
    public class PublisherArguments
    {
        #region Constructor

        private PublishItem[] items;

        public PublisherArguments(PublishItem[] items)
        {
            // Keeps the caller's array reference; no copy or null check is made.
            this.items = items;
        }

        #endregion Constructor

        #region Items

        public PublishItem[] Items
        {
            get { return this.items; }
            set { this.items = value; }
        }

        #endregion Items
    }

    public class FilePublisherArguments : PublisherArguments
    {
        #region Constructor

        private string imagesPath;
        private string thumbnailsPath;

        public FilePublisherArguments(string imagesPath, string thumbnailsPath, PublishItem[] items)
            : base(items)
        {
            // Paths are stored as given, with no check that they exist or are non-null.
            this.imagesPath = imagesPath;
            this.thumbnailsPath = thumbnailsPath;
        }

        #endregion Constructor

        #region Paths

        public string ImagesPath
        {
            get { return this.imagesPath; }
            set { this.imagesPath = value; }
        }

        public string ThumbnailsPath
        {
            get { return this.thumbnailsPath; }
            set { this.thumbnailsPath = value; }
        }

        #endregion Paths
    }

    public class FtpPublisherArguments : FilePublisherArguments
    {
        #region Constructor

        /// <summary>
        /// Stored and exposed as given; nothing here sends the request or creates folders.
        /// </summary>
        private System.Net.FtpWebRequest request;
        private bool createImagesFolder;
        private bool createThumbnailsFolder;

        public FtpPublisherArguments(string imagesPath, string thumbnailsPath, PublishItem[] items, System.Net.FtpWebRequest request, bool createImagesFolder, bool createThumbnailsFolder)
            : base(imagesPath, thumbnailsPath, items)
        {
            this.request = request;
            this.createImagesFolder = createImagesFolder;
            this.createThumbnailsFolder = createThumbnailsFolder;
        }

        #endregion Constructor

        #region Properties

        public System.Net.FtpWebRequest Request
        {
            get { return request; }
            set { request = value; }
        }

        public bool CreateImagesFolder
        {
            get { return createImagesFolder; }
            set { createImagesFolder = value; }
        }

        public bool CreateThumbnailsFolder
        {
            get { return createThumbnailsFolder; }
            set { createThumbnailsFolder = value; }
        }

        #endregion Properties
    }
}
