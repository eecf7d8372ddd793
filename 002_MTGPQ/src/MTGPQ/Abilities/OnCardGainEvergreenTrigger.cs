/*
 * Resolves the trigger fired when a card gains an evergreen type, using the filter's
 * EvergreenTypeFilter to choose which types count. For the card itself, a missing type filter
 * accepts any evergreen. For other cards, a type filter is required and the trigger card must also
 * pass CardMatchesFilter. Descriptions join the filtered types with commas, and both the context
 * and trigger subjects are "it".
 */
using System.Text;
using Solmevio.Utils;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Abilities
{
    [TriggerResolver (TriggerType.OnCardGainEvergreen)]
    public class OnCardGainEvergreenTrigger : TriggerBase
    {
        protected override bool CheckThis (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // Filter is read without a null check. Only a non-null EvergreenTypeFilter narrows the
            // match, so a filter listing one type rejects an event carrying any other type.
            if (abilityData.Filter.EvergreenTypeFilter != null && !abilityData.Filter.EvergreenTypeFilter.GetEvergreenTypes().Contains(abilityEventData.EvergreenType))
            {
                return false;
            }

            return true;
        }

        protected override bool CheckAny (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // Defaults to false, so a null EvergreenTypeFilter means no Any-source event ever
            // matches.
            bool status = false;

			if(abilityData.Filter.EvergreenTypeFilter != null && abilityData.Filter.EvergreenTypeFilter.GetEvergreenTypes().Contains(abilityEventData.EvergreenType))
			{
            	// Card filtering runs only after the evergreen type has matched.
            	if (!CardMatchesFilter (abilityEventData.TriggerCard, abilityData.Filter, abilityEventData))
            	{
            	    status = false;
            	}
            	else
            	{
            	    status = true;
            	}        
			}

            return status;
        }

        protected override string GetDescriptionThis (CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder ();
            FilterData filterData = abilityData.Filter;

			if(filterData.EvergreenTypeFilter != null)
			{
            	// The filtered types are joined with a comma separator.
            	builder.AppendFormat ("When {0} gains {1} evergreen", card.Title, RenrenorArrayUtility.Join(",", filterData.EvergreenTypeFilter.EvergreenTypes.ToArray()));
			}
			else
			{
            	builder.AppendFormat ("When {0} gains evergreen", card.Title);				
			}

            // Card-type wording is added only when the type filter has at least one entry.
            if (abilityData.Filter.CardTypeFilter != null && abilityData.Filter.CardTypeFilter.CardTypes.Count > 0)
            {
                builder.AppendFormat (" to a {0}", DescriptionGenerator.GetCollection (abilityData.Filter.CardTypeFilter.CardTypes, true, BooleanOperator.Or));
            }            

            builder.Append (",");

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat (" {0},", DescriptionGenerator.GetConditions (card, abilityData.Conditions));
            }

            return builder.ToString ();
        }

        protected override string GetDescriptionAny (CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder ();
            FilterData filterData = abilityData.Filter;

            builder.AppendFormat ("Whenever {0}", DescriptionGenerator.GetSubject (filterData, "card", false));

			// With no type filter, only the subject and any conditions are written.
			if(filterData.EvergreenTypeFilter != null)
			{
            	builder.AppendFormat (" gains the {0} evergreen,", RenrenorArrayUtility.Join(",", filterData.EvergreenTypeFilter.EvergreenTypes.ToArray()));
			}
            
            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat (" {0},", DescriptionGenerator.GetConditions (card, abilityData.Conditions));
            }

            return builder.ToString ();
        }

        /// <summary>
        /// Both the context and trigger references resolve to the same pronoun.
        /// </summary>
        public override string GetContextSubject (CardData card, AbilityData abilityData)
        {
            return "it";
        }
        public override string GetTriggerSubject (CardData card, AbilityData abilityData)
        {
            return "it";
        }
    }
}
