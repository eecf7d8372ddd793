/*
 * Trigger resolver for a card that is about to be exiled. CheckThis accepts every event. For other
 * cards, CheckAny applies the shared card filter, ExcludeSelf, the controller relation, a zone
 * test and an accumulated converted-cost comparison, and rejects at the first failure. The zone
 * test uses the card's current Location rather than PreviousLocation. The descriptions build
 * "When/Whenever ... is about to be exiled" text, and effects refer back to the card as "that
 * card".
 */
using System.Text;

using UnityEngine;

using MTGPQ.Controller;
using MTGPQ.Data;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnIsAboutToBeExiled)]
    public class OnIsAboutToBeExiledTrigger : TriggerBase
    {
        public OnIsAboutToBeExiledTrigger()
        {
        }

        protected override bool CheckThis(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            return true;
        }

        protected override bool CheckAny(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            if (!CardMatchesFilter(pAbilityEventData.TriggerCard, pAbilityData.Filter, pAbilityEventData))
            {
                return false;
            }
            // ExcludeSelf is a reference comparison with the ability's source card.
            if (pAbilityData.Filter != null && pAbilityData.Filter.ExcludeSelf && pAbilityEventData.TriggerCard == pAbilityEventData.SourceCard)
            {
                return false;
            }

            if (pAbilityData.Filter != null)
            {
                switch (pAbilityData.Filter.ControlType)
                {
                    case ControlType.Control:
                        if (pAbilityEventData.SourceController != pAbilityEventData.TriggerController)
                        {
                            return false;
                        }
                        break;
                    case ControlType.DontControl:
                        if (pAbilityEventData.SourceController == pAbilityEventData.TriggerController)
                        {
                            return false;
                        }
                        break;
                    default:
                        break;
                }
                // This is an exact match on the current Location with no wildcard. A filter
                // LocationType of None or Any passes only when the card's Location holds that same
                // value, unlike the previous-zone test in the exiled trigger.
                if (pAbilityData.Filter.LocationType != pAbilityEventData.TriggerCard.Location)
                {
                    return false;
                }
                // Unlike the exiled trigger, Check runs even when no comparison type is set, and
                // it receives the event data. How a None comparison answers is up to Check itself.
                if (!pAbilityData.Filter.ConvertedCostAccumulated.Check(pAbilityEventData.TriggerCard.Mana.ConvertedCastingCostAccumulated, pAbilityEventData))
                {
                    return false;
                }

            }
            return true;
        }

        protected override string GetDescriptionThis(CardData pCard, AbilityData pAbilityData)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("When {0} is about to be exiled,", pCard.Title);

            if (pAbilityData.Conditions != null && pAbilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetConditions(pCard, pAbilityData.Conditions));
            }
            return sb.ToString();
        }

        protected override string GetDescriptionAny(CardData pCard, AbilityData pAbilityData)
        {
            StringBuilder sb = new StringBuilder();

            FilterData filter = pAbilityData.Filter;

            sb.AppendFormat("Whenever {0}", Model.DescriptionGenerator.GetSubject(filter, "card"));
             sb.AppendFormat(" is about to be exiled,");

            if(pAbilityData.Conditions != null && pAbilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetConditions(pCard, pAbilityData.Conditions));
            }

            return sb.ToString();
        }

        public override string GetTriggerSubject(CardData pCard, AbilityData pAbilityData)
        {
            return "that card";
        }
    }
}
