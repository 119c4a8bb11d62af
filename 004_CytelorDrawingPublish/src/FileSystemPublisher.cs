/*
 * Copies publish items, and their thumbnails, into a local folder. The constructor reads the
 * target, the overwrite flag and the folder options from application settings. PreparePublish
 * creates the target and any separate images or thumbnails folder, then packs those paths, the
 * items and the overwrite flag into FileSystemPublisherArguments. DoPublish copies each item
 * through CopyItem and reports progress and messages through the BackgroundWorker.
 */
using System;
using System.IO;

using System.ComponentModel;
using System.Windows.Forms;
using Cytelor.Drawing.Publish.Properties;

namespace Cytelor.Drawing.Publish
{
    public class FileSystemPublisher : FilePublisher
    {
        public FileSystemPublisher()
        {
            // An empty stored target falls back to the Personal special folder, the user's
            // documents folder.
            if (Settings.Default.FileSystemPublisherTarget.Length == 0)
            {
                this.target = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                this.target = Settings.Default.FileSystemPublisherTarget;
            }
            this.overwrite = Settings.Default.FileSystemPublisherOverwrite;
            this.thumbnailsFolder = Settings.Default.FileSystemPublisherThumbnailsFolder;
            this.imagesFolder = Settings.Default.FileSystemPublisherImagesFolder;
            this.thumbnailsInSeparateFolder = Settings.Default.FileSystemPublisherThumbnailsInSeparateFolder;
            this.imagesInSeparateFolder = Settings.Default.FileSystemPublisherImagesInSeparateFolder;
        }

        private bool overwrite;
        /// <summary>
        /// The setter always raises OverwriteChanged, even when the value is unchanged.
        /// </summary>
        public bool Overwrite
        {
            get
            {
                return this.overwrite;
            }
            set
            {
                this.overwrite = value;
                OnOverwriteChanged(EventArgs.Empty);
            }
        }
        protected virtual void OnOverwriteChanged(EventArgs e)
        {
            if (this.OverwriteChanged != null)
            {
                this.OverwriteChanged(this, e);
            }
        }
        public event EventHandler OverwriteChanged;

        /// <summary>
        /// A null from the base preparation is passed on, and no folders are created.
        /// CreateDirectory also creates missing parent folders and leaves an existing folder as it
        /// is.
        /// </summary>
        protected override PublisherArguments PreparePublish()
        {
            if (base.PreparePublish() == null)
            {
                return null;
            }

            if (!Directory.Exists(target))
            {
                Directory.CreateDirectory(target);                
            }

            string imagesPath;
            // Images go to a subfolder named by imagesFolder when the separate flag is set, and
            // otherwise straight into the target; thumbnails follow the same rule below.
            if (this.imagesInSeparateFolder)
            {
                imagesPath = Path.Combine(target, imagesFolder);
                Directory.CreateDirectory(imagesPath);
            }
            else
            {
                imagesPath = target;
            }

            string thumbnailsPath;
            if (this.thumbnailsInSeparateFolder)
            {
                thumbnailsPath = Path.Combine(target, thumbnailsFolder);
                Directory.CreateDirectory(thumbnailsPath);
            }
            else
            {
                thumbnailsPath = target;
            }
            return new FileSystemPublisherArguments(imagesPath, thumbnailsPath, items, overwrite);
        }

        protected override void DoPublish(PublisherArguments args, BackgroundWorker worker, DoWorkEventArgs e)
        {
            worker.ReportProgress(0, new PublisherState(null, "Preparing copy..."));
            FileSystemPublisherArguments a = (FileSystemPublisherArguments)args;
            // Each item gets an equal share of 100; with 4 items the reports before each copy are
            // 0, 25, 50 and 75, then 100 at the end.
            float perFileProgress = 100f / a.Items.Length;
            float fileProgress = 0f;
            int copied = 0;

            for (int i = 0; i < a.Items.Length; i++)
            {
                worker.ReportProgress((int)fileProgress, new PublisherState(a.Items[i], "Copying..."));
                if (CopyItem(worker, a.Items[i], a.ImagesPath, a.Overwrite, (int)fileProgress))
                {
                    copied++;
                    // A thumbnail is copied only after its own item was copied, so a skipped item
                    // skips its thumbnail too; copied counts items and thumbnails together.
                    if (a.Items[i].HasThumbnail && CopyItem(worker, a.Items[i].Thumbnail, a.ThumbnailsPath, a.Overwrite, (int)fileProgress))
                    {
                        copied++;
                    }
                }
                fileProgress += perFileProgress;
            }
            worker.ReportProgress(100, new PublisherState(null, String.Format("Completed. {0} files copied", copied)));
        }

        /// <summary>
        /// Writes the item's stream to path plus the item's file name and returns whether it was
        /// written. When overwrite is set, an existing file is deleted first; otherwise a message
        /// is reported and false is returned without touching the file.
        /// </summary>
        private static bool CopyItem(BackgroundWorker worker, PublishItem item, string path, bool overwrite, int progress)
        {
            byte[] buffer = new byte[1024];
            int pos = 0;
            int count = 0;

            string newFile = Path.Combine(path, item.GetFileName());
            if (File.Exists(newFile))
            {
                if (overwrite)
                {
                    File.Delete(newFile);
                    worker.ReportProgress(progress, new PublisherState(item, String.Format("File with same name already exists ({0}). File was overriten", newFile)));
                }
                else
                {
                    worker.ReportProgress(progress, new PublisherState(item, String.Format("File with same name already exists ({0}). File not copied (thumbnail also not copied).", newFile)));
                    return false;
                }
            }

            using (Stream stream = item.GetStream())
            {
                using (BinaryWriter writer = new BinaryWriter(File.Create(newFile)))
                {
                    // Copies in chunks of up to 1024 bytes until the bytes read reach the stream's
                    // length, writing only the count actually read.
                    while (pos < stream.Length)
                    {
                        count = stream.Read(buffer, 0, 1024);
                        writer.Write(buffer, 0, count);
                        pos += count;
                    }
                }
            }
            return true;
        }
    }
}
