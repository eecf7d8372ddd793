// Plain stand-in of the Facebook SDK for Unity (Facebook.Unity): Facebook is not served here, so nobody is signed in: a sign-in ends
// cancelled (no account to sign in with) and a Graph API call answers an error.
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

    public delegate void InitDelegate();

    public interface ILoginResult
    {
        AccessToken AccessToken { get; }
        string Error { get; }
        bool Cancelled { get; }
    }

    public class AccessToken
    {
        // Nobody is signed in
        public static AccessToken CurrentAccessToken
        {
            get { return null; }
        }

        public string TokenString { get; private set; }
        public DateTime ExpirationTime { get; private set; }
        public string UserId { get; private set; }
    }

    public static class FB
    {
        private class LoginResult : ILoginResult
        {
            public AccessToken AccessToken { get { return null; } }
            public string Error { get { return null; } }
            public bool Cancelled { get { return true; } }
        }

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return false; }
        }

        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            onInitComplete();
        }

        public static void ActivateApp()
        {
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            callback(new LoginResult());
        }

        public static void LogOut()
        {
        }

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
