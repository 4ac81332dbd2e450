/*
 * Entity Framework ObjectContext for a media library that stores music and movie files,
 * per-profile movie state, and a tree of LibraryItem nodes used to browse them. Files come in
 * through AddFile, which reads tags or file details, saves the entity and hooks it into the tree.
 * The tree is built by finding or creating nodes under fixed nodes whose Id equals their type.
 * Movies start as Pending and are filled from a JSON object in UpdateMovie, which links them under
 * genre, director, writer, actor, rated and year nodes and marks them Done. UpdateTitles
 * recomputes the counts shown in fixed movie node titles for SelectedProfile, which must be set
 * first. UpdateDatabase sets up the SQL Server Compact file in the app data folder.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.IO;
using System.Linq;
using MusicAssistant.DAL.Constants;
using MusicAssistant.DAL.Helper;
using Newtonsoft.Json.Linq;
using Tags.ASF;
using Tags.ID3;
using System.Data.SqlServerCe;
using System.Configuration;

namespace MusicAssistant.DAL
{
    public class MusicAssistantEntities : ObjectContext
    {
        #region Constants

        /// <summary>
        /// Title that GetTitle substitutes for a blank or missing tag value, so untagged files
        /// still land in a node such as an "Unknown" artist.
        /// </summary>
        public const string Unknown = "Unknown";
        private const string UpdateSql = @"ALTER TABLE [ProfileMovie]
Add 
[Unread] bit  NULL,
[Recommendation] int  NULL,
[IsInWishList] bit  NULL,
";

        #endregion Constants

        #region Constructors

        /// <summary>
        /// Uses the connection string named MusicAssistantEntities from configuration. Every
        /// constructor turns on lazy loading because the methods below walk navigation collections
        /// such as Parents, Children, Musics and ProfileMovies without loading them explicitly.
        /// </summary>
        public MusicAssistantEntities() : base("name=MusicAssistantEntities", "MusicAssistantEntities")
        {
            ContextOptions.LazyLoadingEnabled = true;
        }
        public MusicAssistantEntities(string connectionString) : base(connectionString, "MusicAssistantEntities")
        {
            ContextOptions.LazyLoadingEnabled = true;
        }
        public MusicAssistantEntities(EntityConnection connection) : base(connection, "MusicAssistantEntities")
        {
            ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion Constructors

        #region ObjectSet Properties

        /// <summary>
        /// Each ObjectSet property creates its set on first access and caches it in a backing
        /// field, so repeated access within one context returns the same set.
        /// </summary>
        private ObjectSet<LibraryItem> _LibraryItems;
        public ObjectSet<LibraryItem> LibraryItems
        {
            get
            {
                if (_LibraryItems == null)
                {
                    _LibraryItems = CreateObjectSet<LibraryItem>("LibraryItems");
                }
                return _LibraryItems;
            }
        }

        private ObjectSet<Music> _Musics;
        public ObjectSet<Music> Musics
        {
            get
            {
                if (_Musics == null)
                {
                    _Musics = CreateObjectSet<Music>("Musics");
                }
                return _Musics;
            }
        }

        private ObjectSet<Profile> _Profiles;
        public ObjectSet<Profile> Profiles
        {
            get
            {
                if (_Profiles == null)
                {
                    _Profiles = CreateObjectSet<Profile>("Profiles");
                }
                return _Profiles;
            }
        }

        private ObjectSet<ProfileMusic> _ProfileMusics;

        public ObjectSet<ProfileMusic> ProfileMusics
        {
            get
            {
                if (_ProfileMusics == null)
                {
                    _ProfileMusics = CreateObjectSet<ProfileMusic>("ProfileMusics");
                }
                return _ProfileMusics;
            }
        }

        private ObjectSet<ScannedDirectory> _ScannedDirectories;

        public ObjectSet<ScannedDirectory> ScannedDirectories
        {
            get
            {
                if (_ScannedDirectories == null)
                {
                    _ScannedDirectories = CreateObjectSet<ScannedDirectory>("ScannedDirectories");
                }
                return _ScannedDirectories;
            }
        }
        private ObjectSet<Movie> _Movies;

        public ObjectSet<Movie> Movies
        {
            get
            {
                if (_Movies == null)
                {
                    _Movies = CreateObjectSet<Movie>("Movies");
                }
                return _Movies;
            }
        }
        private ObjectSet<ProfileMovie> _ProfileMovies;
        public ObjectSet<ProfileMovie> ProfileMovies
        {
            get
            {
                if (_ProfileMovies == null)
                {
                    _ProfileMovies = CreateObjectSet<ProfileMovie>("ProfileMovies");
                }
                return _ProfileMovies;
            }
        }

        #endregion ObjectSet Properties

        #region AddTo Methods

        /// <summary>
        /// Each AddTo method only registers the entity as Added under its entity set name; nothing
        /// reaches the database until SaveChanges.
        /// </summary>
        public void AddToLibraryItems(LibraryItem libraryItem)
        {
            base.AddObject("LibraryItems", libraryItem);
        }

        public void AddToMusics(Music music)
        {
            base.AddObject("Musics", music);
        }

        public void AddToProfiles(Profile profile)
        {
            base.AddObject("Profiles", profile);
        }

        public void AddToProfileMusics(ProfileMusic profileMusic)
        {
            base.AddObject("ProfileMusics", profileMusic);
        }

        public void AddToScannedDirectories(ScannedDirectory scannedDirectory)
        {
            base.AddObject("ScannedDirectories", scannedDirectory);
        }
        public void AddToMovies(Movie movie)
        {
            base.AddObject("Movies", movie);
        }

        public void AddToProfileMovies(ProfileMovie profileMovie)
        {
            base.AddObject("ProfileMovies", profileMovie);
        }

        #endregion AddTo Methods

        #region Additional Properties

        /// <summary>
        /// Profile whose ProfileMovie rows drive UpdateTitles, GetProfileMovie and the per-profile
        /// movie lists. It must be non-null before those are called; GetRootItems checks it and
        /// skips the title update when it is null.
        /// </summary>
        public Profile SelectedProfile { get; set; }

        #endregion Additional Properties

        /// <summary>
        /// Fills the file-based fields first, so a file whose tags cannot be read still produces a
        /// usable Music with Score 0 and null tag fields.
        /// </summary>
        private static Music CreateMusic(string fileName)
        {
            var fileInfo = new FileInfo(fileName);
            var music = new Music
            {
                FileName = fileInfo.Name,
                FullPath = fileName,
                Size = fileInfo.Length,
                SizeText = Utility.GetFileSize(fileInfo.Length),
                Score = 0
            };
            // Tag reading swallows its own exceptions, so this call cannot stop the import.
            UpdateTags(music);
            return music;
        }

        #region Tag Reading And Updating

        /// <summary>
        /// Any exception while opening or parsing the file is caught, leaving whatever fields were
        /// already set. The extension is compared in lower case, so ".MP3" and ".mp3" both match.
        /// Extensions other than .mp3 and .wma read no tags.
        /// </summary>
        private static void UpdateTags(Music music)
        {
            try
            {
                string filePath = music.FullPath;
                string extension = Path.GetExtension(filePath);
                // Path.GetExtension returns null only for a null path; for a name with no
                // extension it returns an empty string, which then falls through the switch.
                if (extension == null)
                    return;
                switch (extension.ToLower())
                {
                    case ".mp3":
                        ReadMp3FileTags(music, filePath);
                        break;
                    case ".wma":
                        ReadWmaFileTags(music, filePath);
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The title comes from the standard content description when it is non-blank, otherwise
        /// from the extended "Title" entry. UpdateWmaFileTag writes the title back to the same
        /// place. Artist is taken from the album-artist entry.
        /// </summary>
        private static void ReadWmaFileTags(Music music, string filePath)
        {
            var wmaTags = new ASFTagInfo(filePath, true);
            if (!string.IsNullOrWhiteSpace(wmaTags.ContentDescription.Title))
                music.Title = wmaTags.ContentDescription.Title;
            else
                music.Title = wmaTags.ExContentDescription["Title"] as string;
            music.Album = wmaTags.ExContentDescription["WM/AlbumTitle"] as string;
            music.Genre = wmaTags.ExContentDescription["WM/Genre"] as string;
            music.Artist = wmaTags.ExContentDescription["WM/AlbumArtist"] as string;
        }

        /// <summary>
        /// ID3v2 is preferred. The ID3v1 fallback supplies only album, artist and title, so Genre
        /// and Composer stay null and LinkMusic files them under Unknown.
        /// </summary>
        private static void ReadMp3FileTags(Music music, string filePath)
        {
            var id3Info = new ID3Info(filePath, true);
            if (id3Info.ID3v2Info.HaveTag)
            {
                music.Album = id3Info.ID3v2Info.GetTextFrame("TALB");
                music.Artist = id3Info.ID3v2Info.GetTextFrame("TPE1");
                music.Genre = id3Info.ID3v2Info.GetTextFrame("TCON");
                music.Composer = id3Info.ID3v2Info.GetTextFrame("TCOM");
                music.Title = id3Info.ID3v2Info.GetTextFrame("TIT2");
            }
            else if (id3Info.ID3v1Info.HaveTag)
            {
                music.Album = id3Info.ID3v1Info.Album;
                music.Artist = id3Info.ID3v1Info.Artist;
                music.Title = id3Info.ID3v1Info.Title;
            }
        }

        #endregion Tag Reading And Updating

        /// <summary>
        /// Unlinking first detaches the music from its old album node and prunes nodes that become
        /// empty. Linking then rebuilds the path from the edited Genre, Artist, Album and Composer.
        /// Finally the edited values are written back into the file.
        /// </summary>
        public void UpdateMusic(Music music)
        {
            UnlinkMusic(music);
            LinkMusic(music);
            UpdateFileTag(music);
        }

        /// <summary>
        /// Files that no longer exist on disk are left alone, while the database changes above
        /// still apply. The extension is taken from FileName, not FullPath.
        /// </summary>
        private static void UpdateFileTag(Music music)
        {
            if (File.Exists(music.FullPath))
            {
                string extension = Path.GetExtension(music.FileName);
                if (extension == null)
                    return;

                if (extension.ToLower() == ".mp3")
                    UpdateMp3FileTag(music);
                else if (extension.ToLower() == ".wma")
                    UpdateWmaFileTag(music);
            }
        }

        /// <summary>
        /// Null fields are written as empty strings, so clearing a value in the entity clears it in
        /// the file. The title goes to the standard description only if that field already held a
        /// title, mirroring ReadWmaFileTags.
        /// </summary>
        private static void UpdateWmaFileTag(Music music)
        {
            var wmaTags = new ASFTagInfo(music.FullPath, true);
            if (!string.IsNullOrWhiteSpace(wmaTags.ContentDescription.Title))
                wmaTags.ContentDescription.Title = music.Title ?? string.Empty;
            else
                wmaTags.ExContentDescription["Title"] = music.Title ?? string.Empty;
            wmaTags.ExContentDescription["WM/AlbumTitle"] = music.Album ?? string.Empty;
            wmaTags.ExContentDescription["WM/Genre"] = music.Genre ?? string.Empty;
            wmaTags.ExContentDescription["WM/AlbumArtist"] = music.Artist ?? string.Empty;
            wmaTags.Save();
        }

        /// <summary>
        /// Always writes ID3v2 frames, even when the file had only an ID3v1 tag. This adds a v2
        /// tag, which ReadMp3FileTags will prefer from then on.
        /// </summary>
        private static void UpdateMp3FileTag(Music music)
        {
            var id3Info = new ID3Info(music.FullPath, true);
            id3Info.ID3v2Info.SetTextFrame("TALB", music.Album ?? string.Empty);
            id3Info.ID3v2Info.SetTextFrame("TPE1", music.Artist ?? string.Empty);
            id3Info.ID3v2Info.SetTextFrame("TCON", music.Genre ?? string.Empty);
            id3Info.ID3v2Info.SetTextFrame("TCOM", music.Composer ?? string.Empty);
            id3Info.ID3v2Info.SetTextFrame("TIT2", music.Title ?? string.Empty);
            id3Info.ID3v2Info.Save();
        }

        /// <summary>
        /// Ensures every top-level and fixed node exists, then returns the nodes with no parents.
        /// Both helper calls look an item up before creating it, so repeated calls create nothing
        /// new. The fixed ids, such as "ProcessingLibrary" or "Last Imported Music", are what
        /// GetFixedLibraryItem later finds by Id.
        /// </summary>
        public IEnumerable<LibraryItem> GetRootItems()
        {
            CreateLibraryItem("MovieLibrary", "MovieLibrary", "Movies");
            CreateLibraryItem("MovieGenreLibrary", "MovieGenreLibrary", "Genres");
            CreateLibraryItem("ActorLibrary", "ActorLibrary", "Stars");
            CreateLibraryItem("DirectorLibrary", "DirectorLibrary", "Directors");
            CreateLibraryItem("WriterLibrary", "WriterLibrary", "Writers");
            CreateLibraryItem("YearLibrary", "YearLibrary", "Years");
            CreateLibraryItem("RatedLibrary", "RatedLibrary", "Rated");
            // These nodes are looked up by type only because UpdateTitles rewrites their titles
            // with counts, such as "New (3)". A lookup by type and title would miss the renamed
            // node and add a second one.
            CreateLibraryItemForType("UnreadMovieLibrary", "UnreadMovieLibrary", "New");
            CreateLibraryItemForType("StaredMovieLibrary", "StaredMovieLibrary", "Favorit");
            CreateLibraryItemForType("RecommendedMovieLibrary", "RecommendedMovieLibrary", "Recommended");
            CreateLibraryItemForType("WatchListLibrary", "WatchListLibrary", "Watched");
            CreateLibraryItemForType("WishListLibrary", "WishListLibrary", "Wish List");

            CreateLibraryItemForType("ProcessingLibrary", "ProcessingLibrary", "Processing");
            CreateLibraryItemForType("FailedLibrary", "FailedLibrary", "Failed");
            CreateLibraryItem("MusicLibrary", "MusicLibrary", "Musics");
            CreateLibraryItem("GenreLibrary", "GenreLibrary", "Genres");
            CreateLibraryItem("AlbumLibrary", "AlbumLibrary", "Albums");
            CreateLibraryItem("ArtistLibrary", "ArtistLibrary", "Artists");
            CreateLibraryItem("ComposerLibrary", "ComposerLibrary", "Composers");
            CreateLibraryItem("PlayListLibrary", "PlayListLibrary", "Playlists");

            // The playlists share the type "Playlist", so they go through the type-and-title
            // lookup. Their ids are the playlist names, and AddMusicFile reaches "Last Imported
            // Music" through that id.
            CreateLibraryItem("Now Playing", "Playlist", "Now Playing");
            CreateLibraryItem("Last Imported Music", "Playlist", "Last Imported Music");
            if (SelectedProfile != null)
            {
                UpdateTitles();
            }
            // Nodes with no parents are the roots of the browse tree. The query is returned
            // unevaluated, so it runs when the caller enumerates it.
            return LibraryItems.Where(o => o.Parents.Count == 0);
        }

        /// <summary>
        /// Numeric and date fields are set only when they parse, so a value such as "N/A" keeps the
        /// movie's previous value. For example, "Year":"2010" sets Year to 2010. A missing token
        /// casts to null and also fails to parse. Text fields are overwritten even with null.
        /// </summary>
        public void UpdateMovie(Movie movie, JObject jsonObject)
        {

            movie.Title = (string)jsonObject.SelectToken("Title");
            int year;
            if (int.TryParse((string)jsonObject.SelectToken("Year"), out year))
            {
                movie.Year = year;
            }

            movie.Rated = (string)jsonObject.SelectToken("Rated");
            DateTime released;
            if (DateTime.TryParse((string)jsonObject.SelectToken("Released"), out released))
            {
                movie.Released = released;
            }
            movie.Plot = (string)jsonObject.SelectToken("Plot");
            movie.Poster = (string)jsonObject.SelectToken("Poster");
            movie.Runtime = (string)jsonObject.SelectToken("Runtime");
            double rating;
            if (double.TryParse((string)jsonObject.SelectToken("Rating"), out rating))
            {
                movie.Rating = rating;
            }
            int votes;
            if (int.TryParse((string)jsonObject.SelectToken("Votes"), out votes))
            {
                movie.Votes = votes;
            }
            movie.IMDBId = (string)jsonObject.SelectToken("ID");
            // The "N/A" placeholder is treated like a missing poster, so no download is attempted.
            if (movie.Poster != null && string.Compare(movie.Poster, "N/A") != 0)
            {
                movie.PosterImage = WebRequestHelper.DownloadBytes(movie.Poster);
            }

            LinkMovie(movie, jsonObject);
            movie.Status = "Done";
            // Status Done is saved before UpdateTitles because its counts query the database.
            // Saving first drops this movie from the Processing count, and the second save stores
            // the new titles.
            SaveChanges();
            UpdateTitles();
            SaveChanges();
        }
        /// <summary>
        /// Files that are neither music nor movie files, by Utility's checks, are ignored.
        /// </summary>
        public void AddFile(string fileName)
        {
            if (Utility.IsMusicFile(fileName))
            {
                AddMusicFile(fileName);
            }
            else if (Utility.IsMovieFile(fileName))
            {
                AddMovieFile(fileName);
            }
        }

        private void AddMovieFile(string fileName)
        {
            // Full paths are compared case-insensitively, so the same file added with different
            // casing is skipped.
            if (Movies.Any(o => string.Compare(o.FullPath, fileName, true) == 0))
                return;

            var movie = CreateMovie(fileName);
            // Movie files smaller than 100 MiB are dropped before an Id is taken or anything is
            // saved.
            if (movie.Size < Utility.MinMovieFileSize)
                return;
            movie.Id = Movies.GetNextId();

            Movies.AddObject(movie);
            SaveChanges();
            // The recomputed titles are changed on the context but are not saved here; they are
            // stored by the next SaveChanges.
            UpdateTitles();
        }

        /// <summary>
        /// Every count except Processing and Failed depends on SelectedProfile, which must be set.
        /// Example: two Pending movies and one Processing movie give "Processing (3)". GetNewMovies
        /// calls GetProfileMovie for every movie, so this call may create and save ProfileMovie
        /// rows.
        /// </summary>
        public void UpdateTitles()
        {
            LibraryItem libraryItem = GetFixedLibraryItem("ProcessingLibrary");
            libraryItem.Title = string.Format("Processing ({0})", GetProcessingMovies().Count());
            libraryItem = GetFixedLibraryItem("FailedLibrary");
            libraryItem.Title = string.Format("Failed ({0})", GetFailedMovies().Count());
            libraryItem = GetFixedLibraryItem("UnreadMovieLibrary");
            libraryItem.Title = string.Format("New ({0})", GetNewMovies(SelectedProfile).Count());
            libraryItem = GetFixedLibraryItem("StaredMovieLibrary");
            libraryItem.Title = string.Format("Favorite ({0})", GetStarMovies(SelectedProfile).Count());
            libraryItem = GetFixedLibraryItem("WatchListLibrary");
            libraryItem.Title = string.Format("Watched ({0})", GetWatchedMovies(SelectedProfile).Count());
            libraryItem = GetFixedLibraryItem("WishListLibrary");
            libraryItem.Title = string.Format("Wish List ({0})", GetWishListMovie(SelectedProfile).Count());
            libraryItem = GetFixedLibraryItem("RecommendedMovieLibrary");
            libraryItem.Title = string.Format("Recommended ({0})", GetRecommendedMovies(SelectedProfile).Count());
        }

        /// <summary>
        /// The profile's movie ids are gathered in memory first, and Contains then becomes a set
        /// test in the query against Movies. Only rows with Recommendation above zero count.
        /// </summary>
        public IEnumerable<Movie> GetRecommendedMovies(Profile selectedProfile)
        {
            var profileMovieIds = selectedProfile.ProfileMovies.Where(pm => pm.Recommendation > 0).Select(pm => pm.MovieId).ToList();
            return Movies.Where(m=>profileMovieIds.Contains(m.Id)).ToList();
        }

        /// <summary>
        /// Pending is set by CreateMovie and Done by UpdateMovie. The query is deferred, so each
        /// enumeration re-reads the database.
        /// </summary>
        public IEnumerable<Movie> GetProcessingMovies()
        {
            return Movies.Where(m => m.Status == "Pending" || m.Status == "Processing");
        }

        /// <summary>
        /// The Id is not set here; AddMovieFile assigns it after the size check, so movies dropped
        /// as too small never take one.
        /// </summary>
        private static Movie CreateMovie(string fileName)
        {

            var fileInfo = new FileInfo(fileName);
            var movie = new Movie
            {
                FileName = fileInfo.Name,
                FullPath = fileName,
                Size = fileInfo.Length,
                SizeText = Utility.GetFileSize(fileInfo.Length),
                CreateDate = DateTime.Now,
                Status = "Pending"
            };
            return movie;
        }

        /// <summary>
        /// After the duplicate check, the music is placed in the genre, artist and album tree and
        /// also added to the "Last Imported Music" playlist, found by its fixed id.
        /// </summary>
        private void AddMusicFile(string fileName)
        {
            if (Musics.Any(o => string.Compare(o.FullPath, fileName, true) == 0))
                return;

            var music = CreateMusic(fileName);
            music.Id = Musics.GetNextId();

            Musics.AddObject(music);
            LinkMusic(music);
            AddMusicToLibrary(music, GetFixedLibraryItem("Last Imported Music"));
            SaveChanges();
        }

        /// <summary>
        /// Existing links are removed first, so a re-lookup replaces the old genre, people, rating
        /// and year nodes instead of adding to them. Rated and Year are linked only when present;
        /// Year 2010 becomes the node titled "2010" under YearLibrary.
        /// </summary>
        public void LinkMovie(Movie movie, JObject jsonObject)
        {
            UnLinkMovie(movie);
            AddMovieToLibrary(jsonObject, movie, "Genre", "MovieGenreLibrary", "Movie Genre");
            AddMovieToLibrary(jsonObject, movie, "Director", "DirectorLibrary", "Director");
            AddMovieToLibrary(jsonObject, movie, "Writer", "WriterLibrary", "Writer");
            AddMovieToLibrary(jsonObject, movie, "Actors", "ActorLibrary", "Actor");
            if (!string.IsNullOrWhiteSpace(movie.Rated))
            {
                AddMovieToLibrary(movie.Rated, "RatedLibrary", "Rated", movie);
            }
            if (movie.Year.HasValue)
            {
                AddMovieToLibrary(movie.Year.ToString(), "YearLibrary", "Year", movie);
            }
            movie.UpdateLibraryInformation();
            SaveChanges();
        }

        private void UnLinkMovie(Movie movie)
        {
            // The link collection is copied with ToArray because removing the movie from the other
            // side of the many-to-many link also changes movie.LibraryItems during the loop.
            foreach (var item in movie.LibraryItems.ToArray())
            {
                item.Movies.Remove(movie);
            }
            SaveChanges();
        }

        /// <summary>
        /// The token must be present in jsonObject, because its string value is split directly.
        /// Values are comma-separated and trimmed of spaces, so "Drama, Crime" links the movie to
        /// the nodes "Drama" and "Crime".
        /// </summary>
        private void AddMovieToLibrary(JObject jsonObject, Movie movie, string tokenName, string parentLibraryType, string libraryItemType)
        {
            string tokenValue = (string)jsonObject.SelectToken(tokenName);
            string[] tokens = tokenValue.Split(',');
            foreach (string token in tokens.Select(s => s.Trim(' ')))
            {
                AddMovieToLibrary(token, parentLibraryType, libraryItemType, movie);
            }
        }

        /// <summary>
        /// Finds or creates the child node with this title under the fixed parent, then links the
        /// movie once. A blank token becomes Unknown.
        /// </summary>
        private void AddMovieToLibrary(string token, string parentLibraryType, string libraryItemType, Movie movie)
        {
            string title = GetTitle(token);
            var libraryItem = CreateLibraryItem(GetFixedLibraryItem(parentLibraryType), title, libraryItemType, null);
            if (libraryItem.Movies.Contains(movie)) return;
            libraryItem.Movies.Add(movie);
        }

        /// <summary>
        /// Builds the path GenreLibrary &gt; genre &gt; artist &gt; album. New artist and album
        /// nodes are also placed under the flat ArtistLibrary and AlbumLibrary lists. The album
        /// node is then attached under the composer node as well, so one album can have several
        /// parents. Example: Genre "Rock", blank Artist and Album "X" give Rock &gt; Unknown &gt;
        /// X.
        /// </summary>
        public void LinkMusic(Music music)
        {
            string genre = GetTitle(music.Genre);
            string album = GetTitle(music.Album);
            string artist = GetTitle(music.Artist);
            string composer = GetTitle(music.Composer);

            LibraryItem genreLibraryItem = CreateLibraryItem(GetFixedLibraryItem("GenreLibrary"), genre, "Genre", null);
            LibraryItem artistLibraryItem = CreateLibraryItem(genreLibraryItem, artist, "Artist", "ArtistLibrary");
            LibraryItem albumLibraryItem = CreateLibraryItem(artistLibraryItem, album, "Album", "AlbumLibrary");

            LibraryItem composerLibraryItem = CreateLibraryItem(GetFixedLibraryItem("ComposerLibrary"), composer, "Composer", null);

            // The check stops the album being added twice under the same composer when several
            // tracks of one album are linked.
            if (!composerLibraryItem.Children.Any(a => a.Equals(albumLibraryItem)))
                composerLibraryItem.Children.Add(albumLibraryItem);

            AddMusicToLibrary(music, albumLibraryItem);
            SaveChanges();
        }

        /// <summary>
        /// Only the album link is removed. If the album then holds no music, RemoveLibraryItem
        /// deletes it and climbs to empty artists and genres. SingleOrDefault requires at most one
        /// Album link on the music.
        /// </summary>
        public void UnlinkMusic(Music music)
        {
            LibraryItem albumLibraryItem =
                music.LibraryItems.SingleOrDefault(o => o.Type == "Album");
            if (albumLibraryItem == null) return;
            music.LibraryItems.Remove(albumLibraryItem);
            if (albumLibraryItem.Musics.Count == 0)
            {
                RemoveLibraryItem(albumLibraryItem);
            }
        }

        /// <summary>
        /// Recurses upward. Each parent that ends up with no children is deleted too, so an emptied
        /// artist and genre disappear along with their last album. Fixed nodes, whose Id is their
        /// type, stay.
        /// </summary>
        private void RemoveLibraryItem(LibraryItem libraryItem)
        {
            // Parents are copied with ToArray because removing the child also removes the parent
            // from libraryItem.Parents while the loop runs.
            foreach (LibraryItem parent in libraryItem.Parents.ToArray())
            {
                parent.Children.Remove(libraryItem);
                if (parent.Children.Count == 0 && parent.Id != parent.Type)
                {
                    RemoveLibraryItem(parent);
                }
            }
            // The item is deleted only after it has been detached from every parent.
            LibraryItems.DeleteObject(libraryItem);
        }

        /// <summary>
        /// Null, empty and whitespace-only values all map to Unknown; any other value is kept as
        /// is, including surrounding spaces.
        /// </summary>
        private static string GetTitle(string actualTitle)
        {
            return !string.IsNullOrWhiteSpace(actualTitle) ? actualTitle : Unknown;
        }

        /// <summary>
        /// The link and its save happen only when the music is not already in the node, so repeated
        /// calls add no duplicate.
        /// </summary>
        private void AddMusicToLibrary(Music music, LibraryItem album)
        {
            if (!album.Musics.Contains(music))
            {
                album.Musics.Add(music);
                SaveChanges();
            }
        }

        /// <summary>
        /// Looks for an existing child of parent with this title, so equal titles under different
        /// parents are separate nodes. SingleOrDefault requires at most one match. A new node gets
        /// a Guid id and is saved at once, so the store queries run by later lookups can see it.
        /// </summary>
        private LibraryItem CreateLibraryItem(LibraryItem parent, string title, string childType, string mainLibraryType)
        {
            LibraryItem libraryItem = parent.Children.SingleOrDefault(a => a.Title == title);
            if (libraryItem == null)
            {
                libraryItem = new LibraryItem
                {
                    Id = Guid.NewGuid().ToString(),
                    Title = title,
                    Type = childType
                };
                parent.Children.Add(libraryItem);
                // A non-null mainLibraryType also puts the new node under that fixed list. Only
                // newly created nodes are added there; found nodes are not.
                if (mainLibraryType != null)
                {
                    LibraryItem mainLibraryItem = GetFixedLibraryItem(mainLibraryType);
                    mainLibraryItem.Children.Add(libraryItem);
                }

                LibraryItems.AddObject(libraryItem);
                SaveChanges();
            }
            return libraryItem;
        }

        /// <summary>
        /// Creates an item with a fresh Guid id, or returns the existing item with the same type
        /// and title.
        /// </summary>
        public LibraryItem CreateLibraryItem(string type, string title)
        {
            return CreateLibraryItem(Guid.NewGuid().ToString(), type, title);
        }
        /// <summary>
        /// Matches on type and title anywhere in the set, not under a given parent. Root types are
        /// created expanded. Other types are attached to the fixed item of their parent type, as
        /// given by LibraryItemType.
        /// </summary>
        private LibraryItem CreateLibraryItem(string id, string type, string title)
        {
            LibraryItem libraryItem = LibraryItems.FirstOrDefault(o => o.Type == type && o.Title == title);
            if (libraryItem == null)
            {
                libraryItem = new LibraryItem
                {
                    Id = id,
                    Title = title,
                    Type = type
                };
                if (LibraryItemType.IsRootItem(type))
                {
                    libraryItem.IsExpanded = true;
                }
                else
                {
                    libraryItem.Parents.Add(GetFixedLibraryItem(LibraryItemType.GetParentType(type)));
                }

                LibraryItems.AddObject(libraryItem);
                SaveChanges();
            }
            return libraryItem;
        }


        /// <summary>
        /// Same creation rules as the method above, but the lookup uses type alone, so it finds the
        /// node whatever its current title is.
        /// </summary>
        private LibraryItem CreateLibraryItemForType(string id, string type, string title)
        {
            LibraryItem libraryItem = LibraryItems.FirstOrDefault(o => o.Type == type);
            if (libraryItem == null)
            {
                libraryItem = new LibraryItem { Id = id, Title = title, Type = type };
                if (LibraryItemType.IsRootItem(type))
                {
                    libraryItem.IsExpanded = true;
                }
                else
                {
                    libraryItem.Parents.Add(GetFixedLibraryItem(LibraryItemType.GetParentType(type)));
                }

                LibraryItems.AddObject(libraryItem);
                SaveChanges();
            }
            return libraryItem;
        }

        /// <summary>
        /// Fixed nodes are found by Id, and a missing one is created with Id, Title and Type all
        /// equal to the given string. Non-root types get their parent fixed node through a
        /// recursive call. Unlike the other creators, this method does not save, so the new node
        /// stays Added until the caller's next SaveChanges.
        /// </summary>
        public LibraryItem GetFixedLibraryItem(string type)
        {
            LibraryItem libraryItem = LibraryItems.SingleOrDefault(o => o.Id == type);
            if (libraryItem == null)
            {
                libraryItem = new LibraryItem { Id = type, Title = type, Type = type };
                LibraryItems.AddObject(libraryItem);
                if (LibraryItemType.IsRootItem(type))
                {
                    libraryItem.IsExpanded = true;
                }
                else
                {

                    LibraryItem parent = GetFixedLibraryItem(
                        type == "Playlist" ? "Playlist" : LibraryItemType.GetParentType(type));
                    parent.Children.Add(libraryItem);
                }
            }
            return libraryItem;
        }

        #region Db Creation and Update

        /// <summary>
        /// DataDirectory is the value ADO.NET substitutes for |DataDirectory| in connection
        /// strings, so the database resolves to the app data folder. On the first run the embedded
        /// database file is copied there; on later runs the update script is applied to the
        /// existing file instead.
        /// </summary>
        public static void UpdateDatabase()
        {
            string appdata = SystemHelper.GetAppDataLocation();
            AppDomain.CurrentDomain.SetData("DataDirectory", appdata);
            string dbPath = Path.Combine(appdata, "MusicAssistant_2.0.sdf");
            
            if (!File.Exists(dbPath))
            {
                ResourceHelper.CopyEmbededResource(@"MusicAssistant.DAL.MusicAssistant_2.0.sdf", Path.Combine(appdata, "MusicAssistant_2.0.sdf"));
            }
            else
            {
                RunUpdateScript();
            }
        }

        /// <summary>
        /// The script is split on semicolons and each non-blank piece runs as its own command,
        /// since SQL Server Compact takes one statement per command. A failing statement is skipped
        /// and the rest still run. An error opening the connection is also caught, and the
        /// connection is closed in every case.
        /// </summary>
        private static void RunUpdateScript()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["MusicAssistantDB"].ConnectionString;
            var connection = new SqlCeConnection(connectionString);
            try
            {
                connection.Open();
                string updateScript = GetUpdateScript();
                var statements = updateScript.Split(";".ToCharArray()).Where(s => !string.IsNullOrWhiteSpace(s));
                foreach (string sql in statements)
                {
                    try
                    {
                        var command = new SqlCeCommand(sql, connection);
                        command.ExecuteNonQuery();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// The script is read from an embedded resource by its manifest name.
        /// </summary>
        private static string GetUpdateScript()
        {
            return ResourceHelper.ReadText("MusicAssistant.DAL.DBUpdateScript.UpdateScript.sql");
        }

        /// <summary>
        /// Builds a SQL Express user-instance connection string that attaches MusicAssistantDB.mdf
        /// from the app data folder.
        /// </summary>
        public static string GetConnectionString()
        {
            return string.Format(@"Data Source=.\SQLEXPRESS;AttachDbFilename=""{0}"";Integrated Security=True;Connect Timeout=30;User Instance=True", Path.Combine(SystemHelper.GetAppDataLocation(), "MusicAssistantDB.mdf"));
        }

        #endregion Db Creation and Update

        #region Profile
        /// <summary>
        /// Returns null for a null movie. Otherwise it returns the SelectedProfile's row for the
        /// movie, creating and saving a new one on first access. A later call therefore finds the
        /// row instead of adding another.
        /// </summary>
        public ProfileMovie GetProfileMovie(Movie movie)
        {
            if (movie == null)
                return null;

            var profileMovie = SelectedProfile.ProfileMovies.SingleOrDefault(pm => pm.MovieId == movie.Id);
            if (profileMovie == null)
            {
                profileMovie = new ProfileMovie { Movie = movie, Profile = SelectedProfile };
                ProfileMovies.AddObject(profileMovie);
                SaveChanges();
            }
            return profileMovie;
        }

        /// <summary>
        /// Loads all movies into memory, then pairs each with SelectedProfile's row through
        /// GetProfileMovie. This creates missing rows as a side effect, and the result keeps the
        /// movies whose row reports IsNewMovie.
        /// </summary>
        public IEnumerable<Movie> GetNewMovies(Profile selectedProfile)
        {
            return Movies.ToArray().Select(movie => new
            {
                movie,
                profileMovie = GetProfileMovie(movie)
            }).Where(a => a.profileMovie.IsNewMovie()).Select(a => a.movie).ToList();
        }

        /// <summary>
        /// Sets Watched on each returned movie, copying the profile's state onto the shared Movie
        /// object for display. Flags are only set here, never cleared on other movies.
        /// </summary>
        public IEnumerable<Movie> GetWatchedMovies(Profile selectedProfile)
        {
            var profileMovieIds = selectedProfile.ProfileMovies.Where(pm => pm.Watched).Select(pm => pm.MovieId).ToList();
            var list = new List<Movie>();
            foreach (var movie in Movies.Where(m => profileMovieIds.Contains(m.Id)))
            {
                movie.Watched = true;
                list.Add(movie);
            }
            return list;
        }

        /// <summary>
        /// IsInWishList is compared with true, so a null value counts as not on the list. The
        /// matching movies get their own IsInWishList set.
        /// </summary>
        public IEnumerable<Movie> GetWishListMovie(Profile selectedProfile)
        {
            var profileMovieIds = selectedProfile.ProfileMovies.Where(pm => pm.IsInWishList == true).Select(pm => pm.MovieId).ToList();
            var list = new List<Movie>();
            foreach (var movie in Movies.Where(m => profileMovieIds.Contains(m.Id)))
            {
                movie.IsInWishList = true;
                list.Add(movie);
            }
            return list;
        }

        /// <summary>
        /// Any Star value above zero counts as a favourite, and each returned movie is marked
        /// IsStarred.
        /// </summary>
        public IEnumerable<Movie> GetStarMovies(Profile selectedProfile)
        {
            var profileMovieIds = selectedProfile.ProfileMovies.Where(pm => pm.Star > 0).Select(pm => pm.MovieId).ToList();
            var list = new List<Movie>();
            foreach (var movie in Movies.Where(m => profileMovieIds.Contains(m.Id)))
            {
                movie.IsStarred = true;
                list.Add(movie);
            }
            return list;
        }
        #endregion Profile
        
        /// <summary>
        /// Deferred query, so the Failed count in UpdateTitles always reflects the saved statuses.
        /// </summary>
        public IEnumerable<Movie> GetFailedMovies()
        {
            return Movies.Where(m => m.Status == "Failed");
        }
    }
}
