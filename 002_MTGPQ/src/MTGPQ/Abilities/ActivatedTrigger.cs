/*
 * Resolves the Activated trigger type, marked by the TriggerResolver attribute for
 * TriggerType.Activated. A card's own activation always matches, while the Any source type logs an
 * error and never matches. The text builder reads five filter fields (count, power, toughness,
 * counters, converted cost) and prints them as the suspend, amount, shield, trapped and adapt
 * parts of a short description.
 */
using System.Text;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Abilities
{
    [TriggerResolver (TriggerType.Activated)]
    public class ActivatedTrigger : TriggerBase
    {
        protected override bool CheckThis (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            return true;
        }

        protected override bool CheckAny (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // The Any source type never matches for this trigger, and the error log flags ability
            // data that is set up that way.
            Debug.LogError ("[ActivatedTrigger] 'SourceType.Any' (i.e. Cards in play) should never resolve other activated abilites!");
            return false;
        }

        protected override string GetDescriptionThis (CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder ();

            // Count, Power and Toughness are read without null checks, so the filter must supply
            // all three. Counters and ConvertedCost below are optional and stay 0 when missing.
            int suspendValue = abilityData.Filter.Count.Value;

            int trapAmount = abilityData.Filter.Power.Value;
            
            int shieldValue = abilityData.Filter.Toughness.Value;

            int trapValue = 0;
            if (abilityData.Filter.Counters != null)
            {
                trapValue = abilityData.Filter.Counters.Value;                
            }

            int adaptAmount = 0;
            if(abilityData.Filter.ConvertedCost != null)
            {
                adaptAmount = abilityData.Filter.ConvertedCost.Value;
            }

            // Example: Count 2 and Power 5 with nothing else set gives "T:<colors> Suspend 2,
            // Amount 5,". The parts always come in the order suspend, shield, amount, trapped,
            // adapt, conditions, and each ends with a comma.
            if (suspendValue > 0)
            {
                builder.AppendFormat(
                    "T:{0} Suspend {1},", DescriptionGenerator
                    .GetCollection(abilityData.Filter.ManaColorFilter.ManaColors, true, BooleanOperator.Or), suspendValue);
            }
            else
            {
                builder.AppendFormat(
                    "T:{0},",
                    DescriptionGenerator.GetCollection
                    (abilityData.Filter.ManaColorFilter.ManaColors, true, BooleanOperator.Or));
            }

            if (shieldValue > 0)
            {
                builder.AppendFormat(" Shield {0},", shieldValue);
            }

            if (trapAmount > 0)
            {
                    builder.AppendFormat(" Amount {0},", trapAmount);
            }

            // Only whether Counters is positive matters here, because its number is not printed.
            if (trapValue > 0)
            {
                builder.AppendFormat(" Trapped,");
            }

            if (adaptAmount > 0)
            {
                builder.AppendFormat(" Adapt {0},", adaptAmount);
            }

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat(" {0},", DescriptionGenerator.GetConditions (card, abilityData.Conditions));
            }

            return builder.ToString ();
        }

        protected override string GetDescriptionAny (CardData card, AbilityData abilityData)
        {
            // There is no Any-source wording, so the base class's logic-error text is returned.
            return kLogicErrorString;
        }
    }
}
