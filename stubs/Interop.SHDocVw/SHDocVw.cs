// Stand-in for Internet Explorer's SHDocVw COM interfaces, which no registry serves and which
// can't run here. It holds only the types and members Cytelor.Drawing.Capture calls.
using System.Collections;

namespace SHDocVw
{
    /// <summary>
    /// The shell's open browser windows. Without Internet Explorer there are none, so it
    /// enumerates no browser.
    /// </summary>
    public class ShellWindows : IEnumerable
    {
        public IEnumerator GetEnumerator()
        {
            return new WebBrowser[0].GetEnumerator();
        }
    }

    /// <summary>
    /// A browser window: its document, window handle and the page's title and address.
    /// </summary>
    public interface WebBrowser
    {
        object Document { get; }
        int HWND { get; }
        string LocationName { get; }
        string LocationURL { get; }
    }
}
