using System;

namespace Cytelor.UI
{
	/// <summary>
	/// EventArgs to contain a BoardItem
	/// </summary>
	public class BoardItemEventArgs : EventArgs
	{
		private BoardItem item;

		/// <summary>
		/// Create a BoardItem event argument
		/// </summary>
		/// <param name="item"></param>
		public BoardItemEventArgs(BoardItem item)
		{
			this.item = item;
		}

		/// <summary>
		/// Get or set the board item
		/// </summary>
		public BoardItem Item
		{
			get { return item; }
			set { item = value; }
		}
	}
}
