/*
 * Supplies the trigger for TriggerType.OnMulligan. The event checks match the trigger card against
 * the filter and honour ExcludeSelf, while the self variant fires on every event. Descriptions
 * phrase the trigger as drawing a card while the hand holds five or more cards. That number is
 * written into the text as the constant 5 rather than read from the ability data. The drawn card
 * is then referred to as "that card".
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
    [TriggerResolver(TriggerType.OnMulligan)]
    public class OnMulliganTrigger : TriggerBase
    {
        #region Constructors
        public OnMulliganTrigger()
            : base()
        {
        }
        #endregion

        #region Public Methods
        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            return true;
        }

        /// <summary>
        /// Dereferences Filter for ExcludeSelf, so abilities with this trigger are expected to
        /// define one.
        /// </summary>
        protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // The card filter is checked before the self exclusion, and either failure stops the
            // ability.
            if (!CardMatchesFilter(abilityEventData.TriggerCard, abilityData.Filter, abilityEventData))
            {
                return false;
            }

            if (abilityData.Filter.ExcludeSelf && abilityEventData.TriggerCard == abilityEventData.SourceCard)
            {
                return false;
            }

            return true;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            // The hand size in the text is always 5, whatever the ability data holds.
            sb.AppendFormat("After {0} is drawn and your hand have {1} or more cards,", card.Title, 5);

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
            sb.Append("After");
            // ControlType picks the drawing player: Control gives "you draw", DontControl gives
            // "your opponent draws", and any other value gives "any player draws".
            if (filter.ControlType == ControlType.Control)
            {
                sb.Append(" you draw");
            }
            else if (filter.ControlType == ControlType.DontControl)
            {
                sb.Append(" your opponent draws");
            }
            else
            {
                sb.Append(" any player draws");
            }

            // The filter's subject text follows the verb and is closed with a comma before the
            // hand-size clause.
            sb.AppendFormat(" {0},",
                DescriptionGenerator.GetSubject(filter, "card", false));
            sb.AppendFormat("and your hand have {0} or more cards",
                5);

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
            // Names the drawn card for the effect text that follows.
            return "that card";
        }
        #endregion
    }
}
