// Unity engine stand-in: WWW, WWWForm, UnityWebRequest, AssetBundle (no network here: local file:// reads work, anything else answers an error).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        public byte[] data
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> f in fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value ?? ""));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    internal static class LocalFetch
    {
        // Reads a file:// URL; any other URL fails (no network in the stand-in).
        internal static byte[] Fetch(string url, out string error)
        {
            error = null;
            if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string path = url.Substring("file://".Length);
                if (File.Exists(path)) return File.ReadAllBytes(path);
                error = "Couldn't open file " + path;
                return null;
            }
            error = "Cannot connect to destination host (no network in the engine stand-in): " + url;
            return null;
        }
    }

    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        readonly byte[] data;
        Texture2D textureValue;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            string err;
            data = LocalFetch.Fetch(url, out err);
            error = err;
        }

        public string url { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public byte[] bytes { get { return data ?? new byte[0]; } }
        public string text { get { return data != null ? Encoding.UTF8.GetString(data) : ""; } }

        public Texture2D texture
        {
            get
            {
                if (textureValue == null)
                {
                    textureValue = new Texture2D(2, 2);
                    if (data != null) textureValue.LoadImage(data);
                }
                return textureValue;
            }
        }

        public override bool keepWaiting { get { return false; } }

        public void Dispose() { }
    }

    public sealed class AssetBundle : Object
    {
        AssetBundle() { }

        public void Unload(bool unloadAllLoadedObjects) { }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] content;

        public byte[] data { get { return content; } }
        public string text { get { return content != null ? Encoding.UTF8.GetString(content) : null; } }
        public bool isDone { get { return true; } }

        public void Dispose() { }
    }

    public class UnityWebRequest : IDisposable
    {
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
            downloadHandler = new DownloadHandler();
        }

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public bool isDone { get; private set; }
        public string error { get; private set; }
        public bool isError { get { return error != null; } }
        public bool isNetworkError { get { return error != null; } }
        public long responseCode { get; private set; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET"); }

        public static UnityWebRequest Post(string uri, WWWForm formData) { return new UnityWebRequest(uri, "POST"); }

        public void SetRequestHeader(string name, string value) { headers[name] = value; }

        public string GetRequestHeader(string name) { string v; return headers.TryGetValue(name, out v) ? v : null; }

        public AsyncOperation Send() { return SendWebRequest(); }

        public AsyncOperation SendWebRequest()
        {
            string err;
            downloadHandler.content = LocalFetch.Fetch(url, out err);
            error = err;
            responseCode = err == null ? 200 : 0;
            isDone = true;
            return new AsyncOperation();
        }

        public void Dispose() { }
    }
}
