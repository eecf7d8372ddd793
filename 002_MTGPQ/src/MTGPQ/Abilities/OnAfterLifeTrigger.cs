/*
 * Extends the creature-death trigger for the afterlife event. It reuses the parent's Any-source
 * matching and writes a debug log whenever a match is reported. Descriptions read "dies or loses
 * reinforcement" and name either the card itself or a subject built from the filter.
 */
using System.Text;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Abilities
{
    [TriggerResolver (TriggerType.OnAfterlife)]
    public class OnAfterLifeTrigger : OnCreatureDieTrigger
    {
        /// <summary>
        /// The card's own afterlife always matches, and the log call runs before the method
        /// returns.
        /// </summary>
        protected override bool CheckThis (AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            OnAfterLifeTriggered ();
            return true;
        }

        protected override bool CheckAny (AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            // Matching for other cards is left entirely to OnCreatureDieTrigger. The log runs only
            // when that check passes.
            bool status = base.CheckAny (pAbilityEventData, pAbilityData);

            if (status)
            {
                OnAfterLifeTriggered ();
            }

            return status;
        }

        /// <summary>
        /// Only writes a debug line and has no effect on the match result.
        /// </summary>
        protected void OnAfterLifeTriggered ()
        {
            Debug.Log ("OnAfterLifeTriggered");
        }

		protected override string GetDescriptionThis (CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder ();

            builder.AppendFormat ("When {0} dies or loses reinforcement,", card.Title);

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat (" {0},", DescriptionGenerator.GetConditions (card, abilityData.Conditions));
            }

            return builder.ToString ();
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder();

            FilterData filterData = abilityData.Filter;
            // GetSubject builds the subject phrase from the filter, with "card" passed as the
            // noun.
            builder.AppendFormat("Whenever {0}", DescriptionGenerator.GetSubject(filterData, "card", false));            

            builder.AppendFormat(" dies or loses reinforcement,");

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat(" {0},", DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }

            return builder.ToString();
        }
    }
}
