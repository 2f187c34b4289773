// Stand-in for UnityEngine.Networking (UnityWebRequest, UnityWebRequestTexture) and WWW, over HttpClient. Every http(s) request goes to the server that GAME_SERVER names, keeping its path and query.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        public byte[] data { get; internal set; }
        public string text { get { return data == null ? null : Encoding.UTF8.GetString(data); } }
        public bool isDone { get; internal set; }
        internal virtual void Receive(byte[] bytes) { data = bytes; isDone = true; }
        public void Dispose() { }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    public class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture { get; private set; }
        public DownloadHandlerTexture() { }
        /// <summary>
        /// The readable flag is ignored in this stub, while in Unity it decides whether the
        /// downloaded texture's pixels stay readable from scripts.
        /// </summary>
        public DownloadHandlerTexture(bool readable) { }
        internal override void Receive(byte[] bytes)
        {
            base.Receive(bytes);
            var tex = new Texture2D(2, 2);
            texture = tex.LoadImage(bytes) ? tex : null;
        }
        public static Texture2D GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerTexture)?.texture; }
    }

    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public void Dispose() { }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
        internal void Finish() { Complete(); }
        public Awaiter GetAwaiter() { return new Awaiter(this); }

        public struct Awaiter : INotifyCompletion
        {
            readonly UnityWebRequestAsyncOperation mOp;
            public Awaiter(UnityWebRequestAsyncOperation op) { mOp = op; }
            public Awaiter GetAwaiter() { return this; }
            public bool IsCompleted { get { return mOp.isDone; } }
            public void OnCompleted(Action continuation) { mOp.completed += _ => continuation(); }
            public UnityWebRequest GetResult() { return mOp.webRequest; }
        }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }
        public const string kHttpVerbGET = "GET", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT";

        static readonly HttpClient sClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Dictionary<string, string> mHeaders = new Dictionary<string, string>();
        Dictionary<string, string> mResponseHeaders = new Dictionary<string, string>();
        UnityWebRequestAsyncOperation mOperation;

        public string url { get; set; }
        public Uri uri { get { return new Uri(url); } set { url = value.ToString(); } }
        public string method { get; set; } = kHttpVerbGET;
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public int timeout { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public Result result { get; private set; }
        public bool isNetworkError { get { return result == Result.ConnectionError; } }
        public bool isHttpError { get { return result == Result.ProtocolError; } }
        /// <summary>
        /// Progress jumps from 0 straight to 1 when the request finishes in this stub, unlike
        /// Unity, which reports the fraction downloaded so far.
        /// </summary>
        public float downloadProgress { get { return isDone ? 1f : 0f; } }

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(Uri uri) { url = uri.ToString(); }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string url) { return new UnityWebRequest(url, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest Get(Uri uri) { return Get(uri.ToString()); }
        public static UnityWebRequest Post(string url, string postData)
        {
            var r = new UnityWebRequest(url, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")));
            r.uploadHandler.contentType = "application/x-www-form-urlencoded";
            return r;
        }

        public void SetRequestHeader(string name, string value) { mHeaders[name] = value; }
        /// <summary>
        /// Abort does nothing in this stub, unlike Unity, which stops the transfer and marks the
        /// request as aborted.
        /// </summary>
        public void Abort() { }
        public void Dispose() { }

        /// <summary>The address a request really goes to: the server that GAME_SERVER names, with the request's path and query.</summary>
        public static string Redirect(string address)
        {
            var server = Environment.GetEnvironmentVariable("GAME_SERVER");
            if (string.IsNullOrEmpty(server) || !Uri.TryCreate(address, UriKind.Absolute, out var u) || (u.Scheme != "http" && u.Scheme != "https")) return address;
            return server.TrimEnd('/') + u.PathAndQuery;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A second call hands back the first operation here, unlike Unity, which throws
            // InvalidOperationException when a request is sent again.
            if (mOperation != null) return mOperation;
            mOperation = new UnityWebRequestAsyncOperation { webRequest = this };
            // With no download handler set, this stub adds a buffer so the body is kept, unlike
            // Unity, where downloadHandler stays null and the body is discarded.
            if (downloadHandler == null) downloadHandler = new DownloadHandlerBuffer();
            PlayerLoop.BeginIO();
            Task.Run(Send).ContinueWith(t =>
            {
                PlayerLoop.Post(() =>
                {
                    isDone = true;
                    mOperation.Finish();
                });
                PlayerLoop.EndIO();
            });
            return mOperation;
        }

        async Task Send()
        {
            try
            {
                if (Uri.TryCreate(url, UriKind.Absolute, out var u) && u.IsFile)
                {
                    if (File.Exists(u.LocalPath)) { responseCode = 200; downloadHandler.Receive(File.ReadAllBytes(u.LocalPath)); result = Result.Success; }
                    else { result = Result.ConnectionError; error = "Cannot connect to destination host"; }
                    return;
                }
                var message = new HttpRequestMessage(new HttpMethod(method), Redirect(url));
                if (uploadHandler?.data != null)
                {
                    message.Content = new ByteArrayContent(uploadHandler.data);
                    if (uploadHandler.contentType != null)
                        message.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
                }
                foreach (var h in mHeaders)
                {
                    if (!h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) message.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    else if (message.Content != null) { message.Content.Headers.Remove(h.Key); message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value); }
                }
                // A timeout of 0 or less gives 30 seconds in this stub, unlike Unity, where a
                // timeout of 0 means no time limit.
                using (var cts = new System.Threading.CancellationTokenSource(timeout > 0 ? TimeSpan.FromSeconds(timeout) : TimeSpan.FromSeconds(30)))
                using (var response = await sClient.SendAsync(message, cts.Token))
                {
                    responseCode = (long)response.StatusCode;
                    var headers = new Dictionary<string, string>();
                    foreach (var h in response.Headers) headers[h.Key] = string.Join(",", h.Value);
                    foreach (var h in response.Content.Headers) headers[h.Key] = string.Join(",", h.Value);
                    mResponseHeaders = headers;
                    var bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        result = Result.ProtocolError;
                        error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                        downloadHandler.data = bytes;
                        return;
                    }
                    downloadHandler.Receive(bytes);
                    result = Result.Success;
                }
            }
            catch (Exception e)
            {
                result = Result.ConnectionError;
                error = e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
                Debug.Log("Web request failed: " + url + " (" + e.Message + ")");
            }
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerTexture(), null); }
        /// <summary>
        /// nonReadable is ignored, so this builds the same request as GetTexture(string), unlike
        /// Unity, where it controls whether the pixels stay readable.
        /// </summary>
        public static UnityWebRequest GetTexture(string uri, bool nonReadable) { return GetTexture(uri); }
    }
}

namespace UnityEngine
{
    [Obsolete("Use UnityWebRequest")]
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly Networking.UnityWebRequest mRequest;
        public WWW(string url)
        {
            mRequest = new Networking.UnityWebRequest(url, "GET", new Networking.DownloadHandlerTexture(), null);
            mRequest.SendWebRequest();
        }
        public override bool keepWaiting { get { return !mRequest.isDone; } }
        public bool isDone { get { return mRequest.isDone; } }
        public string error { get { return mRequest.error; } }
        public string text { get { return mRequest.downloadHandler.text ?? ""; } }
        public byte[] bytes { get { return mRequest.downloadHandler.data ?? new byte[0]; } }
        public Texture2D texture { get { return Networking.DownloadHandlerTexture.GetContent(mRequest) ?? new Texture2D(2, 2); } }
        public string url { get { return mRequest.url; } }
        public float progress { get { return mRequest.downloadProgress; } }
        public void Dispose() { }
    }
}
