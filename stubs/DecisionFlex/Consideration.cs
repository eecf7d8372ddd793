// TenPN DecisionFlex replacement: a component on an action's object scoring that action in a context; the action's score is the product of its considerations.
using UnityEngine;

namespace TenPN.DecisionFlex
{
    public abstract class Consideration : MonoBehaviour
    {
        protected abstract float MakeConsideration(IContext context);

        internal float Consider(IContext context)
        {
            return MakeConsideration(context);
        }
    }
}
