using System;
using System.Drawing;
using System.Drawing.Text;
using Cytelor.Drawing.Format;
using System.Drawing.Drawing2D;

namespace Cytelor.Drawing.GraphicsEditor {
	/// <summary>
	/// Abstract base class for all figural tools.
	/// </summary>
	public abstract class Tool : ICloneable, IDisposable {
		#region Member fields

		/// <summary>
		/// Tool title.
		/// </summary>
		private string title = "";
		/// <summary>
		/// Tool visibility.
		/// </summary>
		private bool visible = true;
		/// <summary>
		/// Tool lockedness.
		/// </summary>
		private bool locked;
		/// <summary>
		/// Tool docking policy.
		/// </summary>
		private ToolDockStyle dock;
		/// <summary>
		/// Bounding rectangle for this tool.
		/// </summary>
		protected RectangleF bounds = new RectangleF(0, 0, 60, 40);
		/// <summary>
		/// Tool appearance.
		/// </summary>
		protected ToolAppearance appearance;
		/// <summary>
		/// Is tool rendered or not
		/// </summary>
		protected bool rendered = false;
		#endregion

		#region Abstract members
		/// <summary>
		/// Draw tool on graphics instance.
		/// </summary>
		/// <param name="g">Graphics instance.</param>
		public abstract void DrawTool(Graphics g);
		/// <summary>
		/// Draw tool in a single color.
		/// </summary>
		/// <param name="g">Graphics instance.</param>
		/// <param name="brush">The color of a tool.</param>
		public abstract void DrawToolColored(Graphics g, Brush brush);
		/// <summary>
		/// Draw tool in "work mode" (likely rough copies of tool without any visual effects)
		/// </summary>
		/// <param name="g">Graphics instance.</param>
		public abstract void DrawToolRough(Graphics g);
		/// <summary>
		/// Check, if specified point belongs to this tool.
		/// </summary>
		/// <param name="p">Point to check.</param>
		/// <returns>True, if specified point belongs to this tool. False otherwise.</returns>
		public abstract bool ContainsPoint(PointF p);
		/// <summary>
		/// Check, if specified rectangle is inside this tool.
		/// </summary>
		/// <param name="r">Rectangle to check.</param>
		/// <returns>True, if specified rectangle is inside this tool. False otherwise.</returns>
		public abstract bool ContainsRectangle(RectangleF r);
		/// <summary>
		/// Return array of tool's points.
		/// </summary>
		/// <returns>Tool's points.</returns>
		public abstract PointF[] GetPoints();
		/// <summary>
		/// Scale the tool without applying to any internal scales/proportions.
		/// </summary>
		/// <param name="sizeX">New width, to set to.</param>
		/// <param name="sizeY">New height, to set to.</param>
		public abstract void SimpleScaleTo(float sizeX, float sizeY);
		/// <summary>
		/// Move the tool.
		/// </summary>
		/// <param name="locationX">New x coordinate of tool's bounding upper-left-most angle.</param>
		/// <param name="locationY">New y coordinate of tool's bounding upper-left-most angle.</param>
		public abstract void SimpleMove(float locationX, float locationY);
		/// <summary>
		/// Create representative of this tool for storing.
		/// </summary>
		/// <returns>New representative instance.</returns>
		public abstract ToolRepresentative CreateRepresentative();
		#endregion

		#region Title

		/// <summary>
		/// Get or set tool title.
		/// </summary>
		public virtual string Title {
			get { return title; }
			set { title = value; OnTitleChanged(EventArgs.Empty); }
		}
		/// <summary>
		/// Fired when tool title changes.
		/// </summary>
		public event EventHandler TitleChanged;
		/// <summary>
		/// Invoke the TitleChanged event, if any.
		/// </summary>
		/// <param name="e">Arguments to pass to any TitleChanged event handlers.</param>
		/// <remarks>
		/// If overriding this and handling this event yourself, be sure to call
		/// the base class's implementation of this method.
		/// </remarks>
		protected virtual void OnTitleChanged(EventArgs e) {
			if (TitleChanged != null)
				TitleChanged(this, e);
		}
		#endregion

		#region Visibility

		/// <summary>
		/// Get or set tool visibility.
		/// </summary>
		public virtual bool Visible {
			get { return visible; }
			set { visible = value; OnVisibleChanged(EventArgs.Empty); }
		}
		/// <summary>
		/// Fired when tool visibility property changes.
		/// </summary>
		public event EventHandler VisibleChanged;
		/// <summary>
		/// Invoke the VisibleChanged event, if any.
		/// </summary>
		/// <param name="e">Arguments to pass to any VisibleChanged event handlers.</param>
		/// <remarks>
		/// If overriding this and handling this event yourself, be sure to call
		/// the base class's implementation of this method.
		/// </remarks>
		protected virtual void OnVisibleChanged(EventArgs e) {
			if (VisibleChanged != null)
				VisibleChanged(this, e);
		}
		#endregion

		#region Lockedness

		/// <summary>
		/// Get or set tool locked state.
		/// </summary>
		public virtual bool Locked {
			get { return locked; }
			set { locked = value; OnLockedChanged(EventArgs.Empty); }
		}
		/// <summary>
		/// Fired when tool locked state changes.
		/// </summary>
		public event EventHandler LockedChanged;
		/// <summary>
		/// Invoke the LockedChanged event, if any.
		/// </summary>
		/// <param name="e">Arguments to pass to any LockedChanged event handlers.</param>
		/// <remarks>
		/// If overriding this and handling this event yourself, be sure to call
		/// the base class's implementation of this method.
		/// </remarks>
		protected virtual void OnLockedChanged(EventArgs e) {
			if (LockedChanged != null)
				LockedChanged(this, e);
		}
		#endregion

		#region Dock policy

		/// <summary>
		/// Gets or set tool docking policy.
		/// </summary>
		public ToolDockStyle Dock {
			get { return dock; }
			set { dock = value; OnDockChanged(EventArgs.Empty); }
		}
		/// <summary>
		/// Fired when tool dock property changes.
		/// </summary>
		public event EventHandler DockChanged;
		/// <summary>
		/// Invoke the DockChanged event, if any.
		/// </summary>
		/// <param name="e">Arguments to pass to any DockChanged event handlers.</param>
		/// <remarks>
		/// If overriding this and handling this event yourself, be sure to call
		/// the base class's implementation of this method.
		/// </remarks>
		protected virtual void OnDockChanged(EventArgs e) {
			if (DockChanged != null)
				DockChanged(this, e);
		}
		#endregion

		#region Appearance

		/// <summary>
		/// Gets or sets tool appearance.
		/// </summary>
		public virtual ToolAppearance Appearance {
			get {
				// The appearance is created lazily here; code inside the class that reads the
				// field directly may see null.
				if (appearance == null)
					CreateAppearance();
				return appearance;
			}
			set {
				// Only reference identity counts. Handlers are added to the new appearance but
				// never removed from the old one, so a replaced appearance still raises redraws on
				// this tool.
				if (appearance == value)
					return;
				appearance = value;
				// Subscribe to tool appearance changes.
				appearance.ShadowChanged += AppearanceShadowChanged;
				appearance.GlowChanged += AppearanceGlowChanged;
				// Redraw.
				OnRequestRedraw(EventArgs.Empty);
			}
		}
		/// <summary>
		/// Create default appearance.
		/// </summary>
		/// <remarks>
		/// Calling this may lead to destruction of whatever <see cref="Appearance"/> was set earlier.
		/// </remarks>
		protected virtual void CreateAppearance() {
			appearance = new ToolAppearance();
		}
		/// <summary>
		/// Handle changes of tool shadow.
		/// </summary>
		/// <param name="sender">Tool which shadow state has changed.</param>
		/// <param name="e">Arguments.</param>
		/// <remarks>
		/// Causes request of redraw.
		/// </remarks>
		protected virtual void AppearanceShadowChanged(object sender, EventArgs e) {
			OnRequestRedraw(EventArgs.Empty);
		}
		/// <summary>
		/// Handle changes of tool glow.
		/// </summary>
		/// <param name="sender">Tool which glow state has changed.</param>
		/// <param name="e">Arguments.</param>
		/// <remarks>
		/// Causes request of redraw.
		/// </remarks>
		protected virtual void AppearanceGlowChanged(object sender, EventArgs e) {
			OnRequestRedraw(EventArgs.Empty);
		}
		#endregion

		#region Rendering

		public bool Rendered => rendered;
		/// <summary>
		/// Render the tool with current parameters.
		/// </summary>
		public virtual void Render() {
			rendered = true;
		}
		#endregion

		#region Drawing to a graphics instance
		/// <summary>
		/// Fired when tool needs be redrawn.
		/// </summary>
		public event EventHandler RequestRedraw;
		/// <summary>
		/// Invoke the RequestRedraw event, if any.
		/// </summary>
		/// <remarks>
		/// If overriding this and handling this event yourself, be sure to call
		/// the base class's implementation of this method.
		/// </remarks>
		public virtual void OnRequestRedraw(EventArgs e) {
			if (RequestRedraw != null)
				RequestRedraw(this, e);
		}

		/// <summary>
		/// Draw tool on graphics instance without scaling.
		/// </summary>
		/// <param name="g">Graphics instance.</param>
		public void Draw(Graphics g) {
			Draw(g, 1);
		}

		/// <summary>
		/// Draw tool on graphics instance.
		/// </summary>
		/// <param name="g">Graphics instance.</param>
		/// <param name="scale">Scale, by which multiply all tool's sizes.</param>
		public void Draw(Graphics g, float scale) {
			// Render, if not yet.
			if (!rendered)
				Render();

			// Scale, if need be.
			if (scale != 1)
				g.ScaleTransform(scale, scale);

			// Draw effects.
			// Don't draw effects if scale is tool small.
			if (appearance != null && (appearance.Shadow || appearance.Glow) && Bounds.Width * scale > 10 && Bounds.Height * scale > 10) {
				// Create a temporary bitmap.
				using (Bitmap temp_bitmap = new Bitmap((int)Bounds.Width, (int)Bounds.Height)) {
					// Draw shadow on that bitmap and then on graphics object.
					if (appearance.Shadow) {
						// Alpha 153 out of 255 makes the shadow about 60% opaque.
						using (SolidBrush black_brush = new SolidBrush(Color.FromArgb(153, Color.Black)))
							using (Bitmap black_bitmap = DrawColored(0.2f, black_brush))
								using (Graphics temp_g = Graphics.FromImage(temp_bitmap)) {
									// Interpolation mode is Low: blur.
									temp_g.InterpolationMode = InterpolationMode.Low;
									// The coloured bitmap is built at 0.2 scale and stretched back
									// to full size with low-quality interpolation; the stretching
									// is what produces the blur.
									temp_g.DrawImage(black_bitmap, 0, 0, temp_bitmap.Width, temp_bitmap.Height);
								}
						// The shadow is the rendered bitmap offset by 1/40 of the size, e.g. 2.5
						// px right on a 100 px wide tool, at 60% opacity.
						g.DrawImage(temp_bitmap, new RectangleF(bounds.Left + bounds.Width / 40, bounds.Top + bounds.Height / 40, bounds.Width, bounds.Height));
					}
					// Draw glow on that bitmap and then on graphics object.
					if (appearance.Glow) {
						using (SolidBrush white_brush = new SolidBrush(Color.FromArgb(153, Color.White)))
							using (Bitmap white_bitmap = DrawColored(0.2f, white_brush))
								using (Graphics temp_g = Graphics.FromImage(temp_bitmap)) {
									// Interpolation mode is Low: blur.
									temp_g.InterpolationMode = InterpolationMode.Low;
									temp_g.DrawImage(white_bitmap, 0, 0, temp_bitmap.Width, temp_bitmap.Height);
								}
						// The glow is drawn 1/40 larger on each side, a total of 1/20. This must
						// match the region GetRedrawBounds returns, or the edges are left undrawn.
						g.DrawImage(temp_bitmap, new RectangleF(bounds.Left - bounds.Width / 40, bounds.Top - bounds.Height / 40, bounds.Width + bounds.Width / 20, bounds.Height + bounds.Height / 20));
					}
				}
			}

			// Draw tool.
			DrawTool(g);
		}

		/// <summary>
		/// Draw tool during "work mode" without scaling.
		/// </summary>
		/// <param name="g">Graphics instance.</param>
		public void DrawRough(Graphics g) {
			DrawRough(g, 1);
		}

		/// <summary>
		/// Draw tool during "work mode" (likely rough copies of tool without any isual effects).
		/// </summary>
		/// <param name="g">Graphics instance.</param>
		/// <param name="scale">Scale, by which multiply all tool's sizes.</param>
		/// <remarks>
		/// Can be used, for example, to draw tool during mouse move, where curve render would be quite slow.
		/// </remarks>
		public void DrawRough(Graphics g, float scale) {
			// Render, if not yet.
			if (!rendered)
				Render();

			// Scale, if need be.
			if (scale != 1)
				g.ScaleTransform(scale, scale);

			// Draw tool in "rough" mode.
			DrawToolRough(g);
		}
		#endregion

		#region Drawing colored
		/// <summary>
		/// Draw tool in a single color.
		/// </summary>
		/// <param name="brush">The color of a tool.</param>
		/// <param name="scale">Specifies, how prior scaling, if any.</param>
		/// <returns>New <see cref="Bitmap"/> instance with drawed tool.</returns>
		/// <remarks>
		/// Returned bitmap may possesses no tool's foreground space.
		/// On the other hand, there can be more space for "nothing" than in original tool being rendered.
		/// </remarks>
		protected Bitmap DrawColored(float scale, Brush brush) {
			// Render, if not yet.
			if (!rendered)
				Render();

			// Create a bitmap to draw into.
			Bitmap bitmap = new Bitmap((int)(Bounds.Width * scale), (int)(Bounds.Height * scale));
			// Get graphics object.
			using (Graphics g_bitmap = Graphics.FromImage(bitmap)) {
				// Enhance smoothing mode.
				g_bitmap.SmoothingMode = SmoothingMode.HighQuality;
				g_bitmap.TextRenderingHint = TextRenderingHint.AntiAlias;

				// Scale, if need be.
				if (scale != 1)
					g_bitmap.ScaleTransform(scale, scale);

				// Translate to paint everything form point (0; 0).
				g_bitmap.TranslateTransform(-bounds.X, -bounds.Y);

				// Draw a tool.
				DrawToolColored(g_bitmap, brush);
			}

			return bitmap;
		}
		/// <summary>
		/// Draw tool in a single color.
		/// </summary>
		/// <param name="brush">The color of a tool.</param>
		/// <returns>New <see cref="Bitmap"/> instance with drawed tool.</returns>
		/// <remarks>
		/// Returned bitmap may possesses no tool's foreground space.
		/// On the other hand, there can be more space for "nothing" than in original tool being rendered.
		/// </remarks>
		protected Bitmap DrawColored(Brush brush) {
			return DrawColored(1, brush);
		}
		#endregion

		#region Retrospective rendering
		/// <summary>
		/// Draw this tool to a Bitmap instacne.
		/// </summary>
		/// <param name="scale">Scale of the tool being rendered.</param>
		/// <returns>Bitmap instance with renedered tool.</returns>
		/// <remarks>
		/// Only this tool is rendered on resulting instance, no other tools even if present on canvas.
		/// </remarks>
		public Bitmap DrawToBitmap(float scale) {
			// Create a bitmap to draw into.
			Bitmap bitmap = new Bitmap((int)(Bounds.Width * scale), (int)(Bounds.Height * scale));
			// Get graphics object.
			using (Graphics g_bitmap = Graphics.FromImage(bitmap)) {
				// Enhance smoothing mode.
				g_bitmap.SmoothingMode = SmoothingMode.HighQuality;
				g_bitmap.TextRenderingHint = TextRenderingHint.AntiAlias;

				// Translate to paint everything from point (0; 0); Draw scales after this.
				g_bitmap.TranslateTransform(-bounds.X * scale, -bounds.Y * scale);
				// Draw with scale.
				Draw(g_bitmap, scale);
			}

			return bitmap;
		}
		/// <summary>
		/// Try to draw this tool into Bitmap, which has specified size.
		/// </summary>
		/// <remarks>
		/// Only this tool is rendered on resulting instance, no other tools even if present on canvas.
		/// </remarks>
		/// <param name="size">Size the bitmap should have.</param>
		/// <returns>
		/// Bitmap instance with renedered tool.
		/// Tool is taken the way of being placed at the center and fitting the bitmap.
		/// </returns>
		public Bitmap DrawToBitmap(SizeF size) {
			// Create a bitmap to draw into.
			Bitmap bitmap = new Bitmap((int)size.Width, (int)size.Height);

			// Calculate canvas
			int dx = -(int)bounds.X, dy = -(int)bounds.Y;
			// Only the longer side is fitted to the bitmap, scaled by the target width or height
			// respectively; the shorter side is centred by shifting it by half the difference
			// before scaling.
			float scale = 1;
			if (bounds.Width > bounds.Height) {
				dy += (int)((bounds.Width - bounds.Height) / 2);
				scale = size.Width / (float)bounds.Width;
			} else {
				dx += (int)((bounds.Height - bounds.Width) / 2);
				scale = size.Height / (float)bounds.Height;
			}
			// Offsets are computed in tool units and then multiplied by scale, because the
			// translation is applied before Draw's ScaleTransform.
			dx = (int)(dx * scale);
			dy = (int)(dy * scale);

			// Get graphics object.
			using (Graphics g = Graphics.FromImage(bitmap)) {
				// Enhance smoothing mode.
				g.SmoothingMode = SmoothingMode.HighQuality;
				g.TextRenderingHint = TextRenderingHint.AntiAlias;

				// Set translation.
				g.TranslateTransform(dx, dy);

				// Draw with scale.
				Draw(g, scale);
			}

			return bitmap;
		}
		#endregion

		#region Editing
		/// <summary>
		/// Does this tool support editing?
		/// </summary>
		public virtual bool Editable => false;

		/// <summary>
		/// Edit command property. Identifies custom command user can apply to the tool.
		/// </summary>
		public string EditCommand => null;

		/// <summary>
		/// Begin custom editing proccess.
		/// </summary>
		/// <param name="c">Canvas this is being edited on.</param>
		/// <returns>True, if editing proccess began.</returns>
		public virtual bool StartEdit(Canvas c) {
			return false;
		}

		/// <summary>
		/// End custom editing proccess.
		/// </summary>
		/// <returns>
		/// True, if something was edited.
		/// Can be set to false to cancel a command execution, for example, if tool has been discarded.
		/// </returns>
		public virtual bool EndEdit() {
			return false;
		}
		#endregion

		#region Tool bounds
		/// <summary>
		/// Get or set left point of tool bounding rectangle.
		/// </summary>
		public float Left {
			get { return bounds.Left; }
			set { bounds.X = value; OnBoundsChanged(EventArgs.Empty); }
		}
		/// <summary>
		/// Get or set top point of tool bounding rectangle.
		/// </summary>
		public float Top {
			get { return bounds.Top; }
			set { bounds.Y = value; OnBoundsChanged(EventArgs.Empty); }
		}
		/// <summary>
		/// Get or set width of tool bounding rectangle.
		/// </summary>
		public float Width {
			get { return bounds.Width; }
			set { bounds.Width = value; OnBoundsChanged(EventArgs.Empty); }
		}
		/// <summary>
		/// Get or set height of tool bounding rectangle.
		/// </summary>
		public float Height {
			get { return bounds.Height; }
			set { bounds.Height = value; OnBoundsChanged(EventArgs.Empty); }
		}

		/// <summary>
		/// Get tool bounding rectangle.
		/// </summary>
		public virtual RectangleF Bounds {
			get { return bounds; }
			protected set {
				bounds = value;
				OnBoundsChanged(EventArgs.Empty);
			}
		}
		#endregion

		#region Tool bounds stuff
		/// <summary>
		/// Fired when tool bounding changes.
		/// </summary>
		public event EventHandler BoundsChanged;
		/// <summary>
		/// Invoke the BoundsChanged event, if any.
		/// </summary>
		/// <remarks>
		/// If overriding this and handling this event yourself, be sure to call
		/// the base class's implementation of this method.
		/// </remarks>
		/// <param name="e">Arguments to pass to any <see cref="BoundsChanged"/> event handlers.</param>
		protected virtual void OnBoundsChanged(EventArgs e) {
			if (BoundsChanged != null)
				BoundsChanged(this, e);
		}

		/// <summary>
		/// Get region, which defines the area, painted over with current tool.
		/// </summary>
		/// <returns>Redraw region.</returns>
		public virtual Region GetRedrawBounds() {
			return GetRedrawBounds(1);
		}

		/// <summary>
		/// Get region, which defines the area, painted over with current tool.
		/// </summary>
		/// <param name="scale">Canvas scale.</param>
		/// <returns>Redraw region.</returns>
		public virtual Region GetRedrawBounds(float scale) {
			// Scale bounds.
			RectangleF rect_bounds = ShapesHelper.ScaleRectangle(bounds, scale);

			RectangleF rtn = rect_bounds;
			// Tool bounds and bounds of painted tool rectangle is almost the same thing.
			// Almost: only shadow and glow matter.
			if (Appearance.Shadow) {
				// These widths must match the offsets Draw uses for the shadow (1/40) and the glow
				// (1/40 per side); if they differ, redraws leave traces.
				rtn.Width = rect_bounds.Width + rect_bounds.Width / 40;
				rtn.Height = rect_bounds.Height + rect_bounds.Height / 40;
			}
			// The first read goes through Appearance, which creates the appearance if it is
			// missing, so the field is non-null here.
			if (appearance.Glow) {
				rtn.X -= rect_bounds.Width / 40;
				rtn.Y -= rect_bounds.Height / 40;
				rtn.Width = rect_bounds.Width + rect_bounds.Width / 20;
				rtn.Height = rect_bounds.Height + rect_bounds.Height / 20;
			}

			// Make region and return it.
			return new Region(rtn);
		}
		/// <summary>
		/// Get region, which defines the tool's area to paint over to erase tool's selection look.
		/// </summary>
		/// <returns>Selection redraw region.</returns>
		/// <remarks>
		/// This method is called when redraw is requested, while the tool is selected.
		/// </remarks>
		public virtual Region GetSelectionRedrawBounds() {
			return GetSelectionRedrawBounds(1);
		}
		/// <summary>
		/// Get region, which defines the tool's area to paint over to erase tool's selection look.
		/// </summary>
		/// <param name="scale">Canvas scale.</param>
		/// <returns>Selection redraw region.</returns>
		/// <remarks>
		/// This method is called when redraw is requested, while the tool is selected.
		/// </remarks>
		public virtual Region GetSelectionRedrawBounds(float scale) {
			// Scale bounds.
			RectangleF rect_bounds = ShapesHelper.ScaleRectangle(bounds, scale);

			RectangleF rtn = rect_bounds;
			// Selection looks like this while tool is currently selected,
			// therefore redraw over should include this area also.
			RectangleF selection_bounds = Canvas.GetFullBounds(rtn, scale);
			// Shadow and glow widen the painted area.
			if (Appearance.Shadow) {
				rtn.Width = rect_bounds.Width + rect_bounds.Width / 40;
				rtn.Height = rect_bounds.Height + rect_bounds.Height / 40;
			}
			if (appearance.Glow) {
				rtn.X -= rect_bounds.Width / 40;
				rtn.Y -= rect_bounds.Height / 40;
				rtn.Width = rect_bounds.Width + rect_bounds.Width / 20;
				rtn.Height = rect_bounds.Height + rect_bounds.Height / 20;
			}
			// Unite full selection redraw area with tool current bounds,
			// make region and return it.
			return new Region(RectangleF.Union(selection_bounds, rtn));
		}
		#endregion

		#region Fitting
		/// <summary>
		/// Fit tool into the specified rectangle without changing proportions (aspect).
		/// </summary>
		/// <param name="x">X coordinate.</param>
		/// <param name="y">Y coordinate.</param>
		/// <param name="width">Width of the rectangle.</param>
		/// <param name="height">Height of the rectangle.</param>
		/// <returns>Scale, which was applied to the tool.</returns>
		public virtual float FitTo(float x, float y, float width, float height) {
			return FitTo(new RectangleF(x, y, width, height));
		}
		/// <summary>
		/// Fit tool into the specified rectangle without changing proportions (aspect).
		/// </summary>
		/// <param name="rect">The rectangle.</param>
		/// <returns>Scale, which was applied to the tool.</returns>
		public virtual float FitTo(RectangleF rect) {
			// The scale is the ratio of summed width plus height, not per axis, so a fit that
			// changes the aspect gives an averaged factor. For example, 60x40 fitted to 120x80
			// gives 2.
			float scale = (rect.Width + rect.Height) / (bounds.Width + bounds.Height);
			Bounds = rect;
			return scale;
		}
		#endregion

		#region Resizing and moving
		/// <summary>
		/// Scale the bounding box of the tool. While others could be not scaled.
		/// </summary>
		/// <param name="sizeX">New width of the tool bounding box.</param>
		/// <param name="sizeY">New height of the tool bounding box.</param>
		public virtual void ScaleTo(float sizeX, float sizeY) {
			// Do nothing, if the tool is locked.
			if (locked)
				return;
			// Check, wether the size is less than allowed maximum (1px).
			if (sizeX < 1 || sizeY < 1)
				return;
			// Scale.
			SimpleScaleTo(sizeX, sizeY);
			// Need to redraw.
			OnRequestRedraw(EventArgs.Empty);
		}

		/// <summary>
		/// Scale the bounding box of the tool. While others could be not scaled.
		/// </summary>
		/// <param name="size">New size of the tool bounding box.</param>
		public virtual void ScaleTo(SizeF size) {
			// Do nothing, if the tool is locked.
			if (locked)
				return;
			// Scale.
			ScaleTo(size.Width, size.Height);
		}
		/// <summary>
		/// Move the bounding box of the tool. While others could be not moved.
		/// </summary>
		/// <param name="location">New location of the tool bounding box leftmost-topmost point.</param>
		public virtual void Move(PointF location) {
			// Do nothing, if the tool is locked.
			if (locked)
				return;
			// Move.
			Move(location.X, location.Y);
		}
		/// <summary>
		/// Move the bounding box of the tool. While many others could be not moved.
		/// </summary>
		/// <param name="locationX">New location x coordinate of the tool bounding box leftmost-topmost point.</param>
		/// <param name="locationY">New location y coordinate of the tool bounding box leftmost-topmost point.</param>
		public virtual void Move(float locationX, float locationY) {
			// Do nothing, if the tool is locked.
			if (locked)
				return;
			// Move.
			SimpleMove(locationX, locationY);
			// Need to redraw.
			OnRequestRedraw(EventArgs.Empty);
		}
		#endregion

		#region Layout stuff
		/// <summary>
		/// Apply docking policy.
		/// </summary>
		/// <param name="ownerBounds">Bounds of tool-owner. This is usually <see cref="Canvas.ClientRectangle"/>.</param>
		/// <remarks>
		/// <para>
		/// If a tool sets its docking policy (<see cref="Dock"/> property) to one of
		/// the <see cref="ToolDockStyle.Top"/>, <see cref="ToolDockStyle.Bottom"/>,
		/// <see cref="ToolDockStyle.Left"/>, <see cref="ToolDockStyle.Right"/>
		/// or <see cref="ToolDockStyle.Fill"/> value, it should be resized to match
		/// some specified border of something which possesses it.
		/// </para>
		/// <para>This method is protected. Use public <see cref="ApplyLayout"/> method instead to update tool docking policy.</para>
		/// </remarks>
		protected void ApplyDocking(Rectangle ownerBounds) {
			RectangleF temp = bounds;
			switch (dock) {
				case ToolDockStyle.Top:
					temp = new RectangleF(ownerBounds.Left, ownerBounds.Top, ownerBounds.Width, this.Height);
					break;
				case ToolDockStyle.Bottom:
					// Bottom uses the current height, so the tool keeps its height and its bottom
					// edge sits on the owner's bottom edge.
					temp = new RectangleF(ownerBounds.Left, ownerBounds.Bottom - temp.Height, ownerBounds.Width, this.Height);
					break;
				case ToolDockStyle.Left:
					temp = new RectangleF(ownerBounds.Left, ownerBounds.Top, this.Width, ownerBounds.Height);
					break;
				case ToolDockStyle.Right:
					// Right docking uses ownerBounds.Width rather than Right, so the result
					// matches only when the owner's Left is 0.
					temp = new RectangleF(ownerBounds.Width - this.Width, ownerBounds.Top, this.Width, ownerBounds.Height);
					break;
				case ToolDockStyle.Fill:
					temp = new RectangleF(ownerBounds.Left, ownerBounds.Top, ownerBounds.Width, ownerBounds.Height);
					break;
			}
			// Bounds is assigned only when the rectangle actually changes, which avoids a bounds
			// event and re-render on every layout pass.
			if (!temp.Equals(bounds))
				Bounds = temp;
		}

		/// <summary>
		/// Apply this layout.
		/// </summary>
		/// <param name="ownerBounds">Bounds of tool-owner. This is usually <see cref="Canvas.ClientRectangle"/>.</param>
		public void ApplyLayout(Rectangle ownerBounds) {
			ApplyDocking(ownerBounds);
		}
		#endregion
		
		#region ICloneable methods
		/// <summary>
		/// Clones this instance of the tool.
		/// </summary>
		/// <returns>Clone of this tool.</returns>
		public virtual object Clone() {
			Tool rtn = (Tool)(MemberwiseClone());
			// MemberwiseClone copies event delegates and appearance references. Assigning the
			// clone's own copy of the appearance gives it separate pen and brush objects, so
			// disposing one tool does not dispose the other's appearance.
			rtn.Appearance = (ToolAppearance)(Appearance.Clone());
			return rtn;
		}
		#endregion

		#region IDisposable methods
		/// <summary>
		/// Dispose the tool in a proper way.
		/// </summary>
		/// <remarks>
		/// Do not forget to clean up shared resources, which is used only in current tool and nowhere else.
		/// Sharing of resources is somewhat normal, but must be carefully watch by user to not repeat cleaning one and the same resource.
		/// </remarks>
		public virtual void Dispose() {
			if (appearance != null)
				appearance.Dispose();
		}
		#endregion
	}
	/// <summary>
	/// Abstract base class for all shape tools.
	/// </summary>
	/// <remarks>
	/// Shape tools are ones, which can be filled (have brush) and (or not) contoured with pen.
	/// </remarks>
	public abstract class ShapeTool : Tool {		
		/// <summary>
		/// Bounds should be fit on appearance parameters.
		/// </summary>
		protected bool scaled = true;

		#region Curve convertion
		/// <summary>
		/// Convert this tool to curve.
		/// </summary>
		/// <returns>New curve, which has as far same bounds as this tool has.</returns>
		public abstract CurvesTool ToCurves();
		#endregion

		#region Tool appearance

		/// <summary>
		/// Gets or sets tool appearance.
		/// </summary>
		public override ToolAppearance Appearance {
			get { return base.Appearance; }
			set {
				// Check, for same instances, not equilence.
				if (appearance == value)
					return;
				// Cast to the right type.
				ShapeToolAppearance new_appearance = (ShapeToolAppearance)appearance;
				// Set appearance.
				base.Appearance = value;
				// Cast appearance to right type.
				new_appearance = (ShapeToolAppearance)appearance;
				// Set event handlers.
				new_appearance.PenChanged += AppearancePenChanged;
				new_appearance.BrushChanged += AppearanceBrushChanged;
				// Fit brushes.
				scaled = true;
				// Redraw.
				OnRequestRedraw(EventArgs.Empty);
			}
		}
		/// <summary>
		/// Create default appearance.
		/// </summary>
		/// <remarks>
		/// Calling this may lead to destruction of whatever <see cref="Appearance"/> was set earlier.
		/// </remarks>
		protected override void CreateAppearance() {
			appearance = new ShapeToolAppearance();
		}
		/// <summary>
		/// Handle changes of pen.
		/// </summary>
		/// <param name="sender">Tool which pen has changed.</param>
		/// <param name="e">Arguments.</param>
		/// <remarks>
		/// Causes request of redraw.
		/// </remarks>
		private void AppearancePenChanged(object sender, EventArgs e) {
			scaled = true;
			OnRequestRedraw(EventArgs.Empty);
		}
		/// <summary>
		/// Handle changes of brush.
		/// </summary>
		/// <param name="sender">Tool which brush has changed.</param>
		/// <param name="e">Arguments.</param>
		/// <remarks>
		/// Causes request of redraw.
		/// </remarks>
		private void AppearanceBrushChanged(object sender, EventArgs e) {
			scaled = true;
			OnRequestRedraw(EventArgs.Empty);
		}
		#endregion

		#region Internal use

		// Fit gradient brush and pen to the tool bounds, if bounds or appearance changed.
		protected void FitBrushes() {
			// The gradient brush and pen are refitted only after bounds or appearance changes,
			// because the scaled flag is set in those handlers.
			if (scaled) {
				ShapeToolAppearance temp = (ShapeToolAppearance)(Appearance);
				temp.Brush = BrushesHelper.ScaleGradientBrush(temp.Brush, bounds, false);
				temp.Pen = BrushesHelper.ScaleGradientPen(temp.Pen, bounds, false);
				scaled = false;
			}
		}

		// Check, wether tool is filled with something = wether tool has a brush
		// which can paint with color rather than just being transparent.
		public bool NeedToFill =>
				// If brush is solid, check its alpha.
				!(((ShapeToolAppearance)appearance).Brush is SolidBrush brush) || !(brush.Color.A == 0.0);

		#endregion

		#region Bounds events
		/// <summary>
		/// Update <see cref="scaled"/> property to force gradient brushes to be fitted.
		/// </summary>
		/// <param name="e">Arguments.</param>
		/// <remarks>
		/// If overriding this and handling this event yourself, be sure to call
		/// the base class's implementation of this method.
		/// </remarks>
		protected override void OnBoundsChanged(EventArgs e) {
			scaled = true;
			base.OnBoundsChanged(e);
		}
		#endregion

		#region Fitting
		public override float FitTo(RectangleF rect) {
			float scale = base.FitTo(rect);
			ShapeToolAppearance temp = ((ShapeToolAppearance)(Appearance));
			// Pen width is scaled with the shape so outlines keep their relative thickness; FitTo
			// called repeatedly compounds this.
			temp.Pen.Width *= scale;
			return scale;
		}
		#endregion
	}
	/// <summary>
	/// Rectangle tool.
	/// </summary>
	public class RectangleTool : ShapeTool {
		#region Code
		/// <summary>
		/// Draw tool on graphics instance.
		/// </summary>
		/// <param name="g">Graphics instance.</param>
		public override void DrawTool(Graphics g) {
			ShapeToolAppearance temp = (ShapeToolAppearance) (Appearance);
			// Fit brushes.
			FitBrushes();
			// Draw filling.
			g.FillRectangle(temp.Brush, bounds);
			// Draw pen.
			if (temp.Pen.Width > 0)
				g.DrawRectangle(temp.Pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
		}
		/// <summary>
		/// Draw tool in "work mode" (likely rough copies of tool without any visual effects)
		/// </summary>
		/// <param name="g">Graphics instance.</param>
		/// <remarks>
		/// Can be used, for example, to draw tool during mouse move, where curve render would be quite slow.
		/// </remarks>
		public override void DrawToolRough(Graphics g) {
			// Draw border.
			g.DrawRectangle(Pens.Gray, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
		}
		/// <summary>
		/// Draw tool in a single color.
		/// </summary>
		/// <param name="g">Graphics instance.</param>
		/// <param name="brush">The color of a tool.</param>
		/// <remarks>
		/// Provided <paramref name="g"/> instance can possesses no tool's foreground space.
		/// </remarks>
		public override void DrawToolColored(Graphics g, Brush brush) {
			// Check, need filling or not.
			if (NeedToFill) {
				// Draw.
				g.FillRectangle(brush, bounds);
				// A filled tool is drawn as a fill only, without its outline.
				return;
			} else {
				ShapeToolAppearance appearance_shape = (ShapeToolAppearance)(Appearance);
				// Draw.
				if (appearance_shape.Pen.Width > 0)
					using (Pen temp_pen = (Pen)(appearance_shape.Pen.Clone())) {
						temp_pen.Brush = brush;
						// Unlike DrawTool, this outline uses the full size without the -1.
						g.DrawRectangle(temp_pen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
					}
			}
		}

		/// <summary>
		/// Check, if specified point belongs to this rectangle.
		/// </summary>
		/// <param name="p">Point to check.</param>
		/// <returns>True, if specified point belongs to this rectangle. False otherwise.</returns>
		public override bool ContainsPoint(PointF p) {
			return bounds.Contains(p);
		}

		/// <summary>
		/// Check, if specified rectangle is inside this rectangle.
		/// </summary>
		/// <param name="r">Rectangle to check.</param>
		/// <returns>True, if specified rectangle is inside this rectangle. False otherwise.</returns>
		public override bool ContainsRectangle(RectangleF r) {
			return bounds.Contains(r);
		}

		/// <summary>
		/// Return array of tool's points.
		/// </summary>
		/// <returns></returns>
		public override PointF[] GetPoints() {
			PointF[] pnts = new PointF[4];
			pnts[0] = new PointF(bounds.X, bounds.Y);
			pnts[1] = new PointF(bounds.Right, bounds.Y);
			pnts[2] = new PointF(bounds.Right, bounds.Bottom);
			pnts[3] = new PointF(bounds.X, bounds.Bottom);
			return pnts;
		}
		/// <summary>
		/// Scale the tool without applying to any internal scales/proportions.
		/// </summary>
		/// <param name="sizeX">New width, to set to.</param>
		/// <param name="sizeY">New height, to set to.</param>
		public override void SimpleScaleTo(float sizeX, float sizeY) {
			// Set bounds.
			Bounds = new RectangleF(bounds.X, bounds.Y, sizeX, sizeY);
		}
		/// <summary>
		/// Move the tool.
		/// </summary>
		/// <param name="locationX">New x coordinate of tool's bounding upper-right-most angle.</param>
		/// <param name="locationY">New y coordinate of tool's bounding upper-right-most angle.</param>
		public override void SimpleMove(float locationX, float locationY) {
			// Set bounds.
			Bounds = new RectangleF(locationX, locationY, bounds.Width, bounds.Height);
		}

		/// <summary>
		/// Convert this tool to curve tool.
		/// </summary>
		/// <returns>Curve, which contains 4 points.</returns>
		public override CurvesTool ToCurves() {
			GraphicsPath path = new GraphicsPath();
			// Width and height are reduced by 1 to match the outline DrawTool strokes.
			path.AddRectangle(new RectangleF(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1));

			return new CurvesTool(path);
		}

		public override ToolRepresentative CreateRepresentative() {
			return new RectangleToolRepresentative(this);
		}
		#endregion
	}
	/// <summary>
	/// Rounded rectangle tool.
	/// </summary>
	public class RoundedRectangleTool : RectangleTool {
		/// <summary>
		/// Graphics path of rounded rectangle.
		/// </summary>
		private GraphicsPath roundedPath;

		/// <summary>
		/// Angle radius.
		/// </summary>
		protected float radius = 10;

		#region Properties
		/// <summary>
		/// Angle radius.
		/// </summary>
		public float Radius {
			get { return radius; }
			set {
				radius = value;
				rendered = false;
				OnRequestRedraw(EventArgs.Empty);
			}
		}
		#endregion

		#region Code
		/// <summary>
		/// Render the tool with current parameters.
		/// </summary>
		public override void Render() {
			// The path uses absolute bounds and must be rebuilt whenever bounds or radius change;
			// both clear rendered for that reason.
			roundedPath = ShapesHelper.GetRoundedRectangle(bounds, radius);
			base.Render();
		}
		/// <summary>
		/// Draw tool on graphics instance.
		/// </summary>
		/// <param name="g">Graphics instance.</param>
		public override void DrawTool(Graphics g) {
			ShapeToolAppearance temp = (ShapeToolAppearance)(Appearance);
			// Fit brushes.
			FitBrushes();
			// Draw filling.
			g.FillPath(temp.Brush, roundedPath);
			// Draw pen.
			if (temp.Pen.Width > 0)
				g.DrawPath(temp.Pen, roundedPath);
		}
		/// <summary>
		/// Draw tool in "work mode" (likely rough copies of tool without any visual effects)
		/// </summary>
		/// <param name="g">Graphics instance.</param>
		/// <remarks>
		/// Can be used, for example, to draw tool during mouse move, where curve render would be quite slow.
		/// </remarks>
		public override void DrawToolRough(Graphics g) {
			// Draw border.
			g.DrawPath(Pens.Gray, roundedPath);
		}
		/// <summary>
		/// Draw tool in a single color.
		/// </summary>
		/// <param name="g">Graphics instance.</param>
		/// <param name="brush">The color of a tool.</param>
		/// <remarks>
		/// Provided <paramref name="g"/> instance can possesses no tool's foreground space.
		/// </remarks>
		public override void DrawToolColored(Graphics g, Brush brush) {
			// Check, need filling or not.
			if (NeedToFill) {
				// Draw.
				g.FillPath(brush, roundedPath);
				return;
			} else {
				ShapeToolAppearance appearance_shape = ((ShapeToolAppearance)(Appearance));
				// Draw.
				if (appearance_shape.Pen.Width > 0)
					using (Pen temp_pen = (Pen)(appearance_shape.Pen.Clone())) {
						temp_pen.Brush = brush;
						g.DrawPath(temp_pen, roundedPath);
					}
			}
		}

		/// <summary>
		/// Update rendered property to force curve to be renedered at next chance to.
		/// </summary>
		/// <param name="e">Arguments.</param>
		///	<remarks>
		/// If overriding this and handling this event yourself, be sure to call
		/// the base class's implementation of this method.
		/// </remarks>
		protected override void OnBoundsChanged(EventArgs e) {
			rendered = false;
			base.OnBoundsChanged(e);
		}

		/// <summary>
		/// Fit tool into the specified rectangle without changing proportions (aspect).
		/// </summary>
		/// <param name="rect">The rectangle.</param>
		/// <returns>Scale, which was applied to the tool.</returns>
		public override float FitTo(RectangleF rect) {
			float scale = base.FitTo(rect);
			// The radius is scaled after base.FitTo has already cleared rendered, so the next
			// Render uses the new radius.
			radius *= scale;
			return scale;
		}

		/// <summary>
		/// Convert thistool to curve tool.
		/// </summary>
		/// <returns>Curve ile with 4 semicircles.</returns>
		public override CurvesTool ToCurves() {
			// Rendering first ensures the path exists and reflects current bounds before it is
			// handed over.
			if (!rendered)
				Render();
			return new CurvesTool(roundedPath);
		}

		public override ToolRepresentative CreateRepresentative() {
			return new RoundedRectangleToolRepresentative(this);
		}
		#endregion

		#region Cloneable stuff
		public override object Clone() {
			RoundedRectangleTool result = (RoundedRectangleTool)(base.Clone());
			// Going through the Radius setter clears rendered, so the clone builds its own path
			// instead of drawing the shared source path that Dispose on either tool would free.
			result.Radius = radius;
			return result;
		}
		#endregion

		#region Disposable stuff
		public override void Dispose() {
			// The path may still be null if the tool was never rendered.
			if (roundedPath != null)
				roundedPath.Dispose();
			base.Dispose();
		}
		#endregion
	}
	
	/// <summary>
	/// Callout tool.
	/// </summary>
	public class CalloutTool : RoundedRectangleTool {
		/// <summary>
		/// Actual callout bounds.
		/// </summary>
		private RectangleF rectangle = new RectangleF(0, 0, 60, 40);
		/// <summary>
		/// Outgoing points.
		/// </summary>
		private PointF[] points = new PointF[0];
		/// <summary>
		/// Graphics path of rounded rectangle.
		/// </summary>
		private GraphicsPath roundedPath;
		/// <summary>
		/// Graphics path of callout.
		/// </summary>
		private GraphicsPath calloutPath;
		#region Properties
		/// <summary>
		/// Actual callout bounds.
		/// </summary>
		public RectangleF Rectangle {
			get { return rectangle; }
			set {
				rectangle = value;
				// Changing the rectangle does not raise a redraw; it only marks the paths for
				// rebuild on the next draw.
				rendered = false;
			}
		}
		/// <summary>
		/// Outgoing points.
		/// </summary>
		public PointF[] Points {
			get { return points; }
			set {
				points = value;
				rendered = false;
			}
		}
		#endregion
		#region Code
		/// <summary>
		/// Render the tool with current parameters.
		/// </summary>
		public override void Render() {
			// Create OWN paths to connect with render coordinates.
			RectangleF render_bounds = new RectangleF(0, 0, rectangle.Width, rectangle.Height);
			// Paths are built at the origin using only the rectangle size; DrawTool and the other
			// draw methods translate by rectangle.X and rectangle.Y, so the paths must never hold
			// absolute coordinates.
			roundedPath = ShapesHelper.GetRoundedRectangle(render_bounds, radius);
			// The callout path starts as a copy of the rounded outline, so the outline is stroked
			// as well when the tail is drawn; the fill uses only roundedPath, so the tail is never
			// filled.
			calloutPath = (GraphicsPath)(roundedPath.Clone());
			// Copy points.
			PointF[] temp_points = new PointF[points.Length];
			for (int i = 0; i < temp_points.Length; i++)
				temp_points[i] = new PointF(points[i].X - rectangle.Left, points[i].Y - rectangle.Top);
			// Connect with points and create callout path.
			// Corner to connect with.
			if (temp_points.Length > 0) {
				// Center of the callout rectangle.
				PointF center = new PointF(render_bounds.Width / 2, render_bounds.Height / 2);
				// Point to connect with corner. Calculated one.
				PointF point_connect = temp_points[0], corner;
				// Localize.
				point_connect.X -= center.X;
				point_connect.Y -= center.Y;
				// Calculate corner.
				float a = render_bounds.Height / render_bounds.Width * point_connect.X, b = render_bounds.Height / render_bounds.Width * -point_connect.X;
				// A point below line a and above line b is treated as lying off the left side;
				// below a but not above b is treated as lying off the bottom.
				if (point_connect.Y > a) {
					if (point_connect.Y < b)
						// Left side.
						corner = new PointF(0, center.Y);
					else
						// Bottom.
						corner = new PointF(center.X, render_bounds.Height);
				} else {
					// On or above line a, a point above b connects to the top edge centre,
					// otherwise to the right edge centre.
					if (point_connect.Y < b)
						// Up.
						corner = new PointF(center.X, 0);
					else
						// Right side.
						corner = new PointF(render_bounds.Width, center.Y);
				}
				// Connect.
				calloutPath.StartFigure();
				// The tail starts at the chosen edge centre and runs to the first point, then
				// through every point in order; the first point is added twice, which gives a
				// zero-length segment.
				calloutPath.AddLine(corner, temp_points[0]);
				calloutPath.AddLines(temp_points);
			}
			// Base render.
			base.Render();
			// Set correct bounds.
			RectangleF calloutBounds = calloutPath.GetBounds();
			// Render rewrites Bounds from the callout path, so OnBoundsChanged clears rendered
			// again; the next Draw re-renders even when nothing else changed.
			Bounds = new RectangleF(rectangle.Left + calloutBounds.Left, rectangle.Top + calloutBounds.Top, calloutBounds.Width, calloutBounds.Height);
		}
		/// <summary>
		/// Draw tool on graphics instance.
		/// </summary>
		/// <param name="g">Graphics instance.</param>
		public override void DrawTool(Graphics g) {
			ShapeToolAppearance temp = (ShapeToolAppearance)(Appearance);
			// Fit brushes.
			FitBrushes();
			// Translate graphics because tool is moved prior this to current rectangle.
			g.TranslateTransform(rectangle.X, rectangle.Y);
			// Draw filling.
			g.FillPath(temp.Brush, roundedPath);
			// Draw pen.
			if (temp.Pen.Width > 0)
				g.DrawPath(temp.Pen, calloutPath);
			// Translate back.
			g.TranslateTransform(-rectangle.X, -rectangle.Y);
		}
		/// <summary>
		/// Draw tool in "work mode" (likely rough copies of tool without any visual effects)
		/// </summary>
		/// <param name="g">Graphics instance.</param>
		/// <remarks>
		/// Can be used, for example, to draw tool during mouse move, where curve render would be quite slow.
		/// </remarks>
		public override void DrawToolRough(Graphics g) {
			// Draw border.
			g.TranslateTransform(rectangle.X, rectangle.Y);
			g.DrawPath(Pens.Gray, calloutPath);
			g.TranslateTransform(-rectangle.X, -rectangle.Y);
		}
		/// <summary>
		/// Draw tool in a single color.
		/// </summary>
		/// <param name="g">Graphics instance.</param>
		/// <param name="brush">The color of a tool.</param>
		/// <remarks>
		/// Provided <paramref name="g"/> instance can possesses no tool's foreground space.
		/// </remarks>
		public override void DrawToolColored(Graphics g, Brush brush) {
			g.TranslateTransform(rectangle.X, rectangle.Y);
			// Check, need filling or not.
			if (NeedToFill) {
				// Unlike the rectangle version, the callout draws its outline after the fill as
				// well, so the tail is included in the shadow and glow.
				g.FillPath(brush, roundedPath);
			}
			ShapeToolAppearance appearance_shape = ((ShapeToolAppearance)(Appearance));
			// Draw.
			if (appearance_shape.Pen.Width > 0)
				using (Pen temp_pen = (Pen)(appearance_shape.Pen.Clone())) {
					temp_pen.Brush = brush;
					g.DrawPath(temp_pen, calloutPath);
				}
			// Translation is undone by hand, so an exception in between leaves the Graphics
			// offset.
			g.TranslateTransform(-rectangle.X, -rectangle.Y);
		}

		/// <summary>
		/// Update rendered property to force curve to be renedered at next chance to.
		/// </summary>
		/// <param name="e">Arguments.</param>
		///	<remarks>
		/// If overriding this and handling this event yourself, be sure to call
		/// the base class's implementation of this method.
		/// </remarks>
		protected override void OnBoundsChanged(EventArgs e) {
			rendered = false;
			base.OnBoundsChanged(e);
		}

		/// <summary>
		/// Scale the tool without applying to any internal scales/proportions.
		/// </summary>
		/// <param name="sizeX">New width, to set to.</param>
		/// <param name="sizeY">New height, to set to.</param>
		public override void SimpleScaleTo(float sizeX, float sizeY) {
			// Scale proportions.
			float scaleX = sizeX / bounds.Width, scaleY = sizeY / bounds.Height;
			// Copy rectangle.
			RectangleF rect = bounds;
			// Set bounds.
			base.SimpleScaleTo(sizeX, sizeY);
			// Set rectangle.
			Rectangle = new RectangleF(bounds.Left + (rectangle.Left - rect.Left) * scaleX, bounds.Top + (rectangle.Top - rect.Top) * scaleY, rectangle.Width * scaleX, rectangle.Height * scaleY);
			// Scale each point.
			for (int i = 0; i < points.Length; i++) {
				// Points are scaled from the bounds origin, as the rectangle is, so the tail keeps
				// its place on the callout.
				points[i].X = bounds.Left + (points[i].X - rect.Left) * scaleX;
				points[i].Y = bounds.Top + (points[i].Y - rect.Top) * scaleY;
			}
		}

		/// <summary>
		/// Move the tool.
		/// </summary>
		/// <param name="locationX">New x coordinate of tool's bounding upper-right-most angle.</param>
		/// <param name="locationY">New y coordinate of tool's bounding upper-right-most angle.</param>
		public override void SimpleMove(float locationX, float locationY) {
			// Store delta.
			float deltaX = locationX - bounds.X, deltaY = locationY - bounds.Y;
			// Set bounds.
			base.SimpleMove(locationX, locationY);
			// Set rectangle.
			Rectangle = new RectangleF(rectangle.Left + deltaX, rectangle.Top + deltaY, rectangle.Width, rectangle.Height);
			// Move each point.
			for (int i = 0; i < points.Length; i++) {
				// Points change in place and the Points setter is not called, so rendered is
				// cleared only through the Rectangle setter and OnBoundsChanged.
				points[i].X += deltaX;
				points[i].Y += deltaY;
			}
		}

		/// <summary>
		/// Convert this tool to curve tool.
		/// </summary>
		/// <returns>Curve, generating the tool path.</returns>
		public override CurvesTool ToCurves() {
			if (!rendered)
				Render();
			return new CurvesTool(calloutPath);
		}

		public override ToolRepresentative CreateRepresentative() {
			return new CalloutToolRepresentative(this);
		}
		#endregion

		#region Cloneable stuff
		public override object Clone() {
			// The cloned callout still shares the path objects with the source until its first
			// Render replaces them.
			CalloutTool result = (CalloutTool)(base.Clone());
			// MemberwiseClone shares the points array, so the clone needs its own copy, or moving
			// one callout would also move the other's tail.
			result.Points = (PointF[])(Points.Clone());
			return result;
		}
		#endregion

		#region Disposable stuff
		public override void Dispose() {
			// The callout keeps its own roundedPath field, which hides the base class's field, so
			// each field is disposed separately.
			if (calloutPath != null) { calloutPath.Dispose(); }
			if (roundedPath != null) { roundedPath.Dispose(); }
			base.Dispose();
		}
		#endregion
	}
}
