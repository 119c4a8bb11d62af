/*
 * A rectangular tool that draws a ruler: a row or column of major ticks with number labels and
 * minor ticks in between. The tick spacing comes from the appearance's Minimum, Maximum, LargeStep
 * and SmallStep and from the tool's bounds. The tool subscribes to the appearance's change events
 * and asks for a redraw on each one. Those subscriptions are moved whenever the appearance object
 * is replaced. Three drawing entry points share one routine that differs only in the pen passed to
 * it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Cytelor.UI;
namespace Cytelor.Drawing.GraphicsEditor {
	/// <summary>
	/// Reprezentuje pravítko.
	/// </summary>
	/// <seealso cref="Cytelor.Drawing.GraphicsEditor.Tool" />
	public class RulerTool : RectangleTool {
		
		/// <summary>
		/// Cached typed view of the appearance. It is filled lazily by app and refreshed whenever
		/// Appearance is replaced.
		/// </summary>
		RulerToolAppearance _app;

		public RulerTool() {
			Initialize();
			RulerToolAppearance a = (RulerToolAppearance) Appearance;
			a.AlignmentChanged  += AppearanceAlignmentChanged;
			a.MinimumChanged  += AppearanceMinimumChanged;
			a.MaximumChanged  += AppearanceMaximumChanged;
			a.SmallStepChanged  += AppearanceSmallStepChanged;
			a.LargeStepChanged  += AppearanceLargeStepChanged;
		}
		protected void Initialize() {
		}
		private RulerToolAppearance app {
			get {
				if ( _app == null ) _app = (RulerToolAppearance) Appearance;
				return _app;
			}
		}
		public override ToolAppearance Appearance {
			get { return base.Appearance; }
			// Unhooks the old appearance's events before swapping and hooks the new one's
			// afterwards. Without this, the old object would keep triggering redraws. Assigning
			// the same object returns early, so handlers are never added twice.
			set {
				if ( Appearance == value ) return;
				RulerToolAppearance a = (RulerToolAppearance) appearance;
				a.AlignmentChanged -= AppearanceAlignmentChanged;
				a.MinimumChanged  -= AppearanceMinimumChanged;
				a.MaximumChanged  -= AppearanceMaximumChanged;
				a.SmallStepChanged  -= AppearanceSmallStepChanged;
				a.LargeStepChanged  -= AppearanceLargeStepChanged;
				base.Appearance = value;
				_app = (RulerToolAppearance) Appearance;
				a = (RulerToolAppearance) appearance;
				a.AlignmentChanged  += AppearanceAlignmentChanged;
				a.MinimumChanged  += AppearanceMinimumChanged;
				a.MaximumChanged  += AppearanceMaximumChanged;
				a.SmallStepChanged  += AppearanceSmallStepChanged;
				a.LargeStepChanged  += AppearanceLargeStepChanged;
				OnRequestRedraw ( EventArgs.Empty );
			}
		}
		protected override void CreateAppearance() {
			appearance = new RulerToolAppearance();
		}
		protected virtual void AppearanceAlignmentChanged( object sender, EventArgs e ) {
			OnRequestRedraw( EventArgs.Empty );
		}
		protected virtual void AppearanceMinimumChanged( object sender, EventArgs e ) {
			OnRequestRedraw( EventArgs.Empty );
		}
		protected virtual void AppearanceMaximumChanged( object sender, EventArgs e ) {
			OnRequestRedraw( EventArgs.Empty );
		}
		protected virtual void AppearanceSmallStepChanged( object sender, EventArgs e ) {
			OnRequestRedraw( EventArgs.Empty );
		}
		protected virtual void AppearanceLargeStepChanged( object sender, EventArgs e ) {
			OnRequestRedraw( EventArgs.Empty );
		}
		/// <summary>
		/// Calls FitBrushes before drawing with the appearance's own pen.
		/// </summary>
		public override void DrawTool( Graphics g ) {
			FitBrushes();
			DrawRuler( g, ( (ShapeToolAppearance) appearance ).Pen );
		}
		public override void DrawToolRough( Graphics g ) {
			DrawRuler( g, Pens.Gray );
		}
		public override void DrawToolColored( Graphics g, Brush brush ) {
			if ( ( (ShapeToolAppearance) Appearance ).Pen.Width > 0f ) {
				// A copy takes the brush, so the appearance's own pen keeps its brush and stays alive.
				using ( Pen p = (Pen) ( (ShapeToolAppearance) Appearance ).Pen.Clone() ) {
					p.Brush = brush;
					DrawRuler( g, p );
				}
			}
		}
		
		/// <summary>
		/// Both pens are clones at twice the input width and are disposed after drawing. Top/Bottom
		/// alignment draws a horizontal ruler; every other alignment draws a vertical one.
		/// </summary>
		private void DrawRuler( Graphics g, Pen p ) {
			float x = bounds.X;
			float y = bounds.Y;
			float w = bounds.Width;
			float h = bounds.Height;
			float r = bounds.Right;
			float b = bounds.Bottom;
			float min = app.Minimum;
			float lStep = app.LargeStep;
			float mStep = app.SmallStep;
			using ( Pen pCenter = (Pen) p.Clone() )
			using ( Pen pEnd = (Pen) p.Clone() ) {
				pCenter.Width *= 2;
				pEnd.Width *= 2;
				switch ( app.Alignment ) {
					case RulerAlignment.Top:
					case RulerAlignment.Bottom:
						{
							if ( h <= 0 ) break;
							using ( Font f = new Font(FontFamily.GenericSansSerif, h/2.5f,  GraphicsUnit.Pixel) )
							using ( SolidBrush fb = new SolidBrush( app.Pen.Color ) ) {
								float yCenter = y;
								float yEnd = y;
								float yTextToo = b;
								float yTextBottom = b;
								float yText = y;
								bool bottom = app.Alignment == RulerAlignment.Bottom;

								// Pixels per major interval: the usable length divided by the
								// number of intervals. For example, w = 210 and a pen width of 1
								// (doubled to 2) with range 0..100 and LargeStep 10 gives 208 / 10
								// = 20.8. SmallStep 2 gives 5 minor intervals, so mStep is 4.16.
								lStep = (w - pCenter.Width) / ( (app.Maximum - app.Minimum) / app.LargeStep );
								mStep = lStep / (app.LargeStep / app.SmallStep);
								// A zero or negative step would never reach the edge in the loops
								// below, so drawing stops instead. A zero LargeStep or SmallStep in
								// the divisions above yields infinity or NaN, not zero.
								if ( lStep <= 0 | mStep <= 0 ) return;

								// For Bottom, the ticks rise from the bottom edge (major ticks are
								// half the height, minor ticks a third) and the labels sit at the
								// top. For Top, the ticks hang from the top edge and the labels
								// sit two-thirds down.
								if ( bottom ) {
									yCenter += h - h / 3;
									yEnd += h/2;
								}
								else {
									yTextToo -= ( h - h / 3 );
									yTextBottom -= ( h / 2 );
									yText += ( h - h / 3 );
								}
								float drawX = x;

								// Each major position draws a thick tick and the current value as
								// a label. Minor ticks fill the interval only when a full interval
								// still fits before the right edge.
								while ( drawX < r ) {
									g.DrawLine( pCenter, drawX, yEnd, drawX, yTextBottom);
									float to = drawX; string text = min.ToString();
									if ( to <= r - lStep ) {
										while ( to < drawX + lStep ) {
											g.DrawLine( pEnd, to, yCenter, to, yTextToo );
											to += mStep;
										}
									}
									float textX = drawX;
									// The first label starts at the left edge. A label within one
									// interval of the right edge is right-aligned so that it stays
									// inside. Every other label is centred on its tick.
									if ( drawX != x ) {
										SizeF sz = g.MeasureString( text, f );
										if ( drawX > r - lStep ) textX -= sz.Width;
										else textX -= sz.Width / 2;
									}
									g.DrawString( text, f, fb, textX, yText );
									min += app.LargeStep;
									drawX += lStep;
								}
							}
							break;
						}
					// The vertical ruler follows the same scheme on the Y axis, with the font
					// sized to a third of the width. For Right, the ticks grow from the right
					// edge; otherwise they grow from the left and the labels start at mid-width.
					default:
						{
							if ( w <= 0 ) break;
							using ( Font f = new Font(FontFamily.GenericSansSerif, w/3, GraphicsUnit.Pixel ) )
							using ( SolidBrush fb = new SolidBrush( app.Pen.Color ) ) {
								float xCenter = x;
								float xEnd = x;
								float xTextToo = r;
								float xTextRight = r;
								float xTextLeft = x;
								bool right = app.Alignment == RulerAlignment.Right;

								lStep = (h - pCenter.Width) / ( (app.Maximum - app.Minimum) / app.LargeStep );
								mStep = lStep / (app.LargeStep / app.SmallStep);
								if ( lStep <= 0 | mStep <= 0 ) return;

								if ( right ) {
									xCenter += w - w / 3;
									xEnd += w / 2;
								}
								else {
									xTextToo -= ( w - w / 3 );
									xTextRight -= ( w / 2 );
									xTextLeft += ( w - w / 2 );
								}
								float drawY = y;

								while ( drawY < b ) {
									g.DrawLine( pCenter, xEnd, drawY, xTextRight, drawY );
									float to = drawY; string text = min.ToString();
									if ( to <= b - lStep ) {
										for ( float toL = to; toL < drawY + lStep; toL += mStep ) {
											g.DrawLine( pEnd, xCenter, toL, xTextToo, toL );
										}
									}
									// Text
									float textY = drawY;
									// The last label is raised by a full font height and the
									// middle labels by half the em size.
									if ( drawY != y ) {
										if ( drawY > b - lStep ) textY -= f.Height;
										else textY -= f.Size / 2;
									}
									g.DrawString( text, f, fb, xTextLeft, textY );
									min += app.LargeStep;
									drawY += lStep;
								}
							}
							break;
						}
				}
			}
		}
		public override CurvesTool ToCurves() {
			GraphicsPath gp = new GraphicsPath();
			return new CurvesTool( gp );
		}
	}
}
