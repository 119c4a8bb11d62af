using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cytelor.UI
{
	/// <summary>
	/// Event arguments for Hotkey action event.
	/// </summary>
	public class ActionCallEventArgs:EventArgs
	{
		private Hotkey hotkey;
		/// <summary>
		/// Stays Rectangle.Empty when built with the hotkey-only constructor.
		/// </summary>
		private Rectangle region;
		
		/// <summary>
		/// Init event arguments with a hotkey.
		/// </summary>
		/// <param name="hotkey">Hotkey of this event call.</param>
		public ActionCallEventArgs(Hotkey hotkey)
		{
			this.hotkey = hotkey;
		}
		
		public ActionCallEventArgs(Hotkey hotkey, Rectangle region)
		{
			this.hotkey = hotkey;
			this.region = region;
		}
		
		/// <summary>
		/// Hotkey event Arguments.
		/// </summary>
		/// <value>Hotkey triggered this event.</value>
		public Hotkey Hotkey
		{
			get {
				return hotkey;
			}
			set {
				hotkey = value;
			}
		}
		
		/// <summary>
		/// Area passed with the action call; empty unless given.
		/// </summary>
		public Rectangle Region
		{
			get {
				return region;
			}
			set {
				region = value;
			}
		}
	}
}
