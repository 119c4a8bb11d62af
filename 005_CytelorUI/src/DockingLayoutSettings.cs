using System;
using System.Windows.Forms;
using System.Drawing;

namespace Cytelor.UI
{
	[Serializable]
	public sealed class DockingLayoutSettings
	{
		private string name = String.Empty;
		private DockStyle dockByOwner;
		private Size size = Size.Empty;
		private bool visible = true;


		public DockingLayoutSettings()
		{
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public DockStyle DockByOwner
		{
			get { return dockByOwner; }
			set { dockByOwner = value; }
		}

		public Size Size
		{
			get { return size; }
			set { size = value; }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		public static string DockingLayoutToString(DockingLayoutSettings dls)
		{
			// Fields are separated by commas, so Name must not contain one. SizeConverter joins
			// width and height with the current culture's list separator; a comma there becomes
			// ':', so 300x200 gives "Panel,Left,300: 200,True".
			return string.Format( "{0},{1},{2},{3}",
				dls.Name,
				dls.DockByOwner.ToString(),
				new SizeConverter().ConvertToString(dls.Size).Replace(',', ':'),
				dls.Visible
			);
		}

		public static DockingLayoutSettings DockingLayoutFromString(string val)
		{
			DockingLayoutSettings dls = new DockingLayoutSettings();
			string[] lines = val.Split( ',' );
			
			dls.Name = lines[0];
			dls.DockByOwner = (DockStyle)Enum.Parse(typeof(DockStyle), lines[1]);
			// This reverses the ':' substitution before parsing. val needs at least four fields,
			// or indexing throws.
			dls.Size = (Size)new SizeConverter().ConvertFromString(lines[2].Replace(':',','));
			dls.Visible = bool.Parse( lines[3] );

			return dls;
		}
	}
}
