/*
 * Resolves the enrage action by playing an enrage animation, through the owning player's card hand
 * view, for each creature in the target group in turn. Each animation is wrapped in a CoreTask
 * and, when Prime returns true, run on the shared CoroutineHelper so the next creature waits for
 * it.
 */
using System.Collections;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Service;
using MTGPQ.Model;
using MTGPQ.Data;
using MTGPQ.View;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.Enrage)]
    public class EnrageAction : ActionBase
    {
        public EnrageAction()
        {

        }

        public override IEnumerator DoResolve(AbilityEventData pAbilityEventData, ActionData pActionData, TargetGroup pTargetGroup, ActionContext pActionContext)
        {
			CardVisualAidSettings pCardVisualAidSettings = ApplicationContextProxy.ServiceLocator.Get<CardVisualAidSettings>();
			if (pCardVisualAidSettings == null)
			{
				// Without the visual aid settings the animation cannot run, so the action ends
				// with no effect.
				yield break;
			}
            
            if (pTargetGroup != null && pTargetGroup.Creatures != null)
			{
				for (int i = 0; i < pTargetGroup.Creatures.Count; ++i)
                {
					UGUICardHandViewBase pCardHandView = pTargetGroup.Creatures[i].Card.Owner.CardController.CardHandView;
					CoreTask pAnimateEnrage = CoreTask.Wrap(pCardHandView.DoAnimateEnrage(pTargetGroup.Creatures[i].Card, pCardVisualAidSettings));
						
					if (pAnimateEnrage.Prime())
					{
						yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(pAnimateEnrage);
					}
				}
			}
        }
    }
}
