/*
 * Contract for objects that draw their own inspector GUI and return a bool to the caller.
 */
namespace Lorrorio.Core
{
    public interface ICoreInspectable
    {
		bool OnInspectorGUI ();
    }
}
