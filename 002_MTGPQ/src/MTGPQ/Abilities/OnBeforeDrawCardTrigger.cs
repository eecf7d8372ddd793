/*
 * Resolves the before-draw trigger, which only matches for the Any source type. A card checking
 * its own draw logs an error and never matches. For Any, the filter's control type decides whether
 * the drawing player must be, or must not be, the source's controller. Descriptions name the
 * player and then append the card type.
 */
using System.Linq;
using System.Text;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Abilities
{
    [TriggerResolver (TriggerType.OnBeforeDrawCard)]
    public class OnBeforeDrawCardTrigger : TriggerBase
    {
        protected override bool CheckThis (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            Debug.LogError ("[OnBeforeDrawCardTrigger] 'SourceType.This' (i.e. The card) can not draw cards!");
            return false;
        }

        protected override bool CheckAny (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // Filter is dereferenced without a null check, so this trigger needs a filter.
            // ControlType.Any skips the controller comparison entirely.
            if (abilityData.Filter.ControlType != ControlType.Any)
            {
                if (abilityData.Filter.ControlType == ControlType.Control && abilityEventData.SourceController != abilityEventData.TriggerController)
                {
                    return false;
                }
                else if (abilityData.Filter.ControlType == ControlType.DontControl && abilityEventData.SourceController == abilityEventData.TriggerController)
                {
                    return false;
                }
            }

            return true;
        }

        protected override string GetDescriptionThis (CardData card, AbilityData abilityData)
        {
            return kLogicErrorString;
        }

        protected override string GetDescriptionAny (CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder ();

            FilterData filterData = abilityData.Filter;
            builder.Append ("Whenever");

            // Example: Control yields "Whenever you will draw" followed by the text of
            // CardType.Card and a comma.
            if (filterData.ControlType == ControlType.Control)
            {
                builder.Append (" you will draw");
            }
            else if (filterData.ControlType == ControlType.DontControl)
            {
                builder.Append (" your opponent will draws");
            }
            else
            {
                builder.Append (" any player will draws");
            }
            

            builder.AppendFormat (" {0},", CardType.Card);

            return builder.ToString ();
        }

        /// <summary>
        /// Returns a fixed string instead of a noun phrase for the trigger subject.
        /// </summary>
        public override string GetTriggerSubject (CardData card, AbilityData abilityData)
        {
            return "NaN";
        }
    }
}
