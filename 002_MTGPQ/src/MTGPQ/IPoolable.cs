/*
 * Contract for pooled objects, with a single Release method.
 */
namespace MTGPQ
{
    public interface IPoolable
    {
        void Release();
    }
}
