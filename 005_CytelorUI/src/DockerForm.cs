/*
 * A tool window that can dock to one side of its owning DockersContainer or snap to the edges of a
 * screen's working area. Moving it with the cursor inside the owner's AvailableBounds picks a side
 * from where the cursor lies. With full-window dragging the side waits in newDock until
 * Application.Idle; otherwise it is applied at once. PerformLayoutByOwner places and sizes the
 * form against AvailableBounds, and safeLocation stops the resize and move handlers from reacting
 * to those changes. Closing only hides the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Cytelor.UI
{
	/// <summary>
	/// This is a docking support for Win Form Application
	/// </summary>
	public class DockerForm : Form
	{
		#region events

			public event EventHandler DockerMovingChanged;

			public event EventHandler DockByOwnerChanged;

			public event EventHandler LayoutByOwnerChanged;

		#endregion

		#region Private fields

		private bool dockerMoving = false;
		/// <summary>
		/// Set while one idle pass snaps the form to a screen, and cleared before that pass ends.
		/// </summary>
		private bool screenDockDone = false;
		private DockStyle dockByOwner = DockStyle.None;
		private bool layoutByOwner = false;
		private bool layoutByScreen = true;
		/// <summary>
		/// False while a side picked during a full-window drag waits in newDock to be applied on
		/// idle.
		/// </summary>
		private bool docked = true;
		/// <summary>
		/// The docked thickness: Height is used when docked Top or Bottom, Width when docked Left
		/// or Right.
		/// </summary>
		public Size nodockingSize = Size.Empty;
		private DockStyle lastDockStyle;
		/// <summary>
		/// True while this class moves or sizes the form itself, so OnResize and LayoutMoved ignore
		/// the change.
		/// </summary>
		private bool safeLocation = false;
		/// <summary>
		/// Kept by OnResize so LayoutMoved can tell a plain move (size unchanged) from a resize.
		/// </summary>
		private Size lastSize;
		private DockStyle newDock;

		#endregion

		public DockerForm()
		{
			SuspendLayout();
			// 
			// DockerForm
			// 
			ClientSize = new System.Drawing.Size(172, 153);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			SizeGripStyle = SizeGripStyle.Hide;
			ResumeLayout(false);

			Application.Idle += new EventHandler(Application_Idle);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			// Cancelling keeps the form and its settings alive, so it can be shown again later.
			e.Cancel = true;
			Hide();
		}

		[DefaultValue(false)]
		public bool DockerMoving
		{
			get {
				return dockerMoving;
			}
			set {
				dockerMoving = value;
				OnDockerMovingChanged(EventArgs.Empty);
			}
		}

			protected virtual void OnDockerMovingChanged(EventArgs e)
			{
				if (DockerMovingChanged != null) {
					DockerMovingChanged(this, e);
				}
			}

		public DockStyle DockByOwner
		{
			get {
				return dockByOwner;
			}
			set {
				lastDockStyle = dockByOwner;
				dockByOwner = value;
				// Docking to a side turns on owner layout, whose setter lays the form out at once.
				// Setting None leaves LayoutByOwner as it is.
				if (dockByOwner != DockStyle.None) {
					LayoutByOwner = true;
				}
				OnDockByOwnerChanged(EventArgs.Empty);
			}
		}

		private bool ShouldSerializeDockByOwner()
		{
			return (dockByOwner != DockStyle.None);
		}

		private void ResetDockByOwner()
		{
			dockByOwner = DockStyle.None;
		}

			protected virtual void OnDockByOwnerChanged(EventArgs e)
			{
				if (DockByOwnerChanged != null) {
					DockByOwnerChanged(this, e);
				}
			}

		[DefaultValue(true)]
		public bool LayoutByScreen
		{
			get {
				return layoutByScreen;
			}
			set {
				layoutByScreen = value;
			}
		}

		[DefaultValue(false)]
		public bool LayoutByOwner
		{
			get {
				return layoutByOwner;
			}
			set {
				layoutByOwner = value;
				PerformLayoutByOwner();
				OnLayoutByOwnerChanged(EventArgs.Empty);
			}
		}

			protected virtual void OnLayoutByOwnerChanged(EventArgs e)
			{
				if (LayoutByOwnerChanged != null) {
					LayoutByOwnerChanged(this, e);
				}
			}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The size at load becomes the first docked thickness.
			nodockingSize = Size;
			PerformLayoutByOwner();
		}

		public void PerformLayoutByOwner()
		{
			if (layoutByOwner && Owner != null) {
				DockStyle lastDockByOwner = dockByOwner;
				// Cleared while the owner's bounds are read, so that if they are rebuilt now this
				// form is not subtracted from them.
				dockByOwner = DockStyle.None;
				// Owner must be a DockersContainer, or this cast throws.
				Rectangle ab = ((DockersContainer)Owner).AvailableBounds;
				safeLocation = true;	// Desactiva la actualizacin
				switch (lastDockByOwner) {
					case DockStyle.Top:
						Location = new Point(ab.Left, ab.Top);
						Width = ab.Width;
						Height = nodockingSize.Height;
						break;
					case DockStyle.Bottom:
						Location = new Point(ab.Left, ab.Bottom - Height);
						Width = ab.Width;
						Height = nodockingSize.Height;
						break;
					case DockStyle.Left:
						Location = new Point(ab.Left, ab.Top);
						Height = ab.Height;
						Width = nodockingSize.Width;
						break;
					case DockStyle.Right:
						Location = new Point(ab.Right - Width, ab.Top);
						Height = ab.Height;
						Width = nodockingSize.Width;
						break;
				}
				safeLocation = false;
				dockByOwner = lastDockByOwner;
				// Clears any side still waiting from a drag.
				docked = true;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (safeLocation == false) {
				// A maximized or minimized docker goes back to Normal with its dock cleared, so
				// the nested resize records no thickness. Assigning DockByOwner again then lays it
				// out.
				if (WindowState != FormWindowState.Normal) {
					DockStyle lastDock = dockByOwner;
					dockByOwner = DockStyle.None;
					WindowState = FormWindowState.Normal;
					DockByOwner = lastDock;
					return;
				}
				// Resizing a docked form keeps the new thickness, and the event lets the container
				// lay out again.
				if (dockByOwner == DockStyle.Top || dockByOwner == DockStyle.Bottom) {
					nodockingSize.Height = Height;
					OnDockByOwnerChanged(EventArgs.Empty);
				}
				if (dockByOwner == DockStyle.Left || dockByOwner == DockStyle.Right) {
					nodockingSize.Width = Width;
					OnDockByOwnerChanged(EventArgs.Empty);
				}
			}
			// Updated even when safeLocation is set, so the move that follows is not taken for a
			// resize.
			lastSize = Size;	// Para evitar conflictos con OnMove
		}

		private void LayoutMoved()
		{
			// Comparamos si es un evento de move o resize usando el tama?o
			if (lastSize == Size && layoutByOwner && !safeLocation && Owner != null) {

				// Por tema de coordenadas necesitamos saber la cara que estamos rodeando
				// con el puntero del modo, pero el location no refleja eso
				DockStyle lastDockByOwner = dockByOwner;
				dockByOwner = DockStyle.None;
				Rectangle ab = ((DockersContainer)Owner).AvailableBounds;
				dockByOwner = lastDockByOwner;

				Point po;
				po = new Point(Cursor.Position.X - ab.X, Cursor.Position.Y - ab.Y);

				if (ab.Contains(Cursor.Position)) {
					DockStyle dockStyle = DockStyle.None;
					// The two diagonals of ab split it into four triangles. For ab 400x200 and po
					// (100,150): Bajo = 0.5*100 = 50 and Alto = 0.5*300 = 150. Since 150 > 50 but
					// not > 150, the side is Left.
					float Bajo = ((float)ab.Height / (float)ab.Width) * po.X;
					float Alto = ((float)ab.Height / (float)ab.Width) * (ab.Width - po.X);
					if (po.Y > Bajo) {
						if (po.Y > Alto) {
							dockStyle = DockStyle.Bottom;
						} else {
							dockStyle = DockStyle.Left;
						}
					} else {
						if (po.Y > Alto) {
							dockStyle = DockStyle.Right;
						} else {
							dockStyle = DockStyle.Top;
						}
					}
					// During a full-window drag, move events keep coming, so docking waits for
					// idle.
					if (SystemInformation.DragFullWindows) {
						newDock = dockStyle;
						docked = false;
					} else {
						DockByOwner = dockStyle;
					}
				} else {
					// Leaving the owner's area undocks, but only if something was docked or
					// waiting.
					if (newDock != DockStyle.None || dockByOwner != DockStyle.None) {
						newDock = DockStyle.None;
						DockByOwner = DockStyle.None;
						docked = true;
					}
				}
			}
		}

		protected override void OnMove(EventArgs e)
		{
			base.OnMove(e);
			LayoutMoved();
		}

		private void Application_Idle(object sender, EventArgs e)
		{
			// Returns early, so screen snapping never runs while a dock is pending.
			if (docked == false && newDock != dockByOwner) {
				if (SystemInformation.DragFullWindows) {
					DockByOwner = newDock;
					docked = true;
				}
				return;
			}
			if (layoutByScreen == true && dockByOwner == DockStyle.None && screenDockDone == false) {
				// Si trabaja muy rapido, hay que capturar que app.idle no se
				// dispare muchas veces mientras dispara, con "systemInformation.DragFullWindows a false"
				foreach (Screen sc in Screen.AllScreens) {
					int GAP = SystemInformation.CaptionHeight;
					Rectangle ab = sc.WorkingArea;
					// Snaps an edge lying near a working-area edge. With GAP 20 and Left 5 pixels
					// right of ab.Left, Left becomes ab.Left. Near the opposite edge too, the form
					// also takes the full width or height.
					if (Left - ab.Left < GAP && ab.Left - Left < GAP && Left != ab.Left) {
						screenDockDone = true;
						Left = ab.Left;
						if (ab.Right - Right < 16 && Right - ab.Right < GAP && Right != ab.Right) {
							Width = ab.Width;
						}
					}
					if (Top - ab.Top < 16 && ab.Top - Top < GAP && Top != ab.Top) {
						screenDockDone = true;
						Top = ab.Top;
						if (ab.Bottom - Bottom < 16 && Bottom - ab.Bottom < GAP && Bottom != ab.Bottom) {
							Height = ab.Height;
						}
					}
					if (ab.Right - Right < 16 && Right - ab.Right < GAP && Right != ab.Right) {
						screenDockDone = true;
						Left = ab.Right - Width;
						if (Left - ab.Left < 16 && ab.Left - Left < GAP && Left != ab.Left) {
							Left = ab.Left;
							Width = ab.Width;
						}
					}
					if (ab.Bottom - Bottom < 16 && Bottom - ab.Bottom < GAP && Bottom != ab.Bottom) {
						screenDockDone = true;
						Top = ab.Bottom - Height;
						if (Top - ab.Top < 16 && ab.Top - Top < GAP && Top != ab.Top) {
							Top = ab.Top;
							Height = ab.Height;
						}
					}
					// Una vuelta sola por screen, perdemos algo de rendimiento
					if (screenDockDone) {
						// Only the first screen that snaps the form is handled in a pass. The flag
						// is reset so later idle passes can snap again.
						screenDockDone = false;
						break;
					}
				}
			}
		}
	}
}
