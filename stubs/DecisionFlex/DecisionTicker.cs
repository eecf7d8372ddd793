// TenPN DecisionFlex replacement: scores each child object's considerations in each context of the ContextFactory beside it and performs the best child's actions.
using System.Collections.Generic;
using UnityEngine;

namespace TenPN.DecisionFlex
{
    public class DecisionTicker : MonoBehaviour
    {
        public ActionSelection Selection { get; private set; }

        protected virtual void Awake()
        {
        }

        // Each direct child is one choice: its score is the product of its Consideration components (1 with none),
        // its Action components are performed. The best score above zero wins; the first one found on a tie.
        public ActionSelection MakeDecision()
        {
            ContextFactory factory = GetComponent<ContextFactory>();
            IList<IContext> contexts = factory != null ? factory.AllContexts() : new IContext[] { new ContextDictionary() };

            ActionSelection best = new ActionSelection();
            for (int c = 0; c < transform.childCount; c++)
            {
                GameObject choice = transform.GetChild(c).gameObject;
                Consideration[] considerations = choice.GetComponents<Consideration>();
                foreach (IContext context in contexts)
                {
                    float score = 1f;
                    for (int i = 0; i < considerations.Length; i++)
                        score *= considerations[i].Consider(context);

                    if (score > 0f && (best.Actions == null || score > best.Score))
                    {
                        best.Actions = choice.GetComponents<Action>();
                        best.Context = context;
                        best.Score = score;
                    }
                }
            }

            Selection = best;
            if (best.Actions != null)
            {
                for (int a = 0; a < best.Actions.Count; a++)
                    best.Actions[a].Perform(best.Context);
            }
            return best;
        }
    }
}
