/*
 * Supplies the editor's mouse cursors as static properties. Each one is loaded from embedded
 * resource data the first time it is read and then cached in its own static field. Every getter
 * follows the same pattern: if its field is null, it wraps the resource data in a MemoryStream and
 * builds a Cursor from it; otherwise it returns the stored instance. Because every caller shares
 * the same instance, code that takes one of these cursors should not dispose it, or later reads
 * would return a disposed object.
 */
using System.Windows.Forms;
using System.IO;
using Cytelor.Drawing.Properties;

namespace Cytelor.Drawing.GraphicsEditor
{
	public sealed class CustomCursors
	{
		/// <summary>
		/// Each field stays null until its property is first read and is not cleared after that;
		/// only the matching getter assigns it.
		/// </summary>
		private static Cursor circle;
		private static Cursor circleCenter;
		private static Cursor ellipse;
		private static Cursor ellipseCenter;
		private static Cursor bitmap;
		private static Cursor bitmapCenter;
		private static Cursor bitmapSquare;
		private static Cursor bitmapSquareCenter;
		private static Cursor callout;
		private static Cursor calloutCenter;
		private static Cursor calloutSquare;
		private static Cursor calloutSquareCenter;
		private static Cursor cross;
		private static Cursor curve;
		private static Cursor hand;
		private static Cursor line;
		private static Cursor lines;
		private static Cursor rectangle;
		private static Cursor rectangleCenter;
		private static Cursor square;
		private static Cursor squareCenter;
		private static Cursor roundedRectangle;
		private static Cursor roundedRectangleCenter;
		private static Cursor roundedSquare;
		private static Cursor roundedSquareCenter;
		private static Cursor cropBitmap;
		private static Cursor cursorMove;
		private static Cursor cursorDefault;
		private static Cursor selection;
		private static Cursor text;
		private static Cursor textCenter;
		private static Cursor textSquare;
		private static Cursor textSquareCenter;
		private static Cursor sizeNESW;
		private static Cursor sizeNS;
		private static Cursor sizeNWSE;
		private static Cursor sizeWE;

		/// <summary>
		/// Circle and Ellipse each have a plain form and a Center form. Every variant loads from
		/// its own resource and is not derived from another.
		/// </summary>
		public static Cursor Circle
		{
			get
			{
				if (circle == null)
				{
					// The Cursor is built from the stream on the first read, so an unreadable
					// resource raises its error here, on first use, and not when the class loads.
					circle = new Cursor(new MemoryStream(Resources.CursorCircle));
				}
				// Later reads skip creation and return this same object, so comparing a control's
				// Cursor with CustomCursors.Circle by reference works.
				return circle;
			}
		}

		public static Cursor CircleCenter
		{
			get
			{
				if (circleCenter == null)
				{
					circleCenter = new Cursor(new MemoryStream(Resources.CursorCircleCenter));
				}
				return circleCenter;
			}
		}

		public static Cursor Ellipse
		{
			get
			{
				if (ellipse == null)
				{
					ellipse = new Cursor(new MemoryStream(Resources.CursorEllipse));
				}
				return ellipse;
			}
		}

		public static Cursor EllipseCenter
		{
			get
			{
				if (ellipseCenter == null)
				{
					ellipseCenter = new Cursor(new MemoryStream(Resources.CursorEllipseCenter));
				}
				return ellipseCenter;
			}
		}

		/// <summary>
		/// Bitmap, Callout and Text each have four forms: plain, Center, Square and SquareCenter.
		/// Each form has its own field and resource.
		/// </summary>
		public static Cursor Bitmap
		{
			get
			{
				if (bitmap == null)
				{
					bitmap = new Cursor(new MemoryStream(Resources.CursorBitmap));
				}
				return bitmap;
			}
		}

		public static Cursor BitmapCenter
		{
			get
			{
				if (bitmapCenter == null)
				{
					bitmapCenter = new Cursor(new MemoryStream(Resources.CursorBitmapCenter));
				}
				return bitmapCenter;
			}
		}

		public static Cursor BitmapSquare
		{
			get
			{
				if (bitmapSquare == null)
				{
					bitmapSquare = new Cursor(new MemoryStream(Resources.CursorBitmapSquare));
				}
				return bitmapSquare;
			}
		}

		public static Cursor BitmapSquareCenter
		{
			get
			{
				if (bitmapSquareCenter == null)
				{
					bitmapSquareCenter = new Cursor(new MemoryStream(Resources.CursorBitmapSquareCenter));
				}
				return bitmapSquareCenter;
			}
		}

		public static Cursor Callout
		{
			get
			{
				if (callout == null)
				{
					callout = new Cursor(new MemoryStream(Resources.CursorCallout));
				}
				return callout;
			}
		}

		public static Cursor CalloutCenter
		{
			get
			{
				if (calloutCenter == null)
				{
					calloutCenter = new Cursor(new MemoryStream(Resources.CursorCalloutCenter));
				}
				return calloutCenter;
			}
		}

		public static Cursor CalloutSquare
		{
			get
			{
				if (calloutSquare == null)
				{
					calloutSquare = new Cursor(new MemoryStream(Resources.CursorCalloutSquare));
				}
				return calloutSquare;
			}
		}

		public static Cursor CalloutSquareCenter
		{
			get
			{
				if (calloutSquareCenter == null)
				{
					calloutSquareCenter = new Cursor(new MemoryStream(Resources.CursorCalloutSquareCenter));
				}
				return calloutSquareCenter;
			}
		}

		/// <summary>
		/// Cross, Hand, Default and the Size properties share names with members of
		/// System.Windows.Forms.Cursors but return the resource-loaded cursors, so the class name
		/// decides which cursor a caller gets.
		/// </summary>
		public static Cursor Cross
		{
			get
			{
				if (cross == null)
				{
					cross = new Cursor(new MemoryStream(Resources.CursorCross));
				}
				return cross;
			}
		}

		public static Cursor Curve
		{
			get
			{
				if (curve == null)
				{
					curve = new Cursor(new MemoryStream(Resources.CursorCurve));
				}
				return curve;
			}
		}

		public static Cursor Hand
		{
			get
			{
				if (hand == null)
				{
					hand = new Cursor(new MemoryStream(Resources.CursorHand));
				}
				return hand;
			}
		}

		public static Cursor Line
		{
			get
			{
				if (line == null)
				{
					line = new Cursor(new MemoryStream(Resources.CursorLine));
				}
				return line;
			}
		}

		/// <summary>
		/// Line and Lines are separate resources and fields, and Lines returns one Cursor like
		/// every other property.
		/// </summary>
		public static Cursor Lines
		{
			get
			{
				if (lines == null)
				{
					lines = new Cursor(new MemoryStream(Resources.CursorLines));
				}
				return lines;
			}
		}

		/// <summary>
		/// Rectangle and RoundedRectangle have plain and Center forms. The square shapes are
		/// separate properties with their own Center forms.
		/// </summary>
		public static Cursor Rectangle
		{
			get
			{
				if (rectangle == null)
				{
					rectangle = new Cursor(new MemoryStream(Resources.CursorRectangle));
				}
				return rectangle;
			}
		}

		public static Cursor RectangleCenter
		{
			get
			{
				if (rectangleCenter == null)
				{
					rectangleCenter = new Cursor(new MemoryStream(Resources.CursorRectangleCenter));
				}
				return rectangleCenter;
			}
		}

		public static Cursor Square
		{
			get
			{
				if (square == null)
				{
					square = new Cursor(new MemoryStream(Resources.CursorSquare));
				}
				return square;
			}
		}

		public static Cursor SquareCenter
		{
			get
			{
				if (squareCenter == null)
				{
					squareCenter = new Cursor(new MemoryStream(Resources.CursorSquareCenter));
				}
				return squareCenter;
			}
		}

		public static Cursor RoundedRectangle
		{
			get
			{
				if (roundedRectangle == null)
				{
					roundedRectangle = new Cursor(new MemoryStream(Resources.CursorRoundedRectangle));
				}
				return roundedRectangle;
			}
		}

		public static Cursor RoundedRectangleCenter
		{
			get
			{
				if (roundedRectangleCenter == null)
				{
					roundedRectangleCenter = new Cursor(new MemoryStream(Resources.CursorRoundedRectangleCenter));
				}
				return roundedRectangleCenter;
			}
		}

		public static Cursor RoundedSquare
		{
			get
			{
				if (roundedSquare == null)
				{
					roundedSquare = new Cursor(new MemoryStream(Resources.CursorRoundedSquare));
				}
				return roundedSquare;
			}
		}

		public static Cursor RoundedSquareCenter
		{
			get
			{
				if (roundedSquareCenter == null)
				{
					roundedSquareCenter = new Cursor(new MemoryStream(Resources.CursorRoundedSquareCenter));
				}
				return roundedSquareCenter;
			}
		}

		/// <summary>
		/// Reads Resources.CursorsCropBitmap, whose name uses a different prefix from the other
		/// resources; renaming that resource requires changing this line too.
		/// </summary>
		public static Cursor CropBitmap
		{
			get
			{
				if (cropBitmap == null)
				{
					cropBitmap = new Cursor(new MemoryStream(Resources.CursorsCropBitmap));
				}
				return cropBitmap;
			}
		}

		/// <summary>
		/// The getter checks and sets cursorMove. A new cursor added in this pattern needs its own
		/// static field, since each property caches only in its own field.
		/// </summary>
		public static Cursor Move
		{
			get
			{
				if (cursorMove == null)
				{
					cursorMove = new Cursor(new MemoryStream(Resources.CursorMove));
				}
				return cursorMove;
			}
		}

		/// <summary>
		/// Returns the resource cursor, not WinForms Cursors.Default; putting a control back to the
		/// system cursor needs Cursors.Default instead.
		/// </summary>
		public static Cursor Default
		{
			get
			{
				if (cursorDefault == null)
				{
					cursorDefault = new Cursor(new MemoryStream(Resources.CursorDefault));
				}
				return cursorDefault;
			}
		}

		public static Cursor Selection
		{
			get
			{
				if (selection == null)
				{
					selection = new Cursor(new MemoryStream(Resources.CursorSelection));
				}
				return selection;
			}
		}

		public static Cursor Text
		{
			get
			{
				if (text == null)
				{
					text = new Cursor(new MemoryStream(Resources.CursorText));
				}
				return text;
			}
		}

		public static Cursor TextCenter
		{
			get
			{
				if (textCenter == null)
				{
					textCenter = new Cursor(new MemoryStream(Resources.CursorTextCenter));
				}
				return textCenter;
			}
		}

		public static Cursor TextSquare
		{
			get
			{
				if (textSquare == null)
				{
					textSquare = new Cursor(new MemoryStream(Resources.CursorTextSquare));
				}
				return textSquare;
			}
		}

		public static Cursor TextSquareCenter
		{
			get
			{
				if (textSquareCenter == null)
				{
					textSquareCenter = new Cursor(new MemoryStream(Resources.CursorTextSquareCenter));
				}
				return textSquareCenter;
			}
		}

		public static Cursor SizeNESW
		{
			get
			{
				if (sizeNESW == null)
				{
					sizeNESW = new Cursor(new MemoryStream(Resources.CursorSizeNESW));
				}
				return sizeNESW;
			}
		}

		public static Cursor SizeNS
		{
			get
			{
				if (sizeNS == null)
				{
					sizeNS = new Cursor(new MemoryStream(Resources.CursorSizeNS));
				}
				return sizeNS;
			}
		}

		public static Cursor SizeNWSE
		{
			get
			{
				if (sizeNWSE == null)
				{
					sizeNWSE = new Cursor(new MemoryStream(Resources.CursorSizeNWSE));
				}
				return sizeNWSE;
			}
		}

		public static Cursor SizeWE
		{
			get
			{
				if (sizeWE == null)
				{
					sizeWE = new Cursor(new MemoryStream(Resources.CursorSizeWE));
				}
				return sizeWE;
			}
		}
	}
}
