/*
 * Unity asset that holds one serialized PresentationFlow and returns it as its IFlow.
 */
using Lorrorio.Unity.Flow;
using UnityEngine;

namespace Lorrorio.Unity.PresentationManager
{
    public class PresentationFlowScriptableObject : FlowScriptableObject
    {
        [SerializeField]
        private PresentationFlow _flow = new PresentationFlow();

        public override IFlow Flow => _flow;
    }
}
