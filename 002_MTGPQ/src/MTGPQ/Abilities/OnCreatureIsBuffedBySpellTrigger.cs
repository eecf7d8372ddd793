/*
 * Fires abilities when a creature is buffed by a spell, and writes their text. CheckThis accepts
 * every event unless ExtraBoolValue is set and the context card has the same StaticID as the
 * source card; such an ability ignores buffs tied to its own card. CheckAny runs its filter tests
 * in this order: self-exclusion, counters, location, then the general card filter. It returns at
 * the first failure, and with no filter any buffed card passes.
 */
using MTGPQ.Controller;
using MTGPQ.Data;

using System.Text;

namespace MTGPQ.Abilities
{
	[TriggerResolver(TriggerType.OnCreatureIsBuffedBySpell)]
	public class OnCreatureIsBuffedBySpellTrigger : TriggerBase
	{
		protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
		{
			// Allow OnCreatureIsBuffedBySpell(this) to work if 'SourceType.This' works.
			if(abilityEventData.SourceCard != null && abilityData.ExtraBoolValue &&
				abilityEventData.ContextCard != null && abilityEventData.ContextCard.StaticID == abilityEventData.SourceCard.StaticID)
			{
				return false;
			}
			return true;
		}
		
		protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
		{
			if (abilityData.Filter == null)
			{
				return true;
			}

			if (abilityData.Filter.ExcludeSelf && abilityEventData.TriggerCard == abilityEventData.SourceCard)
			{
				return false;
			}

			if (abilityData.Filter.Counters != null)
			{
				// The counters test reads the trigger card's Stats, so an event without a trigger
				// card fails here.
				if (abilityEventData.TriggerCard == null)
					return false;
				var t = abilityEventData.TriggerCard.GetComponent<Model.Stats>();
				if (!abilityData.Filter.Counters.Check(t.Counters, null))
					return false;
			}
			
			// LocationType Any skips the location test; otherwise the trigger card must be in
			// exactly that location.
			if (abilityData.Filter.LocationType != LocationType.Any)
			{
				if (abilityData.Filter.LocationType != abilityEventData.TriggerCard.Location)
				{
					return false;
				}
			}
			
			if (!CardMatchesFilter(abilityEventData.TriggerCard, abilityData.Filter, abilityEventData))
				return false;
			
			return true;
			
		}

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            // For a card titled X the text starts "When X is buffed,".
            sb.AppendFormat("When {0} is buffed,", card.Title);

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }

            return sb.ToString();
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            // filter
            var filter = abilityData.Filter;

            sb.AppendFormat("Whenever {0}", Model.DescriptionGenerator.GetSubject(filter, "card", false));
            sb.AppendFormat(" is buffed,");

            // condition
            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns a fixed phrase for the triggering card, whatever the card or filter.
        /// </summary>
        public override string GetTriggerSubject(CardData card, AbilityData abilityData)
        {
            return "the buffed creature";
        }
    }
}
