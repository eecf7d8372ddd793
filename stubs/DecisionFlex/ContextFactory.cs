// TenPN DecisionFlex replacement: the component beside a DecisionTicker that gives the contexts a decision is made over.
using System.Collections.Generic;
using UnityEngine;

namespace TenPN.DecisionFlex
{
    public abstract class ContextFactory : MonoBehaviour
    {
        public abstract IList<IContext> AllContexts();
    }
}
