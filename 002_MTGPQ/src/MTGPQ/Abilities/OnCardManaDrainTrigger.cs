/*
 * Resolves the mana-drain trigger. The card's own drain always matches. For any card, the event
 * and filter must be present, and the trigger card must pass CardMatchesFilter and ExcludeSelf.
 * AbilityControlType then compares the context controller with the source controller. Descriptions
 * use the separate ControlType to name who drains.
 */
using System.Linq;
using System.Text;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Abilities
{
    [TriggerResolver (TriggerType.OnCardManaDrain)]
    public class OnCardManaDrainTrigger : TriggerBase
    {
        protected override bool CheckThis (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            return true;
        }

        protected override bool CheckAny (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // Guards every reference used below, so a missing event, trigger card, ability or
            // filter rejects the match instead of throwing.
            if(abilityEventData == null || abilityEventData.TriggerCard == null || abilityData == null || abilityData.Filter == null)
            {
                return false;
            }
            if (!CardMatchesFilter (abilityEventData.TriggerCard, abilityData.Filter, abilityEventData))
            {
                return false;
            }

            if (abilityData.Filter.ExcludeSelf && abilityEventData.TriggerCard == abilityEventData.SourceCard)
            {
                return false;
            }

            // Reads AbilityControlType and the context controller, not ControlType and the trigger
            // controller, and is skipped when the source has no controller. Example: DontControl
            // rejects the event when the context and source are controlled by the same player.
            if(abilityEventData.SourceController != null && abilityData.Filter.AbilityControlType != ControlType.Any)
            {
                if(abilityData.Filter.AbilityControlType == ControlType.DontControl && 
                    abilityEventData.ContextController == abilityEventData.SourceController)
                {
                    return false;
                }
                else if(abilityData.Filter.AbilityControlType == ControlType.Control && 
                    abilityEventData.ContextController != abilityEventData.SourceController)
                {
                    return false;
                }
            }
            return true;
        }

        protected override string GetDescriptionThis (CardData card, AbilityData abilityData)
        {
            return kLogicErrorString;
        }

        protected override string GetDescriptionAny (CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder ();

            FilterData filterData = abilityData.Filter;
            builder.Append ("Whenever");
            // The wording follows ControlType, which is separate from the AbilityControlType used
            // in CheckAny.
            if (filterData.ControlType == ControlType.Control)
            {
                builder.Append (" you drain");
            }
            else if (filterData.ControlType == ControlType.DontControl)
            {
                builder.Append (" your opponent drains");
            }
            else
            {
                builder.Append(" any player drains");
            }

            // GetSubject is given "mana" as its noun here instead of "card".
            builder.AppendFormat(" {0},", DescriptionGenerator.GetSubject(filterData, "mana", false));


            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat (" {0},", DescriptionGenerator.GetConditions (card, abilityData.Conditions));
            }

            return builder.ToString ();
        }
    }
}
