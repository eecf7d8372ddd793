/*
 * Supplies the graveyard-leaving trigger: the TriggerResolver attribute ties the class to
 * TriggerType.OnLeaveGraveyard. The two Check overrides decide whether an event fires the ability,
 * and the two description overrides build the opening clause of its rules text. The self variant
 * accepts every event, while the Any variant tests the leaving card against the ability's filter.
 * Both description builders end in a comma so the effect text can follow, and they put the
 * ability's conditions before it when there are any.
 */
using MTGPQ.Data;
using System.Text;
using MTGPQ.Model;
using System.Linq;
using UnityEngine;
using Newtonsoft.Json;
using MTGPQ;
using MTGPQ.View;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnLeaveGraveyard)]
    public class OnLeaveGraveyardTrigger : TriggerBase
    {
        #region Constructors
        public OnLeaveGraveyardTrigger()
            : base()
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Accepts every event unconditionally; no filter or condition is checked here.
        /// </summary>
        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            return true;
        }

        protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            bool result = true;

            // With no filter, or an event that carries no trigger card, the test is skipped and
            // the event fires the ability.
            if (abilityData.Filter != null && abilityEventData.TriggerCard != null)
            {
                // Short-circuit order: the controller test runs only after the card itself
                // matches. It uses the card's own Controller rather than the event's
                // TriggerController.
                if (!CardMatchesFilter(abilityEventData.TriggerCard, abilityData.Filter, abilityEventData) ||
                    !ControllerMatchesFilter(abilityEventData.TriggerCard.Controller, abilityEventData.SourceController, abilityData.Filter))
                {
                    result = false;
                }
            }

            return result;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            // Yields "When X leaves the graveyard," where X is the title; conditions, when
            // present, go between this comma and the effect.
            sb.AppendFormat("When {0} leaves the graveyard", card.Title);

            sb.Append(",");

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

            sb.AppendFormat(" leaves the graveyard,");

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},",
                                    DescriptionGenerator.GetConditions(card, abilityData.Conditions));

            }

            return sb.ToString();
        }
        #endregion

        #region Protected Methods
        public override string GetTriggerSubject(CardData card, AbilityData abilityData)
        {
            // Fixed phrase, returned whatever the card or filter, used to refer to the card that
            // left.
            return "that creature";
        }
        #endregion
    }
}
