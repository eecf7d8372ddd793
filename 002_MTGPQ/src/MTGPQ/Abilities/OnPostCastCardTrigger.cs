/*
 * Post-cast trigger built on OnCastCardTrigger. It replaces the parent's Any check with its own
 * chain of filter tests on the cast card and its controller, while the self check always passes.
 * The self description prefixes the parent's text with "After cast, ". The Any description is
 * built here, naming the caster from ControlType and ending with a comma so the effect can follow.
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
    [TriggerResolver(TriggerType.OnPostCastCard)]
    public class OnPostCastCardTrigger : OnCastCardTrigger
    {
        #region Constructors
        public OnPostCastCardTrigger() 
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
        /// Runs each filter test in turn and returns false at the first failure. TriggerCard,
        /// Filter and Filter.ManaColorFilter are dereferenced without checks, so the event must
        /// carry a card and the filter must define them.
        /// </summary>
        protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            if (!ControllerMatchesFilter(abilityEventData.TriggerController, abilityEventData.SourceController, abilityData.Filter))
            {
                return false;
            }

            // Reference comparison of the cast card with the ability's own card.
            if (abilityData.Filter.ExcludeSelf && abilityEventData.TriggerCard == abilityEventData.SourceCard)
            {
                return false;
            }

            if (!abilityEventData.TriggerCard.SatisfiesFilter(abilityData.Filter.CardId))
            {
                return false;
            }

            // A null cost bound skips the test; otherwise the card's converted casting cost must
            // pass it.
            if (abilityData.Filter.ConvertedCost != null &&
                !abilityData.Filter.ConvertedCost.Check(abilityEventData.TriggerCard.Mana.ConvertedCastingCost))
            {
                return false;
            }

            // The same rule applies to the part of the casting cost still remaining.
            if (abilityData.Filter.ConvertedCostRemaining != null &&
                !abilityData.Filter.ConvertedCostRemaining.Check(abilityEventData.TriggerCard.Mana.ConvertedCastingCostRemaining))
            {
                return false;
            }

            // The colour test reads the card's Mana component and combines the filter's colours
            // using its Operator.
            if (!abilityEventData.TriggerCard.GetComponent<Mana>().ContainsAnyColor(abilityData.Filter.ManaColorFilter.ManaColors, abilityData.Filter.ManaColorFilter.Operator))
            {
                return false;
            }

            if (!abilityEventData.TriggerCard.SatisfiesFilter(abilityData.Filter.CardTypeFilter))
            {
                return false;
            }

            if (!abilityEventData.TriggerCard.SatisfiesFilter(abilityData.Filter.CardSubTypeFilter))
            {
                return false;
            }

            // HistoricFilterType feeds both the evergreen test here and the separate historic test
            // below.
            if (!abilityEventData.TriggerCard.SatisfiesFilter(abilityData.Filter.EvergreenTypeFilter, abilityData.Filter.HistoricFilterType))
            {
                return false;
            }

            if (!abilityEventData.TriggerCard.SatisfiesFilter(abilityData.Filter.HistoricFilterType))
            {
                return false;
            }

            return true;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            return "After cast, " + base.GetDescriptionThis(card, abilityData);
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            var filter = abilityData.Filter;
            sb.Append("after");
            // Only Control and DontControl name a caster; any other value leaves the subject to
            // stand alone.
            if (filter.ControlType == ControlType.Control)
            {
                sb.Append(" you cast");
            }
            else if (filter.ControlType == ControlType.DontControl)
            {
                sb.Append(" your opponent casts");
            }

            sb.AppendFormat(" {0}",
                DescriptionGenerator.GetSubject(filter, "card", false));

            // Example: with Any the text is "after {subject} is casted,", and with Control it is
            // "after you cast {subject},".
            if (filter.ControlType == ControlType.Any)
            {
                sb.Append(" is casted,");
            } else
            {
                sb.Append(",");
            }

            if(abilityData.Conditions!=null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},",
                                    DescriptionGenerator.GetConditions(card, abilityData.Conditions));

            }

            return sb.ToString();
        }
        #endregion
    }
}
