/*
 * Flow graph contract that looks up nodes and connections by integer id, is bound to a host
 * through Init, and creates named enumerators.
 */
using UnityEngine;

namespace Lorrorio.Unity.Flow
{
    public interface IFlow
    {
        FlowNodeConnection GetConnection(int id);
        bool HasConnection(int id);
		string Guid { get; }
        FlowNode GetNode(int id);
        IHost Host { get; }
        void Init(IHost host);
		IFlowEnumerator CreateFlowEnumerator (string name);
		StartNode StartNode { get; }
    }
}
