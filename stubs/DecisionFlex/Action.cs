// TenPN DecisionFlex replacement: a component on an action's object, performed when its object's considerations score best.
using UnityEngine;

namespace TenPN.DecisionFlex
{
    public abstract class Action : MonoBehaviour
    {
        public abstract void Perform(IContext context);
    }
}
