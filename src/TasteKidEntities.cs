/*
 * Object context over the cached recommendation database that also fetches missing recommendations
 * from a remote web service. GetRecommendedMovies first looks up stored rows for the title. Only
 * when none exist does it download JSON, extract the result names and save each one as a row, so
 * later calls for the same title are served from the database. UpdateDatabase points the data
 * folder setting at the app data location and copies the database file there when it is missing.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.IO;
using System.Linq;
using MusicAssistant.DAL.Helper;
using Newtonsoft.Json.Linq;

namespace MusicAssistant.DAL
{
    public class TasteKidEntities : ObjectContext
    {
        /// <summary>
        /// The movie title fills the {0} slot after Uri.EscapeDataString, so spaces and ampersands
        /// in a title cannot break the query string.
        /// </summary>
        private const string URL = "http://www.tastekid.com/ask/ws?q={0}&f=YOUR_APP_ID&k=YOUR_API_KEY&type=movie&format=JSON"; 
        /// <summary>
        /// Marker saved in place of real results, so a title with no results is not requested
        /// again. Callers receive it as an ordinary string in the returned sequence.
        /// </summary>
        public const string RecommendationNotFound = "Recommendation not found";

        private ObjectSet<MovieRecommendation> _MovieRecommendations;

        /// <summary>
        /// "name=TasteKidEntities" reads the connection string of that name from configuration. All
        /// three constructors enable lazy loading.
        /// </summary>
        public TasteKidEntities() : base("name=TasteKidEntities", "TasteKidEntities")
        {
            ContextOptions.LazyLoadingEnabled = true;
        }

        public TasteKidEntities(string connectionString) : base(connectionString, "TasteKidEntities")
        {
            ContextOptions.LazyLoadingEnabled = true;
        }

        public TasteKidEntities(EntityConnection connection) : base(connection, "TasteKidEntities")
        {
            ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Creates the object set on first access and reuses it for the lifetime of this context.
        /// </summary>
        public ObjectSet<MovieRecommendation> MovieRecommendations
        {
            get
            {
                if (_MovieRecommendations == null)
                {
                    _MovieRecommendations = CreateObjectSet<MovieRecommendation>("MovieRecommendations");
                }
                return _MovieRecommendations;
            }
        }

        public void AddToMovieRecommendations(MovieRecommendation movieRecommendation)
        {
            AddObject("MovieRecommendations", movieRecommendation);
        }
        
        public IEnumerable<string> GetRecommendedMovies(string movieTitle)
        {

            var content = String.Empty;
            try
            {
                // Any stored row for the exact title counts as a cache hit, including a row
                // holding the not-found marker.
                var cachedRecommendations = MovieRecommendations.Where(m => m.QueryTitle == movieTitle);

                if (cachedRecommendations.Count() > 0)
                {
                    // Returns an unexecuted query, so it runs only when the caller enumerates it,
                    // and this context must still be open at that point.
                    return cachedRecommendations.Select(m => m.RecommendedTitle);
                }

                content = WebRequestHelper.GetContent(String.Format(URL, Uri.EscapeDataString(movieTitle)));

                var tastekid = JObject.Parse(content);

                var results = tastekid["Similar"]["Results"];

                // Keeps the Name of each result and drops missing or blank names. For example,
                // three results where one name is blank give two recommendations.
                var recommendations = results
                        .Select(token => (string) token.SelectToken("Name"))
                        .Where(name => !String.IsNullOrWhiteSpace(name))
                        .ToList();

                if (recommendations.Count == 0)
                {
                    recommendations.Add(RecommendationNotFound);
                }

                foreach (var recommendation in recommendations)
                {
                    // Each row is saved on its own, so n recommendations mean n SaveChanges calls.
                    AddRecommendation(movieTitle, recommendation);
                }

                return recommendations;
            }
            catch (Exception)
            {
                // content stays empty if the cache query or the download failed, so the marker is
                // cached only when a downloaded body contains this text. Every other failure
                // caches nothing and returns an empty sequence, so a later call tries the request
                // again.
                if (content.Contains("Maximum request rate exceeded"))
                {
                    AddRecommendation(movieTitle, RecommendationNotFound);
                }

                return new string[0];
            }
        }

        private void AddRecommendation(string movieTitle, string recommendedTitle)
        {
            var recommendation = new MovieRecommendation
                                     {
                                         QueryTitle = movieTitle, 
                                         RecommendedTitle = recommendedTitle,
                                         Id = MovieRecommendations.GetNextId()
                                     };
            MovieRecommendations.AddObject(recommendation);
            SaveChanges();
        }

        public static void UpdateDatabase()
        {
            var appDataLocation = SystemHelper.GetAppDataLocation();
            // Points the DataDirectory setting at the app data folder, which a connection string
            // can reference with the |DataDirectory| token.
            AppDomain.CurrentDomain.SetData("DataDirectory", appDataLocation);

            // Copies the embedded database only when the file is missing, so an existing database
            // keeps its cached rows.
            if (!File.Exists(Path.Combine(appDataLocation, "TasteKid.sdf")))
            {
                ResourceHelper.CopyEmbededResource("MusicAssistant.DAL.TasteKid.sdf", Path.Combine(appDataLocation, "TasteKid.sdf"));
            }
        }
    }
}
