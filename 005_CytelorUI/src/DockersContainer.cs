/*
 * An MDI parent that keeps availableBounds, the screen rectangle its client area leaves after
 * visible docked dockers are taken away. Moving or resizing it, and a docker changing its dock,
 * visibility or size, all run UpdateLayoutByOwner. That method rebuilds the bounds and lays out
 * each docker in list order, so earlier dockers take the outer edges. Docker layouts are saved and
 * restored by form Name. The form also snaps itself to screen edges on idle, the same way
 * DockerForm does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Cytelor.UI
{
	/// <summary>
	/// Class that contain a list of DockerForm. It is neccesary for the dockers
	/// </summary>
	public class DockersContainer : Form
	{
		#region Internal fields

		/// <summary>
		/// In screen coordinates, because DockerForm places itself with these values as its
		/// Location.
		/// </summary>
		protected Rectangle availableBounds;
		protected List<DockerForm> dockers = new List<DockerForm>();

		#endregion

		public event EventHandler AvailableBoundsChanged;

		private bool layoutByScreen = true;

		public DockersContainer()
		{
			IsMdiContainer = true;
			Application.Idle += new EventHandler(Application_Idle);
		}

		public void ApplyDockingLayoutSettings(DockingLayoutSettings[] sets)
		{
			ResetAvailableBounds();
			foreach (DockingLayoutSettings set in sets) {
				foreach (DockerForm docker in dockers) {
					if (docker.Name == set.Name) {
						// Passing through None first makes the setter run and raise its event for
						// the saved side as well.
						docker.DockByOwner = DockStyle.None;
						docker.DockByOwner = set.DockByOwner;
						// The saved size is also kept as the docked thickness.
						docker.Size = docker.nodockingSize = set.Size;
						docker.Visible = set.Visible;
						docker.VisibleChanged += 
						    delegate(object sender, System.EventArgs e) {
						    	UpdateAvailableBounds();
						    };
						// Bounds shrink in the order of the settings array.
						UpdateAvailableBounds(docker);
						break;
					}
				}
			}
		}

		public DockingLayoutSettings[] GetDockingLayoutSettings()
		{
			List<DockingLayoutSettings> result = new List<DockingLayoutSettings>(dockers.Count);
			DockingLayoutSettings aux;
			foreach (DockerForm docker in dockers) {
				aux = new DockingLayoutSettings();
				aux.Name = docker.Name;
				aux.Size = docker.Size;
				aux.DockByOwner = docker.DockByOwner;
				aux.Visible = docker.Visible;
				result.Add(aux);
			}
			return result.ToArray();
		}

		/// <summary>
		/// Each docker reads AvailableBounds already reduced by the dockers before it, then takes
		/// its own strip away.
		/// </summary>
		public virtual void UpdateLayoutByOwner()
		{
			ResetAvailableBounds();
			for (int i = 0; i < dockers.Count; i++) {
				if (dockers[i] != null) {
					dockers[i].PerformLayoutByOwner();
					UpdateAvailableBounds(dockers[i]);
				}
			}
			OnAvailableBoundsChanged(EventArgs.Empty);
		}

		public Rectangle AvailableBounds
		{
			get {
				// Only an Empty value triggers a rebuild. Otherwise the value is returned as it
				// stands, even partway through UpdateLayoutByOwner.
				if (availableBounds == Rectangle.Empty) UpdateAvailableBounds();
				return availableBounds;
			}
		}

			protected virtual void OnAvailableBoundsChanged(EventArgs e)
			{
				if (AvailableBoundsChanged != null) AvailableBoundsChanged(this, e);
			}

		public virtual void UpdateAvailableBounds()
		{
			ResetAvailableBounds();
			for (int i = 0; i < dockers.Count; i++) {
				if (dockers[i] != null) {
					UpdateAvailableBounds(dockers[i]);
				}
			}
		}

		public virtual void ResetAvailableBounds()
		{
			int mh = MainMenuStrip == null ? 0 : MainMenuStrip.Height;
			// For Location (100,50), 3D border 2x2, caption 20, menu 24 and ClientSize 800x600,
			// this gives X 106, Y 100, width 796 and height 572.
			availableBounds = new Rectangle(Location.X + SystemInformation.Border3DSize.Width * 3, Location.Y + SystemInformation.CaptionHeight + mh + SystemInformation.Border3DSize.Height * 3, ClientSize.Width - SystemInformation.Border3DSize.Width * 2, ClientSize.Height - mh - SystemInformation.Border3DSize.Height * 2);
		}

		public void UpdateAvailableBounds(DockerForm docker)
		{
			// Undocked dockers leave the bounds as they are. Hidden ones are skipped in
			// GetAvailableBounds.
			if (docker != null && docker.DockByOwner != DockStyle.None) {
				availableBounds = GetAvailableBounds(availableBounds, docker);
			}
		}

		private Rectangle GetAvailableBounds(Rectangle bounds, DockerForm docker)
		{
			Rectangle result = bounds;
			if (docker.Visible) {
				switch (docker.DockByOwner) {
					case DockStyle.Bottom:
						// Bottom and Right only shrink the rectangle, while Top and Left also move
						// its origin.
						result.Height -= docker.Height;
						break;
					case DockStyle.Top:
						result.Y += docker.Height;
						result.Height -= docker.Height;
						break;
					case DockStyle.Left:
						result.X += docker.Width;
						result.Width -= docker.Width;
						break;
					case DockStyle.Right:
						result.Width -= docker.Width;
						break;
				}
			}
			return result;
		}

		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			UpdateLayoutByOwner();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			UpdateLayoutByOwner();
		}

		protected override void OnShown(EventArgs e)
		{
			// First launch of the dockers
			for (int i = 0; i < dockers.Count; i++) {
				// Showing with this form as owner sets Owner, which PerformLayoutByOwner needs
				// before it does anything.
				dockers[i].Show(this);
			}

			// The container wait a resize or reposition of any DockerForm
			foreach (DockerForm docker in dockers) {
				// Handlers are attached after the first Show, so showing the dockers does not run
				// them.
				docker.DockByOwnerChanged += new EventHandler(docker_DockByOwnerChanged);
				docker.VisibleChanged += new EventHandler(docker_VisibleChanged);
				docker.SizeChanged += new EventHandler(d_SizeChanged);
			}
			base.OnShown(e);
		}

		void d_SizeChanged(object sender, EventArgs e)
		{
			UpdateLayoutByOwner();
		}

		void docker_VisibleChanged(object sender, EventArgs e)
		{
			UpdateLayoutByOwner();
		}

		void docker_DockByOwnerChanged(object sender, EventArgs e)
		{
			DockerForm docker = (DockerForm)sender;
			// Moving the docker to the end makes the most recently docked one innermost.
			dockers.Remove(docker);
			dockers.Add(docker);
			UpdateLayoutByOwner();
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

		private bool screenDockDone = false;

		private void Application_Idle(object sender, EventArgs e)
		{
			// Snapping is skipped while the form is maximized or minimized.
			if (WindowState == FormWindowState.Normal && layoutByScreen == true && screenDockDone == false) {
				// Si trabaja muy rapido, hay que capturar que app.idle no se
				// dispare muchas veces mientras dispara, con "systemInformation.DragFullWindows a false"
				int GAP = SystemInformation.CaptionHeight;
				foreach (Screen sc in Screen.AllScreens) {
					Rectangle ab = sc.WorkingArea;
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
						screenDockDone = false;
						break;
					}
				}
			}
		}

	}
}
