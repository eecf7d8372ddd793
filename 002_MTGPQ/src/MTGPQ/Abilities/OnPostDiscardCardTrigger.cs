/*
 * Post-discard trigger that works only in the Any form: the self check always passes, but its
 * description is empty. When a filter exists, the Any check requires the discarded card to match
 * it. With ExcludeSelf set, the discarded card also must not be the ability's own card. A null
 * filter accepts every discard. The description names the discarding player from ControlType.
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
    [TriggerResolver(TriggerType.OnPostDiscardCard)]
    public class OnPostDiscardCardTrigger : TriggerBase
    {
        #region Constructors
        public OnPostDiscardCardTrigger()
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
            // With a null filter, every discard fires the ability.
            if (pAbilityData.Filter != null)
            {
                // The card match is checked before the self exclusion, and both must pass.
                if (!CardMatchesFilter(pAbilityEventData.TriggerCard, pAbilityData.Filter, pAbilityEventData))
                {
                    return false;
                }

                if (pAbilityData.Filter.ExcludeSelf && pAbilityEventData.TriggerCard == pAbilityEventData.SourceCard)
                {
                    return false;
                }
            }

            return true;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            // Returns an empty string, so the self form contributes no rules text.
            return string.Empty;
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            var filter = abilityData.Filter;
            sb.Append("whenever");
            // Control gives "you discard" and DontControl gives "your opponent discards"; other
            // values add no player or verb before the subject.
            if (filter.ControlType == ControlType.Control)
            {
                sb.Append(" you discard");
            }
            else if (filter.ControlType == ControlType.DontControl)
            {
                sb.Append(" your opponent discards");
            }

            sb.AppendFormat(" {0},",
                DescriptionGenerator.GetSubject(filter, "card", false));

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
