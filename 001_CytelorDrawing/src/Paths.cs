using System.Windows.Forms;
using System.IO;

using Cytelor.Drawing.Properties;

namespace Cytelor.Drawing {
	/// <summary>
	/// Provides helper members to retrieve application predefined paths.
	/// </summary>
	public static class Paths {

		/// <summary>
		/// Retrieves the textures presets directory full path.
		/// </summary>
		/// <returns>The full path if the directory exists, null otherwise.</returns>
		public static string GetTexturesPresetsDirectoryName() {

			string directory = Settings.Default.TexturesPresetsDirectory;

			// A setting that is not an existing directory is treated as relative to the
			// executable's folder.
			if (!Directory.Exists(directory)) { // not fully qualified path
				directory = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), directory); // try the executable directory

				// Null is returned when neither the setting nor the executable-relative path
				// exists.
				if (!Directory.Exists(directory))
					return null; // not found
			}

			return directory; // return full path
		}

	} // class Paths;

} // namespace Cytelor.Drawing;
