// Stand-in for Unity's UnityWebRequest: real HTTP through one shared HttpClient, run in the background and polled by isDone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";

        private static readonly HttpClient sClient = new HttpClient();
        private readonly List<KeyValuePair<string, string>> mHeaders = new List<KeyValuePair<string, string>>();
        private volatile bool mDone;
        private string mError;

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET) { downloadHandler = new DownloadHandlerBuffer() };

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool isDone => mDone;
        public string error => mDone ? mError : null;
        public long responseCode { get; private set; }

        public void SetRequestHeader(string name, string value) { mHeaders.Add(new KeyValuePair<string, string>(name, value)); }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // Every call starts a new send in this stub, whereas Unity throws
            // InvalidOperationException when a request is sent a second time.
            Task.Run(Run);
            return new UnityWebRequestAsyncOperation(this);
        }

        private async Task Run()
        {
            try
            {
                Uri uri = new Uri(url);
                byte[] body;
                if (uri.IsFile)
                    body = await File.ReadAllBytesAsync(Uri.UnescapeDataString(uri.LocalPath));
                else
                {
                    using HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method), uri);
                    if (uploadHandler != null)
                    {
                        request.Content = new ByteArrayContent(uploadHandler.data ?? new byte[0]);
                    }
                    foreach (KeyValuePair<string, string> h in mHeaders)
                    {
                        if (request.Headers.TryAddWithoutValidation(h.Key, h.Value) || request.Content == null) continue;
                        request.Content.Headers.Remove(h.Key);
                        request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                    using HttpResponseMessage response = await sClient.SendAsync(request);
                    responseCode = (long)response.StatusCode;
                    body = await response.Content.ReadAsByteArrayAsync();
                    if (responseCode >= 400) mError = $"HTTP/{response.Version} {responseCode} {response.ReasonPhrase}";
                }
                downloadHandler?.Receive(body);
            }
            catch (Exception e)
            {
                mError = e.Message;
            }
            mDone = true;
        }

        /// <summary>
        /// Does nothing in this stub, whereas Unity's Dispose frees the request's native memory
        /// and, by default, its handlers.
        /// </summary>
        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }

        public UnityWebRequest webRequest { get; }
        public override bool isDone => webRequest.isDone;
    }

    public class DownloadHandler
    {
        private byte[] mData;
        public byte[] data => mData;
        public string text => mData == null ? null : System.Text.Encoding.UTF8.GetString(mData);

        internal virtual void Receive(byte[] body) { mData = body; }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public class UploadHandler
    {
        public byte[] data { get; protected set; }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }
}
