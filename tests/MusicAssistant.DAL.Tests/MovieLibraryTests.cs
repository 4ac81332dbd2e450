/*
 * Tests of the movie side of MusicAssistantEntities on a library opened through TestLibrary. They
 * check which files become movies, how an OMDb-style JSON object fills a movie and files it under
 * category nodes, and how per-profile rows drive the profile lists and the counts shown in fixed
 * node titles. Counts such as "Processing (1)" are read from the titles of fixed library items.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MusicAssistant.DAL.Tests
{
    [Trait("Category", "Database")]
    public class MovieLibraryTests
    {
        /// <summary>
        /// Each call makes a fresh folder and a sparse file of exactly Utility.HundredMB, so the
        /// file takes no real disk space. The lookup by file name needs distinct names within one
        /// test, because Single throws on duplicates.
        /// </summary>
        private static Movie AddMovie(MusicAssistantEntities entities, string fileName)
        {
            var path = Path.Combine(TestLibrary.NewFolder(), fileName);
            TestLibrary.CreateSparseFile(path, Utility.HundredMB);
            entities.AddFile(path);
            return entities.Movies.Single(m => m.FileName == fileName);
        }

        [Fact]
        public void MovieFilesOfHundredMegabytesArePendingAndSmallerOnesSkipped()
        {
            using (var entities = TestLibrary.Open())
            {
                var small = Path.Combine(TestLibrary.NewFolder(), "small.mkv");
                // One byte under the threshold, so the test expects this file to be skipped: only
                // Heat.avi becomes a movie, with Id 1 and status Pending.
                TestLibrary.CreateSparseFile(small, Utility.HundredMB - 1);
                entities.AddFile(small);
                var movie = AddMovie(entities, "Heat.avi");

                Assert.Equal("Pending", entities.Movies.Single().Status);
                Assert.Equal(1, movie.Id);
                Assert.Equal("Processing (1)", entities.GetFixedLibraryItem("ProcessingLibrary").Title);
            }
        }

        [Fact]
        public void MetadataFillsTheMovieAndFilesItUnderItsCategories()
        {
            // Invariant culture makes strings such as "8.2" and "15 Dec 1995" read the same on any
            // machine.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var poster = Encoding.ASCII.GetBytes("poster");
            // Every URL gets the same bytes, so the downloaded poster can be compared directly
            // with them.
            using (var server = new LoopbackServer(uri => poster))
            using (var entities = TestLibrary.Open())
            {
                var movie = AddMovie(entities, "Heat.avi");
                entities.UpdateMovie(movie, JObject.FromObject(new
                {
                    Title = "Heat", Year = "1995", Rated = "R", Released = "15 Dec 1995", Plot = "A heist.",
                    Poster = server.Url + "heat.jpg", Runtime = "170 min", Rating = "8.2", Votes = "1000", ID = "tt0113277",
                    Genre = "Action, Crime", Director = "Michael Mann", Writer = "Michael Mann", Actors = "Al Pacino, Robert De Niro"
                }));

                // The JSON strings come back typed: "1995" becomes the int 1995, "8.2" the double
                // 8.2 and "1000" the int 1000, and the status moves from Pending to Done.
                Assert.Equal(new object[] { "Heat", 1995, 1995, "A heist.", "170 min", 8.2, 1000, "tt0113277", "Done" },
                    new object[] { movie.Title, movie.Year, movie.Released.Value.Year, movie.Plot, movie.Runtime, movie.Rating, movie.Votes, movie.IMDBId, movie.Status });
                Assert.Equal(poster, movie.PosterImage);
                Assert.Equal(new[] { "Action", "Crime" }, movie.Genres.Select(g => g.Title).OrderBy(t => t));
                Assert.Equal("Michael Mann", movie.Directors.Single().Title);
                Assert.Equal("Michael Mann", movie.Writers.Single().Title);
                Assert.Equal(new[] { "Al Pacino", "Robert De Niro" }, movie.Stars.Select(g => g.Title).OrderBy(t => t));
                // The Rated and Year values become library items placed under the fixed
                // RatedLibrary and YearLibrary nodes.
                Assert.Contains(movie.LibraryItems, i => i.Title == "R" && i.Parents.Single().Id == "RatedLibrary");
                Assert.Contains(movie.LibraryItems, i => i.Title == "1995" && i.Parents.Single().Id == "YearLibrary");
                Assert.Equal(new[] { movie }, entities.GetFixedLibraryItem("MovieGenreLibrary").GetAllMovies());
                // After the update, the movie has left processing and counts as one new, unread
                // movie.
                Assert.Equal("Processing (0)", entities.GetFixedLibraryItem("ProcessingLibrary").Title);
                Assert.Equal("New (1)", entities.GetFixedLibraryItem("UnreadMovieLibrary").Title);

                // A second update replaces the movie's category items: only the six new values
                // remain, and "N/A" as Poster is expected to cause no download.
                entities.UpdateMovie(movie, JObject.FromObject(new
                {
                    Title = "Heat 2", Year = "2000", Rated = "PG", Poster = "N/A", Genre = "Drama", Director = "D", Writer = "W", Actors = "A"
                }));
                Assert.Equal(new[] { "2000", "A", "D", "Drama", "PG", "W" }, movie.LibraryItems.Select(i => i.Title).OrderBy(t => t));
                // Only the first update's poster fetch reached the server.
                Assert.Single(server.Requests);
            }
        }

        [Fact]
        public void ProfileListsFollowTheProfileRows()
        {
            using (var entities = TestLibrary.Open())
            {
                var profile = entities.SelectedProfile;
                var movies = new[] { "a.avi", "b.avi", "c.avi", "d.avi", "e.avi" }.Select(name => AddMovie(entities, name)).ToArray();
                // Repeated calls for the same movie give the same row, and a null movie gives
                // null. A fresh row counts as new.
                var row = entities.GetProfileMovie(movies[0]);
                Assert.Same(row, entities.GetProfileMovie(movies[0]));
                Assert.Null(entities.GetProfileMovie(null));
                Assert.True(row.IsNewMovie());

                // Each of the five movies gets one distinct flag, so each list below holds exactly
                // one movie. movies[3] is Done and movies[4] is Failed, which leaves three movies
                // in processing.
                row.Watched = true;
                entities.GetProfileMovie(movies[1]).IsInWishList = true;
                entities.GetProfileMovie(movies[2]).Star = 3;
                entities.GetProfileMovie(movies[3]).Recommendation = 1;
                entities.GetProfileMovie(movies[4]).Unread = false;
                movies[3].Status = "Done";
                movies[4].Status = "Failed";
                entities.SaveChanges();

                Assert.Equal(5, entities.ProfileMovies.Count());
                Assert.Equal(new[] { movies[0] }, entities.GetWatchedMovies(profile));
                Assert.True(movies[0].Watched);
                Assert.Equal(new[] { movies[1] }, entities.GetWishListMovie(profile));
                Assert.True(movies[1].IsInWishList);
                movies[1].Watched = true;
                // Marking a movie watched is expected to take it off the wish list.
                Assert.False(movies[1].IsInWishList);
                Assert.Equal(new[] { movies[2] }, entities.GetStarMovies(profile));
                Assert.True(movies[2].IsStarred);
                Assert.Equal(new[] { movies[3] }, entities.GetRecommendedMovies(profile));
                // New lists every movie except movies[4], whose Unread is false.
                Assert.Equal(movies.Take(4), entities.GetNewMovies(profile).OrderBy(m => m.Id));
                Assert.Equal(movies.Take(3), entities.GetProcessingMovies().OrderBy(m => m.Id));
                Assert.Equal(new[] { movies[4] }, entities.GetFailedMovies());

                entities.UpdateTitles();
                // UpdateTitles writes the counts into the titles of MovieLibrary's children; only
                // titles holding "(" carry a count. Favorite (1) is the starred movie.
                Assert.Equal(new[] { "Failed (1)", "Favorite (1)", "New (4)", "Processing (3)", "Recommended (1)", "Watched (1)", "Wish List (1)" },
                    entities.GetFixedLibraryItem("MovieLibrary").Children.Select(i => i.Title).Where(t => t.Contains("(")).OrderBy(t => t));
            }
        }
    }
}
