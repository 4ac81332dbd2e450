/*
 * Sets up both databases, makes sure a profile is selected, imports the files of an optional
 * folder argument and prints the library as an indented tree with track and movie counts. The
 * first stored profile is reused, and a "Default" one is created only when none exists.
 */
using System;
using System.IO;
using System.Linq;
using MusicAssistant.DAL;

namespace Example
{
    /// <summary>
    /// The library's start, as a caller uses it: sets up the databases, picks a profile, imports
    /// the files of the folder named on the command line and prints the library tree.
    /// </summary>
    internal class Program
    {
        private static void Main(string[] args)
        {
            MusicAssistantEntities.UpdateDatabase();
            TasteKidEntities.UpdateDatabase();
            using (var entities = new MusicAssistantEntities())
            {
                var profile = entities.Profiles.FirstOrDefault();
                if (profile == null)
                {
                    profile = new Profile { Id = entities.Profiles.GetNextId(), Name = "Default" };
                    entities.Profiles.AddObject(profile);
                    entities.SaveChanges();
                }
                entities.SelectedProfile = profile;
                // The root list is materialised here, before any import runs.
                var roots = entities.GetRootItems().ToList();
                if (args.Length > 0)
                {
                    // GetFiles returns only the folder's top-level files, not those in subfolders.
                    foreach (var fileName in Directory.GetFiles(args[0]))
                    {
                        entities.AddFile(fileName);
                    }
                }
                foreach (var root in roots)
                {
                    Print(root, 0);
                }
                // Persists the changes made by the AddFile calls.
                entities.SaveChanges();
            }
        }

        private static void Print(LibraryItem item, int depth)
        {
            // Indents two spaces per level, so an item at depth 2 starts after four spaces.
            Console.WriteLine("{0}{1} ({2} tracks, {3} movies)", new string(' ', 2 * depth), item.Title,
                item.GetAllMusic().Count(), item.GetAllMovies().Count());
            // Children print in title order, each one level deeper than its parent.
            foreach (var child in item.Children.OrderBy(c => c.Title))
            {
                Print(child, depth + 1);
            }
        }
    }
}
