// Stand-in for the Unity engine (UnityEngine.Networking.UnityWebRequest and its handlers, WWWForm): requests are
// handed on to System.Net.Http.HttpClient; SendWebRequest's operation is done when the HTTP call completes, so a
// coroutine that yields it waits across the host's frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UploadHandler : IDisposable
    {
        internal byte[] m_data;
        public byte[] data => m_data;
        public string contentType { get; set; }
        /// <summary>
        /// Always 1 in this stub, even before the request is sent; Unity reports the share of the
        /// body uploaded so far.
        /// </summary>
        public float progress => 1f;
        public void Dispose() { }
    }
    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_data = data ?? new byte[0]; }
    }

    public class DownloadHandler : IDisposable
    {
        internal byte[] m_data;
        public bool isDone { get; internal set; }
        public byte[] data => m_data;
        /// <summary>
        /// Always decoded as UTF-8 in this stub, whereas Unity takes the charset from the
        /// response's Content-Type header when one is given.
        /// </summary>
        public string text => m_data == null ? null : Encoding.UTF8.GetString(m_data);
        public string error { get; internal set; }
        internal virtual void Receive(byte[] bytes) { m_data = bytes; isDone = true; }
        public void Dispose() { }
    }
    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www) => www.downloadHandler?.text;
    }
    public sealed class DownloadHandlerFile : DownloadHandler
    {
        readonly string m_path;
        public DownloadHandlerFile(string path) { m_path = path; }
        /// <summary>
        /// Stored but never read. This stub writes the file only once the whole body has arrived
        /// and never deletes it on Abort, unlike Unity, which streams to the file and removes it
        /// when this is true.
        /// </summary>
        public bool removeFileOnAbort { get; set; }
        internal override void Receive(byte[] bytes) { base.Receive(bytes); System.IO.File.WriteAllBytes(m_path, bytes); }
    }

    public class CertificateHandler : IDisposable
    {
        /// <summary>
        /// This stub never calls ValidateCertificate. Certificates are checked by HttpClient's
        /// default rules, whatever certificateHandler is set to.
        /// </summary>
        protected internal virtual bool ValidateCertificate(byte[] certificateData) => true;
        public void Dispose() { }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress = 0, Success = 1, ConnectionError = 2, ProtocolError = 3, DataProcessingError = 4 }
        public const string kHttpVerbGET = "GET", kHttpVerbHEAD = "HEAD", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT", kHttpVerbCREATE = "CREATE", kHttpVerbDELETE = "DELETE";

        static readonly HttpClient s_client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true, AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate })
        { Timeout = Timeout.InfiniteTimeSpan };

        readonly Dictionary<string, string> m_requestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, string> m_responseHeaders;
        Task<(long code, byte[] body, Dictionary<string, string> headers, string error, Result result)> m_task;
        CancellationTokenSource m_cts;
        UnityWebRequestAsyncOperation m_op;

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(Uri uri) { url = uri.AbsoluteUri; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        { this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler; }

        public string url { get; set; }
        public Uri uri { get => new Uri(url); set => url = value.AbsoluteUri; }
        public string method { get; set; } = kHttpVerbGET;
        public int timeout { get; set; }
        /// <summary>
        /// redirectLimit, chunkedTransfer and useHttpContinue are only stored here. Redirects
        /// follow HttpClient's own limit, unlike Unity, which honours redirectLimit.
        /// </summary>
        public int redirectLimit { get; set; } = 32;
        public bool chunkedTransfer { get; set; }
        public bool useHttpContinue { get; set; } = true;
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public CertificateHandler certificateHandler { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;
        public bool disposeCertificateHandlerOnDispose { get; set; } = true;
        public long responseCode { get; private set; }
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public bool isDone { get { Poll(); return m_op != null && m_op.m_done; } }
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;
        public bool isModifiable => m_task == null;
        public float downloadProgress => isDone ? 1f : 0f;
        public float uploadProgress => isDone ? 1f : 0f;
        public ulong downloadedBytes => (ulong)(downloadHandler?.data?.Length ?? 0);
        public ulong uploadedBytes => (ulong)(uploadHandler?.data?.Length ?? 0);

        public void SetRequestHeader(string name, string value) => m_requestHeaders[name] = value;
        public string GetRequestHeader(string name) => m_requestHeaders.TryGetValue(name, out var v) ? v : null;
        public string GetResponseHeader(string name) => m_responseHeaders != null && m_responseHeaders.TryGetValue(name, out var v) ? v : null;
        public Dictionary<string, string> GetResponseHeaders() => m_responseHeaders == null ? null : new Dictionary<string, string>(m_responseHeaders);

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Delete(string uri) => new UnityWebRequest(uri, kHttpVerbDELETE);
        public static UnityWebRequest Head(string uri) => new UnityWebRequest(uri, kHttpVerbHEAD);
        public static UnityWebRequest Put(string uri, byte[] bodyData) => new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData));
        public static UnityWebRequest Put(string uri, string bodyData) => Put(uri, Encoding.UTF8.GetBytes(bodyData ?? ""));
        /// <summary>POST of URL-encoded text as application/x-www-form-urlencoded.</summary>
        public static UnityWebRequest Post(string uri, string postData)
        {
            var data = Encoding.UTF8.GetBytes(string.IsNullOrEmpty(postData) ? "" : WebUtility.UrlEncode(postData));
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(data) { contentType = "application/x-www-form-urlencoded" });
        }
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(formData?.data ?? new byte[0]) { contentType = "application/x-www-form-urlencoded" });
        }
        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            var f = new WWWForm(); foreach (var kv in formFields) f.AddField(kv.Key, kv.Value);
            return Post(uri, f);
        }
        public static string EscapeURL(string s) => EscapeURL(s, Encoding.UTF8);
        /// <summary>
        /// The Encoding argument is ignored and UTF-8 is always used, unlike Unity, which escapes
        /// with the given encoding.
        /// </summary>
        public static string EscapeURL(string s, Encoding e) => s == null ? null : WebUtility.UrlEncode(s);
        public static string UnEscapeURL(string s) => s == null ? null : WebUtility.UrlDecode(s);
        public static string UnEscapeURL(string s, Encoding e) => UnEscapeURL(s);

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_op != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its field cannot be modified");
            m_op = new UnityWebRequestAsyncOperation { webRequest = this };
            m_op.m_poll = Poll;
            m_cts = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
            var msg = BuildMessage();
            var token = m_cts.Token;
            m_task = Task.Run(async () =>
            {
                try
                {
                    using var resp = await s_client.SendAsync(msg, token).ConfigureAwait(false);
                    var body = await resp.Content.ReadAsByteArrayAsync(token).ConfigureAwait(false);
                    var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (var h in resp.Headers.Concat(resp.Content.Headers)) headers[h.Key] = string.Join(", ", h.Value);
                    long code = (long)resp.StatusCode;
                    if (code >= 400) return (code, body, headers, "HTTP/1.1 " + code + " " + resp.ReasonPhrase, Result.ProtocolError);
                    return (code, body, headers, (string)null, Result.Success);
                }
                catch (OperationCanceledException) { return (0L, (byte[])null, (Dictionary<string, string>)null, m_aborted ? "Request aborted" : "Request timeout", Result.ConnectionError); }
                catch (HttpRequestException e) { return (0L, null, null, "Cannot connect to destination host (" + e.Message + ")", Result.ConnectionError); }
                catch (Exception e) { return (0L, null, null, e.Message, Result.ConnectionError); }
            });
            PlayerLoop.Poll(m_op);
            return m_op;
        }
        [Obsolete] public AsyncOperation Send() => SendWebRequest();
        bool m_aborted;
        public void Abort() { m_aborted = true; m_cts?.Cancel(); }

        HttpRequestMessage BuildMessage()
        {
            var msg = new HttpRequestMessage(new HttpMethod(method ?? kHttpVerbGET), url);
            if (uploadHandler != null)
            {
                msg.Content = new ByteArrayContent(uploadHandler.data ?? new byte[0]);
                var ct = GetRequestHeader("Content-Type") ?? uploadHandler.contentType ?? "application/octet-stream";
                msg.Content.Headers.TryAddWithoutValidation("Content-Type", ct);
            }
            foreach (var kv in m_requestHeaders)
            {
                if (kv.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) { if (msg.Content != null) { msg.Content.Headers.Remove("Content-Type"); msg.Content.Headers.TryAddWithoutValidation("Content-Type", kv.Value); } continue; }
                if (!msg.Headers.TryAddWithoutValidation(kv.Key, kv.Value)) msg.Content?.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
            }
            return msg;
        }

        // takes the HTTP call's outcome once it has completed; true when done
        bool Poll()
        {
            if (m_op == null) return false;
            if (m_op.m_done) return true;
            if (m_task == null || !m_task.IsCompleted) return false;
            var r = m_task.Result;
            responseCode = r.code; error = r.error; result = r.result; m_responseHeaders = r.headers;
            if (r.body != null) downloadHandler?.Receive(r.body);
            m_op.Complete();
            return true;
        }

        /// <summary>
        /// Only the cancellation source is disposed here. The upload, download and certificate
        /// handlers are left alone whatever the dispose…OnDispose flags say, unlike Unity, which
        /// disposes them when those flags are true.
        /// </summary>
        public void Dispose() { m_cts?.Dispose(); }
    }

    public static class UnityWebRequestTexture
    {
        /// <summary>GET whose downloadHandler keeps the image bytes (no texture is decoded).</summary>
        public static UnityWebRequest GetTexture(string uri) => UnityWebRequest.Get(uri);
        public static UnityWebRequest GetTexture(string uri, bool nonReadable) => UnityWebRequest.Get(uri);
    }
}

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();
        public Dictionary<string, string> headers => new Dictionary<string, string> { ["Content-Type"] = "application/x-www-form-urlencoded" };
        public void AddField(string fieldName, string value) => m_fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture));
        /// <summary>
        /// Binary data becomes a Base64 text field in the URL-encoded body, whereas Unity switches
        /// the form to multipart/form-data and sends the raw bytes.
        /// </summary>
        public void AddBinaryData(string fieldName, byte[] contents) => AddField(fieldName, Convert.ToBase64String(contents ?? new byte[0]));
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", m_fields.Select(kv => WebUtility.UrlEncode(kv.Key) + "=" + WebUtility.UrlEncode(kv.Value))));
    }
}
