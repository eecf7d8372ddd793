/*
 * Dispatches a call named by a method identifier and an API string, passing along an argument
 * array.
 */
namespace Helpshift
{
    public interface IWorkerMethodDispatcher
    {
        void resolveAndCallApi(string methodIdentifier, string api, object[] args);
    }
}
