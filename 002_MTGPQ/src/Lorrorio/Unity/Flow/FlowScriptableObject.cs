using UnityEngine;

namespace Lorrorio.Unity.Flow
{
	public abstract class FlowScriptableObject : ScriptableObject
	{
		public abstract IFlow Flow { get; }
	}
}
