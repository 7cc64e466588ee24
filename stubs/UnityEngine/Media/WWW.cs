// Stand-in for the Unity engine: WWW and WWWForm. A request really goes out over HTTP (HttpClient;
// the game's servers are on this machine) or reads a file:// URL; its progress follows the bytes read;
// a coroutine that yields it waits until it is done.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> mFields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { mFields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        // The fields URL-encoded, as the form is posted.
        public byte[] data
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (var f in mFields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient sClient = new HttpClient();

        private readonly CancellationTokenSource mCancel = new CancellationTokenSource();
        private volatile bool mDone;
        private volatile float mProgress;
        private byte[] mBytes;
        private string mError;

        public string url { get; private set; }

        // Stand-in only: host -> host, or host:port -> host:port. The Launcher and the tests point the
        // fixed hosts the game names at this machine; a request to any host listed here goes to its
        // mapped host (and port) instead.
        public static readonly Dictionary<string, string> HostMap = new Dictionary<string, string>();

        public WWW(string url) : this(url, (byte[])null) { }

        public WWW(string url, WWWForm form) : this(url, form.data) { }

        // With post data the request is a form POST, else a GET.
        private WWW(string url, byte[] postData)
        {
            this.url = url;
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                Finish(null, "Malformed URL: " + url);
                return;
            }
            string mapped;
            if (!uri.IsFile && HostMap.TryGetValue(uri.Host + ":" + uri.Port, out mapped))
            {
                string[] hostPort = mapped.Split(':');
                uri = new UriBuilder(uri) { Host = hostPort[0], Port = int.Parse(hostPort[1]) }.Uri;
            }
            else if (!uri.IsFile && HostMap.TryGetValue(uri.Host, out mapped))
            {
                uri = new UriBuilder(uri) { Host = mapped }.Uri;
            }
            if (uri.IsFile)
            {
                try { Finish(File.ReadAllBytes(uri.LocalPath), null); }
                catch (Exception e) { Finish(null, "Couldn't open file " + uri.LocalPath + ": " + e.Message); }
                return;
            }
            Task.Run(() => Fetch(uri, postData));
        }

        private async Task Fetch(Uri uri, byte[] postData)
        {
            try
            {
                HttpResponseMessage response;
                if (postData != null)
                {
                    ByteArrayContent content = new ByteArrayContent(postData);
                    content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                    response = await sClient.PostAsync(uri, content, mCancel.Token);
                }
                else
                {
                    response = await sClient.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead, mCancel.Token);
                }
                using (response)
                {
                    // The body is read as it arrives; progress is the part of the announced length read so far.
                    long length = response.Content.Headers.ContentLength ?? 0;
                    MemoryStream body = new MemoryStream();
                    using (Stream stream = await response.Content.ReadAsStreamAsync(mCancel.Token))
                    {
                        byte[] buffer = new byte[16384];
                        int read;
                        while ((read = await stream.ReadAsync(buffer, 0, buffer.Length, mCancel.Token)) > 0)
                        {
                            body.Write(buffer, 0, read);
                            if (length > 0) mProgress = Math.Min(1f, (float)body.Length / length);
                        }
                    }
                    int code = (int)response.StatusCode;
                    Finish(body.ToArray(), code >= 400 ? code + " " + response.ReasonPhrase : null);
                }
            }
            catch (Exception e)
            {
                Finish(null, e is OperationCanceledException ? "Request aborted" : e.Message);
            }
        }

        private void Finish(byte[] bytes, string error)
        {
            mBytes = bytes ?? new byte[0];
            mError = error;
            mProgress = 1f;
            mDone = true;
        }

        public bool isDone { get { return mDone; } }
        public float progress { get { return mProgress; } }
        public string error { get { return mDone ? mError : null; } }
        public byte[] bytes { get { return mDone ? mBytes : new byte[0]; } }

        // The body as UTF-8 text, without a byte order mark.
        public string text
        {
            get
            {
                if (!mDone) return string.Empty;
                string s = Encoding.UTF8.GetString(mBytes);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }

        public override bool keepWaiting { get { return !mDone; } }

        public void Dispose()
        {
            if (!mDone) mCancel.Cancel();
        }
    }
}
