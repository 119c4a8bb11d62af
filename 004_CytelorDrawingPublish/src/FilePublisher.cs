/*
 * Adds file-output settings on top of the publishing flow: a target, folder names for screenshots
 * and thumbnails, and flags for whether each goes into its own folder. Each setting is a property
 * whose setter stores the value and then raises a matching change event through a protected
 * virtual raiser. Subclasses can override the raiser to react to a change, or write the protected
 * field directly to skip the event. Nothing in this type reads the settings back during a publish.
 */
using System;

namespace Cytelor.Drawing.Publish
{
    public abstract class FilePublisher : Publisher
    {
        #region Target

        /// <summary>
        /// Protected so subclasses can assign it directly, and such writes do not raise
        /// TargetChanged.
        /// </summary>
        protected string target;

        public string Target
        {
            get { return target; }
            // Raises the event on every assignment, even when the value is unchanged or null, and
            // does no validation.
            set { target = value; OnTargetChanged(EventArgs.Empty); }
        }

        public event EventHandler TargetChanged;
        protected virtual void OnTargetChanged(EventArgs e)
        {
            // The event is null while nobody has subscribed, hence the check before invoking it.
            if (TargetChanged != null)
                TargetChanged(this, e);
        }

        #endregion Target

        #region Thumbnails and Screenshots
        
        /// <summary>
        /// These defaults apply until a setter runs; both separate-folder flags below start false.
        /// </summary>
        protected string imagesFolder = "screenshots";
        public string ImagesFolder
        {
            get { return imagesFolder; }
            set { imagesFolder = value; OnImagesFilderChanged(EventArgs.Empty); }
        }

        public event EventHandler ImagesFilderChanged;
        protected virtual void OnImagesFilderChanged(EventArgs e)
        {
            if (ImagesFilderChanged != null)
                ImagesFilderChanged(this, e);
        }

        protected string thumbnailsFolder = "thumbnails";
        public string ThumbnailsFolder
        {
            get { return thumbnailsFolder; }
            set { thumbnailsFolder = value; OnThumbnailsFolderChanged(EventArgs.Empty); }
        }

        public event EventHandler ThumbnailsFolderChanged;
        protected virtual void OnThumbnailsFolderChanged(EventArgs e)
        {
            if (ThumbnailsFolderChanged != null)
                ThumbnailsFolderChanged(this, e);
        }

        #endregion Thumbnails and Screenshots

        #region Thumbnail and Screenshot Options

        protected bool imagesInSeparateFolder = false;
        public bool ImagesInSeparateFolder
        {
            get { return imagesInSeparateFolder; }
            // Like the other setters, this one notifies even if the flag already had this value.
            set { imagesInSeparateFolder = value; OnImagesInSeparateFolderChanged(EventArgs.Empty); }
        }

        public event EventHandler ImagesInSeparateFolderChanged;
        protected virtual void OnImagesInSeparateFolderChanged(EventArgs e)
        {
            if (ImagesInSeparateFolderChanged != null)
                ImagesInSeparateFolderChanged(this, e);
        }

        protected bool thumbnailsInSeparateFolder = false;
        public bool ThumbnailsInSeparateFolder
        {
            get { return thumbnailsInSeparateFolder; }
            set { thumbnailsInSeparateFolder = value; OnThumbnailsInSeparateFolderChanged(EventArgs.Empty); }
        }

        public event EventHandler ThumbnailsInSeparateFolderChanged;
        protected virtual void OnThumbnailsInSeparateFolderChanged(EventArgs e)
        {
            if (ThumbnailsInSeparateFolderChanged != null)
                ThumbnailsInSeparateFolderChanged(this, e);
        }

        #endregion Thumbnail and Screenshot Options
    }
}
