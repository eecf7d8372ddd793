// BestHTTP replacement: the HTTP verbs a request can use.
namespace BestHTTP
{
    public enum HTTPMethods
    {
        Get,
        Post,
        Put,
        Delete
    }
}
