/*
 * Tests of database setup and of the music side of MusicAssistantEntities. They cover
 * UpdateDatabase creating the database files in the app data folder and bringing an older
 * ProfileMovie table up to date. They also check the fixed tree of library nodes, how imported MP3
 * and WMA files are filed by their tags into a Genre, Artist, Album and Composer hierarchy, and
 * how an edited track moves within that tree and is written back into its file.
 */
using System.Data.SQLite;
using System.IO;
using System.Linq;
using MusicAssistant.DAL.Helper;
using Xunit;

namespace MusicAssistant.DAL.Tests
{
    [Trait("Category", "Database")]
    public class MusicLibraryTests
    {
        [Fact]
        public void UpdateDatabaseCopiesTheDatabaseThenAddsMissingColumns()
        {
            var appData = SystemHelper.GetAppDataLocation();
            var dbPath = Path.Combine(appData, "MusicAssistant_2.0.sdf");
            // Deleting both files makes UpdateDatabase start from nothing, and the assertion shows
            // that it creates TasteKid.sdf.
            File.Delete(dbPath);
            File.Delete(Path.Combine(appData, "TasteKid.sdf"));
            MusicAssistantEntities.UpdateDatabase();
            TasteKidEntities.UpdateDatabase();
            Assert.True(File.Exists(Path.Combine(appData, "TasteKid.sdf")));
            using (var connection = new SQLiteConnection("Data Source=" + dbPath))
            {
                connection.Open();
                // Replaces ProfileMovie with an older shape that lacks Unread, Recommendation and
                // IsInWishList, so the next UpdateDatabase has to add those columns.
                new SQLiteCommand("DROP TABLE ProfileMovie; CREATE TABLE ProfileMovie (ProfileId int NOT NULL, MovieId int NOT NULL, " +
                    "Watched bit NOT NULL, Star int NOT NULL, PlayCount int NOT NULL, PRIMARY KEY (ProfileId, MovieId))", connection).ExecuteNonQuery();
            }

            MusicAssistantEntities.UpdateDatabase();
            // This second call runs on an already updated file and must not throw.
            MusicAssistantEntities.UpdateDatabase();

            using (var entities = new MusicAssistantEntities())
            {
                // The query fails if any of the three columns is missing. The table was recreated
                // empty, so a working query returns no rows.
                Assert.Empty(entities.ProfileMovies.Where(pm => pm.Unread == true || pm.Recommendation > 0 || pm.IsInWishList == true));
            }
            // The connection string names MusicAssistantDB.mdf in the app data folder, even though
            // the file deleted above is MusicAssistant_2.0.sdf.
            Assert.Contains(Path.Combine(appData, "MusicAssistantDB.mdf"), MusicAssistantEntities.GetConnectionString());
        }

        [Fact]
        public void RootItemsAreCreatedOnce()
        {
            using (var entities = TestLibrary.Open())
            {
                var roots = entities.GetRootItems().Select(r => r.Id).OrderBy(id => id).ToArray();
                // A fresh library has exactly three roots and 22 library items in all; those 22
                // are also the base count in the edit test.
                Assert.Equal(new[] { "MovieLibrary", "MusicLibrary", "PlayListLibrary" }, roots);
                Assert.Equal(22, entities.LibraryItems.Count());
                Assert.Equal("Genres", entities.GetFixedLibraryItem("GenreLibrary").Title);
                Assert.Equal("Processing (0)", entities.GetFixedLibraryItem("ProcessingLibrary").Title);
                Assert.Contains(entities.GetFixedLibraryItem("Last Imported Music"), entities.GetFixedLibraryItem("PlayListLibrary").Children);

                var rock = entities.CreateLibraryItem("Genre", "Rock");
                // Asking again for the same type and title returns the existing item. The new item
                // is placed under the fixed node of its parent type, here GenreLibrary.
                Assert.Same(rock, entities.CreateLibraryItem("Genre", "Rock"));
                Assert.Equal("GenreLibrary", rock.Parents.Single().Id);
            }
        }

        [Fact]
        public void ImportedMusicIsFiledUnderItsTags()
        {
            using (var entities = TestLibrary.Open())
            {
                entities.AddFile(TestLibrary.Copy("tagged.mp3"));
                entities.AddFile(TestLibrary.Copy("tagged.wma"));

                // Ids 1 and 2 follow the order of import: the MP3 first, then the WMA.
                var blue = entities.Musics.Single(m => m.Id == 1);
                Assert.Equal(new[] { "Blue Song", "Blue Band", "Blue Album", "Jazz", "Blue Writer" },
                    new[] { blue.Title, blue.Artist, blue.Album, blue.Genre, blue.Composer });
                var red = entities.Musics.Single(m => m.Id == 2);
                // The WMA carries no composer, so Composer stays null, yet its album still gets
                // the "Unknown" composer as a parent.
                Assert.Equal(new[] { "Red Song", "Red Band", "Red Album", "Rock", null },
                    new[] { red.Title, red.Artist, red.Album, red.Genre, red.Composer });

                var album = blue.LibraryItems.Single(i => i.Type == "Album");
                Assert.Equal("Blue Album", album.Title);
                // The tree runs Genre, then Artist, then Album, and the composer is a second
                // parent of the album.
                var artist = album.Parents.Single(p => p.Type == "Artist");
                Assert.Equal("Blue Band", artist.Title);
                Assert.Equal("Jazz", artist.Parents.Single(p => p.Type == "Genre").Title);
                Assert.Contains(album.Parents, p => p.Type == "Composer" && p.Title == "Blue Writer");
                Assert.Contains(album, entities.GetFixedLibraryItem("AlbumLibrary").Children);
                Assert.Contains(artist, entities.GetFixedLibraryItem("ArtistLibrary").Children);
                Assert.Contains(red.LibraryItems.Single(i => i.Type == "Album").Parents, p => p.Type == "Composer" && p.Title == "Unknown");
                Assert.Equal(new[] { blue, red }, entities.GetFixedLibraryItem("Last Imported Music").Musics.OrderBy(m => m.Id));

                var rock = entities.GetFixedLibraryItem("GenreLibrary").Children.Single(g => g.Title == "Rock");
                // GetAllMusic on the genre node reaches the track through the artist and album
                // items below it.
                Assert.Equal(new[] { red }, rock.GetAllMusic());
            }
        }

        [Fact]
        public void UntaggedKnownAndOtherFilesAreHandled()
        {
            using (var entities = TestLibrary.Open())
            {
                var path = TestLibrary.Copy("untagged.mp3");
                entities.AddFile(path);
                // The same file in other letter case is expected to add nothing, and the text file
                // is ignored: one Music and no Movies result.
                entities.AddFile(Path.Combine(Path.GetDirectoryName(path), "UNTAGGED.MP3"));
                var notes = Path.Combine(Path.GetDirectoryName(path), "notes.txt");
                File.WriteAllText(notes, "not music");
                entities.AddFile(notes);

                var music = entities.Musics.Single();
                // An untagged track keeps a null title but is still filed under "Unknown" album,
                // artist and composer.
                Assert.Null(music.Title);
                var album = music.LibraryItems.Single(i => i.Type == "Album");
                Assert.Equal("Unknown", album.Title);
                Assert.Equal("Unknown", album.Parents.Single(p => p.Type == "Artist").Title);
                Assert.Contains(album.Parents, p => p.Type == "Composer" && p.Title == "Unknown");
                Assert.Empty(entities.Movies);
            }
        }

        [Fact]
        public void AnEditedTrackMovesToItsNewAlbumAndIntoTheFile()
        {
            using (var entities = TestLibrary.Open())
            {
                var mp3 = TestLibrary.Copy("tagged.mp3");
                entities.AddFile(mp3);
                var blue = entities.Musics.Single(m => m.Id == 1);
                blue.Album = "Green Album";
                blue.Title = "Green Song";
                // The only track: its emptied album, artist and genre go, the fixed nodes stay.
                entities.UpdateMusic(blue);
                var wma = TestLibrary.Copy("tagged.wma");
                entities.AddFile(wma);
                var red = entities.Musics.Single(m => m.Id == 2);
                red.Genre = "Blues";
                entities.UpdateMusic(red);

                var album = blue.LibraryItems.Single(i => i.Type == "Album");
                Assert.Equal("Green Album", album.Title);
                Assert.Equal("Blue Band", album.Parents.Single(p => p.Type == "Artist").Title);
                Assert.False(entities.LibraryItems.Any(i => i.Title == "Blue Album" || i.Title == "Rock"));
                // The 22 fixed items plus four per track: Green Album, Blue Band, Jazz and Blue
                // Writer for the MP3, and Red Album, Red Band, Blues and Unknown for the WMA,
                // which gives 8.
                Assert.Equal(22 + 8, entities.LibraryItems.Count());
                // The tags are read back directly through TagLibSharp to show that the edits
                // reached the files themselves.
                var mp3Tag = TagLib.File.Create(mp3).Tag;
                Assert.Equal(new[] { "Green Album", "Green Song" }, new[] { mp3Tag.Album, mp3Tag.Title });
                var wmaTag = TagLib.File.Create(wma).Tag;
                Assert.Equal(new[] { "Blues", "Red Song", "Red Band" }, new[] { wmaTag.FirstGenre, wmaTag.Title, wmaTag.FirstAlbumArtist });
            }
        }
    }
}
