/*
 * Enumerator over a flow that also reports whether it can be reset.
 */
using System.Collections.Generic; 
using System.Collections;

namespace Lorrorio.Unity.Flow
{
	public interface IFlowEnumerator : IEnumerator
	{
		bool IsResetable ();
	}
}
