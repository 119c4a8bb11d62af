// Stand-in for Internet Explorer's mshtml COM interfaces, which no registry serves and which
// can't run here. It holds only the types and members Cytelor.Drawing.Capture calls.
namespace mshtml
{
    public interface IHTMLElement
    {
        object getAttribute(string strAttributeName, int lFlags);
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
    }

    public interface IHTMLDocument2
    {
        string url { get; }
        IHTMLElement body { get; }
    }

    public interface IHTMLDocument3
    {
        IHTMLElement documentElement { get; }
    }

    public interface IHTMLDocument5
    {
        string compatMode { get; }
    }
}
