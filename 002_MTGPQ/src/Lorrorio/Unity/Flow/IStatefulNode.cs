/*
 * Contract for a node whose state can be cleared by calling Reset.
 */
namespace Lorrorio.Unity.Flow
{
	public interface IStatefulNode
	{
		void Reset ();
	}
}
