/*
 * Checks the most recent select-one selection against the condition's filter, covering both cards
 * and players. It copies the selection's cards into a local list and adds the cards of selected
 * creatures and supports. Every card must pass the filter. When the filter names Planeswalker,
 * selected players are also checked against the control type.
 */
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Selectors;
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.LastSelectOneTarget)]
	public class LastSelectOneTarget : ConditionBase
	{
		public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
		{
			// Only SourceType.Any is accepted. Other types log a warning and fail.
			if (pConditionData.SourceType != SourceType.Any)
			{
				Debug.LogWarning("[SelectOneTargetCondition] This condition does not work with any SourceType besides Any.");
				return false;
			}

            var lastSelectOneTarget = Lorrorio.Core.SingletonBehaviour<SelectionCache>.Instance.LastSelectOneTargetSelection;
			if(lastSelectOneTarget == null)
			{
				Debug.LogWarning(string.Format("[{0}]: Target was null", GetType().ToString()));
				return false;
			}
            // Working on a copy leaves the cached selection unchanged. Duplicates are checked only
            // against the cached Cards list, not against cards added during this merge.
            var cards = new List<Card>(lastSelectOneTarget.Cards);
            if (lastSelectOneTarget.Creatures != null)
            {
                foreach (var creature in lastSelectOneTarget.Creatures)
                {
                    if (!lastSelectOneTarget.Cards.Contains(creature.Card))
                    {
                        cards.Add(creature.Card);
                    }
                }
            }
            if(lastSelectOneTarget.Supports != null)
            {
                foreach (var support in lastSelectOneTarget.Supports)
                {
                    if (!lastSelectOneTarget.Cards.Contains(support.Card))
                    {
                        cards.Add(support.Card);
                    }
                }
            }
            // Fails only when there are neither cards nor players. A selection holding only
            // players moves on to the player checks.
            if (cards.Count <= 0 && lastSelectOneTarget.Players.Count <= 0)
			{
				Debug.LogWarning(string.Format("[{0}]: Target did not have any card or player to select whatsoever.", GetType().ToString()));
				return false;
			}
			foreach (var card in cards)
			{
				if (!AbilityUtils.CheckCard(card, pConditionData.Filter, pAbilityEventData.SourceController, pAbilityEventData))
				{
					return false;
				}
			}
			// Selected players count as planeswalker targets. A Non operator rejects any selected
			// player. Control requires each selected player to be the source controller, and
			// DontControl rejects the source controller.
			if(pConditionData.Filter.CardTypeFilter.CardTypes.Contains(CardType.Planeswalker))
			{
				var selectedPlayers = lastSelectOneTarget.Players;
				if (pConditionData.Filter.CardTypeFilter.Operator == BooleanOperator.Non && selectedPlayers.Count > 0)
				{
					return false;
				}
				for (int i = 0; i < selectedPlayers.Count; i++)
				{
					if (pConditionData.Filter.ControlType == ControlType.Control && pAbilityEventData.SourceController != selectedPlayers[i])
					{
						return false;
					}
					if (pConditionData.Filter.ControlType == ControlType.DontControl && pAbilityEventData.SourceController == selectedPlayers[i])
					{
						return false;
					}
				}
			}

			// When the filter does not name Planeswalker, players are not checked at all.
			return true;
        }

		public override string GetDescription(CardData card, ConditionData conditionData)
		{
			return string.Empty;
        }
    }
}
