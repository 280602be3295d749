// Stand-in for Unity's UnityEngine.WWW: a real HTTP request (POST with data, else GET) through HttpClient.
// The frame loop waits for requests in flight, so a reply is there by the frame after the request.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        const double MaxWaitSeconds = 35;
        /// <summary>
        /// Unlike Unity's WWW, which has no timeout, a request here fails after 30 s, and its error
        /// then reads "Request timeout".
        /// </summary>
        static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };
        static readonly List<WWW> inFlight = new List<WWW>();
        readonly Task<Reply> task;
        Reply reply;

        sealed class Reply
        {
            public byte[] bytes = new byte[0];
            public string error;
        }

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Hashtable headers)
        {
            this.url = url;
            HttpRequestMessage req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
            if (postData != null)
            {
                req.Content = new ByteArrayContent(postData);
                req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
            }
            if (headers != null)
                foreach (DictionaryEntry h in headers)
                {
                    string key = h.Key.ToString(), value = h.Value?.ToString() ?? "";
                    if (key.Equals("Host", StringComparison.OrdinalIgnoreCase)) { req.Headers.Host = value; continue; }
                    if (req.Headers.TryAddWithoutValidation(key, value)) continue;
                    if (req.Content != null) { req.Content.Headers.Remove(key); req.Content.Headers.TryAddWithoutValidation(key, value); }
                }
            task = Send(req);
            inFlight.Add(this);
        }

        static async Task<Reply> Send(HttpRequestMessage req)
        {
            Reply r = new Reply();
            try
            {
                using (HttpResponseMessage resp = await client.SendAsync(req).ConfigureAwait(false))
                {
                    r.bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!resp.IsSuccessStatusCode) r.error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                r.error = e is TaskCanceledException ? "Request timeout" : e.GetBaseException().Message;
            }
            return r;
        }

        public string url { get; private set; }
        /// <summary>True from the first frame after the reply arrived.</summary>
        public bool isDone { get { return reply != null; } }
        public string error { get { return reply?.error; } }
        public byte[] bytes { get { return reply?.bytes; } }
        /// <summary>
        /// The body is always decoded as UTF-8 here, whereas Unity picks the encoding from the
        /// charset in the reply's Content-Type and uses UTF-8 only when none is given.
        /// </summary>
        public string text { get { return reply == null ? null : Encoding.UTF8.GetString(reply.bytes); } }
        public void Dispose() { inFlight.Remove(this); }

        /// <summary>Called at the start of each frame: waits (real time, up to 35 s in all) for requests in flight.</summary>
        internal static void AwaitInFlight()
        {
            if (inFlight.Count == 0) return;
            Stopwatch sw = Stopwatch.StartNew();
            foreach (WWW w in inFlight.ToArray())
            {
                double left = MaxWaitSeconds - sw.Elapsed.TotalSeconds;
                if (left > 0) w.task.Wait(TimeSpan.FromSeconds(left));
                if (w.task.IsCompleted) { w.reply = w.task.Result; inFlight.Remove(w); }
            }
        }
        internal static void ForgetInFlight() { inFlight.Clear(); }
    }
}
