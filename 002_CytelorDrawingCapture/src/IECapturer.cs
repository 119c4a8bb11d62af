/*
 * Captures the page in a chosen browser window along with whatever the base HTML capturer returns.
 * A static list of windows, enumerated from ShellWindows, is shared by all instances and cached
 * until UpdateBrowsers clears it; both clearing and assigning raise the static BrowsersChanged
 * event, whose sender is null. Capture needs SelectedBrowser set and returns an empty array
 * otherwise.
 */
using System;
using System.Collections.Generic;
using Cytelor.Drawing.Format;
using SHDocVw;

namespace Cytelor.Drawing.Capture
{
    public class IECapturer : HtmlCapturer
    {
        private static WebBrowser[] browsers;
        public static WebBrowser[] Browsers
        {
            get
            {
                if (browsers == null)
                    browsers = GetBrowsers();
                return browsers;
            }
            set
            {
                browsers = value;
                OnBrowsersChanged(EventArgs.Empty);
            }
        }

        public static event EventHandler BrowsersChanged;
        protected static void OnBrowsersChanged(EventArgs e)
        {
            if (BrowsersChanged != null)
                BrowsersChanged(null, e);
        }

        public static void UpdateBrowsers()
        {
            // Only the cache is dropped; the next read of Browsers enumerates the windows again.
            browsers = null;
            OnBrowsersChanged(EventArgs.Empty);
        }

        private static WebBrowser[] GetBrowsers()
        {
            List<WebBrowser> browsers = new List<WebBrowser>();
            ShellWindows shellWindows = new ShellWindows();
            // Each open shell window is taken as a WebBrowser, and the resulting array is a
            // snapshot at the time of the call.
            foreach (WebBrowser browser in shellWindows)
            {
                browsers.Add(browser);
            }

            return browsers.ToArray();
        }

        private WebBrowser selectedBrowser;
        public WebBrowser SelectedBrowser
        {
            get { return selectedBrowser; }
            set
            {
                selectedBrowser = value;
                OnSelectedBrowserChanged(EventArgs.Empty);
            }
        }

        public event EventHandler SelectedBrowserChanged;
        protected virtual void OnSelectedBrowserChanged(EventArgs e)
        {
            if (SelectedBrowserChanged != null)
                SelectedBrowserChanged(this, e);
        }

        public override FileDrawing[] Capture()
        {
            // With no browser chosen the base capture is skipped as well.
            if (selectedBrowser == null)
                return new FileDrawing[] { };
            List<FileDrawing> drawings = new List<FileDrawing>(base.Capture());
            // The drawing is titled with the page's location name and URL, so a page named Home
            // gives "Home at " followed by its URL.
            drawings.Add(Capturer.BuildDrawing( CaptureBrowser(selectedBrowser), string.Format("{0} at {1}", selectedBrowser.LocationName, selectedBrowser.LocationURL)));
            return drawings.ToArray();
        }
    }
}
