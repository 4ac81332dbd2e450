using System.IO;
using System.Net;
using System.Text;
using MusicAssistant.DAL.Helper;
using Xunit;

namespace MusicAssistant.DAL.Tests
{
    public class WebRequestHelperTests
    {
        private static readonly byte[] Poster = Encoding.ASCII.GetBytes("poster bytes");

        [Fact]
        public void DownloadsToFileStreamTextAndBytes()
        {
            using (var server = new LoopbackServer(uri => uri.AbsolutePath == "/poster.jpg" ? Poster : null))
            {
                var url = server.Url + "poster.jpg";
                var file = Path.GetTempFileName();
                Assert.True(WebRequestHelper.Download(url, file));
                Assert.Equal(Poster, File.ReadAllBytes(file));

                var stream = new MemoryStream();
                Assert.True(WebRequestHelper.Download(url, stream));
                Assert.Equal(Poster, stream.ToArray());

                Assert.Equal("poster bytes", WebRequestHelper.GetContent(url));
                Assert.Equal(Poster, WebRequestHelper.DownloadBytes(url));
            }
        }

        [Fact]
        public void AFailedRequestDownloadsNothing()
        {
            using (var server = new LoopbackServer(uri => null))
            {
                var url = server.Url + "missing.jpg";
                var file = Path.GetTempFileName();
                Assert.False(WebRequestHelper.Download(url, file));
                Assert.Equal(0, new FileInfo(file).Length);
                Assert.Empty(WebRequestHelper.DownloadBytes(url));
                Assert.Throws<WebException>(() => WebRequestHelper.GetContent(url));
            }
        }
    }
}
