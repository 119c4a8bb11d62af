/*
 * Renders the full scrollable area of an Internet Explorer web browser control into one bitmap by
 * scrolling it tile by tile. CaptureBrowser finds the browser's "Internet Explorer_Server" child
 * window, scrolls the document through a grid of viewport-sized steps, prints each viewport into a
 * buffer with PrintWindow and pastes it into a page-sized mosaic. The two private helpers read and
 * write the scroll attributes on the node the document's compatibility mode selects. Derived
 * capturers supply the browser instance and decide what to do with the returned bitmap.
 */
using System;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Cytelor.Drawing.GraphicsEditor;
using mshtml;
using SHDocVw;

namespace Cytelor.Drawing.Capture
{
    /// <summary>
    /// Base class for capturers that capture the whole (scrollable) content of a web browser page.
    /// </summary>
    public abstract class HtmlCapturer :
        Capturer
    {
        /// <summary>
        /// Win32 values: GW_CHILD asks GetWindow for the first child window, GW_HWNDNEXT for the
        /// next sibling, and PW_CLIENTONLY makes PrintWindow draw only the client area.
        /// </summary>
        public const int GW_CHILD = 5;
        public const int GW_HWNDNEXT = 2;
        public const int PW_CLIENTONLY = 1;

        /// <summary>
        /// The title is passed as an IntPtr so that IntPtr.Zero matches a child window with any
        /// title.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindowEx", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindowEx(IntPtr parent, IntPtr next, string sClassName, IntPtr sWindowTitle);
        [DllImport("user32.dll", EntryPoint = "GetWindow", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);
        [DllImport("user32.Dll")]
        public static extern void GetClassName(int h, System.Text.StringBuilder s, int nMaxCount);
        [DllImport("user32.dll")]
        private static extern bool PrintWindow(IntPtr hwnd, IntPtr hdcBlt, uint nFlags);
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        private object getDocumentAttribute(IHTMLDocument2 theHTMLDocument, string theAttributeName)
        {
            // IHTMLDocument5 supplies compatMode and IHTMLDocument3 supplies documentElement; the
            // returned value is a boxed object that callers unbox themselves.
            IHTMLDocument5 docEx = ((IHTMLDocument5)theHTMLDocument);
            IHTMLDocument3 doc = ((IHTMLDocument3)theHTMLDocument);

            //If the doc is not in Quirks mode, get it from the document node else from the body node
            if (doc.documentElement != null && !docEx.compatMode.Equals("BackCompat"))
                return doc.documentElement.getAttribute(theAttributeName, 0);
            else
                return theHTMLDocument.body.getAttribute(theAttributeName, 0);
        }

        /// <summary>
        /// Sets the object in the document
        /// </summary>
        private void setDocumentAttribute(IHTMLDocument2 theHTMLDocument, string theAttributeName, object theAttributeValue)
        {
            // Uses the same node choice as getDocumentAttribute, so a scroll value written here is
            // the one read back there.
            IHTMLDocument5 docEx = ((IHTMLDocument5)theHTMLDocument);
            IHTMLDocument3 doc = ((IHTMLDocument3)theHTMLDocument);
            //If the doc is not in Quirks mode, get it from the document node else from the body node
            if (doc.documentElement != null && !docEx.compatMode.Equals("BackCompat"))
            {
                doc.documentElement.setAttribute(theAttributeName, theAttributeValue, 0);
            }
            else
            {
                theHTMLDocument.body.setAttribute(theAttributeName, theAttributeValue, 0);
            }
        }    

        protected Bitmap CaptureBrowser(SHDocVw.WebBrowser browser)
        {
            if (browser == null)
                return null;

            // The boxed values read from this document are unboxed straight to int below, so each
            // attribute must come back as an integer.
            IHTMLDocument2 htmlDocument = browser.Document as IHTMLDocument2;
            string strURL = htmlDocument.url;

            int offsetx = 0;
            int offsety = 0;

            // Both margins become negative paste offsets, so every tile lands 3 pixels up and left
            // and the final image is 3 pixels smaller each way; a 1000-pixel scrollWidth gives a
            // 997-pixel-wide result.
            int top = 3;
            int right = 3;

            offsety = -top;
            offsetx = -right;

            //Enable scroll
            setDocumentAttribute(htmlDocument, "scroll", "yes");

            // Get scroll height in pixel
            object height = getDocumentAttribute(htmlDocument, "scrollHeight");
            int scrollHeight = (int)height;

            // Get scroll width in pixel
            object width = getDocumentAttribute(htmlDocument, "scrollWidth");
            int scrollWidth = (int)width;

            // Get visibile area height
            object cHeight = getDocumentAttribute(htmlDocument, "clientHeight");
            int clientHeight = (int)cHeight;

            // Get visible area width
            object cWidth = getDocumentAttribute(htmlDocument, "clientWidth");
            int clientWidth = (int)cWidth;

            Bitmap finalImage = null;
            Graphics G = null;
            Graphics nG = null;
            Graphics mG = null;
            Bitmap image1 = null;
            Bitmap image2 = null;

            try
            {
                // image1 is a viewport-sized buffer reused for every PrintWindow call; image2
                // collects all tiles at their page positions.
                image1 = new Bitmap(clientWidth, clientHeight, PixelFormat.Format16bppRgb555);
                image2 = new System.Drawing.Bitmap(scrollWidth + offsetx, scrollHeight + offsety - top, PixelFormat.Format16bppRgb555);

                mG = System.Drawing.Graphics.FromImage(image2);
                IntPtr hdc;
                Image img = null;
                int currentTop = 0;
                int currentLeft = 0;
                int vDirCount = 0;//vertical loop section
                // The walk starts at the browser window's first child and moves through its
                // siblings until one's class contains "Shell DocObject View", or until a zero
                // handle has been examined.
                IntPtr browserHwnd = (IntPtr)(browser.HWND);
                int hWndValue = browserHwnd.ToInt32();
                IntPtr hWnd = GetWindow(browserHwnd, GW_CHILD);
                StringBuilder className = new StringBuilder(256);
                while (hWndValue != 0)
                {
                    hWndValue = hWnd.ToInt32();
                    GetClassName(hWndValue, className, 256);
                    if (className.ToString().IndexOf("Shell DocObject View", 0) > -1)
                    {
                        hWnd = FindWindowEx(hWnd, IntPtr.Zero, "Internet Explorer_Server", IntPtr.Zero);
                        break;
                    }
                    hWnd = GetWindow(hWnd, GW_HWNDNEXT);
                }

                // Counts vertical rows only: scroll steps are clientHeight - 5, so neighbouring
                // tiles overlap by 5 pixels. With clientHeight 600 and scrollHeight 1500, the loop
                // exits with vDirCount 3 after requesting 0, 595 and 1190.
                while ((vDirCount * clientHeight) < scrollHeight)
                {
                    //vertical scrolling
                    setDocumentAttribute(htmlDocument, "scrollTop", (clientHeight - 5) * vDirCount);
                    vDirCount++;
                }
                // Turns the count into the index of the last row, 2 in the example, so rows 2, 1
                // and 0 are printed.
                vDirCount--;
                for (int hDirCount = 0; (hDirCount * clientWidth) < scrollWidth; hDirCount++)
                {
                    //Horizontal scroll
                    setDocumentAttribute(htmlDocument, "scrollLeft", (clientWidth - 5) * hDirCount);

                    // The position is read back rather than computed because the browser limits
                    // scrolling to the page size, so the last column or row pastes where it really
                    // scrolled.
                    object left1 = getDocumentAttribute(htmlDocument, "scrollLeft");
                    currentLeft = (int)left1;
                    // Rows go from bottom to top, so each upper tile is drawn after the tile below
                    // and overwrites their shared 5-pixel strip.
                    for (int i = vDirCount; i >= 0; i--)
                    {
                        nG = Graphics.FromImage(image1);
                        hdc = nG.GetHdc();

                        setDocumentAttribute(htmlDocument, "scrollTop", (clientHeight - 5) * i);
                        object top1 = getDocumentAttribute(htmlDocument, "scrollTop");
                        currentTop = (int)top1;

                        // PW_CLIENTONLY prints only the client area into image1.
                        PrintWindow(hWnd, hdc, PW_CLIENTONLY);
                        nG.ReleaseHdc(hdc);
                        nG.Flush();
                        // GetHbitmap creates a separate GDI bitmap; it is wrapped as a managed
                        // Image and its handle is freed with DeleteObject in both branches.
                        IntPtr hBmp = image1.GetHbitmap();
                        img = System.Drawing.Image.FromHbitmap(hBmp);
                        // For every column after the first, the tile is drawn 5 pixels to the left
                        // inside a same-size temporary bitmap, cutting off its first five pixel
                        // columns, before being pasted.
                        if (hDirCount > 0)
                        {
                            using (Bitmap tmpImg = new Bitmap(img.Width, img.Height, PixelFormat.Format16bppRgb555))
                            {
                                using (nG = Graphics.FromImage(tmpImg))
                                {
                                    nG.DrawImage(img, -5, 0);
                                    DeleteObject(hBmp);
                                    mG.DrawImage(tmpImg, currentLeft + offsetx, currentTop + offsety);
                                    img.Dispose();
                                }
                            }
                        }
                        else
                        {
                            DeleteObject(hBmp);
                            mG.DrawImage(img, currentLeft + offsetx, currentTop + offsety);
                            img.Dispose();
                        }
                    }
                }
                // Copy image to the final image
                finalImage = new Bitmap(scrollWidth + offsetx, scrollHeight + offsety, PixelFormat.Format32bppArgb);
                G = Graphics.FromImage(finalImage);
                G.DrawImage(image2, 0, 0, scrollWidth + offsetx, scrollHeight + offsety);
            }
            finally
            {
                //Release Memory
                if (htmlDocument != null)
                    htmlDocument = null;
                // Only the intermediate graphics and bitmaps are disposed here; the caller owns
                // finalImage.
                if (mG != null)
                    mG.Dispose();
                if (nG != null)
                    nG.Dispose();
                if (G != null)
                    G.Dispose();
                if (image1 != null)
                    image1.Dispose();
                if (image2 != null)
                    image2.Dispose();
            }

            // Returns null if the browser is null, otherwise the assembled page image.
            return finalImage;
        }
    }
}
