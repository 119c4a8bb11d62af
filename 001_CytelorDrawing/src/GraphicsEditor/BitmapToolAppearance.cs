/*
 * Appearance settings for a bitmap tool, holding one opacity value from 1.0 (opaque) to 0.0 (fully
 * transparent). Every assignment raises TransparencyChanged, even when the value is the same, and
 * Clone copies the value through that setter. One static editor is shared by all instances and is
 * rebound to whichever appearance last asked for it.
 */
using System;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class BitmapToolAppearance :ToolAppearance
	{
		public BitmapToolAppearance() { }

		#region Transparency property

		/// <summary>
		/// Defaults to fully opaque.
		/// </summary>
		float transparency = 1.0f;
		/// <summary>
		/// Gets or sets степень прозрачности рисунка (1.0f - непрозрачный, 0.0f - полностью прозрачный)
		/// </summary>
		public float Transparency
		{
			get { return transparency; }
			set { transparency = value; OnTransparencyChanged(EventArgs.Empty); }
		}

		#endregion

		#region TransparencyChanged event

		EventHandler transparencyChanged;
		/// <summary>
		/// Raises when Transparency property value was changed
		/// </summary>
		public event EventHandler TransparencyChanged
		{
			add
			{
				transparencyChanged += value;
			}
			remove
			{
				transparencyChanged -= value;
			}
		}

		protected virtual void OnTransparencyChanged(EventArgs e)
		{
			if (transparencyChanged != null) transparencyChanged(this, e);
		}
		#endregion

		static ToolAppearanceEditor editor = null;
		public override ToolAppearanceEditor GetEditor()
		{
			// Recreates the shared editor once it has been disposed; otherwise reuses it and
			// points it at this instance, so one editor serves only the most recently requested
			// appearance.
			if (editor == null || editor.IsDisposed) editor = new BitmapToolAppearanceEditor(this);
			else if (editor.Appearance != this) editor.Appearance = this;
			return editor;
		}

		public override object Clone()
		{
			BitmapToolAppearance clone = (BitmapToolAppearance)base.Clone();
			clone.Transparency = transparency;
			return clone;
		}

        public override bool Equals(object obj)
        {
            if (typeof(BitmapToolAppearance).IsInstanceOfType(obj))
            {
                BitmapToolAppearance clone = (BitmapToolAppearance)obj;
                return transparency == clone.Transparency;
            }
            else return false;
        }

        public override int GetHashCode()
        {
            return (int)(((long)base.GetHashCode() + (long)transparency.GetHashCode()) / 2);
        }
	}
}
