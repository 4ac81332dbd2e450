/*
 * A small HTTP server for the tests that answers requests one at a time on a background thread. It
 * records each request's target as an absolute URI in Requests and replies with the handler's
 * bytes. Port 0 lets the system choose a free port, and Url reads that port back. Dispose stops
 * the listener, which makes the waiting accept throw and ends the serving thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MusicAssistant.DAL.Tests
{
    /// <summary>
    /// A small HTTP server on 127.0.0.1 for the tests. It answers each request with the handler's
    /// bytes, or 404 when the handler returns null, also when it is reached as a proxy.
    /// </summary>
    internal sealed class LoopbackServer : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Func<Uri, byte[]> _handler;

        public readonly List<Uri> Requests = new List<Uri>();

        public LoopbackServer(Func<Uri, byte[]> handler)
        {
            _handler = handler;
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url
        {
            get { return "http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port + "/"; }
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                // Once Dispose has stopped the listener, the pending accept throws, and returning
                // here ends the thread.
                try { client = _listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                using (client)
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var target = reader.ReadLine().Split(' ')[1];
                    // Skips the headers up to the blank line; a null from a closed stream also
                    // ends the loop. A request body is never read.
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    var uri = new Uri(new Uri(Url), target);
                    // The list is shared with the test thread, so entries are added under a lock.
                    lock (Requests) Requests.Add(uri);
                    var body = _handler(uri);
                    // Content-Length together with Connection: close tells the client where the
                    // body ends; a null body gives a 404 with length 0.
                    var head = string.Format("HTTP/1.1 {0}\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n",
                        body == null ? "404 Not Found" : "200 OK", body == null ? 0 : body.Length);
                    var bytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(bytes, 0, bytes.Length);
                    if (body != null) stream.Write(body, 0, body.Length);
                }
            }
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
