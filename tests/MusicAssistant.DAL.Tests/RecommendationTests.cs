/*
 * Tests of TasteKidEntities.GetRecommendedMovies against a fake service, which is reached because
 * the process default proxy points at a LoopbackServer. The handler picks its answer by the title
 * in the query: "Heat" gets three names, one of them blank, "Nothing" gets an empty list, and any
 * other title gets a plain-text rate-limit message. Each test starts from a newly created
 * TasteKid.sdf, and Dispose puts back the proxy that was in use before.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MusicAssistant.DAL.Helper;
using Xunit;

namespace MusicAssistant.DAL.Tests
{
    /// <summary>
    /// The service's fixed URL is reached through a proxy setting that points at a listener of the
    /// test's own on 127.0.0.1.
    /// </summary>
    [Trait("Category", "Database")]
    public class RecommendationTests : IDisposable
    {
        /// <summary>
        /// The default proxy is process-wide, so it is saved here for Dispose to put back.
        /// </summary>
        private readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;

        private readonly LoopbackServer _service = new LoopbackServer(uri =>
        {
            // The query starts with "?q=" and the title.
            switch (uri.Query.Split('&')[0].Substring(3))
            {
                case "Heat": return Encoding.UTF8.GetBytes(@"{""Similar"":{""Results"":[{""Name"":""Ronin""},{""Name"":"" ""},{""Name"":""Thief""}]}}");
                case "Nothing": return Encoding.UTF8.GetBytes(@"{""Similar"":{""Results"":[]}}");
                default: return Encoding.UTF8.GetBytes("Maximum request rate exceeded");
            }
        });

        private static TasteKidEntities OpenCache(string proxy)
        {
            WebRequest.DefaultWebProxy = new WebProxy(proxy);
            File.Delete(Path.Combine(SystemHelper.GetAppDataLocation(), "TasteKid.sdf"));
            TasteKidEntities.UpdateDatabase();
            return new TasteKidEntities();
        }

        [Fact]
        public void SimilarMoviesAreAskedOnceThenAnsweredFromTheCache()
        {
            using (var cache = OpenCache(_service.Url))
            {
                // The blank name is expected to be dropped. The second call comes from the cache,
                // so the server sees one request, and its host shows that the service's own URL
                // went through the proxy.
                Assert.Equal(new[] { "Ronin", "Thief" }, cache.GetRecommendedMovies("Heat"));
                Assert.Equal(new[] { "Ronin", "Thief" }, cache.GetRecommendedMovies("Heat").ToList());
                Assert.Equal("www.tastekid.com", _service.Requests.Single().Host);
                Assert.Equal(2, cache.MovieRecommendations.Count());
            }
        }

        [Fact]
        public void EmptyAndRateLimitedAnswersCacheTheMarker()
        {
            using (var cache = OpenCache(_service.Url))
            {
                // An empty answer caches and returns the RecommendationNotFound marker. The
                // rate-limit text returns nothing at first but caches the marker, so the second
                // "Busy" call asks nobody: two requests in all.
                Assert.Equal(new[] { TasteKidEntities.RecommendationNotFound }, cache.GetRecommendedMovies("Nothing"));
                Assert.Empty(cache.GetRecommendedMovies("Busy"));
                Assert.Equal(new[] { TasteKidEntities.RecommendationNotFound }, cache.GetRecommendedMovies("Busy").ToList());
                Assert.Equal(2, _service.Requests.Count);
            }
        }

        [Fact]
        public void NothingIsCachedWhenTheServiceCannotBeReached()
        {
            // Takes a port that was just free and then closes it, so the proxy connection is
            // refused.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            var port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            using (var cache = OpenCache("http://127.0.0.1:" + port + "/"))
            {
                // A failed request returns nothing and stores nothing in the cache.
                Assert.Empty(cache.GetRecommendedMovies("Heat"));
                Assert.Empty(cache.MovieRecommendations);
            }
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = _proxy;
            _service.Dispose();
        }
    }
}
