// Plain stand-in of the Facebook SDK for Unity (Facebook.Unity): Facebook is not served here, so nobody is signed in and a Graph API call answers an error.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public enum HttpMethod
    {
        GET,
        POST,
        DELETE
    }

    public interface IGraphResult
    {
        IDictionary<string, object> ResultDictionary { get; }
        bool Cancelled { get; }
        string Error { get; }
    }

    public delegate void FacebookDelegate<T>(T result);

    public static class FB
    {
        private class GraphResult : IGraphResult
        {
            public IDictionary<string, object> ResultDictionary { get { return new Dictionary<string, object>(); } }
            public bool Cancelled { get { return false; } }
            public string Error { get { return "Facebook is not available"; } }
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            if (callback != null)
            {
                callback(new GraphResult());
            }
        }
    }
}
