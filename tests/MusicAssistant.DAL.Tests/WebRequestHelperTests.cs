/*
 * Checks WebRequestHelper's download methods against a LoopbackServer whose callback maps each
 * request URI to response bytes, with null making the request fail, as the second test relies on.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using MusicAssistant.DAL.Helper;
using Xunit;

namespace MusicAssistant.DAL.Tests
{
    public class WebRequestHelperTests
    {
        private static readonly byte[] Poster = Encoding.ASCII.GetBytes("poster bytes");
        /// <summary>
        /// The byte cast wraps, so values cycle from 0 to 255, and this pattern makes any truncated
        /// or shifted download fail the comparison.
        /// </summary>
        private static readonly byte[] LargePoster = Enumerable.Range(0, 600000).Select(i => (byte)i).ToArray();

        [Fact]
        public void DownloadsToFileStreamTextAndBytes()
        {
            using (var server = new LoopbackServer(uri =>
                uri.AbsolutePath == "/poster.jpg" ? Poster : uri.AbsolutePath == "/large.jpg" ? LargePoster : null))
            {
                var url = server.Url + "poster.jpg";
                // GetTempFileName creates the file empty, and the large download later overwrites
                // the 12 poster bytes in it.
                var file = Path.GetTempFileName();
                Assert.True(WebRequestHelper.Download(url, file));
                Assert.Equal(Poster, File.ReadAllBytes(file));

                var stream = new MemoryStream();
                Assert.True(WebRequestHelper.Download(url, stream));
                Assert.Equal(Poster, stream.ToArray());

                // GetContent decodes the bytes as text, here the ASCII poster string.
                Assert.Equal("poster bytes", WebRequestHelper.GetContent(url));
                Assert.Equal(Poster, WebRequestHelper.DownloadBytes(url));

                // Content over 500000 bytes comes whole.
                Assert.True(WebRequestHelper.Download(server.Url + "large.jpg", file));
                Assert.Equal(LargePoster, File.ReadAllBytes(file));
                Assert.Equal(LargePoster, WebRequestHelper.DownloadBytes(server.Url + "large.jpg"));
            }
        }

        [Fact]
        public void AFailedRequestDownloadsNothing()
        {
            using (var server = new LoopbackServer(uri => null))
            {
                var url = server.Url + "missing.jpg";
                var file = Path.GetTempFileName();
                // On failure Download returns false and leaves the file at 0 bytes, DownloadBytes
                // returns null and GetContent throws WebException.
                Assert.False(WebRequestHelper.Download(url, file));
                Assert.Equal(0, new FileInfo(file).Length);
                Assert.Null(WebRequestHelper.DownloadBytes(url));
                Assert.Throws<WebException>(() => WebRequestHelper.GetContent(url));
            }
        }
    }
}
