// BestHTTP replacement: the completion callback of a request, called on the engine's main thread (response is null when no answer came).
namespace BestHTTP
{
    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);
}
