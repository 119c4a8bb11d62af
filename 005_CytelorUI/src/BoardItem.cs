using System;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cytelor.UI
{
	/// <summary>
	/// Base class for new types or collection
	/// </summary>
	public class BoardItem
	{
		protected object item;
		protected string text;

		/// <summary>
		/// Thumbnails drawn per requested size; a new size disposes those of the sizes before.
		/// </summary>
		Dictionary<Size, Bitmap> bitmapsCache = new Dictionary<Size, Bitmap>();

		public BoardItem()
		{
			bitmapsCache = new Dictionary<Size, Bitmap>(); ;
		}

		public BoardItem(object item, string text)
			: this()
		{
			this.item = item;
			this.text = text;
		}

		public BoardItem(object item)
			: this()
		{
			this.item = item;
		}
		
		protected virtual string GetItemText()
		{
			return item.ToString();
		}

		public object Item
		{
			get { return item; }
		}

		public string Text
		{
			get { return text; }
		}

		/// <summary>
		/// The same Bitmap instance comes back for equal sizes until another size is asked for,
		/// so callers must not keep, dispose or change it.
		/// </summary>
		public Bitmap ToBitmap(Size size)
		{
			if (bitmapsCache.ContainsKey(size))
			{
				return bitmapsCache[size];
			}

			Bitmap result = DrawToBitmap(size);
			// A bitmap item's own bitmap may stand in the cache; it stays the item's.
			foreach (Bitmap old in bitmapsCache.Values)
				if (old != item) old.Dispose();
			bitmapsCache.Clear();
			bitmapsCache.Add(size, result);

			return result;
		}

		protected virtual Bitmap DrawToBitmap(Size size)
		{
			return new Bitmap(size.Width, size.Height);
		}

		/// <summary>
		/// Equality and hash follow the wrapped item, so a BoardItem equals its raw item; item must
		/// not be null.
		/// </summary>
		public override bool Equals(object obj)
		{
			BoardItem other = obj as BoardItem;
			return other != null ? item.Equals(other.item) : item.Equals(obj);
		}

		public override int GetHashCode()
		{
			return item.GetHashCode();
		}
	}
}
