/*
 * Classifies files as music or movie by case-insensitive extension match, formats byte counts for
 * display, and counts large movie files in a folder. The movie extension array backs both movie
 * checks and the per-extension directory scan. The filter strings are file-dialog filter text
 * listing the same extensions.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace MusicAssistant.DAL
{
    public class Utility
    {
        public const int  HundredMB = 104857600;
        public const int MinMovieFileSize = HundredMB;
        public const string SupportedFileFilter = "Music Files (*.mp3, *.wma)|*.mp3;*.wma|Movie Files (*.avi,*.mkv,*.flv,*.mp4,*.wmv)|*.avi;*.mkv;*.flv;*.mp4;*.wmv";
        
        /// <summary>
        /// Extensions keep the leading dot because Path.GetExtension returns it, so comparisons
        /// match directly.
        /// </summary>
        private static readonly string[] _supportedMovieFileExtension = new[] { ".avi", ".mkv", ".flv", ".mp4", ".wmv" };
        public const string SupportedMovieFileFilter = "Movie Files (*.avi,*.mkv,*.flv,*.mp4,*.wmv)|*.avi;*.mkv;*.flv;*.mp4;*.wmv";

        public static string[] SupportedMovieFileExtension
        {
            get { return _supportedMovieFileExtension; }
        }

        /// <summary>
        /// Divides by 1024 up to three times, relabelling the text at each step, so 1536 gives "1.5
        /// KB" and 1048576 passes through "1,024 KB" to "1 MB"; values under 1024 stay in bytes and
        /// GB is the largest unit.
        /// </summary>
        public static string GetFileSize(long length)
        {
            var fileSize = length + " Bytes";
            var value = (double)length;

            if (value >= 1024)
            {
                value /= 1024;
                fileSize = string.Format("{0:#,0.##} KB", value);
            }

            if (value >= 1024)
            {
                value /= 1024;
                fileSize = string.Format("{0:#,0.##} MB", value);
            }

            if (value >= 1024)
            {
                value /= 1024;
                fileSize = string.Format("{0:#,0.##} GB", value);
            }

            return fileSize;
        }

        public static bool IsMusicFile(string fileName)
        {
            var extension = Path.GetExtension(fileName);

            return string.Compare(extension, ".mp3", true) == 0 ||
                   string.Compare(extension, ".wma", true) == 0;
        }

        public static bool IsMovieFile(string fileName)
        {
            var extension = Path.GetExtension(fileName);
            return SupportedMovieFileExtension.Any(se => string.Compare(extension, se, true) == 0);
        }

        public static bool IsSupportedMovieFile(string fileName)
        {
            var extension = Path.GetExtension(fileName);
            return SupportedMovieFileExtension.Any(e => string.Compare(e,extension,true) == 0);
        }

        public static int GetSupportedMovieCount(string fullPath)
        {
            // Scans only the top level of fullPath, once per extension, and sums the counts.
            return SupportedMovieFileExtension.Sum(supportedExtension => GetFileCount(fullPath, supportedExtension, MinMovieFileSize));
        }

        private static int GetFileCount(string fullPath, string extension, int minFileSize)
        {
            // The size test is strictly greater, so a file of exactly 104857600 bytes is not
            // counted.
            return Directory.GetFiles(fullPath, string.Format("*{0}", extension)).Where(f => (new FileInfo(f)).Length > minFileSize).Count();

        }
    }
}
