/*
 * Host that also exposes the flow it carries.
 */
using UnityEngine;

namespace Lorrorio.Unity.Flow
{
	public interface IFlowHost : IHost
	{
		IFlow Flow { get; }
	}
}
