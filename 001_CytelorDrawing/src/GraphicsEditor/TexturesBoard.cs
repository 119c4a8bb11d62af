/*
 * Fills a board with 64x64 texture items, one for each PNG file under the textures presets
 * directory and its subdirectories. When Paths returns no directory, the board is empty.
 */
using System.IO;
using System.Windows.Forms;
using Cytelor.UI;
using System.Collections.Generic;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class TexturesBoard : Board<string>
	{
		public TexturesBoard()
		{
			ItemSize = new System.Drawing.Size(64, 64);
		}

		public override BoardItem CreateItem(string val)
		{
			return new TextureBoardItem(val);
		}

		protected override IEnumerable<BoardItem> GetItems()
		{
			string texturesDirectory = Paths.GetTexturesPresetsDirectoryName();
			if (texturesDirectory != null)
			{
				DirectoryInfo di = new DirectoryInfo(texturesDirectory);
				FileInfo[] files = di.GetFiles("*.png", SearchOption.AllDirectories);
				foreach (FileInfo file in files)
				{
					yield return new TextureBoardItem(file.FullName);
				}
			}
			yield break;
		}
	}
}
