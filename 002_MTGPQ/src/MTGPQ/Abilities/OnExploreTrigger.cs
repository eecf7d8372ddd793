/*
 * Trigger resolver for a creature exploring. CheckThis accepts every event, and CheckAny applies
 * the shared card filter and ExcludeSelf. Both write a debug log line each time they accept, so
 * every accepted check shows in the Unity console. The descriptions give the "Whenever ...
 * explores" opening clause.
 */
using System.Text;

using UnityEngine;

using MTGPQ.Controller;
using MTGPQ.Data;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnExplore)]
    public class OnExploreTrigger : TriggerBase
    {

        public OnExploreTrigger()
        {
        }

        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            Debug.Log("This explored");
            return true;
        }

        protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            if (!CardMatchesFilter(abilityEventData.TriggerCard, abilityData.Filter, abilityEventData))
            {
                return false;
            }
            // This reads Filter.ExcludeSelf directly, so CheckAny expects the ability to have a
            // filter.
            if (abilityData.Filter.ExcludeSelf && abilityEventData.TriggerCard == abilityEventData.SourceCard)
            {
                return false;
            }

            Debug.Log("Any explored");
            return true;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            // Unlike GetDescriptionAny, this text leaves out the ability's conditions.
            return string.Format("Whenever {0} Explores, ", card.Title);
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();
            FilterData filter = abilityData.Filter;
            sb.AppendFormat("Whenever {0}", Model.DescriptionGenerator.GetSubject(filter, "card"));
            sb.AppendFormat(" explores,");
            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }

            return sb.ToString();
        }
    }
}
