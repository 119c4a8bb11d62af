/*
 * Binds a FileSystemPublisher's settings (target folder, optional separate images and thumbnails
 * folders, overwrite flag) to the editor's controls in both directions. The Publisher setter
 * copies publisher values into the controls, and checkbox events and validator WasValidated events
 * copy control values back into the publisher. The safeAction flag wraps each direction, so
 * control events raised by a programmatic update do not write back into the publisher. The three
 * field validators are grouped under one aggregate validator, and changes in its validity are
 * re-raised through OnIsValidChanged.
 */
using System.Windows.Forms;
using System.IO;
using Cytelor.UI;

namespace Cytelor.Drawing.Publish
{
    public partial class FileSystemPublisherEditor : PublisherEditor
    {
        /// <summary>
        /// Lazily built cache of the target's subdirectories for folder-name autocomplete; null
        /// means it must be rebuilt, and it is cleared whenever the publisher's target changes.
        /// </summary>
        AutoCompleteStringCollection subdirectories;

        public FileSystemPublisherEditor()
        {
            // The target passes when it is non-empty and either the folder or its parent exists,
            // so a folder not yet created is accepted when its parent exists.
            targetValidator.Criteria = e => {
                if (targetTextBox.Text.Length == 0)
                    return false;
                DirectoryInfo target = new DirectoryInfo(targetTextBox.Text);
                return target.Exists || (target.Parent != null && target.Parent.Exists);
            };
            // A folder name is required only while its checkbox is checked; unchecked, even an
            // empty box passes.
            imagesFolderValidator.Criteria = e => !imagesInSeparateFolderCheckBox.Checked
                || imagesFolderTextBox.Text.Length > 0;
            thumbnailsFolderValidator.Criteria = e => !thumbnailsInSeparateFolderCheckBox.Checked
                || thumbnailsFolderTextBox.Text.Length > 0;
            // Grouping the validators lets IsValid and IsValidChanged reflect all three fields at
            // once.
            validator.Validators = new IValidator[] { targetValidator, imagesFolderValidator, thumbnailsFolderValidator };
            validator.IsValidChanged += new System.EventHandler(validator_IsValidChanged);
        }

        void validator_IsValidChanged(object sender, System.EventArgs e)
        {
            OnIsValidChanged(System.EventArgs.Empty);
        }

        public override bool IsValid
        {
            get
            {
                // Both the base validation and every grouped field validator must pass.
                return base.Validate() && validator.IsValid;
            }
        }
        /// <summary>
        /// Return new instance of publisher.
        /// </summary>
        protected override Publisher CreatePublisher()
        {
            return new FileSystemPublisher();
        }

        /// <summary>
        /// Cast view of the base Publisher; it is null when no publisher is set.
        /// </summary>
        private FileSystemPublisher pub { get { return (FileSystemPublisher)Publisher; } }

        public override Publisher Publisher
        {
            get { return base.Publisher; }
            set
            {
                base.Publisher = value;
                if (pub != null)
                {
                    // Dropping the cache makes the next focus on a folder box rescan the new
                    // target.
                    pub.TargetChanged += delegate
                    {
                        subdirectories = null;
                    };
                    // The guard stops the CheckedChanged and WasValidated handlers fired by these
                    // assignments from pushing the same values back into the publisher.
                    if (!safeAction)
                    {
                        safeAction = true;
                        targetTextBox.Text = pub.Target;
                        imagesFolderTextBox.Text = pub.ImagesFolder;
                        imagesInSeparateFolderCheckBox.Checked = pub.ImagesInSeparateFolder;
                        thumbnailsFolderTextBox.Text = pub.ThumbnailsFolder;
                        thumbnailsInSeparateFolderCheckBox.Checked = pub.ThumbnailsInSeparateFolder;
                        overwriteCheckBox.Checked = pub.Overwrite;
                        safeAction = false;
                    }
                }
            }
        }

        /// <summary>
        /// Get collection of subdirectory names.
        /// </summary>
        public AutoCompleteStringCollection Subdirectories
        {
            get
            {
                if (subdirectories == null)
                {
                    subdirectories = new AutoCompleteStringCollection();
                    // A missing target leaves an empty but non-null collection, which is not
                    // rescanned until the target changes; entries are the paths
                    // Directory.GetDirectories returns, not bare names.
                    if (Directory.Exists(pub.Target))
                        subdirectories.AddRange(Directory.GetDirectories(pub.Target));
                }
                return subdirectories;
            }
        }

        /// <summary>
        /// Enter to images folder text box
        /// </summary>
        private void imagesFolderTextBox_Enter(object sender, System.EventArgs e)
        {
            // Reading Subdirectories first rebuilds the field if needed, so the assignment uses
            // the current collection and happens only after a rebuild.
            if (imagesFolderTextBox.AutoCompleteCustomSource != Subdirectories)
                imagesFolderTextBox.AutoCompleteCustomSource = subdirectories;
        }

        /// <summary>
        /// Enter to thumbnails folder text box.
        /// </summary>
        private void thumbnailsFolderTextBox_Enter(object sender, System.EventArgs e)
        {
            if (thumbnailsFolderTextBox.AutoCompleteCustomSource != Subdirectories)
                thumbnailsFolderTextBox.AutoCompleteCustomSource = subdirectories;
        }

        /// <summary>
        /// Just show folder browser dialog.
        /// </summary>
        private void browseButton_Click(object sender, System.EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                // Both the box and the publisher are set here, and the guard keeps the target
                // validator's handler from assigning the target a second time.
                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                    targetTextBox.Text = pub.Target = folderBrowserDialog.SelectedPath;
                safeAction = false;
            }
        }

        /// <summary>
        /// Change properties depens on state.
        /// </summary>
        private void imagesInSeparateFolderCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                pub.ImagesInSeparateFolder = imagesInSeparateFolderCheckBox.Checked;
                // The folder validator's criterion reads this checkbox, so its result must be
                // recomputed when the checkbox changes.
                imagesFolderValidator.Validate();
                safeAction = false;
            }
            // This runs outside the guard so the text box's enabled state also follows values
            // loaded by the Publisher setter.
            imagesFolderTextBox.Enabled = imagesInSeparateFolderCheckBox.Checked;
        }

        /// <summary>
        /// Change properties depens on state.
        /// </summary>
        private void thumbnailsInSeparateFolderCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                pub.ThumbnailsInSeparateFolder = thumbnailsInSeparateFolderCheckBox.Checked;
                thumbnailsFolderValidator.Validate();
                safeAction = false;
            }
            thumbnailsFolderTextBox.Enabled = thumbnailsInSeparateFolderCheckBox.Checked;
        }

        /// <summary>
        /// Change overwrite state.
        /// </summary>
        private void overwriteCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                pub.Overwrite = overwriteCheckBox.Checked;
                safeAction = false;
            }
        }

        #region validation
        /// <summary>
        /// Change target.
        /// </summary>
        private void targetValidator_WasValidated(object sender, System.EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                // An invalid target is not copied, so the publisher keeps its last valid target.
                if (targetValidator.IsValid)
                    pub.Target = targetTextBox.Text;
                safeAction = false;
            }
        }

        /// <summary>
        /// Change images folder.
        /// </summary>
        private void imagesFolderValidator_WasValidated(object sender, System.EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                // Trim removes invalid path characters only from the ends of the name; such
                // characters inside the name stay.
                if (imagesFolderValidator.IsValid)
                    pub.ImagesFolder = imagesFolderTextBox.Text.Trim(Path.GetInvalidPathChars());
                safeAction = false;
            }
        }

        /// <summary>
        /// Change thumbnails folder.
        /// </summary>
        private void thumbnailsFolderValidator_WasValidated(object sender, System.EventArgs e)
        {
            if (!safeAction)
            {
                safeAction = true;
                if (thumbnailsFolderValidator.IsValid)
                    pub.ThumbnailsFolder = thumbnailsFolderTextBox.Text.Trim(Path.GetInvalidPathChars());
                safeAction = false;
            }
        }
        #endregion

        /// <summary>
        /// Size changed.
        /// </summary>
        void onNeedResize(object sender, System.EventArgs e)
        {
            // Raised when the caption expands or collapses the table, or when the table's size
            // changes, so the editor's size follows its content.
            FitToSize();
        }
    }
}
