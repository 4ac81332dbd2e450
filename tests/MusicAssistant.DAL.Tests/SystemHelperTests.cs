/*
 * Runs SystemHelper against a controlled environment: the first test puts a stub explorer.exe
 * first on PATH and reads back the arguments it logs, and the second points XDG_DATA_HOME at an
 * empty folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using MusicAssistant.DAL.Helper;
using Xunit;

namespace MusicAssistant.DAL.Tests
{
    public class SystemHelperTests
    {
        [Fact]
        public void ExplorerIsStartedOnlyForExistingFiles()
        {
            var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, "stubs", "explorer.exe")))
                folder = folder.Parent;
            // Prepending the stubs folder makes the stub win the PATH lookup, and EXPLORER_LOG
            // names the file the test reads back.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(folder.FullName, "stubs") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            var log = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            Environment.SetEnvironmentVariable("EXPLORER_LOG", log);
            var movie = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + " movie.avi");
            File.WriteAllText(movie, "");
            var missing = movie + ".missing";

            SystemHelper.LocateInWndowsExplorer(missing);
            SystemHelper.LocateInWndowsExplorer(movie);
            SystemHelper.PlayMovie(missing);
            SystemHelper.PlayMovie(movie);

            // Waits up to 100 × 100 ms for two lines, then 300 ms more so that a late third line
            // would show up and fail the check.
            for (var i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < 2); i++)
                Thread.Sleep(100);
            Thread.Sleep(300);
            // Sorting by length puts the bare path before its longer /select form, whatever order
            // the processes finished in. Having no line for the missing path means missing files
            // launch nothing.
            var lines = File.ReadAllLines(log).OrderBy(l => l.Length).ToArray();
            Assert.Equal(new[] { movie, "/select, " + movie }, lines);
        }

        [Fact]
        public void TheUsersAppDataFolderIsCreatedOnFirstUse()
        {
            var home = TestLibrary.NewFolder();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            Assert.Equal(Path.Combine(home, "Music Assistant"), SystemHelper.GetLocalApplicationData());
            Assert.True(Directory.Exists(Path.Combine(home, "Music Assistant")));
        }
    }
}
