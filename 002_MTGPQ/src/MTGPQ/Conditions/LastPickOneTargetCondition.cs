/*
 * Checks that every card in the most recent pick-one selection matches the condition's filter. It
 * reads the selection from the shared selection cache and merges the cards of selected creatures
 * and supports into the selection's Cards list. It then runs each card through the filter check
 * and fails at the first card that does not match.
 */
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Selectors;
using UnityEngine;

namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.LastPickOneTarget)]
	public class LastPickOneTargetCondition : ConditionBase
	{
		public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
		{
			// Only SourceType.Any is accepted. Other types log a warning and fail.
			if (pConditionData.SourceType != SourceType.Any)
			{
				Debug.LogWarning("[PickOneTargetCondition] This condition does not work with any SourceType besides Any.");
				return false;
			}
        
            var pickOneTarget = Lorrorio.Core.SingletonBehaviour<SelectionCache>.Instance.LastPickOneTargetSelection;

            if (pickOneTarget == null)
			{
				Debug.LogWarning(string.Format("[{0}]: Target was null", GetType().ToString()));
				return false;
			}            
            // Creature and support cards are added to the cached selection's own Cards list,
            // skipping those already present. The merged list therefore stays in the cache after
            // this call.
            if (pickOneTarget.Creatures != null)
            {
                foreach(var creature in pickOneTarget.Creatures)
                {
                    if (!pickOneTarget.Cards.Contains(creature.Card))
                    {
                        pickOneTarget.Cards.Add(creature.Card);
                    }
                }
            }
            if (pickOneTarget.Supports != null)
            {
                foreach (var support in pickOneTarget.Supports)
                {
                    if (!pickOneTarget.Cards.Contains(support.Card))
                    {
                        pickOneTarget.Cards.Add(support.Card);
                    }
                }
            }
			// An empty selection fails instead of passing with nothing to check.
			if (pickOneTarget.Cards.Count <= 0)
			{
				Debug.LogWarning(string.Format("[{0}]: Target did not have any card to select whatsoever.",  GetType().ToString()));
                return false;
            }
            
            var cards = pickOneTarget.Cards;
			foreach (var card in cards)
			{
				if (!AbilityUtils.CheckCard(card, pConditionData.Filter, pAbilityEventData.SourceController, pAbilityEventData))
				{
					return false;
				}
			}

            return true;
        }

		public override string GetDescription(CardData pCard, ConditionData pConditionData)
		{
			return string.Empty;
        }
    }
}
