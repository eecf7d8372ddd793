/*
 * Decides whether a card entering a graveyard fires this trigger, and builds the opening words of
 * the ability's rules text. CheckThis accepts every event. CheckAny judges events about other
 * cards: it applies the ability's filter, the zone the card came from, who controls it and a
 * per-turn limit kept for each triggering card. The two description methods write the
 * "When"/"Whenever" clause that the rest of the ability text follows. GetTriggerSubject gives the
 * phrase that effects use to refer back to the card.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using UnityEngine;

using MTGPQ.Controller;
using MTGPQ.Data;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnEnterGraveyardFromAnywhere)]
    public class OnEnterGraveyardFromAnywhereTrigger : TriggerBase
    {
        public OnEnterGraveyardFromAnywhereTrigger()
        {
        }

        protected override bool CheckThis(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            return true;
        }

        protected override bool CheckAny(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            if (pAbilityData.Filter != null)
            {
                // The single trigger card is wrapped in a list so the library's list-based filter
                // routine can be reused. The source card and the event are passed along so the
                // filter can judge the card relative to the ability's owner.
                if (!Model.Library.CardsMatchesFilter(new List<Model.Card>() { pAbilityEventData.TriggerCard }, pAbilityData.Filter, pAbilityEventData.SourceCard, 1, pAbilityEventData))
                {
                    return false;
                }
                // None and Any both mean there is no zone rule. Any other value must equal the
                // card's PreviousLocation exactly.
                if (pAbilityData.Filter.LocationType == LocationType.None || pAbilityData.Filter.LocationType == LocationType.Any) { }
                else if (pAbilityEventData.TriggerCard.PreviousLocation != pAbilityData.Filter.LocationType)
                {
                    return false;
                }
                // Control needs the trigger card's controller to be the ability owner's.
                // DontControl needs a different controller. Any other value adds no controller
                // rule.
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
            // This runs even without a filter, so the per-turn limit, keyed by the trigger card's
            // instance ID, still caps how often each card can fire the ability.
            if (!pAbilityData.CanCardTriggerMaxPerTurnPerCardActivationLimit(pAbilityEventData.TriggerCard.GetInstanceID()))
            {
                return false;
            }

            return true;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("When {0} is put into a graveyard", card.Title);
            // Only None leaves out the suffix. Every other zone value, including a specific zone,
            // prints the same " from anywhere" wording.
            if (abilityData.Filter.LocationType != LocationType.None)
            {
                sb.AppendFormat(" from anywhere");
            }
            sb.Append(",");

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }

            return sb.ToString();
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            FilterData filter = abilityData.Filter;

            sb.AppendFormat("Whenever {0}", Model.DescriptionGenerator.GetSubject(filter, "card"));

            sb.AppendFormat(" enter in the graveyard,");
            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }

            return sb.ToString();
        }

        public override string GetTriggerSubject(CardData card, AbilityData abilityData)
        {
            return "that creature";
        }
    }
}
