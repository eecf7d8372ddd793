/*
 * Named AI resolver that runs through Execute, which returns a bool.
 */
namespace MTGPQ.AI
{
    public interface IResolver
    {
		string Name { get; }

        bool Execute();
    }
}
