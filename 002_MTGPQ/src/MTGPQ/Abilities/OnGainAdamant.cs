/*
 * Trigger resolver for a player gaining adamant in a set of mana colors; OnGainDevotion also
 * builds on it. Only CheckAny does real work. It requires a filter and applies the controller
 * relation between the triggering player and the ability's owner. It then compares the event's
 * Colors with the filter's ManaColorFilter under that filter's boolean operator. CheckThis accepts
 * everything and GetDescriptionThis returns a fixed placeholder, so only the Any form has
 * meaningful text.
 */
using System.Linq;
using System.Text;

using UnityEngine;

using MTGPQ.Controller;
using MTGPQ.Data;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnGainAdamant)]
    public class OnGainAdamant : TriggerBase
    {
        public OnGainAdamant()
        {
        }

        protected override bool CheckAny(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            // With no filter there is nothing to compare, so the trigger never fires.
            if (pAbilityData.Filter == null)
            {
                return false;
            }

            if (pAbilityData.Filter.ControlType != ControlType.Any)
            {
                if (pAbilityData.Filter.ControlType == ControlType.Control && pAbilityEventData.TriggerController != pAbilityEventData.SourceController)
                {
                    return false;
                }
                else if (pAbilityData.Filter.ControlType == ControlType.DontControl && pAbilityEventData.TriggerController == pAbilityEventData.SourceController)
                {
                    return false;
                }
            }

            // This stays false for any operator other than Or, And and Non, so an unhandled
            // operator never fires.
            bool matched = false;

            switch (pAbilityData.Filter.ManaColorFilter.Operator)
            {
                // Or fires when at least one event color is in the filter list, so an empty filter
                // list never fires. With filter [A, B] and event colors [B], B is found and the
                // loop stops.
                case BooleanOperator.Or:
                    foreach (var manaColor in pAbilityEventData.Colors)
                    {
                        if (!pAbilityData.Filter.ManaColorFilter.ManaColors.Contains(manaColor))
                        {
                            continue;
                        }

                        matched = true;
                        break;
                    }
                    break;
                // And needs every filter color among the event colors. Filter [A, B] against event
                // colors [B] fails on A. An empty filter list passes.
                case BooleanOperator.And:
                    foreach (var manaColor in pAbilityData.Filter.ManaColorFilter.ManaColors)
                    {
                        if (!pAbilityEventData.Colors.Contains(manaColor))
                        {
                            return false;
                        }
                    }
                    matched = true;
                    break;
                // Non needs no filter color among the event colors. Filter [A, B] passes against
                // event colors [C] and fails against [B].
                case BooleanOperator.Non:
                    foreach (var manaColor in pAbilityData.Filter.ManaColorFilter.ManaColors)
                    {
                        if (pAbilityEventData.Colors.Contains(manaColor))
                        {
                            return false;
                        }
                    }
                    matched = true;
                    break;
            }

            return matched;
        }

        protected override bool CheckThis(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            return true;
        }

        protected override string GetDescriptionThis(CardData pCard, AbilityData pAbilityData)
        {
            StringBuilder sb = new StringBuilder("Not Support This");

            return sb.ToString();
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            FilterData filter = abilityData.Filter;

            // Any gives "any", Control gives "you" and every other ControlType gives "your
            // opponent". Colors are joined with commas and no spaces, for example "Whenever you
            // gain adamant A,B,".
            if (abilityData.Filter.ControlType == ControlType.Any)
            {
                sb.AppendFormat("Whenever any");
            }
            else if (abilityData.Filter.ControlType == ControlType.Control)
            {
                sb.AppendFormat("Whenever you");
            }
            else
            {
                sb.AppendFormat("Whenever your opponent");
            }
            string[] colorText = new string[filter.ManaColorFilter.ManaColors.Count];
            for (int i = 0; i < filter.ManaColorFilter.ManaColors.Count; i++)
            {
                colorText[i] = filter.ManaColorFilter.ManaColors[i].ToString();
            }

            sb.AppendFormat(" gain adamant {0},", string.Join(",", colorText));
            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }

            return sb.ToString();
        }
    }
}
