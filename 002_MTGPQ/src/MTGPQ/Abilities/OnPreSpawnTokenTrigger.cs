/*
 * Decides whether a token that is about to be spawned fires an ability, and writes the rules text.
 * The card-scoped check accepts every event. CheckAny runs the shared card filter. With a filter
 * present, it then rejects self-triggers under ExcludeSelf and compares the trigger's controller
 * with the source's according to ControlType. The card-scoped description holds only the
 * conditions, and the any-source description starts in lower case.
 */
using System.Text;
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnPreSpawnToken)]
    public class OnPreSpawnTokenTrigger : TriggerBase
    {
        public OnPreSpawnTokenTrigger() : base() { }

        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            return true;
        }

        protected override bool CheckAny(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            //Check card against filter.
            if (!CardMatchesFilter(pAbilityEventData.TriggerCard, pAbilityData.Filter, pAbilityEventData))
            {
                return false;
            }

            // Each filter-based step guards for a null filter, so an ability without one is
            // limited only by CardMatchesFilter.
            if (pAbilityData.Filter != null && pAbilityData.Filter.ExcludeSelf && pAbilityEventData.TriggerCard == pAbilityEventData.SourceCard)
            {
                return false;
            }

            if (pAbilityData.Filter != null)
            {
                // Control requires the same controller for the source and the spawned token, and
                // DontControl a different one. Other values add no limit.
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
                }
            }
            return true;
        }

        /// <summary>
        /// Without conditions this returns an empty string, so the card-scoped trigger adds no
        /// lead-in of its own.
        /// </summary>
        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder();
            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat("{0},", DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }
            return builder.ToString();
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder();

            FilterData subject = abilityData.Filter;
            builder.Append("whenever");

            // Control and DontControl name who spawns. Any other value adds nothing here, so the
            // sentence goes straight to the token subject.
            if (subject.ControlType == ControlType.Control)
            {
                builder.Append(" you are about to spawn");
            }
            else if (subject.ControlType == ControlType.DontControl)
            {
                builder.Append(" your opponent is about to spawn");
            }
            builder.AppendFormat(" {0}", DescriptionGenerator.GetSubject(subject, "token", false));

            // Only ControlType.None ends the clause with a verb phrase, because no spawner was
            // named above. Other values end with a bare comma. For example, Control reads
            // "whenever you are about to spawn", then the subject, then ",".
            if (subject.ControlType == ControlType.None)
            {
                builder.Append(" is about to be casted,");
            }
            else
            {
                builder.Append(",");
            }


            // Conditions follow after a space and close with their own comma.
            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat(" {0},", DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }
            return builder.ToString();
        }
    }
}
