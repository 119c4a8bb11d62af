using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Win32;
using Cytelor.UI.Properties;
using ImageList=System.Windows.Forms.ImageList;
namespace Cytelor.UI.IuiNavigation
{
	/// <summary>
	/// Provides a control containing navigation buttons.
	/// </summary>
	public class TitleBar : Control
	{
		private ToolTip toolTip;
		private Timer menuTimer;
		private int ticks;
		protected IContainer components;

		/// <summary>
		/// Gets or sets the display text of the bar.
		/// </summary>
		public new string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		/// <summary>
		/// Initializes a new instance of the TitleBar class.
		/// </summary>
		public TitleBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.defaultFont=new Font(FontFamily.GenericSansSerif, 12.0F, FontStyle.Bold);
			this.Font=this.defaultFont;
			this.ForeColor=SystemColors.InactiveCaptionText;
			this.clientLeft=0;
			this.clientRight=Width;
			this.components=new System.ComponentModel.Container();
			this.toolTip=new System.Windows.Forms.ToolTip(this.components);
			this.menuTimer=new System.Windows.Forms.Timer(this.components);
			this.menuTimer.Interval=1000;
			this.menuTimer.Tick+=new EventHandler(menuTimer_Tick);
			// A palette change drops the cached light and dark shades so they are recomputed from
			// Color the next time they are read.
			this.paletteChanged=delegate(object sender, EventArgs e)
				{
					this.lightColor=this.darkColor=Color.Empty;
				};
			SystemEvents.PaletteChanged+=this.paletteChanged;
		}

		/// <summary>
		/// This fires once, one interval after a press. If the pressed button has a context menu,
		/// the menu opens at the button's lower-left corner. The pushed state is cleared so the
		/// button repaints as normal while the menu is up. The timer is always stopped, so it never
		/// repeats.
		/// </summary>
		private void menuTimer_Tick(object sender, EventArgs e)
		{
			if(pushedButton!=null&&pushedButton.ContextMenu!=null)
			{
				this.pushedButton.ContextMenu.Show(this, this.pushedButton.Bounds.X, this.pushedButton.Bounds.Bottom);
				this.pushedButton=null;
				Invalidate();
			}
			this.menuTimer.Stop();
		}

		/// <summary>
		/// Releases the unmanaged resources used by the Control and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				SystemEvents.PaletteChanged-=this.paletteChanged;
				// The default font and the title path are released only when components exists,
				// which the constructor always sets.
				if(this.components!=null)
				{
					this.components.Dispose();
					if(this.titlePath!=null)
						this.titlePath.Dispose();
					if(this.defaultFont!=null)
						this.defaultFont.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private Font defaultFont;
		private EventHandler paletteChanged;

		/// <summary>
		/// Gets the default Font object for this control.
		/// </summary>
		public Font DefaultFont
		{
			get
			{
				return this.defaultFont;
			}
		}

		private bool ShouldSerializeFont()
		{
			// Font is compared by reference, so only the instance created in the constructor
			// counts as the default.
			return this.Font!=this.defaultFont;
		}

		private void ResetFont()
		{
			this.Font=this.defaultFont;
		}

		private List<int> groups=new List<int>();

		/// <summary>
		/// Gets or sets the collection with group numbers. Positive numbers will have a highlight background to mark the first button of the group, while negative numbers to mark the last one.
		/// </summary>
		public List<int> Groups
		{
			get
			{
				return this.groups;
			}
			set
			{
				this.groups=value;
			}
		}

		protected List<NavigationButton> buttons=new List<NavigationButton>();

		/// <summary>
		/// Gets the buttons on the TitleBar.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<NavigationButton> Buttons
		{
			get
			{
				return this.buttons;
			}
			protected set
			{
				this.buttons=value;
				ForceToBeRebuilt();
			}
		}

		private void ResetButtons()
		{
			this.buttons=new List<NavigationButton>();
		}

		private bool ShouldSerializeButtons()
		{
			// Buttons are serialized only when there is at least one.
			return this.buttons.Count>0;
		}

		private NavigationButtonLabels labels=NavigationButtonLabels.NoLabels;

		/// <summary>
		/// Gets or sets how to display labels on the buttons.
		/// </summary>
		public NavigationButtonLabels Labels
		{
			get
			{
				return this.labels;
			}
			set
			{
				this.labels=value;
				ForceToBeRebuilt();
			}
		}

		private void ResetLabels()
		{
			this.labels=NavigationButtonLabels.Edge;
		}

		private bool ShouldSerializeLabels()
		{
			return this.labels!=NavigationButtonLabels.Edge;
		}

		private NavigationButton hoverButton;
		private NavigationButton pushedButton;

		/// <summary>
		/// Gets the button underneath the mouse cursor.
		/// </summary>
		public NavigationButton HoverButton
		{
			get
			{
				return this.hoverButton;
			}
			protected set
			{
				// Only the previous button's area is invalidated here.
				Rectangle c=this.hoverButton!=null?this.hoverButton.Bounds:Rectangle.Empty;
				this.hoverButton=value;
				Invalidate(c);
			}
		}

		/// <summary>
		/// Gets the last button pressed by the mouse.
		/// </summary>
		public NavigationButton PushedButton
		{
			get
			{
				return this.pushedButton;
			}
			protected set
			{
				Rectangle c=this.pushedButton!=null?this.pushedButton.Bounds:Rectangle.Empty;
				this.pushedButton=value;
				Invalidate(c);
			}
		}

		/// <summary>
		/// Finds the button at the given location.
		/// </summary>
		/// <param name="x">The X coordinate of the location.</param>
		/// <param name="y">The Y coordinate of the location.</param>
		/// <returns>Returns the button at the given location.</returns>
		protected virtual NavigationButton FindButton(int x, int y)
		{
			foreach(NavigationButton b in this.buttons)
				if(b.Bounds.Contains(x, y))
				{
					return b;
				}
			return null;
		}

		/// <summary>
		/// Raises the MouseMove event.
		/// </summary>
		/// <param name="e">A System.Windows.Forms.MouseEventArgs that contains the event data.</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			NavigationButton button = FindButton(e.X, e.Y);
			// Only a change of the button under the cursor does any work. A disabled button never
			// becomes the hover button, but its tooltip text is still shown.
			if(!object.ReferenceEquals(this.hoverButton, button))
			{
				if(button==null||button.Enabled)
				{
					this.hoverButton=button;
					Invalidate();
				}
				if(button==null)
				{
					if(this.toolTip.GetToolTip(this)!=string.Empty)
					{
						this.toolTip.SetToolTip(this, string.Empty);
					}
				}
				else
				{
					if(this.toolTip.GetToolTip(this)!=button.ToolTipText)
					{
						this.toolTip.SetToolTip(this, button.ToolTipText);
					}
				}
			}
		}

		/// <summary>
		/// Raises the MouseDown event.
		/// </summary>
		/// <param name="e">A System.Windows.Forms.MouseEventArgs that contains the event data.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if(e.Button!=MouseButtons.Left)
				return;
			NavigationButton button = FindButton(e.X, e.Y);
			// A press on empty space, on a disabled button, or on the button already pushed is
			// ignored. In that case the timer is not restarted.
			if(!object.ReferenceEquals(this.pushedButton, button)&&button!=null&&button.Enabled)
			{
				this.pushedButton=button;
				if(button!=null&&button.Enabled)
				{
					Invalidate(button.Bounds);
					// The press time is recorded so OnMouseUp can tell a click from a long press
					// that opens the menu.
					this.ticks=Environment.TickCount;
					this.menuTimer.Start();
				}
			}
		}

		/// <summary>
		/// Raises the MouseUp event.
		/// </summary>
		/// <param name="e">A System.Windows.Forms.MouseEventArgs that contains the event data.</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if(e.Button!=MouseButtons.Left)
				return;
			// Environment.TickCount is an int that wraps, but the subtraction runs unchecked, so
			// the elapsed time stays correct across a wrap. A release within the timer interval
			// counts as a click. A later release only stops the timer, because the long-press menu
			// has already been shown.
			if(Environment.TickCount-this.ticks<this.menuTimer.Interval)
			{
				// The click is raised only while the control still holds mouse capture, and only
				// for an enabled button under the release point. That button need not be the one
				// that was pressed.
				if(this.Capture)
				{
					NavigationButton button = this.FindButton(e.X, e.Y);
					if(button!=null&&button.Enabled)
					{
						this.OnButtonClick(new NavigationButtonClickEventArgs(button));
					}
				}
			}
			this.menuTimer.Stop();
			this.pushedButton=null;
			Invalidate();
		}

		/// <summary>
		/// Raises the MouseLeave event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.hoverButton=null;
			Invalidate();
		}

		/// <summary>
		/// Occurs when any button is clicked.
		/// </summary>
		public event EventHandler<NavigationButtonClickEventArgs> ButtonClick;

		/// <summary>
		/// Raises the ButtonClick event.
		/// </summary>
		/// <param name="e">A NavigationButtonClickEventArgs that contains the event data.</param>
		protected virtual void OnButtonClick(NavigationButtonClickEventArgs e)
		{
			if(this.ButtonClick!=null)
				this.ButtonClick(this, e);
		}

		private ImageList imageList;
		private ImageList hoverImageList;
		private ImageList pushedImageList;

		/// <summary>
		/// Gets or sets the default ImageList from which to load images.
		/// </summary>
		public ImageList ImageList
		{
			get
			{
				return this.imageList;
			}
			set
			{
				if(value!=null)
				{
					this.imageList=value;
					// imageSize is taken from the default list. HoverImageList and PushedImageList
					// must later match it, so the default list should be set first. Assigning null
					// is ignored and leaves the current list in place.
					this.imageSize=this.ImageList.ImageSize;
					ForceToBeRebuilt();
				}
			}
		}
		
		private void ResetImageList()
		{
			this.imageList=null;
		}

		private bool ShouldSerializeImageList()
		{
			return this.imageList!=null;
		}

		/// <summary>
		/// Gets or sets the ImageList from which to load hover images.
		/// </summary>
		public ImageList HoverImageList
		{
			get
			{
				return this.hoverImageList;
			}
			set
			{
				if(value!=null)
				{
					// Hover images must be the same size as the default images, so a hover image
					// drawn unscaled covers the same area.
					if(!value.ImageSize.Equals(this.imageSize))
						throw new ArgumentException("Invalid image size");
					this.hoverImageList=value;
				}
			}
		}

		private void ResetHoverImageList()
		{
			this.hoverImageList=null;
		}

		private bool ShouldSerializeHoverImageList()
		{
			return this.hoverImageList!=null;
		}

		/// <summary>
		/// Gets or sets the ImageList from which to load pushed images.
		/// </summary>
		public ImageList PushedImageList
		{
			get
			{
				return this.pushedImageList;
			}
			set
			{
				if(value!=null)
				{
					if(!value.ImageSize.Equals(this.imageSize))
						throw new ArgumentException("Invalid image size");
					this.pushedImageList=value;
				}
			}
		}

		private void ResetPushedImageList()
		{
			this.pushedImageList=null;
		}
		
		private bool ShouldSerializePushedImageList()
		{
			return this.pushedImageList!=null;
		}

		/// <summary>
		/// Raises the Layout event.
		/// </summary>
		/// <param name="e">A LayoutEventArgs that contains the event data.</param>
		protected override void OnLayout(LayoutEventArgs e)
		{
			ForceToBeRebuilt();
			base.OnLayout(e);
		}

		/// <summary>
		/// Raises the BackColorChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnBackColorChanged(EventArgs e)
		{
			ForceToBeRebuilt();
			base.OnBackColorChanged(e);
		}

		/// <summary>
		/// Raises the FontChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnFontChanged(EventArgs e)
		{
			ForceToBeRebuilt();
			base.OnFontChanged(e);
		}

		/// <summary>
		/// Raises the ForeColorChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnForeColorChanged(EventArgs e)
		{
			ForceToBeRebuilt();
			base.OnForeColorChanged(e);
		}

		/// <summary>
		/// Raises the Resize event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnResize(EventArgs e)
		{
			ForceToBeRebuilt();
			if(this.titlePath!=null)
			{
				this.titlePath.Dispose();
				this.titlePath=null;
			}
			base.OnResize(e);
		}

		/// <summary>
		/// Raises the RightToLeftChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnRightToLeftChanged(EventArgs e)
		{
			ForceToBeRebuilt();
			base.OnRightToLeftChanged(e);
		}

		/// <summary>
		/// Raises the SystemColorsChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnSystemColorsChanged(EventArgs e)
		{
			ForceToBeRebuilt();
			base.OnSystemColorsChanged(e);
		}

		private bool shouldBeRebuilt;
		private int clientLeft;
		private int clientRight;

		/// <summary>
		/// Marks the control as needing to be rebuilt, after which it will be drawned.
		/// </summary>
		protected void ForceToBeRebuilt()
		{
			shouldBeRebuilt=true;
			Invalidate();
		}

		/// <summary>
		/// Rebuilds the size and position of each button.
		/// </summary>
		/// <param name="g">The Graphics properly initialized for measuring string sizes.</param>
		protected virtual void Rebuild(Graphics g)
		{
			this.clientLeft=0;
			this.clientRight=Width;
			foreach(NavigationButton button in this.buttons)
			{
				if(button.Alignment==NavigationButtonAlignment.Near)
				{
					// Left-aligned buttons are packed from the left edge in list order. The others
					// are packed from the right edge inward, so the first right-aligned button in
					// the list is the rightmost. Hidden buttons measure as Size.Empty and take no
					// space. Whatever remains between clientLeft and clientRight is the caption
					// area.
					button.Bounds=new Rectangle(new Point(this.clientLeft, 0), GetButtonSize(g, button));
					this.clientLeft+=button.Bounds.Width;
				}
				else
				{
					Size size=GetButtonSize(g, button);
					button.Bounds=new Rectangle(new Point(this.clientRight-size.Width, 0), size);
					this.clientRight-=button.Bounds.Width;
				}
			}
			// The flag is cleared only after every button has bounds. Hit testing through
			// FindButton uses the bounds from the last rebuild.
			this.shouldBeRebuilt=false;
		}

		/// <summary>
		/// Gets the size of the button.
		/// </summary>
		/// <param name="g">A Graphics needed to paint the button layout.</param>
		/// <param name="button">A NavigationButton whose size will be measured.</param>
		/// <returns>Returns the rendered size of the button.</returns>
		protected virtual Size GetButtonSize(Graphics g, NavigationButton button)
		{
			Size result=Size.Empty;
			if(button.Visible)
			{
				// A button with StrongImage keeps its image in NoImages mode and is laid out as
				// Edge. DrawButton applies the same rule, so size and drawing stay in agreement.
				NavigationButtonLabels mode=this.labels;
				if(mode==NavigationButtonLabels.NoImages&&button.StrongImage)
					mode=NavigationButtonLabels.Edge;
				switch(mode)
				{
					case NavigationButtonLabels.Bottom:
						// Example: a 32-pixel image with text measuring 50 gives a width of
						// max(32,50)+8 = 58 in Bottom mode. Edge mode gives 32+50+8 = 90. Every
						// mode uses Height+2 as the height. A button without its own Image uses
						// imageSize for the width.
						result=new Size(Math.Max(button.Image==null?this.imageSize.Width:button.Image.Size.Width, (int)g.MeasureString(button.Text, this.Font).Width)+8, Height+2);
						break;
					case NavigationButtonLabels.Edge:
						result=new Size((button.Image==null?this.imageSize.Width:button.Image.Size.Width)+(int)g.MeasureString(button.Text, this.Font).Width+8, Height+2);
						break;
					case NavigationButtonLabels.NoImages:
						result=new Size((int)g.MeasureString(button.Text, this.Font).Width+8, Height+2);
						break;
					case NavigationButtonLabels.NoLabels:
						result=new Size((button.Image==null?this.imageSize.Width:button.Image.Size.Width)+8, Height+2);
						break;
				}
			}
			return result;
		}

		private bool ShouldSerializeForeColor()
		{
			return this.ForeColor!=SystemColors.InactiveCaptionText;
		}

		private void ResetForeColor()
		{
			this.ForeColor=SystemColors.InactiveCaptionText;
		}

		private Color color=SystemColors.InactiveCaption;

		/// <summary>
		/// Gets or sets the background color of the title bar.
		/// </summary>
		public Color Color
		{
			get
			{
				return this.color;
			}
			set
			{
				this.color=value;
				this.lightColor=this.darkColor=Color.Empty;
			}
		}

		private bool ShouldSerializeColor()
		{
			return this.Color!=SystemColors.InactiveCaption;
		}

		private void ResetColor()
		{
			this.Color=SystemColors.InactiveCaption;
		}

		private Color lightColor=Color.Empty;

		/// <summary>
		/// Gets the light version of the background color.
		/// </summary>
		public Color LightColor
		{
			get
			{
				if(this.lightColor.Equals(Color.Empty))
					this.lightColor=ControlPaint.LightLight(this.Color);
				return this.lightColor;
			}
		}

		private Color darkColor=Color.Empty;

		/// <summary>
		/// Gets the dark version of the background color.
		/// </summary>
		public Color DarkColor
		{
			get
			{
				if(this.darkColor.Equals(Color.Empty))
					this.darkColor=ControlPaint.Light(ControlPaint.Dark(this.Color));
				return this.darkColor;
			}
		}

		protected Size imageSize=new Size(32, 32);

		private GraphicsPath titlePath;

		/// <summary>
		/// Gets the GraphicsPath representing the border of the title bar.
		/// </summary>
		public GraphicsPath TitlePath
		{
			get
			{
				if(this.titlePath==null)
					CreateTitlePath();
				return this.titlePath;
			}
		}

		/// <summary>
		/// Creates the GraphicsPath that describes the bounds of the title bar.
		/// </summary>
		protected virtual void CreateTitlePath()
		{
			// The outline is four 8x8 arcs inset 4 pixels from the caption area, which gives
			// rounded corners. It depends on clientLeft and clientRight, so it must be built after
			// Rebuild. OnResize discards it so it is rebuilt at the new size.
			this.titlePath=new GraphicsPath();
			this.titlePath.StartFigure();
			this.titlePath.AddArc((float)(this.clientLeft+4), (float)(this.Height-12), 8, 8, 90, 90);
			this.titlePath.AddArc((float)(this.clientLeft+4), (float)4, 8, 8, 180, 90);
			this.titlePath.AddArc((float)(this.clientRight-12), (float)4, 8, 8, -90, 90);
			this.titlePath.AddArc((float)(this.clientRight-12), (float)(this.Height-12), 8, 8, 0, 90);
			this.titlePath.CloseFigure();
		}

		/// <summary>
		/// Raises the Paint event.
		/// </summary>
		/// <param name="e">A PaintEventArgs that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// Anti-aliasing is enabled only when visual styles are on.
			if(Renderer.VisualStylesEnabled)
				g.SmoothingMode=SmoothingMode.HighQuality;
			if(this.shouldBeRebuilt)
				Rebuild(g);
			// The caption is redrawn only when the clip area reaches into the space between the
			// left and right button rows.
			if(e.ClipRectangle.Right>this.clientLeft||e.ClipRectangle.Left<this.clientRight)
				DrawText(g);
			// Group highlights are drawn only without labels. Each entry i joins button i with
			// button i+1, so i must be below Count-1.
			if(this.labels==NavigationButtonLabels.NoLabels)
				foreach(int i in this.groups)
					if(i<this.buttons.Count-1)
						if(e.ClipRectangle.IntersectsWith(this.buttons[i].Bounds)&&e.ClipRectangle.IntersectsWith(this.buttons[i+1].Bounds))
							DrawGroupBackground(i, g);
			foreach(NavigationButton button in this.buttons)
				if(e.ClipRectangle.IntersectsWith(button.Bounds))
					DrawButton(g, button);
		}

		/// <summary>
		/// Draws the text of the title bar.
		/// </summary>
		/// <param name="g">A Graphics used for the drawing.</param>
		protected virtual void DrawText(Graphics g)
		{
			// The caption is skipped when 40 pixels or fewer remain between the button rows.
			if(this.clientRight-this.clientLeft>40)
			{
				// The caption is split into a top half and a bottom half. Example: with Height 40,
				// the top rectangle starts at y=4 with height 16, and the bottom one starts at
				// y=20 with the same height.
				Rectangle topRect=new Rectangle(this.clientLeft+4, 4, this.clientRight-this.clientLeft-8, this.Height/2-4);
				Rectangle bottomRect=new Rectangle(this.clientLeft+4, this.Height/2, topRect.Width, topRect.Height);
				Brush topBrush=null;
				Brush bottomBrush=null;
				if(Renderer.VisualStylesEnabled)
				{
					// The bottom gradient spans only a quarter of the height. It repeats below
					// that, flipped by TileFlipX.
					Rectangle bottomGradientRect=new Rectangle(bottomRect.Left, bottomRect.Top, bottomRect.Width, this.Height/4);
					topBrush=new LinearGradientBrush(topRect, BackColor, this.Color, LinearGradientMode.Vertical);
					bottomBrush=new LinearGradientBrush(bottomGradientRect, this.DarkColor, this.LightColor, LinearGradientMode.Vertical);
					((LinearGradientBrush)bottomBrush).WrapMode=WrapMode.TileFlipX;
				}
				else
				{
					topBrush=new SolidBrush(this.LightColor);
					bottomBrush=new SolidBrush(this.Color);
				}
				// The fills are clipped to the rounded path. The clip is then reset so the outline
				// and text are not cut.
				g.SetClip(this.TitlePath);
				using(topBrush)
					g.FillRectangle(topBrush, topRect);
				using(bottomBrush)
					g.FillRectangle(bottomBrush, bottomRect);
				g.ResetClip();
				using(Pen outline=new Pen(this.DarkColor))
					g.DrawPath(outline, this.TitlePath);
				Rectangle textRect=new Rectangle(this.clientLeft+8, 8, this.clientRight-this.clientLeft-16, this.Height-16);
				using(StringFormat format=new StringFormat())
				{
					format.Alignment=StringAlignment.Far;
					format.LineAlignment=StringAlignment.Center;
					using(SolidBrush textBrush=new SolidBrush(this.ForeColor))
						g.DrawString(this.Text, SystemFonts.CaptionFont, textBrush, textRect, format);
				}
			}
		}

		/// <summary>
		/// Draws the highlight group background, whether it is a first or last one.
		/// </summary>
		/// <param name="index">The index of the group.</param>
		/// <param name="g">A Graphics used for the drawing.</param>
		protected virtual void DrawGroupBackground(int index, Graphics g)
		{
			// Both end buttons are turned into square-ish boxes centred vertically. Example:
			// bounds 40 wide and 42 high become 38 wide, move down (42-38)/2+2 = 4, and end 36
			// high.
			Rectangle groupStart=this.buttons[index].Bounds;
			groupStart.Width-=2;
			groupStart.Y+=(groupStart.Height-groupStart.Width)/2+2;
			groupStart.Height=groupStart.Width-2;
			Rectangle groupEnd=this.buttons[index+1].Bounds;
			groupEnd.Width-=2;
			groupEnd.Y+=(groupEnd.Height-groupEnd.Width)/2+2;
			groupEnd.Height=groupEnd.Width-2;
			using(GraphicsPath groupPath=new GraphicsPath())
			{
				// Two arcs are joined by two Bezier curves, giving one closed shape that spans
				// both buttons.
				groupPath.AddArc(groupStart, -90+30, -120-120);
				PointF gt1p=new PointF(groupStart.Right-groupStart.Width*0.25f, groupStart.Bottom-groupStart.Height/2*0.133f);
				PointF gt2p=new PointF(groupEnd.Left+groupStart.Width*0.25f, groupStart.Bottom-groupEnd.Height/2*0.133f);
				groupPath.AddBezier(gt1p, PointF.Add(gt1p, new Size(4, -4)), PointF.Add(gt2p, new Size(-4, -4)), gt2p);
				groupPath.AddArc(groupEnd, 90+30, -120-120);
				gt1p=new PointF(groupStart.Right-groupStart.Width*0.25f, groupStart.Top+groupStart.Height/2*0.133f);
				gt2p=new PointF(groupEnd.Left+groupStart.Width*0.25f, groupEnd.Top+groupEnd.Height/2*0.133f);
				groupPath.AddBezier(gt1p, PointF.Add(gt1p, new Size(4, 4)), PointF.Add(gt2p, new Size(-4, 4)), gt2p);
				Rectangle r=new Rectangle(groupStart.X, Math.Min(groupStart.Y, groupEnd.Y), groupEnd.Right-groupStart.Left, Math.Max(groupStart.Height, groupEnd.Height)+6);
				if(Renderer.VisualStylesEnabled)
				{
					using(LinearGradientBrush back=new LinearGradientBrush(r, this.LightColor, this.DarkColor, LinearGradientMode.Vertical))
						g.FillPath(back, groupPath);
				}
				else
				{
					using(SolidBrush back=new SolidBrush(this.DarkColor))
						g.FillPath(back, groupPath);
				}
				// The same shape is filled again one pixel higher with the reverse gradient, or
				// with BackColor. The lower fill then shows only as a one-pixel edge along the
				// bottom.
				using(Matrix matrix=new Matrix())
				{
					matrix.Translate(0, -1);
					groupPath.Transform(matrix);
					r=new Rectangle(groupStart.X, Math.Min(groupStart.Y, groupEnd.Y)-1, groupEnd.Right-groupStart.Left, Math.Max(groupStart.Height, groupEnd.Height)+5);
					if(Renderer.VisualStylesEnabled)
					{
						using(LinearGradientBrush back=new LinearGradientBrush(r, this.DarkColor, this.LightColor, LinearGradientMode.Vertical))
							g.FillPath(back, groupPath);
					}
					else
					{
						using(SolidBrush back=new SolidBrush(this.BackColor))
							g.FillPath(back, groupPath);
					}
				}
			}
		}

		/// <summary>
		/// Draws a navigation button with the given graphics context.
		/// </summary>
		/// <param name="g">A Graphics used for the drawing.</param>
		/// <param name="button">A NavigationButton that represents the button to draw.</param>
		protected virtual void DrawButton(Graphics g, NavigationButton button)
		{
			Image image=null;
			// The image is needed unless the mode is NoImages without StrongImage. The format is
			// needed unless the mode is NoLabels. The switch below relies on both being present
			// for the modes that use them.
			if(this.labels!=NavigationButtonLabels.NoImages||button.StrongImage)
				image=GetButtonImage(button);
			StringFormat format=null;
			if(this.labels!=NavigationButtonLabels.NoLabels)
				format=new StringFormat();
			if(button.Visible)
			{
				int buttonImageX=0, buttonImageY=0;
				Rectangle buttonTextRect=Rectangle.Empty;
				NavigationButtonLabels mode=this.labels;
				if(mode==NavigationButtonLabels.NoImages&&button.StrongImage)
					mode=NavigationButtonLabels.Edge;
				switch(mode)
				{
					case NavigationButtonLabels.Bottom:
						buttonImageX=button.Bounds.X+(button.Bounds.Width-image.Width)/2;
						buttonImageY=button.Bounds.Y+(button.Bounds.Height-image.Height-(int)g.MeasureString(button.Text, this.Font).Height)/2;
						buttonTextRect=new Rectangle(button.Bounds.X, button.Bounds.Y, button.Bounds.Width, button.Bounds.Height-4);
						format.LineAlignment=StringAlignment.Far;
						format.Alignment=StringAlignment.Center;
						break;
					case NavigationButtonLabels.Edge:
						buttonImageX=button.Bounds.X+4;
						buttonImageY=button.Bounds.Y+(button.Bounds.Height-image.Height)/2;
						buttonTextRect=new Rectangle(button.Bounds.X, button.Bounds.Y, button.Bounds.Width-4, button.Bounds.Height);
						format.LineAlignment=StringAlignment.Center;
						format.Alignment=StringAlignment.Far;
						break;
					case NavigationButtonLabels.NoImages:
						buttonTextRect=button.Bounds;
						format.LineAlignment=StringAlignment.Center;
						format.Alignment=StringAlignment.Center;
						break;
					case NavigationButtonLabels.NoLabels:
						buttonImageX=button.Bounds.X+(button.Bounds.Width-image.Width)/2;
						buttonImageY=button.Bounds.Y+(button.Bounds.Height-image.Height)/2;
						break;
				}
				// Disabled buttons are drawn greyed against Color, using the same positions as
				// enabled ones.
				if(button.Enabled)
				{
					if(this.labels!=NavigationButtonLabels.NoImages||button.StrongImage)
						g.DrawImageUnscaled(image, buttonImageX, buttonImageY);
					if(this.labels!=NavigationButtonLabels.NoLabels)
					{
						using(SolidBrush textBrush=new SolidBrush(this.ForeColor))
							g.DrawString(button.Text, this.Font, textBrush, buttonTextRect, format);
					}
				}
				else
				{
					if(this.labels!=NavigationButtonLabels.NoImages||button.StrongImage)
						ControlPaint.DrawImageDisabled(g, image, buttonImageX, buttonImageY, this.Color);
					if(this.labels!=NavigationButtonLabels.NoLabels)
						ControlPaint.DrawStringDisabled(g, button.Text, this.Font, this.ForeColor, buttonTextRect, format);
				}
			}
		}

		/// <summary>
		/// Gets the Image for a particular button.
		/// </summary>
		/// <param name="button">The NavigationButton whose image will be returned.</param>
		/// <returns>Returns the image of the NavigationButton with the given parameters.</returns>
		protected virtual Image GetButtonImage(NavigationButton button)
		{
			Image image=null;
			// The pushed state takes priority over hover, and hover over normal. Each state uses
			// the button's own image first, then the matching list at ImageIndex when that index
			// is in range. Otherwise it falls back to the matching error image from Resources, so
			// a non-null image is always returned.
			if(object.ReferenceEquals(this.pushedButton, button))
			{
				if(button.PushedImage!=null)
					image=button.PushedImage;
				else if(this.pushedImageList!=null&&this.pushedImageList.Images.Count>button.ImageIndex&&button.ImageIndex>=0)
					image=this.pushedImageList.Images[button.ImageIndex];
				else
					image=Resources.NavigationErrorPushed;
			}
			else if(object.ReferenceEquals(this.hoverButton, button))
			{
				if(button.HoverImage!=null)
					image=button.HoverImage;
				else if(this.hoverImageList!=null&&this.hoverImageList.Images.Count>button.ImageIndex&&button.ImageIndex>=0)
					image=this.hoverImageList.Images[button.ImageIndex];
				else
					image=Resources.NavigationErrorHover;
			}
			else
			{
				if(button.Image!=null)
					image=button.Image;
				else if(this.imageList!=null&&this.imageList.Images.Count>button.ImageIndex&&button.ImageIndex>=0)
					image=this.imageList.Images[button.ImageIndex];
				else
					image=Resources.NavigationError;
			}
			return image;
		}
	}
}
