using SHDocVw;

namespace Cytelor.Drawing.Capture
{
    /// <summary>
    /// An item of IEComboBox: a browser window shown by its page title.
    /// </summary>
    public class IEWindow
    {
        private WebBrowser browser;

        public IEWindow(WebBrowser browser)
        {
            this.browser = browser;
        }

        public WebBrowser Browser
        {
            get { return browser; }
        }

        public override string ToString()
        {
            return browser.LocationName;
        }

        /// <summary>
        /// Equal to an item holding the same browser, or to that browser itself, so the combo box
        /// can find the item of a capturer's selected browser.
        /// </summary>
        public override bool Equals(object obj)
        {
            IEWindow window = obj as IEWindow;
            if (window != null)
                return object.Equals(browser, window.browser);
            return obj is WebBrowser && object.Equals(browser, obj);
        }

        public override int GetHashCode()
        {
            return browser == null ? 0 : browser.GetHashCode();
        }
    }
}
