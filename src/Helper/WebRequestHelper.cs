/*
 * Fetches a URL's content over HTTP, either written into a file or stream, returned as text, or
 * returned as a byte array. The file overload opens the file and hands it to the stream overload,
 * which reads the whole response into memory before writing it and closes the target stream
 * itself. DownloadBytes puts the URL into a Job's Store under "URL" and calls StartBlocked. The
 * background method adds the result under "Bytes" only when the stream download reports success.
 */
using System;
using System.IO;
using System.Net;
using MusicAssistant.DAL.Properties;
using MefBasic.Threading;

namespace MusicAssistant.DAL.Helper
{
    public class WebRequestHelper
    {

        /// <summary>
        /// Downloads specified content and writes it in file on filesystem
        /// </summary>
        /// <returns>Write success</returns>
        public static bool Download(string url, string fileName)
        {
            // FileMode.Create truncates an existing file, and the file is created even when the
            // download then fails, leaving it empty.
            using (var fileStream = new FileStream(fileName, FileMode.Create))
                return Download(url, fileStream);
        }

        /// <summary>
        /// Downloads specified content and writes it into a stream
        /// </summary>
        /// <returns>Write success</returns>
        public static bool Download(string url, Stream stream)
        {
            // Any exception from the request, the copy or the write becomes false, so callers
            // cannot tell the kind of failure.
            try
            {
                var myHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                var webResponse = myHttpWebRequest.GetResponse();
                var responseStream = webResponse.GetResponseStream();

                if (responseStream == null)
                {
                    return false;
                }

                byte[] buffer;
                using (var reader = new BinaryReader(responseStream))
                {
                    var content = new MemoryStream();
                    // The entire response is buffered in memory, so memory use grows with the
                    // response size.
                    responseStream.CopyTo(content);
                    buffer = content.ToArray();
                    reader.Close();
                }
                webResponse.Close();

                var writer = new BinaryWriter(stream);
                try
                {
                    writer.Write(buffer);
                }
                finally
                {
                    // The caller's stream is closed here, so the file overload's using block
                    // disposes an already closed stream.
                    stream.Close();
                    writer.Close();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string GetContent(string url)
        {
            var myHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            using (var webResponse = myHttpWebRequest.GetResponse())
            {
                var responseStream = webResponse.GetResponseStream();
                // Only a null response stream yields an empty string; request errors are not
                // caught here and propagate to the caller.
                if (responseStream == null) return string.Empty;

                StreamReader reader = new StreamReader(responseStream);
                var content = reader.ReadToEnd();

                reader.Close();
                return content;
            }
        }


        public static byte[] DownloadBytes(string url)
        {
            var job = new Job(DownloadBytesInBackground);
            job.Store.Add(url, "URL");
            job.StartBlocked();

            // Null means the background download failed or threw, since "Bytes" is added only on
            // success.
            return job.Store.ContainsKey("Bytes") ? (byte[])job.Store.GetObject("Bytes") : null;
        }

        private static void DownloadBytesInBackground(Job job)
        {
            try
            {
                var ms = new MemoryStream();
                if (Download((string)job.Store.GetObject("URL"), ms))
                {
                    // ToArray still works after a MemoryStream is closed, which matters because
                    // Download has already closed ms.
                    var data = ms.ToArray();
                    job.Store.Add(data, "Bytes");
                }
                ms.Close();
            }
            catch (Exception) { }
        }

    }
}
