using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Cytelor.Drawing.Publish.Properties;
using Xunit;

namespace Cytelor.Drawing.Publish.Tests
{
    public class PublisherTests
    {
        [Fact]
        public void FileSystemPublisher_WritesImagesAndThumbnailsIntoSeparateFolders()
        {
            string target = Kit.TempDirectory();
            FileSystemPublisher publisher = new FileSystemPublisher();
            publisher.Target = target;
            publisher.ImagesInSeparateFolder = true;
            publisher.ImagesFolder = "images";
            publisher.ThumbnailsInSeparateFolder = true;
            publisher.ThumbnailsFolder = "thumbnails";
            publisher.Items = Kit.MakeItems(true);

            Assert.Equal("Completed. 4 files copied", Kit.Run(publisher).Last());
            Assert.Equal(new Size(120, 90), Kit.ImageSize(Path.Combine(target, "images", "img0.gif")));
            Assert.Equal(new Size(90, 120), Kit.ImageSize(Path.Combine(target, "images", "img1.gif")));
            Assert.Equal(new Size(160, 160), Kit.ImageSize(Path.Combine(target, "thumbnails", "img0.thumbnail.gif")));
            Assert.Equal(new Size(160, 160), Kit.ImageSize(Path.Combine(target, "thumbnails", "img1.thumbnail.gif")));
        }

        [Fact]
        public void FileSystemPublisher_KeepsAnExistingFileAndItsThumbnailUnlessOverwrite()
        {
            string target = Kit.TempDirectory();
            string existing = Path.Combine(target, "img0.gif");
            File.WriteAllText(existing, "old");
            FileSystemPublisher publisher = new FileSystemPublisher();
            publisher.Target = target;
            publisher.ImagesInSeparateFolder = false;
            publisher.ThumbnailsInSeparateFolder = false;
            publisher.Overwrite = false;
            publisher.Items = Kit.MakeItems(true);

            var messages = Kit.Run(publisher);
            Assert.Contains(messages, m => m.Contains("File not copied"));
            Assert.Equal("Completed. 2 files copied", messages.Last());
            Assert.Equal("old", File.ReadAllText(existing));
            Assert.False(File.Exists(Path.Combine(target, "img0.thumbnail.gif")));
            Assert.True(File.Exists(Path.Combine(target, "img1.thumbnail.gif")));

            publisher.Overwrite = true;
            Assert.Equal("Completed. 4 files copied", Kit.Run(publisher).Last());
            Assert.Equal(new Size(120, 90), Kit.ImageSize(existing));
            Assert.True(File.Exists(Path.Combine(target, "img0.thumbnail.gif")));
        }

        [Fact]
        public void FtpPublisher_UploadsImagesAndThumbnailsIntoTheirServerFolders()
        {
            string root = Kit.ServerDirectory("CYTELOR_FTP_ROOT");
            string host = Kit.Env("CYTELOR_FTP_HOST", "127.0.0.1");
            string port = Kit.Env("CYTELOR_FTP_PORT", "2121");
            string folder = "publish-" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.Combine(root, folder));

            // The publisher takes its target and folder layout from its own saved settings.
            Settings settings = Settings.Default;
            settings.FtpPublisherTarget = "ftp://" + host + ":" + port + "/" + folder + "/";
            settings.FtpPublisherImageInSeparateFolder = true;
            settings.FtpPublisherThumbnailsInSeparateFolder = true;
            settings.FileSystemPublisherThumbnailsInSeparateFolder = false;
            settings.FtpPublisherUseCustomCredentials = false;
            settings.FtpPublisherUseProxy = false;
            FtpPublisher publisher = new FtpPublisher();
            publisher.Items = Kit.MakeItems(true);

            var messages = Kit.Run(publisher);
            Assert.Contains("Copying img1.gif...", messages);
            Assert.Equal("Completed. 4 files copied", messages.Last());
            string uploaded = Path.Combine(root, folder);
            Assert.Equal(new Size(120, 90), Kit.ImageSize(Path.Combine(uploaded, settings.FtpPublisherImagesFolder, "img0.gif")));
            Assert.Equal(new Size(90, 120), Kit.ImageSize(Path.Combine(uploaded, settings.FtpPublisherImagesFolder, "img1.gif")));
            Assert.Equal(new Size(160, 160), Kit.ImageSize(Path.Combine(uploaded, settings.FtpPublisherThumbnailsFolder, "img0.thumbnail.gif")));
            Assert.Equal(new Size(160, 160), Kit.ImageSize(Path.Combine(uploaded, settings.FtpPublisherThumbnailsFolder, "img1.thumbnail.gif")));

            // Published again, with the target typed without its closing slash: the folders are
            // there already, and the files go into them once more.
            File.Delete(Path.Combine(uploaded, settings.FtpPublisherImagesFolder, "img0.gif"));
            settings.FtpPublisherTarget = settings.FtpPublisherTarget.TrimEnd('/');
            publisher = new FtpPublisher();
            publisher.Items = Kit.MakeItems(true);
            Assert.Equal("Completed. 4 files copied", Kit.Run(publisher).Last());
            Assert.Equal(new Size(120, 90), Kit.ImageSize(Path.Combine(uploaded, settings.FtpPublisherImagesFolder, "img0.gif")));
        }

        [Fact]
        public void MailPublisher_SendsOneMessageWithImagesAndThumbnails()
        {
            string maildir = Kit.ServerDirectory("CYTELOR_SMTP_DIR");
            string recipient = "r" + Guid.NewGuid().ToString("N") + "@example.com";
            MailPublisher publisher = new MailPublisher();
            publisher.Host = Kit.Env("CYTELOR_SMTP_HOST", "127.0.0.1");
            publisher.Port = int.Parse(Kit.Env("CYTELOR_SMTP_PORT", "2525"));
            publisher.SmtpAutenticate = false;
            publisher.From = "publisher@example.com";
            publisher.To = recipient;
            publisher.Subject = "Drawings";
            publisher.Body = "Two drawings";
            publisher.IncludeThumbnails = true;
            publisher.Items = Kit.MakeItems(true);

            var messages = Kit.Run(publisher);
            Assert.Contains("Adding attachment img0.gif...", messages);
            Assert.Equal("Completed. 2 files copied", messages.Last());

            string[] received = new string[0];
            for (int i = 0; i < 100 && received.Length == 0; i++, Thread.Sleep(100))
                received = Directory.GetFiles(Path.Combine(maildir, "new")).Select(File.ReadAllText).Where(m => m.Contains(recipient)).ToArray();
            string message = Assert.Single(received);
            string[] names = Regex.Matches(message, "filename=\"?([^\";\\r\\n]+)").Cast<Match>().Select(m => m.Groups[1].Value).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "img0.gif", "img0.thumbnail.gif", "img1.gif", "img1.thumbnail.gif" }, names);
        }
    }
}
