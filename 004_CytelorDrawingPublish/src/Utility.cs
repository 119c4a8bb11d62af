using System.Windows.Forms;
using System.IO;

using Cytelor.Drawing.Publish.Properties;

namespace Cytelor.Drawing.Publish
{
    /// <summary>
    /// Provides helper members to retrieve the publisher's predefined paths.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Retrieves the thumbnail icons presets directory full path.
        /// </summary>
        /// <returns>The full path if the directory exists, null otherwise.</returns>
        public static string GetThumbnailIconsPresetsDirectoryName()
        {
            string directory = Settings.Default.ThumbnailIconsPresetsDirectory;

            // A setting that is not an existing directory is treated as relative to the
            // executable's folder.
            if (!Directory.Exists(directory))
            {
                directory = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), directory);

                // Null is returned when neither the setting nor the executable-relative path
                // exists.
                if (!Directory.Exists(directory))
                    return null;
            }

            return directory;
        }
    }
}
