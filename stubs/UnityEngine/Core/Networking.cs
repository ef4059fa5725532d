// Stand-in for the Unity engine (plain, nothing is drawn): WWW, WWWForm, UnityWebRequest — real HTTP (HttpClient)
// in the background. Every request goes to Engine.ServerBaseUrl when the host set it (path and query kept).
// A request becomes done at the next frame (the frame driver waits for the answer), so frames stay in step.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine.StandIn;

namespace UnityEngine.StandIn
{
    internal sealed class Http
    {
        static readonly HttpClient client = new(new HttpClientHandler { UseCookies = false }) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
        internal static readonly List<Http> pending = new();
        Task<HttpResponseMessage> send;
        public bool done;
        public byte[] body;
        public long status;
        public string netError, reason;

        public static string Redirect(string url)
        {
            if (string.IsNullOrEmpty(Engine.ServerBaseUrl) || !Uri.TryCreate(url, UriKind.Absolute, out var u) || !u.Scheme.StartsWith("http")) return url;
            return Engine.ServerBaseUrl.TrimEnd('/') + u.PathAndQuery;
        }
        public Http(string url, string method, byte[] data, IDictionary<string, string> head)
        {
            pending.Add(this);
            if (Uri.TryCreate(url, UriKind.Absolute, out var file) && file.IsFile)
            {   // a local file (file://): read as an answer, ready at the next frame
                send = Task.Run(() => new HttpResponseMessage(System.Net.HttpStatusCode.OK) { Content = new ByteArrayContent(File.ReadAllBytes(file.LocalPath)) });
                return;
            }
            if (!Uri.TryCreate(Redirect(url), UriKind.Absolute, out _))
            {   // no host to send to: the request fails with an error, as the engine's does
                send = Task.FromException<HttpResponseMessage>(new ArgumentException("<url> malformed"));
                return;
            }
            var msg = new HttpRequestMessage(new HttpMethod(method), Redirect(url));
            if (data != null) msg.Content = new ByteArrayContent(data);
            if (head != null)
                foreach (var h in head)
                    if (!msg.Headers.TryAddWithoutValidation(h.Key, h.Value) && msg.Content != null)
                    { msg.Content.Headers.Remove(h.Key); msg.Content.Headers.TryAddWithoutValidation(h.Key, h.Value); }
            send = client.SendAsync(msg);
        }
        // called by the frame driver: wait for every request in flight, then mark them done
        internal static void Settle()
        {
            foreach (var h in pending.ToArray())
            {
                try
                {
                    if (!h.send.Wait(TimeSpan.FromSeconds(Engine.NetworkTimeoutSeconds))) { h.netError = "Request timeout"; }
                    else
                    {
                        var r = h.send.Result;
                        h.status = (long)r.StatusCode; h.reason = r.ReasonPhrase;
                        h.body = r.Content.ReadAsByteArrayAsync().Result;
                    }
                }
                catch (AggregateException e) { h.netError = e.InnerException is IOException io ? "Couldn't open file (" + io.Message + ")" : "Cannot connect to destination host (" + e.InnerException?.Message + ")"; }
                h.done = true;
                pending.Remove(h);
            }
        }
        public bool httpError => done && netError == null && status >= 400;
    }
}

namespace UnityEngine
{
    public sealed class WWWForm
    {
        readonly List<(string name, string value)> fields = new();
        public void AddField(string fieldName, string value) => fields.Add((fieldName, value ?? ""));
        public Dictionary<string, string> headers => new() { ["Content-Type"] = "application/x-www-form-urlencoded" };
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.name) + "=" + Uri.EscapeDataString(f.value))));
    }

    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        readonly Http http;
        public string url { get; }
        public WWW(string url) { this.url = url; http = new Http(url, "GET", null, null); }
        public WWW(string url, WWWForm form) { this.url = url; http = new Http(url, "POST", form.data, form.headers); }
        public override bool keepWaiting => !isDone;
        public bool isDone => http.done;
        /// <summary>
        /// Progress jumps from 0 to 1 only when the request is settled, unlike Unity, which reports
        /// the share transferred along the way.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        public float downloadProgress => progress;
        public float uploadProgress => isDone ? 1f : 0f;
        public string error => !isDone ? null : http.netError ?? (http.status >= 400 ? http.status + " " + http.reason : null);
        public byte[] bytes => isDone ? http.body ?? new byte[0] : new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        public Texture2D texture => new Texture2D(2, 2) { name = url };   // a blank placeholder (nothing is drawn)
        /// <summary>
        /// Disposing does nothing here, so a request still in flight keeps going and is settled at
        /// the next frame. Unity aborts an unfinished download on Dispose.
        /// </summary>
        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal Http http;
        public byte[] data => http?.done == true ? http.body : null;
    }

    public sealed class UnityWebRequest : IDisposable
    {
        Http http;
        public string url { get; set; }
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
        public UnityWebRequest(string url) { this.url = url; }
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);
        public AsyncOperation Send()
        {
            if (http == null) { http = new Http(url, "GET", null, null); downloadHandler.http = http; }
            var r = this;
            return new AsyncOperation(() => r.isDone ? 1f : 0f);
        }
        public bool isDone => http?.done == true;
        public string error => !isDone ? null : http.netError ?? (http.httpError ? "HTTP/1.1 " + http.status + " " + http.reason : null);
        public float downloadProgress => isDone ? 1f : 0f;
        public float uploadProgress => isDone ? 1f : 0f;
        /// <summary>
        /// Dispose is empty here as well, unlike Unity, which aborts a request still running. The
        /// request is still settled at the next frame.
        /// </summary>
        public void Dispose() { }
    }
}
