/*
 * Reads resources embedded in the executing assembly, loading each manifest stream whole into a
 * byte array sized from the stream's length. CopyEmbededResource writes those bytes to a file, and
 * ReadText decodes them as UTF-8 text.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Text;

namespace MusicAssistant.DAL
{
    public class ResourceHelper
    {
        public static void CopyEmbededResource(string resource, string destinationFilename)
        {
            Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource);
            // A missing resource name returns quietly and creates no destination file.
            if (s == null)
            {
                return;
            }

            byte[] b = new byte[s.Length];

            s.Read(b, 0, b.Length);

            s.Close();

            // File.Create replaces any existing file at this path.
            FileStream target = File.Create(destinationFilename);

            target.Write(b, 0, b.Length);

            target.Close();
        }

        public static string ReadText(string resource)
        {
            Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource);

            byte[] b = new byte[s.Length];

            s.Read(b, 0, b.Length);

            s.Close();

            UTF8Encoding encoding = new UTF8Encoding();

            return encoding.GetString(b);
        }
    }
}
