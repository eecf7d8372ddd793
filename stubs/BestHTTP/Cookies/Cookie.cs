// BestHTTP replacement: a cookie, read from a response's Set-Cookie header or sent with a request.
namespace BestHTTP.Cookies
{
    public class Cookie
    {
        public Cookie(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }

        // "name=value; Path=/; HttpOnly" -> name, value.
        internal static Cookie Parse(string setCookie)
        {
            string pair = setCookie;
            int semicolon = pair.IndexOf(';');
            if (semicolon >= 0) pair = pair.Substring(0, semicolon);
            int equals = pair.IndexOf('=');
            if (equals < 0) return new Cookie(pair.Trim(), string.Empty);
            return new Cookie(pair.Substring(0, equals).Trim(), pair.Substring(equals + 1).Trim());
        }
    }
}
