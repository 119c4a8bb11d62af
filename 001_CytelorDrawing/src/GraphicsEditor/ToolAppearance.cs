using System;
using System.Runtime.CompilerServices;

namespace Cytelor.Drawing.GraphicsEditor
{
	/// <summary>
	/// Represents a dynamic appearance abstraction for the <see cref="ToolAppearance"/>
	/// class.
	/// </summary>
	[Serializable()]
	public class ToolAppearance : ICloneable, IDisposable
	{
		private bool shadow;
		private EventHandler shadowChanged;
		private bool glow;
		private EventHandler glowChanged;

		/// <summary>
		/// Gets or sets whether to have a drop-shadow.
		/// </summary>
		public bool Shadow
		{
			get { return shadow; }
			set
			{
				// The event is raised on every set, even when the value does not change.
				shadow = value;
				OnShadowChanged(EventArgs.Empty);
			}
		}
		/// <summary>
		/// Occurs when <see cref="Shadow"/> is changed.
		/// </summary>
		public event EventHandler ShadowChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { shadowChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { shadowChanged -= value; }
		}
		/// <summary>
		/// Raises the <see cref="ShadowChanged"/> event.
		/// </summary>
		protected virtual void OnShadowChanged(EventArgs e)
		{
			if (shadowChanged != null)
				shadowChanged (this, e);
		}

		/// <summary>
		/// Gets or sets whether to have a subtle glow effect.
		/// </summary>
		public bool Glow
		{
			get { return glow; }
			set
			{
				glow = value;
				OnGlowChanged(EventArgs.Empty);
			}
		}
		/// <summary>
		/// Occurs when <see cref="Glow"/> is changed.
		/// </summary>
		public event EventHandler GlowChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { glowChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { glowChanged -= value; }
		}
		/// <summary>
		/// Raises the <see cref="GlowChanged"/> event.
		/// </summary>
		protected virtual void OnGlowChanged(EventArgs e)
		{
			if (glowChanged != null)
				glowChanged(this, e);
		}

		/// <summary>
		/// Static, so one editor is shared by all instances. GetEditor retargets it to the caller,
		/// and any editor handed out earlier now edits this instance instead.
		/// </summary>
		private static ToolAppearanceEditor editor;
		/// <summary>
		/// Gets an editor for this <see cref="ToolAppearance"/> instance.
		/// </summary>
		public virtual ToolAppearanceEditor GetEditor()
		{
			if (editor == null || editor.IsDisposed)
				editor = new ToolAppearanceEditor(this);
			else if (editor.Appearance != this)
				editor.Appearance = this;

			return editor;
		}

		/// <summary>
		/// Determines whether two instances are considered equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			// IsInstanceOfType accepts subclasses and returns false for null.
			if (!(typeof(ToolAppearance).IsInstanceOfType(obj)))
				return false;
			ToolAppearance m = (ToolAppearance)obj;
			// Only Shadow and Glow are compared; state added by a subclass is ignored.
			return (shadow == m.Shadow && glow == m.Glow);
		}

		/// <summary>
		/// Serves as the default hash function.
		/// </summary>
		public override int GetHashCode()
		{
			return shadow.GetHashCode() * 3 + glow.GetHashCode();
		}

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		public virtual object Clone()
		{
			// MemberwiseClone also copies the event fields, so the clone starts with the
			// original's subscribers, and they receive the clone as sender.
			ToolAppearance n = (ToolAppearance)MemberwiseClone();
			return n;
		}

		#endregion
		#region IDisposable Members
		/// <summary>
		/// Disposes of all related resources.
		/// </summary>
		public virtual void Dispose()
		{
		}
		#endregion
	}
}
