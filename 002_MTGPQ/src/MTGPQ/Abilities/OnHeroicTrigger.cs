/*
 * Trigger resolver for the ability's source creature being among a spell's targets. With a filter
 * present, CheckAny requires the source card among the event's targets and the same controller for
 * source and trigger, and it honours ExcludeSelf. With no filter it accepts every event without
 * these tests. CheckThis accepts all events.
 */
using System.Collections.Generic;
using System.Text;

using UnityEngine;

using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnHeroic)]
    public class OnHeroicTrigger : TriggerBase
    {
        public OnHeroicTrigger()
        {
        }

        protected override bool CheckAny(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            if(pAbilityData.Filter == null)
            {
                return true;
            }
            if(!CheckSourceCardIsTarget(pAbilityEventData))
            {
                return false;
            }
            // Only spells from the source's controller count, whatever the filter's ControlType
            // says.
            if (pAbilityEventData.SourceController != pAbilityEventData.TriggerController)
            {
                return false;
            }
            if (pAbilityData.Filter.ExcludeSelf && pAbilityEventData.TriggerCard == pAbilityEventData.SourceCard)
            {
                return false;
            }
            return true;
        }

        protected override bool CheckThis(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            return true;
        }

        bool CheckSourceCardIsTarget(AbilityEventData pAbilityEventData)
        {
            // The pre-cast targets are copied into a new list, so adding the post-cast targets
            // leaves the event's own group unchanged. Cards are matched by Id, not by reference.
            List<Creature> creatures = new List<Creature>(pAbilityEventData.TargetGroup.Creatures);
            creatures.AddRange(pAbilityEventData.PostCastTargetGroup.Creatures);
            for (int i = 0; i < creatures.Count; i++)
            {
                if (creatures[i].Id == pAbilityEventData.SourceCard.Id)
                {
                    return true;
                }
            }
            return false;
        }

        protected override string GetDescriptionThis(CardData pCard, AbilityData pAbilityData)
        {
            StringBuilder sb = new StringBuilder();

            return sb.ToString();
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            FilterData filter = abilityData.Filter;

            // Fixed text; the filter and conditions are not used.
            sb.AppendFormat("Whenever this creature is target of a Spell you controll");

            return sb.ToString();
        }
    }
}
