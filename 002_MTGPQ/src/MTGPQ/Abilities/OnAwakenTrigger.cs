/*
 * Resolves the trigger that fires when an awaken is filled. The card's own awaken always matches.
 * For any other card, the event's trigger card must pass CardMatchesFilter, must not be the source
 * card when ExcludeSelf is set, and must satisfy the filter's control rule. Descriptions phrase
 * the event as the card's awaken being filled and call the triggering card "that card".
 */
using System.Text;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Abilities
{
    [TriggerResolver (TriggerType.OnAwaken)]
    public class OnAwakenTrigger : TriggerBase
    {
        protected override bool CheckThis (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            return true;
        }

        protected override bool CheckAny (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // The filter match runs first. The later null checks on Filter guard only the
            // ExcludeSelf and control steps.
            if (!CardMatchesFilter (abilityEventData.TriggerCard, abilityData.Filter, abilityEventData))
            {
                return false;
            }

            // When ExcludeSelf is set, the trigger and source cards are compared with ==, so an
            // ability does not fire on its own card's awaken through the Any path.
            if (abilityData.Filter != null && abilityData.Filter.ExcludeSelf && abilityEventData.TriggerCard == abilityEventData.SourceCard)
            {
                return false;
            }

            if (abilityData.Filter != null)
            {
                // Control requires the source's controller to equal the trigger's controller, and
                // DontControl requires them to differ. Any other value passes.
                switch (abilityData.Filter.ControlType)
                {
                    case ControlType.Control:
                        if (abilityEventData.SourceController != abilityEventData.TriggerController)
                        {
                            return false;
                        }

                        break;
                    case ControlType.DontControl:
                        if (abilityEventData.SourceController == abilityEventData.TriggerController)
                        {
                            return false;
                        }

                        break;
                }
            }

            return true;
        }

        protected override string GetDescriptionThis (CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder ();

            builder.AppendFormat ("When {0}'s awaken is filled,",card.Title);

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
            
            // This is appended straight after the subject so it reads as a possessive, for example
            // "Whenever <subject>'s awaken is filled,".
            builder.AppendFormat ("'s awaken is filled,");

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat (" {0},", DescriptionGenerator.GetConditions (card, abilityData.Conditions));
            }

            return builder.ToString ();

        }

        public override string GetTriggerSubject (CardData card, AbilityData abilityData)
        {
            return "that card";
        }
    }
}
