/*
 * Passes when cards can be cast now, meaning their Castable part reports both IsReadyToCast and
 * HasValidTarget. With SourceType.This only the source card is checked; otherwise every card
 * gathered from the filter's location must qualify. A missing filter, a missing card or Castable
 * for This, or an empty or null card list makes it fail.
 */
using System.Collections.Generic;
using MTGPQ.Abilities;
using MTGPQ.Conditions;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using UnityEngine;


namespace MTGPQ.Data
{
    [ConditionResolver(ConditionType.IsReadyToCast)]
    public class ReadyToCastCondition:ConditionBase
    {
        public ReadyToCastCondition() { }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            if (pConditionData.Filter != null) {
                if (pConditionData.SourceType == SourceType.This)
                {
                    Card card = pAbilityEventData.SourceCard;
                    if (card != null && card.Castable != null)
                    {
                        return card.Castable.IsReadyToCast && card.Castable.HasValidTarget;
                    }
                } else
                {
                    List<Card> cards = AbilityUtils.GetCardsFromLocation(pAbilityEventData, pConditionData.Filter, GameController);
                    if (cards != null && cards.Count > 0)
                    {
                        bool condition = true;
                        // Any card without a Castable, or not ready with a valid target, fails the
                        // whole set; the loop still visits the remaining cards.
                        foreach (Card card in cards)
                        {
                            if (card.Castable == null || !(card.Castable.IsReadyToCast && card.Castable.HasValidTarget))
                            {
                                condition = false;
                            }
                        }
                        return condition;
                    }
                }
            }

            // Reached when no result was returned above.
            return false;
        }

        public override string GetDescription(CardData card, ConditionData conditionData)
        {
            return string.Empty;
        }
    }
}
