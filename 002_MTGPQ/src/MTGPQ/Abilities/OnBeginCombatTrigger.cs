/*
 * Resolves the beginning-of-combat trigger for the Any source type. The filter's control type
 * limits whose combat counts. When ExcludeSelf is set and the source is a creature, that creature
 * must also be able to attack. The description picks its combat wording from the same control
 * type.
 */
using System.Linq;
using System.Text;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Abilities
{
    [TriggerResolver (TriggerType.OnBeginCombat)]
    public class OnBeginCombatTrigger : TriggerBase
    {
        protected override bool CheckThis (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            Debug.LogError ("[OnBeginCombat] 'SourceType.This' (i.e. The card) does not have a combat phase!");
            return true;
        }

        protected override bool CheckAny (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            // Control keeps only events whose trigger controller is the source's controller, and
            // DontControl keeps only the opposite. A null filter or any other type skips both
            // checks.
            if (abilityData.Filter != null && abilityData.Filter.ControlType == ControlType.Control)
            {
                if (abilityEventData.TriggerController != abilityEventData.SourceController)
                {
                    return false;
                }
            }
            else if (abilityData.Filter != null && abilityData.Filter.ControlType == ControlType.DontControl)
            {
                if(abilityEventData.TriggerController == abilityEventData.SourceController)
                {
                    return false;
                }
            }
            // Here ExcludeSelf requires the source creature to be able to attack, while
            // non-creature sources pass. The Creature component is read without a null check, so a
            // creature source must have one.
            if (abilityData.Filter != null && abilityData.Filter.ExcludeSelf && abilityEventData.SourceCard.IsCreature)
            {
                Creature card = abilityEventData.SourceCard.GetComponent<Creature>();
                if(!card.CanAttack())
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

            // These branches mirror the control checks in CheckAny, so the text matches what the
            // check accepts. A null filter falls back to the neutral wording.
            if (abilityData.Filter != null && abilityData.Filter.ControlType == ControlType.Control)
            {
                builder.Append ("At the beginning of your combat turn,");
            }
            else if (abilityData.Filter != null && abilityData.Filter.ControlType == ControlType.DontControl)
            {
                builder.Append ("At the beginning of your opponent's combat turn,");
            }
            else
            {
                builder.Append ("At the beginning of combat,");
            }

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat (" {0},", DescriptionGenerator.GetConditions (card, abilityData.Conditions));
            }

            return builder.ToString ();
        }
    }
}
