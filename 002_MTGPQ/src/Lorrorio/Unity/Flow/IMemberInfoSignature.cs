/*
 * Identifies a member by its namespace, type name and name, and supports equality comparison.
 */
namespace Lorrorio.Unity.Flow
{
    public interface IMemberInfoSignature
    {
        string Namespace { get; }

        string TypeName { get; }

        string Name { get; }

        bool Equals(object obj);
    }
}
