/*
 * Rebuilds an image from a stored path string by parsing it as a URI and reading the bytes from a
 * local file or over http, https or ftp; any other scheme yields null.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Net;
using System.IO;

namespace Cytelor.Drawing.Format
{
  [Serializable]
  public class ImageLinkRepresentative : ImageRepresentative
  {
    public ImageLinkRepresentative() { }

    public ImageLinkRepresentative(string obj)
    {
      this.path = obj;
    }

    private string path;
    [XmlAttribute]
    public string Path
    {
      get { return path; }
      set { path = value; }
    }

    public override Image GenerateOriginal()
    {
      // The path must be an absolute URI; a relative path makes the Uri constructor throw.
      Uri uri = new Uri(path);

      Stream stream;
      switch (uri.Scheme)
      {
        case "file":
          FileStream fs = new FileStream(uri.LocalPath, FileMode.Open, FileAccess.Read);
          stream = fs;
          break;

        case "http":
        case "https":
        case "ftp":
          WebRequest req = WebRequest.Create(uri);
          using (WebResponse resp = req.GetResponse())
          using (Stream respStream = resp.GetResponseStream())
          {
            // The whole response is copied into memory and rewound to position 0, so the image can
            // still be read from the start after the response and its stream are disposed.
            MemoryStream ms = new MemoryStream();
            respStream.CopyTo(ms);
            ms.Position = 0;
            stream = ms;
          }
          break;

        default:
          return null;
      }

      return Image.FromStream(stream);
    }
  }
}
