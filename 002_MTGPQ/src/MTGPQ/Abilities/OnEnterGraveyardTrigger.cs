/*
 * Trigger resolver for a card being put into a graveyard. CheckThis accepts every event. CheckAny
 * judges other cards with the base CardMatchesFilter helper and the ExcludeSelf flag, and lets
 * everything through when the ability has no filter. The description methods build the opening
 * clause of the ability text, with an optional origin zone and any conditions added.
 */
using System.Linq;
using System.Text;

using UnityEngine;

using MTGPQ.Controller;
using MTGPQ.Data;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnEnterGraveyard)]
    public class OnEnterGraveyardTrigger : TriggerBase
    {
        public OnEnterGraveyardTrigger()
        {
        }

        protected override bool CheckThis(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            return true;
        }

        protected override bool CheckAny(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            if(pAbilityData.Filter != null)
            {
                if (!CardMatchesFilter(pAbilityEventData.TriggerCard, pAbilityData.Filter, pAbilityEventData))
                {
                    return false;
                }
                // ExcludeSelf compares object references, so it rejects only an event whose
                // trigger card is the very same object as the ability's source card.
                if (pAbilityData.Filter.ExcludeSelf && pAbilityEventData.TriggerCard == pAbilityEventData.SourceCard)
                {
                    return false;
                }
            }

            return true;
        }

        protected override string GetDescriptionThis(CardData pCard, AbilityData pAbilityData)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("When {0} is put into a graveyard", pCard.Title);
            if (pAbilityData.Filter.LocationType != LocationType.None)
            {
                // Battlefield takes "the" and every other zone takes "your", and the enum name is
                // printed unchanged. For example, a Battlefield filter on a card titled X gives
                // "When X is put into a graveyard from the Battlefield,".
                sb.AppendFormat(" from {0} {1}", pAbilityData.Filter.LocationType == LocationType.Battlefield ? "the" : "your", pAbilityData.Filter.LocationType);
            }
            sb.Append(",");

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

            sb.AppendFormat(" is put into a graveyard,");
            if (pAbilityData.Conditions != null && pAbilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetConditions(pCard, pAbilityData.Conditions));
            }

            return sb.ToString();
        }
        public override string GetTriggerSubject(CardData pCard, AbilityData pAbilityData)
        {
            return "that creature";
        }
    }
}
