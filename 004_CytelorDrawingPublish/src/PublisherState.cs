/*
 * Pairs the publish item being processed with a status message; the constructor sets both, and
 * both stay writable through their properties.
 */
using Cytelor.Drawing;
using Cytelor.Drawing.Format;



namespace Cytelor.Drawing.Publish
{
    /// <summary>
    /// Stan publiskatora
    /// </summary>
    public class PublisherState
    {
        public PublisherState(PublishItem processingItem, string message)
        {
            item = processingItem;
            this.message = message;
        }

        PublishItem item;
        public PublishItem Item
        {
            get { return item; }
            set { item = value; }
        }

        string message;
        public string Message
        {
            get { return message; }
            set { message = value; }
        }
        
    }
}
