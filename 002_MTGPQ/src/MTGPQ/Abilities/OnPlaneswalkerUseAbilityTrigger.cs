/*
 * Trigger for TriggerType.OnPlaneswalkerUseAbility, which works only in the Any form: the self
 * variant never fires and its description reports that it is unsupported. The Any check looks only
 * at which player controls the planeswalker that used an ability. The description names that
 * planeswalker according to the filter's ControlType, then appends conditions when present.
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
    [TriggerResolver(TriggerType.OnPlaneswalkerUseAbility)]
    public class OnPlaneswalkerUseAbilityTrigger : TriggerBase
    {
        #region Constructors
        public OnPlaneswalkerUseAbilityTrigger()
            : base()
        {
        }
        #endregion

        #region Public Methods
        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // Always false, so an ability written in the self form never triggers.
            return false;
        }

        protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // No card test is made: any ability use by a controller the filter accepts fires the
            // ability.
            return ControllerMatchesFilter(abilityEventData.TriggerController, abilityEventData.SourceController, abilityData.Filter);
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            return "[This] is not supported!";
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            var filter = abilityData.Filter;
            sb.AppendFormat("Whenever ");
            // Control reads "your Planeswalker", DontControl reads "the Opponent Planeswalker",
            // and anything else reads "a Planeswalker".
            if (filter.ControlType == ControlType.Control)
            {
                sb.AppendFormat("your Planeswalker");
            }
            else if (filter.ControlType == ControlType.DontControl)
            {
                sb.AppendFormat("the Opponent Planeswalker");
            } else
            {
                sb.AppendFormat("a Planeswalker");
            }
            sb.AppendFormat(" uses Ability,");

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
