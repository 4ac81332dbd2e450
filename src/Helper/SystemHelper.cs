/*
 * Hands file paths to the Windows shell, shows a folder picker, reads the executing assembly's
 * version, and returns per-user or machine-wide "Music Assistant" data folders, creating them when
 * missing. The methods share no state and can be called in any order.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace MusicAssistant.DAL.Helper
{
    public class SystemHelper
    {

        public static void LocateInWndowsExplorer(String fullPath)
        {
            //the file doesn't exist
            if (!File.Exists(fullPath))
            {
                return;
            }

            // The /select switch opens the containing folder with the file highlighted, and the
            // quotes keep a path with spaces as one argument, e.g. C:\My Music\a.mp3 becomes
            // /select, "C:\My Music\a.mp3".
            string argument = "/select, \"" + fullPath + "\"";
            Process.Start("explorer.exe", argument);
        }

        public static String GetVersion()
        {
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            return assemblyName.Version.ToString();
        }

        public static String GetLocalApplicationData()
        {
            string appdataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Music Assistant");
            // Creating the folder here means callers always get a path that exists.
            if (!Directory.Exists(appdataFolder))
            {
                Directory.CreateDirectory(appdataFolder);
            }
            return appdataFolder;
        }

        public static String GetFolderPath(String initialFolder)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            if (!String.IsNullOrEmpty(initialFolder))
            {
                folderBrowserDialog.SelectedPath = initialFolder;
            }

            // ShowDialog blocks until the dialog closes; any result other than OK returns null, so
            // callers must check for null.
            DialogResult dialogResult = folderBrowserDialog.ShowDialog();
            //is it ok
            if (dialogResult == DialogResult.OK)
            {
                return folderBrowserDialog.SelectedPath;
            }
            return null;
        }

        public static void PlayMovie(String fullPath)
        {

            //the file doesn't exist
            if (!File.Exists(fullPath))
            {
                return;
            }
            // Explorer opens the quoted file with the program associated with its extension.
            Process.Start("explorer.exe", "\"" + fullPath + "\"");

        }

        public static void OpenUrl(String url)
        {
            Process.Start(url);
        }

        public static String GetAppDataLocation()
        {
            // Unlike GetLocalApplicationData, this folder lies under the machine-wide
            // CommonApplicationData and is shared by all users.
            string appdataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Music Assistant");
            if (!Directory.Exists(appdataFolder))
            {
                Directory.CreateDirectory(appdataFolder);
            }
            return appdataFolder;
        }
    }
}
