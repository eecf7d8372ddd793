/*
 * Resolves the trigger fired when a card gains mana, split by AbilityData.FromMatch. Gains that
 * come from a match must carry neither a context card nor planeswalker ability data. Other gains
 * need both for the card itself, but only one of them for any other card. The Any path then
 * applies CardMatchesFilter and ExcludeSelf to the trigger card. Descriptions name the gaining
 * player by control type.
 */
using System.Linq;
using System.Text;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Abilities
{
    [TriggerResolver (TriggerType.OnCardGainMana)]
    public class OnCardGainManaTrigger : TriggerBase
    {
        protected override bool CheckThis (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // When FromMatch is true, the event is rejected if either field is set. Otherwise it
            // is rejected unless both are set, so a gain with a context card but no planeswalker
            // data fails here.
            if (abilityData.FromMatch)
            {
                if (abilityEventData.ContextCard != null || abilityEventData.SourcePlaneswalkerAbilityData != null)
                {
                    return false;
                }
            }
            else
            {
                if (abilityEventData.ContextCard == null || abilityEventData.SourcePlaneswalkerAbilityData == null)
                {
                    return false;
                }
            }

            return true;
        }

        protected override bool CheckAny (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            if (abilityData.FromMatch)
            {
                if (abilityEventData.ContextCard != null || abilityEventData.SourcePlaneswalkerAbilityData != null)
                {
                    return false;
                }
            }
            else
            {
                // For Any sources, a non-match gain passes this step when at least one of
                // ContextCard or SourcePlaneswalkerAbilityData is set.
                if (abilityEventData.ContextCard == null && abilityEventData.SourcePlaneswalkerAbilityData == null)
                {
                    return false;
                }
            }

            if (!CardMatchesFilter (abilityEventData.TriggerCard, abilityData.Filter, abilityEventData))
            {
                return false;
            }

            // ExcludeSelf stops an ability from firing through the Any path on mana gained by its
            // own card. Filter is read here without a null check.
            if (abilityData.Filter.ExcludeSelf && abilityEventData.TriggerCard == abilityEventData.SourceCard)
            {
                return false;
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
            // ControlType chooses the player phrase, for example DontControl gives "Whenever your
            // opponent gains mana <subject>,".
            if (filterData.ControlType == ControlType.Control)
            {
                builder.Append (" you gain mana");
            }
            else if (filterData.ControlType == ControlType.DontControl)
            {
                builder.Append (" your opponent gains mana");
            }
            else
            {
                builder.Append(" any player gains mana");
            }

            builder.AppendFormat(" {0},", DescriptionGenerator.GetSubject(filterData, "card", false));

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat (" {0},", DescriptionGenerator.GetConditions (card, abilityData.Conditions));
            }

            return builder.ToString ();
        }

        /// <summary>
        /// Fixed phrase for the card that gained mana.
        /// </summary>
        public override string GetTriggerSubject (CardData card, AbilityData abilityData)
        {
            return "that card";
        }
    }
}
