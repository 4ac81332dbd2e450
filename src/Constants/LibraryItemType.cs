/*
 * String constants name the node types of a library tree with a movie side and a music side. Four
 * static lookups classify a type string by exact, case-sensitive match. The tree has three levels:
 * a leaf type such as Actor or Album, its category library such as ActorLibrary or AlbumLibrary,
 * and a root such as MovieLibrary or MusicLibrary. GetParentType moves one level up, IsRootItem
 * tells when to stop, and IsMusicItem and IsMovieItem tell which side a type is on. A string that
 * no switch lists gets the default answer, which is false or an exception.
 */
using System;

namespace MusicAssistant.DAL.Constants
{
    public class LibraryItemType
    {
        /// <summary>
        /// These movie category libraries have no leaf type of their own, and GetParentType maps
        /// each of them straight to MovieLibrary.
        /// </summary>
        public const string WishListLibrary = "WishListLibrary";
        public const string FailedLibrary = "FailedLibrary";
        public const string StaredMovieLibrary = "StaredMovieLibrary";
        public const string RecommendedMovieLibrary = "RecommendedMovieLibrary";
        public const string UnreadMovieLibrary = "UnreadMovieLibrary";
        public const string ProcessingLibrary = "ProcessingLibrary";

        /// <summary>
        /// Leaf types on the movie side. MovieGenre holds "Movie Genre", so movie genres stay apart
        /// from the music Genre leaf type and never match it in the switches or in a Type
        /// comparison.
        /// </summary>
        public const string Year = "Year";
        public const string Rated = "Rated";
        public const string Actor = "Actor";
        public const string Writer = "Writer";
        public const string Director = "Director";
        public const string MovieGenre = "Movie Genre";
        
        /// <summary>
        /// Movie category libraries that each collect one leaf type, for example Year goes under
        /// YearLibrary, plus WatchListLibrary and the MovieLibrary root.
        /// </summary>
        public const string RatedLibrary = "RatedLibrary";
        public const string WatchListLibrary = "WatchListLibrary";
        public const string YearLibrary = "YearLibrary";
        public const string MovieGenreLibrary = "MovieGenreLibrary";
        public const string WriterLibrary = "WriterLibrary";
        public const string ActorLibrary = "ActorLibrary";
        public const string DirectorLibrary = "DirectorLibrary";
        public const string MovieLibrary = "MovieLibrary";


        /// <summary>
        /// These two values contain spaces and appear in none of the switches below. IsMusicItem
        /// and IsMovieItem both return false for them, and GetParentType throws.
        /// </summary>
        public const string NowPlayingPlaylist = "Now Playing";
        public const string LastImportedPlaylist = "Last Imported Music";
        public const string Playlist = "Playlist";
        public const string Genre = "Genre";
        public const string Album = "Album";
        public const string Artist = "Artist";
        /// <summary>
        /// Music category libraries and roots. GenreLibrary, AlbumLibrary, ArtistLibrary and
        /// ComposerLibrary sit under MusicLibrary, while PlayListLibrary is a root of its own.
        /// </summary>
        public const string GenreLibrary = "GenreLibrary";
        public const string AlbumLibrary = "AlbumLibrary";
        public const string ArtistLibrary = "ArtistLibrary";
        public const string MusicLibrary = "MusicLibrary";
        public const string PlayListLibrary = "PlayListLibrary";
        public const string ComposerLibrary = "ComposerLibrary";
        public const string Composer = "Composer";

        /// <summary>
        /// Returns true only for the three roots. PlayListLibrary counts as a root even though
        /// GetParentType maps Playlist under it, so playlists form a separate tree beside
        /// MusicLibrary.
        /// </summary>
        public static bool IsRootItem(string type)
        {
            switch (type)
            {
                case MovieLibrary:
                case MusicLibrary:
                case PlayListLibrary:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the type one level up, so walking from a leaf to its root takes two calls. For
        /// example, "Actor" gives "ActorLibrary", which gives "MovieLibrary". Roots, null and
        /// unlisted strings reach the throw, so callers walking upward should stop when IsRootItem
        /// returns true.
        /// </summary>
        public static string GetParentType(string type)
        {
            switch (type)
            {
                case LibraryItemType.Album:
                    return LibraryItemType.AlbumLibrary;
                case LibraryItemType.Artist:
                    return LibraryItemType.ArtistLibrary;
                case LibraryItemType.Genre:
                    return LibraryItemType.GenreLibrary;
                case LibraryItemType.Playlist:
                    return LibraryItemType.PlayListLibrary;
                case LibraryItemType.Composer:
                    return LibraryItemType.ComposerLibrary;

                case LibraryItemType.AlbumLibrary:
                case LibraryItemType.ArtistLibrary:
                case LibraryItemType.GenreLibrary:
                case LibraryItemType.ComposerLibrary:
                    return LibraryItemType.MusicLibrary;

                case LibraryItemType.DirectorLibrary:
                case LibraryItemType.ActorLibrary:
                case LibraryItemType.WriterLibrary:
                case LibraryItemType.MovieGenreLibrary:
                case LibraryItemType.RatedLibrary:
                case LibraryItemType.YearLibrary:
                case LibraryItemType.WatchListLibrary:
                case LibraryItemType.ProcessingLibrary:
                case LibraryItemType.FailedLibrary:
                case LibraryItemType.UnreadMovieLibrary:
                case LibraryItemType.StaredMovieLibrary:
                case LibraryItemType.RecommendedMovieLibrary:
                case LibraryItemType.WishListLibrary:
                    return LibraryItemType.MovieLibrary;

                case LibraryItemType.MovieGenre:
                    return LibraryItemType.MovieGenreLibrary;
                case LibraryItemType.Director:
                    return LibraryItemType.DirectorLibrary;
                case LibraryItemType.Writer:
                    return LibraryItemType.WriterLibrary;
                case LibraryItemType.Actor:
                    return LibraryItemType.ActorLibrary;
                case LibraryItemType.Rated:
                    return LibraryItemType.RatedLibrary;
                case LibraryItemType.Year:
                    return LibraryItemType.YearLibrary;
            }

        
            // Reached for MovieLibrary, MusicLibrary, PlayListLibrary, null and any unlisted
            // string. It throws a plain Exception, not a more specific type.
            throw new Exception("Parent Type not found");
             
        }

        /// <summary>
        /// Returns true for the music leaf types, the music category libraries and both the
        /// MusicLibrary and PlayListLibrary roots. "Genre" matches here, "Movie Genre" does not.
        /// </summary>
        public static bool IsMusicItem(string type)
        {
            switch (type)
            {
                case LibraryItemType.Album:
                case LibraryItemType.Artist:
                case LibraryItemType.Genre:
                case LibraryItemType.Playlist:
                case LibraryItemType.Composer:

                case LibraryItemType.AlbumLibrary:
                case LibraryItemType.ArtistLibrary:
                case LibraryItemType.GenreLibrary:
                case LibraryItemType.ComposerLibrary:
                case LibraryItemType.MusicLibrary:
                case LibraryItemType.PlayListLibrary:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true for every movie leaf type, every movie category library and the
        /// MovieLibrary root. No string in this switch also appears in IsMusicItem's switch, so no
        /// type counts as both.
        /// </summary>
        public static bool IsMovieItem(string type)
        {
            switch (type)
            {
                case LibraryItemType.UnreadMovieLibrary:
                case LibraryItemType.DirectorLibrary:
                case LibraryItemType.ActorLibrary:
                case LibraryItemType.WriterLibrary:
                case LibraryItemType.MovieGenreLibrary:
                case LibraryItemType.YearLibrary:
                case LibraryItemType.RatedLibrary:
                case LibraryItemType.WatchListLibrary:
                case LibraryItemType.ProcessingLibrary:
                case LibraryItemType.FailedLibrary:
                case LibraryItemType.StaredMovieLibrary:
                case LibraryItemType.RecommendedMovieLibrary:
                case LibraryItemType.WishListLibrary:

                case LibraryItemType.MovieLibrary:
                case LibraryItemType.MovieGenre:
                case LibraryItemType.Director:
                case LibraryItemType.Writer:
                case LibraryItemType.Actor:
                case LibraryItemType.Rated:
                case LibraryItemType.Year:

                    return true;
                default:
                    return false;
            }
        }
    }
}
