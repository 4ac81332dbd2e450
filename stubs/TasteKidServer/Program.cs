// Stand-in for the tastekid similar-movies web service, which can't be reached from here. It
// listens on 127.0.0.1 at the port given on its command line and answers the request that
// TasteKidEntities makes (q is the title) with {"Similar":{"Results":[{"Name":...}]}}, ranked from
// movies.txt beside it: the titles sharing the most genres with the asked one come first, and an
// unknown title gets no results. A caller reaches it through the proxy setting (http_proxy).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;

namespace TasteKidServer
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            var movies = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "movies.txt"))
                .Select(line => line.Split('\t'))
                .ToDictionary(parts => parts[0], parts => parts[1].Split(',').Select(genre => genre.Trim()).ToArray(),
                    StringComparer.OrdinalIgnoreCase);
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("Listening on 127.0.0.1:{0}", args[0]);
            while (true)
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var request = new Uri(new Uri("http://127.0.0.1/"), reader.ReadLine().Split(' ')[1]);
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }

                    var body = Encoding.UTF8.GetBytes(Answer(movies, GetTitle(request)).ToString());
                    var head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " +
                        body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
            }
        }

        private static string GetTitle(Uri request)
        {
            var q = request.Query.TrimStart('?').Split('&').FirstOrDefault(part => part.StartsWith("q="));
            return q == null ? string.Empty : Uri.UnescapeDataString(q.Substring(2).Replace('+', ' '));
        }

        private static JObject Answer(Dictionary<string, string[]> movies, string title)
        {
            string[] genres;
            var names = !movies.TryGetValue(title, out genres)
                ? Enumerable.Empty<string>()
                : movies.Where(movie => !string.Equals(movie.Key, title, StringComparison.OrdinalIgnoreCase))
                    .Select(movie => new { movie.Key, Shared = movie.Value.Intersect(genres, StringComparer.OrdinalIgnoreCase).Count() })
                    .Where(movie => movie.Shared > 0)
                    .OrderByDescending(movie => movie.Shared)
                    .ThenBy(movie => movie.Key)
                    .Select(movie => movie.Key);
            var results = new JArray(names.Select(name => new JObject(new JProperty("Name", name))));
            return new JObject(new JProperty("Similar", new JObject(new JProperty("Results", results))));
        }
    }
}
