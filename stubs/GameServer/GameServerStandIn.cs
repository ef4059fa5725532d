// Stand-in for the game's server (which is not rebuilt): a plain HTTP server on 127.0.0.1 that answers
// each request path with the reply file given for it, serves downloadable files from the same folder,
// logs each request with its form fields and answers 404 for a path it has no file for. No game rules.
// The n-th request to a path takes "<path>.<n>.json" when that file exists, else "<path>.json".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    public sealed class GameServerStandIn : IDisposable
    {
        public sealed class RequestRecord
        {
            public string Path;
            public Dictionary<string, string> Form;
        }

        HttpListener listener;
        readonly Dictionary<string, int> counts = new Dictionary<string, int>();
        readonly List<RequestRecord> log = new List<RequestRecord>();
        readonly string dataFolder;
        public string BaseUrl { get; }
        public TextWriter LogWriter { get; set; }

        public GameServerStandIn(string dataFolder, int port = 0)
        {
            this.dataFolder = Path.GetFullPath(dataFolder);
            for (int attempt = 0; ; attempt++)
            {
                // a free port can be taken by another server between the probe and the start: probe again
                int tried = port == 0 ? FreePort() : port;
                listener = new HttpListener();
                listener.Prefixes.Add("http://127.0.0.1:" + tried + "/");
                try { listener.Start(); BaseUrl = "http://127.0.0.1:" + tried; break; }
                catch (HttpListenerException) when (port == 0 && attempt < 5) { listener.Close(); }
            }
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public List<RequestRecord> Requests
        {
            get { lock (log) return new List<RequestRecord>(log); }
        }

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(ctx); }
                catch (Exception e) { LogWriter?.WriteLine("error: " + e.Message); }
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).Trim('/');
            string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            var record = new RequestRecord { Path = path, Form = ParseForm(body) };
            int n;
            lock (log)
            {
                log.Add(record);
                counts.TryGetValue(path, out n);
                counts[path] = ++n;
            }
            LogWriter?.WriteLine(ctx.Request.HttpMethod + " /" + path + " " + string.Join("&", FormatForm(record.Form)));

            string file = ReplyFile(path, n);
            byte[] bytes = file == null ? Encoding.UTF8.GetBytes("not found") : File.ReadAllBytes(file);
            ctx.Response.StatusCode = file == null ? 404 : 200;
            ctx.Response.ContentType = file != null && file.EndsWith(".json") ? "application/json" : "application/octet-stream";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.OutputStream.Close();
        }

        string ReplyFile(string path, int n)
        {
            if (path.Length == 0 || path.Contains("..")) return null;
            foreach (string candidate in new[] { path + "." + n + ".json", path + ".json", path })
            {
                string full = Path.Combine(dataFolder, candidate);
                if (File.Exists(full)) return full;
            }
            return null;
        }

        static Dictionary<string, string> ParseForm(string body)
        {
            var form = new Dictionary<string, string>();
            foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                form[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
            return form;
        }

        static IEnumerable<string> FormatForm(Dictionary<string, string> form)
        {
            foreach (var kv in form) yield return kv.Key + "=" + kv.Value;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
