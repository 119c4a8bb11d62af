/*
 * Serializable snapshot of a bitmap tool. The constructor copies the base tool state and wraps the
 * tool's image in an image representative. GenerateOriginal rebuilds the tool through the base
 * path, then restores its image from that snapshot.
 */
using System;

using Cytelor.Drawing.GraphicsEditor;

namespace Cytelor.Drawing.Format
{
	[System.Serializable]
	public class BitmapToolRepresentative :ToolRepresentative
	{
		ImageDataRepresentative image;

		/// <summary>
		/// Leaves image null, so Image must be set before GenerateOriginal is called, because that
		/// method dereferences it.
		/// </summary>
		public BitmapToolRepresentative() { }
		public BitmapToolRepresentative(BitmapTool obj)
			:base(obj)
		{
			image = new ImageDataRepresentative(obj.Image);
		}

		protected override Tool CreateTool()
		{
			return new BitmapTool();
		}

		#region Image property
		/// <summary>
		/// Gets or sets bitmap image that the tool contains
		/// </summary>
		public ImageDataRepresentative Image
		{
			get { return image; }
			set { image = value; }
		}
		#endregion

		public override Tool GenerateOriginal()
		{
			BitmapTool tool = (BitmapTool)base.GenerateOriginal();
			tool.Image = image.GenerateOriginal();
			return tool;
		}

        public override void Dispose()
        {
            if (image != null) image.Dispose();
            base.Dispose();
        }
	}
}
