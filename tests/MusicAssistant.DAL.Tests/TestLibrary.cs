using System;
using System.IO;
using MusicAssistant.DAL.Helper;
using Xunit;

// The database tests share the library's one app-data folder, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MusicAssistant.DAL.Tests
{
    internal static class TestLibrary
    {
        /// <summary>
        /// Starts the library as a caller does, on a freshly copied database: UpdateDatabase, a
        /// selected profile and the root items.
        /// </summary>
        public static MusicAssistantEntities Open()
        {
            File.Delete(Path.Combine(SystemHelper.GetAppDataLocation(), "MusicAssistant_2.0.sdf"));
            MusicAssistantEntities.UpdateDatabase();
            var entities = new MusicAssistantEntities();
            var profile = new Profile { Id = entities.Profiles.GetNextId(), Name = "Default" };
            entities.Profiles.AddObject(profile);
            entities.SaveChanges();
            entities.SelectedProfile = profile;
            entities.GetRootItems();
            return entities;
        }

        /// <summary>
        /// Copies a file of TestData into a new folder, so a test may change it.
        /// </summary>
        public static string Copy(string testFile)
        {
            var path = Path.Combine(NewFolder(), testFile);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestData", testFile), path);
            return path;
        }

        public static void CreateSparseFile(string path, long length)
        {
            using (var stream = new FileStream(path, FileMode.Create))
            {
                stream.SetLength(length);
            }
        }

        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
