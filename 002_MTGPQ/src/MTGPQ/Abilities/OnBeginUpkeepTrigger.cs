/*
 * Resolves the beginning-of-upkeep trigger. CheckAny accepts every upkeep without reading the
 * filter, so any controller restriction shows up only in the description text. The This source
 * type logs an error, and its description is the base logic-error string.
 */
using System.Text;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Abilities
{
    [TriggerResolver (TriggerType.OnBeginUpkeep)]
    public class OnBeginUpkeepTrigger : TriggerBase
    {
        protected override bool CheckThis (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            Debug.LogError ("[OnUpkeepTrigger] 'SourceType.This' (i.e. The card) does not have an upkeep!");
            return true;
        }

        protected override bool CheckAny (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // No controller or card filtering happens here, so every upkeep event matches for Any
            // sources.
            return true;
        }

        protected override string GetDescriptionThis (CardData card, AbilityData abilityData)
        {
            return kLogicErrorString;
        }

        protected override string GetDescriptionAny (CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder ();
            // Filter must be non-null here. Its ControlType only selects the possessive wording,
            // for example Control gives "At the beginning of your upkeep,".
            FilterData filterData = abilityData.Filter;

            builder.Append ("At the beginning of");
            if (filterData.ControlType == ControlType.Control)
            {
                builder.Append (" your");
            }
            else if (filterData.ControlType == ControlType.DontControl)
            {
                builder.Append (" your opponents");
            }
            else
            {
                builder.Append (" any players");
            }

            builder.Append (" upkeep,");

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat (" {0},", DescriptionGenerator.GetConditions (card, abilityData.Conditions));
            }

            return builder.ToString ();
        }
    }
}
