// Stand-in for the game's server. It computes nothing: each POST is answered with the text of the
// file at the request's path under the reply folder, or 404 where there is none. Each request's
// path and form fields are printed and kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace PlanetGrooveStandIn
{
    /// <summary>
    /// One request as the stand-in received it.
    /// </summary>
    public sealed class ReceivedRequest
    {
        public string Path { get; set; }
        public IDictionary<string, string> Fields { get; set; }
    }

    public sealed class ReplyServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string replyFolder;
        private readonly List<ReceivedRequest> requests = new List<ReceivedRequest>();

        /// <summary>
        /// Listens on localhost at the port; port 0 takes a free one.
        /// </summary>
        public ReplyServer(int port, string replyFolder)
        {
            this.replyFolder = replyFolder;
            Port = port != 0 ? port : FreePort();
            listener.Prefixes.Add(string.Format("http://localhost:{0}/", Port));
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", Port));
            listener.Start();
            Task.Run(Serve);
        }

        public int Port { get; private set; }

        /// <summary>
        /// The requests received so far, oldest first.
        /// </summary>
        public IList<ReceivedRequest> Requests
        {
            get
            {
                lock(requests)
                {
                    return requests.ToArray();
                }
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task Serve()
        {
            while(listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch(Exception)
                {
                    return;
                }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string body;
            using(var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            var request = new ReceivedRequest { Path = context.Request.Url.AbsolutePath, Fields = ParseForm(body) };
            lock(requests)
            {
                requests.Add(request);
            }
            Console.WriteLine("{0} {1}", request.Path, body);

            string replyFile = Path.Combine(replyFolder, request.Path.TrimStart('/'));
            byte[] reply = File.Exists(replyFile) ? File.ReadAllBytes(replyFile) : Encoding.UTF8.GetBytes("No reply for " + request.Path);
            context.Response.StatusCode = File.Exists(replyFile) ? 200 : 404;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }

        private static IDictionary<string, string> ParseForm(string body)
        {
            var fields = new Dictionary<string, string>();
            foreach(string pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int separator = pair.IndexOf('=');
                string name = separator < 0 ? pair : pair.Substring(0, separator);
                fields[WebUtility.UrlDecode(name)] = separator < 0 ? "" : WebUtility.UrlDecode(pair.Substring(separator + 1));
            }
            return fields;
        }
    }
}
