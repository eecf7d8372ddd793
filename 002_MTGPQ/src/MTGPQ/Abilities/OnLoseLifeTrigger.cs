/*
 * Supplies the life-loss trigger for TriggerType.OnLoseLife. The self variant always fires, while
 * the Any variant decides from the ability's filter. The Any variant treats an event with no
 * trigger card as life lost by something that is not a card: it lets such an event through for
 * planeswalker filters and blocks it for creature filters. The description builders produce "When
 * X loses life," or "Whenever subject loses life," followed by any conditions.
 */
using MTGPQ.Data;
using System;
using System.Text;
using MTGPQ.Model;
using System.Linq;
using UnityEngine;
using Newtonsoft.Json;
using MTGPQ;
using MTGPQ.View;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnLoseLife)]
    public class OnLoseLifeTrigger : TriggerBase
    {
        #region Constructors
        public OnLoseLifeTrigger()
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
        /// Reads Filter and its CardTypeFilter without null checks, so abilities using this trigger
        /// are expected to carry both.
        /// </summary>
        protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // A card-less event matches at once when the filter names Planeswalker, even if it
            // also names Creature, because this test comes before the creature check.
            if (abilityData.Filter.CardTypeFilter.CardTypes.Contains(CardType.Planeswalker) &&  abilityEventData.TriggerCard == null)
            {
                return true;
            }
            if (abilityEventData.TriggerCard != null && !CardMatchesFilter(abilityEventData.TriggerCard, abilityData.Filter, abilityEventData))
            {
                return false;
            }

            // Reference comparison; a card-less event is also excluded here when the source card
            // is null as well.
            if (abilityData.Filter.ExcludeSelf && abilityEventData.TriggerCard == abilityEventData.SourceCard)
            {
                return false;
            }

            // Trace: filter types {Creature} with no trigger card skip the first two checks and
            // stop here with false. Types {Artifact} with no trigger card reach the final true.
            if ((abilityEventData.TriggerCard == null) && abilityData.Filter.CardTypeFilter.CardTypes.Contains(CardType.Creature))
            {
                return false;
            }

            return true;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("When {0} loses life,", card.Title);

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

            sb.AppendFormat(" loses life,");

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
