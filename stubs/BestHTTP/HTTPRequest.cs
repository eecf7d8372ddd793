// BestHTTP replacement: HTTP request sent through HttpClient on a background task; its callback runs on the engine's main thread.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BestHTTP.Cookies;

namespace BestHTTP
{
    public class HTTPRequest
    {
        private static readonly TimeSpan s_timeout = TimeSpan.FromSeconds(60);
        private static readonly TimeSpan s_connectTimeout = TimeSpan.FromSeconds(20);
        private static readonly Dictionary<string, HttpClient> s_clients = new Dictionary<string, HttpClient>();

        private readonly HTTPMethods _method;
        private readonly List<KeyValuePair<string, string>> _headers = new List<KeyValuePair<string, string>>();

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            _method = methodType;
            Callback = callback;
        }

        public Uri Uri { get; private set; }

        public OnRequestFinishedDelegate Callback { get; set; }

        public HTTPResponse Response { get; protected set; }

        public byte[] RawData { get; set; }

        public HTTPProxy Proxy { get; set; }

        public List<Cookie> Cookies { get; set; }

        // TLS is HttpClient's: the flag is only held.
        public bool UseAlternateSSL { get; set; }

        public void AddHeader(string name, string value)
        {
            _headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public virtual void Send()
        {
            HTTPUpdateDelegator.EnsureCreated();
            HttpRequestMessage message = BuildMessage();
            HttpClient client = ClientFor(Proxy);
            Task.Run(async () =>
            {
                try
                {
                    using (HttpResponseMessage answer = await client.SendAsync(message).ConfigureAwait(false))
                    {
                        byte[] data = await answer.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        HTTPResponse response = new HTTPResponse((int)answer.StatusCode, answer.ReasonPhrase, data);
                        IEnumerable<string> setCookies;
                        if (answer.Headers.TryGetValues("Set-Cookie", out setCookies))
                        {
                            foreach (string setCookie in setCookies)
                                response.Cookies.Add(Cookie.Parse(setCookie));
                        }
                        Response = response;
                    }
                }
                catch (Exception)
                {
                    // Refused, unreachable or timed out: the request finishes without a response.
                    Response = null;
                }
                finally
                {
                    message.Dispose();
                }
                HTTPUpdateDelegator.Enqueue(this);
            });
        }

        private HttpRequestMessage BuildMessage()
        {
            HttpRequestMessage message = new HttpRequestMessage(ToHttpMethod(_method), Uri);
            if (RawData != null)
                message.Content = new ByteArrayContent(RawData);
            foreach (KeyValuePair<string, string> header in _headers)
            {
                if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
                    message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            if (Cookies != null && Cookies.Count > 0)
            {
                StringBuilder cookieHeader = new StringBuilder();
                foreach (Cookie cookie in Cookies)
                {
                    if (cookie == null) continue;
                    if (cookieHeader.Length > 0) cookieHeader.Append("; ");
                    cookieHeader.Append(cookie.Name).Append('=').Append(cookie.Value);
                }
                message.Headers.TryAddWithoutValidation("Cookie", cookieHeader.ToString());
            }
            return message;
        }

        private static HttpMethod ToHttpMethod(HTTPMethods method)
        {
            switch (method)
            {
                case HTTPMethods.Post: return HttpMethod.Post;
                case HTTPMethods.Put: return HttpMethod.Put;
                case HTTPMethods.Delete: return HttpMethod.Delete;
                default: return HttpMethod.Get;
            }
        }

        // One client per proxy (and one going direct), reused by every request.
        private static HttpClient ClientFor(HTTPProxy proxy)
        {
            string key = proxy != null && proxy.Address != null ? proxy.Address.ToString() : string.Empty;
            lock (s_clients)
            {
                HttpClient client;
                if (s_clients.TryGetValue(key, out client)) return client;
                SocketsHttpHandler handler = new SocketsHttpHandler();
                handler.UseCookies = false;
                handler.ConnectTimeout = s_connectTimeout;
                if (key.Length > 0)
                {
                    handler.Proxy = new System.Net.WebProxy(proxy.Address);
                    handler.UseProxy = true;
                }
                else
                {
                    handler.UseProxy = false;
                }
                client = new HttpClient(handler);
                client.Timeout = s_timeout;
                s_clients[key] = client;
                return client;
            }
        }
    }
}
