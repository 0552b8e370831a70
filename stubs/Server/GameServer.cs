// Stand-in for the game server and the asset server (not rebuilt): a plain HTTP server on
// 127.0.0.1, on a free port, that serves bundle files from a folder under assets/ and answers
// each API under api/ from a small JSON state it keeps. It keeps no game rules: an API answers
// with the state's value under its name ({} when there is none), records what it received, and
// fails with 500 while it is told to.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace ServerStandIn
{
    public sealed class GameServer : IDisposable
    {
        /// <summary>One API call as the server got it.</summary>
        public sealed class Request
        {
            public string Api { get; internal set; }
            public JObject Body { get; internal set; }
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly string assetFolder;
        private readonly List<Request> requests = new List<Request>();
        private readonly Dictionary<string, string> failing = new Dictionary<string, string>();
        private readonly object gate = new object();

        /// <param name="assetFolder">The folder whose files are served under assets/.</param>
        /// <param name="state">Each API's answer, under the API's name.</param>
        public GameServer(string assetFolder, JObject state)
        {
            this.assetFolder = assetFolder;
            this.State = state ?? new JObject();
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            this.Address = "http://127.0.0.1:" + port + "/";
            this.listener.Prefixes.Add(this.Address);
            this.listener.Start();
            new Thread(this.Serve) { IsBackground = true }.Start();
        }

        public string Address { get; private set; }

        public string AssetAddress { get { return this.Address + "assets/"; } }

        public string ApiAddress { get { return this.Address + "api/"; } }

        public JObject State { get; private set; }

        /// <summary>The API calls received so far, oldest first.</summary>
        public Request[] Requests
        {
            get { lock (this.gate) return this.requests.ToArray(); }
        }

        /// <summary>Makes the API fail with the message until Recover is called.</summary>
        public void Fail(string api, string message)
        {
            lock (this.gate) this.failing[api] = message;
        }

        public void Recover(string api)
        {
            lock (this.gate) this.failing.Remove(api);
        }

        private void Serve()
        {
            while (this.listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                try
                {
                    this.Answer(context);
                }
                catch (Exception e)
                {
                    Write(context.Response, 500, "{\"error\":\"" + e.Message.Replace("\"", "'") + "\"}");
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath.TrimStart('/');
            if (path.StartsWith("assets/"))
            {
                var file = Path.Combine(this.assetFolder, path.Substring("assets/".Length).Replace('/', Path.DirectorySeparatorChar));
                if (!File.Exists(file))
                {
                    Write(context.Response, 404, "not found: " + path);
                    return;
                }
                Write(context.Response, 200, File.ReadAllBytes(file));
                return;
            }
            if (!path.StartsWith("api/"))
            {
                Write(context.Response, 404, "not found: " + path);
                return;
            }
            var api = path.Substring("api/".Length);
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            string failure;
            JToken answer;
            lock (this.gate)
            {
                this.requests.Add(new Request { Api = api, Body = body.Length == 0 ? new JObject() : JObject.Parse(body) });
                this.failing.TryGetValue(api, out failure);
                answer = this.State[api];
            }
            if (failure != null)
            {
                Write(context.Response, 500, "{\"error\":\"" + failure.Replace("\"", "'") + "\"}");
                return;
            }
            Write(context.Response, 200, answer == null ? "{}" : answer.ToString());
        }

        private static void Write(HttpListenerResponse response, int status, string text)
        {
            Write(response, status, Encoding.UTF8.GetBytes(text));
        }

        private static void Write(HttpListenerResponse response, int status, byte[] data)
        {
            response.StatusCode = status;
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
            response.OutputStream.Close();
        }

        public void Dispose()
        {
            this.listener.Close();
        }
    }
}
