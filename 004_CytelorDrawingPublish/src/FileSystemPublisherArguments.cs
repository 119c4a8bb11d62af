/*
 * Carries the arguments for publishing to the file system: the base image path, thumbnail path and
 * item list, plus an Overwrite flag.
 */
namespace Cytelor.Drawing.Publish
{
    public class FileSystemPublisherArguments : FilePublisherArguments
    {
        /// <summary>
        /// Defaults to false, but the constructor always replaces it with its argument.
        /// </summary>
        private bool overwrite = false;

        public FileSystemPublisherArguments(string imagesPath, string thumbnailsPath, PublishItem[] items, bool overwrite)
            : base(imagesPath, thumbnailsPath, items)
        {
            this.overwrite = overwrite;
        }

        public bool Overwrite
        {
            get { return overwrite; }
            set { overwrite = value; }
        }
    }
}
