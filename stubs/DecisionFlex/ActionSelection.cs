// TenPN DecisionFlex replacement: the outcome of a decision, the chosen actions, the context they were chosen in and their score.
using System.Collections.Generic;

namespace TenPN.DecisionFlex
{
    public struct ActionSelection
    {
        public IList<Action> Actions;
        public IContext Context;
        public float Score;

        public bool IsValid
        {
            get { return Actions != null; }
        }
    }
}
