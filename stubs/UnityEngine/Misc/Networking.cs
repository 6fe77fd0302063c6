// Stand-in for UnityEngine.Networking's UnityWebRequest: reads local files and file:// URLs at once; any network address fails.
using System;
using System.IO;
using System.Text;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public string url { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        /// <summary>
        /// Always false here, unlike Unity, where an HTTP error status such as 404 sets it.
        /// </summary>
        public bool isHttpError => false;
        public bool isDone { get; private set; }

        public UnityWebRequest(string url) { this.url = url; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerBuffer() };

        /// <summary>
        /// Finishes before it returns, unlike Unity, where the request runs over later frames; only
        /// local paths are read here, and network addresses fail instead of being fetched.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation(this);
            if (!isDone)
            {
                string path = LocalPath(url);
                if (path == null) Fail("Cannot connect to destination host");
                else if (!File.Exists(path)) Fail("Cannot open file: " + path);
                else
                {
                    string problem = downloadHandler?.Receive(File.ReadAllBytes(path));
                    if (problem != null) error = problem;
                }
                isDone = true;
            }
            op.Finish();
            return op;
        }

        void Fail(string message) { isNetworkError = true; error = message; }

        // A plain path or a file:// URL gives the file's path; http(s) and other schemes give null.
        static string LocalPath(string url)
        {
            if (string.IsNullOrEmpty(url)) return null;
            if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                return Uri.TryCreate(url, UriKind.Absolute, out Uri uri) ? uri.LocalPath : url.Substring(5).TrimStart('/');
            int colon = url.IndexOf("://", StringComparison.Ordinal);
            return colon > 1 ? null : url;
        }

        public void Dispose() => downloadHandler?.Dispose();
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; }
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }
        internal void Finish() => Complete();
    }

    public abstract class DownloadHandler : IDisposable
    {
        public byte[] data { get; private set; }
        public string text => data == null ? null
            : data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? Encoding.UTF8.GetString(data, 3, data.Length - 3)
            : Encoding.UTF8.GetString(data);

        // Takes the downloaded bytes; returns an error message when they cannot be used.
        internal virtual string Receive(byte[] bytes) { data = bytes; return null; }
        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture { get; private set; }

        public DownloadHandlerTexture() : this(false) { }
        /// <summary>
        /// Ignores readable, which in Unity decides whether the texture's pixels stay readable.
        /// </summary>
        public DownloadHandlerTexture(bool readable) { }

        internal override string Receive(byte[] bytes)
        {
            base.Receive(bytes);
            texture = new Texture2D(2, 2);
            return texture.LoadImage(bytes) ? null : "Failed to decode image data";
        }
    }
}
