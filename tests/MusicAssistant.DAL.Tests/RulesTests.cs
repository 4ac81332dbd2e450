/*
 * Tests of helper rules that need no database: how file sizes are written, which extensions count
 * as music or movie files, how large movie files in one folder are counted, how library item types
 * lead up to their roots, and how time spans are written.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using MusicAssistant.DAL.Constants;
using MusicAssistant.DAL.Helper;
using Xunit;

namespace MusicAssistant.DAL.Tests
{
    public class RulesTests
    {
        [Fact]
        public void FileSizesAreShownInTheLargestFittingUnit()
        {
            // Invariant culture keeps the decimal point as "." in results such as "1.5 KB".
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal("1023 Bytes", Utility.GetFileSize(1023));
            // 1536 / 1024 gives 1.5 KB, and 3 GB plus 256 MB gives 3.25 GB; 1023 stays in bytes.
            Assert.Equal("1.5 KB", Utility.GetFileSize(1536));
            Assert.Equal("5 MB", Utility.GetFileSize(5 * 1024 * 1024));
            Assert.Equal("3.25 GB", Utility.GetFileSize(3L * 1024 * 1024 * 1024 + 256L * 1024 * 1024));
        }

        [Fact]
        public void ExtensionsDecideMusicAndMovieFilesInAnyCase()
        {
            // Letter case of the extension is ignored, and a full path works as well as a bare
            // file name.
            Assert.True(Utility.IsMusicFile(@"c:\music\song.MP3"));
            Assert.True(Utility.IsMusicFile("song.wma"));
            Assert.False(Utility.IsMusicFile("film.avi"));
            Assert.True(Utility.IsMovieFile("film.MKV"));
            Assert.True(Utility.IsSupportedMovieFile("film.wmv"));
            Assert.False(Utility.IsMovieFile("notes.txt"));
            Assert.False(Utility.IsSupportedMovieFile("song.mp3"));
        }

        [Fact]
        public void OnlyMovieFilesOverHundredMegabytesInTheTopFolderAreCounted()
        {
            var folder = TestLibrary.NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            TestLibrary.CreateSparseFile(Path.Combine(folder, "exact.avi"), Utility.MinMovieFileSize);
            TestLibrary.CreateSparseFile(Path.Combine(folder, "large.mkv"), Utility.MinMovieFileSize + 1L);
            TestLibrary.CreateSparseFile(Path.Combine(folder, "small.mp4"), 1000);
            TestLibrary.CreateSparseFile(Path.Combine(folder, "large.txt"), Utility.MinMovieFileSize + 1L);
            TestLibrary.CreateSparseFile(Path.Combine(folder, "sub", "large.avi"), Utility.MinMovieFileSize + 1L);

            // Only large.mkv counts. A file of exactly MinMovieFileSize is not enough, small.mp4
            // is too small, .txt is not a movie, and the sub folder is not searched.
            Assert.Equal(1, Utility.GetSupportedMovieCount(folder));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void LibraryItemTypesLeadUpToTheirRoots()
        {
            // Chains run up to a root: Album leads to AlbumLibrary, and AlbumLibrary leads to
            // MusicLibrary.
            Assert.Equal(LibraryItemType.AlbumLibrary, LibraryItemType.GetParentType(LibraryItemType.Album));
            Assert.Equal(LibraryItemType.MusicLibrary, LibraryItemType.GetParentType(LibraryItemType.AlbumLibrary));
            Assert.Equal(LibraryItemType.PlayListLibrary, LibraryItemType.GetParentType(LibraryItemType.Playlist));
            Assert.Equal(LibraryItemType.MovieGenreLibrary, LibraryItemType.GetParentType(LibraryItemType.MovieGenre));
            Assert.Equal(LibraryItemType.MovieLibrary, LibraryItemType.GetParentType(LibraryItemType.WishListLibrary));
            Assert.True(LibraryItemType.IsRootItem(LibraryItemType.PlayListLibrary));
            Assert.False(LibraryItemType.IsRootItem(LibraryItemType.GenreLibrary));
            // Composer belongs only to music and Year only to movies.
            Assert.True(LibraryItemType.IsMusicItem(LibraryItemType.Composer));
            Assert.False(LibraryItemType.IsMovieItem(LibraryItemType.Composer));
            Assert.True(LibraryItemType.IsMovieItem(LibraryItemType.Year));
            Assert.False(LibraryItemType.IsMusicItem(LibraryItemType.Year));
        }

        [Fact]
        public void RootsAndUnknownTypesHaveNoParentType()
        {
            // Assert.Throws<Exception> needs the exact type Exception, not a subclass, both for
            // roots and for unknown type names.
            Assert.Throws<Exception>(() => LibraryItemType.GetParentType(LibraryItemType.MovieLibrary));
            Assert.Throws<Exception>(() => LibraryItemType.GetParentType("Unknown type"));
        }

        [Fact]
        public void TimeIsShownAsMinutesAndSecondsWithHoursWhenNeeded()
        {
            // 3725 s is 1 h 2 min 5 s, and hours appear only when needed. 59.9 s gives "00:59", so
            // fractions are dropped rather than rounded, and -65 s gives "-01:05".
            Assert.Equal("01:02:05", ConvertTo.String(TimeSpan.FromSeconds(3725)));
            Assert.Equal("00:59", ConvertTo.String(TimeSpan.FromSeconds(59.9)));
            Assert.Equal("-01:05", ConvertTo.String(TimeSpan.FromSeconds(-65)));
            Assert.Equal("00:00", ConvertTo.String(TimeSpan.Zero));
        }
    }
}
