/*
 * Supplies the trigger for TriggerType.OnLoseReinforce, worded in descriptions as losing
 * reinforcement. The self variant always fires. When the ability has a filter, the Any variant
 * requires the event's controller, the self-exclusion flag and the trigger card all to satisfy it;
 * with no filter it accepts every event. Descriptions name the card by title or by the filter's
 * subject, then append conditions.
 */
using MTGPQ.Data;
using System.Text;
using MTGPQ.Model;
using UnityEngine;
using Newtonsoft.Json;
using MTGPQ;
using MTGPQ.View;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnLoseReinforce)]
    public class OnLoseReinforceTrigger : TriggerBase
    {
        #region Constructors
        public OnLoseReinforceTrigger()
            : base()
        {
        }
        #endregion

        #region Public Methods
        protected override bool CheckThis(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            return true;
        }

        protected override bool CheckAny(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            // A null filter means no restriction, so the event passes.
            if (pAbilityData.Filter != null)
            {
                // The event's TriggerController is compared against the source controller under
                // the filter's control setting before any card check.
                if (!ControllerMatchesFilter(pAbilityEventData.TriggerController, pAbilityEventData.SourceController, pAbilityData.Filter))
                {
                    return false;
                }

                // With ExcludeSelf set, the ability's own card losing reinforcement never fires
                // it; the comparison is by reference.
                if (pAbilityData.Filter.ExcludeSelf && pAbilityEventData.TriggerCard == pAbilityEventData.SourceCard)
                {
                    return false;
                }

                if (!CardMatchesFilter(pAbilityEventData.TriggerCard, pAbilityData.Filter, pAbilityEventData))
                {
                    return false;
                }
            }

            return true;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            // Produces "When X loses reinforcement," followed by the conditions and another comma
            // when any exist.
            sb.AppendFormat("When {0} loses reinforcement,", card.Title);

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},",
                                    DescriptionGenerator.GetConditions(card, abilityData.Conditions));

            }

            return sb.ToString();
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            var filter = abilityData.Filter;
            sb.AppendFormat("Whenever {0}",
                DescriptionGenerator.GetSubject(filter, "card", false));

            sb.AppendFormat(" loses reinforcement,");

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},",
                                    DescriptionGenerator.GetConditions(card, abilityData.Conditions));

            }

            return sb.ToString();
        }
        #endregion
    }
}
