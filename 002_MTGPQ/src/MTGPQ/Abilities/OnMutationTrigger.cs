/*
 * Mutation trigger that reuses OnCastCardTrigger's event checks unchanged and only rewords its
 * descriptions. The self text gets an "On Mutation:" prefix, and the Any text has its casting
 * verbs replaced.
 */
using MTGPQ.Data;
using System;
using MTGPQ.Model;
using UnityEngine;
using Newtonsoft.Json;
using MTGPQ;
using MTGPQ.View;
using Opencoding.Console;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnMutation)]
    public class OnMutationTrigger : OnCastCardTrigger
    {
        #region Constructors
        public OnMutationTrigger() 
            : base()
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Delegates to the cast trigger, so mutation events are accepted exactly as cast events
        /// are.
        /// </summary>
        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            return base.CheckThis(abilityEventData, abilityData);
        }

        protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            return base.CheckAny(abilityEventData, abilityData);
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            return "On Mutation:" + base.GetDescriptionThis(card, abilityData);
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            // The longer phrase is replaced first; in the reverse order "is casted" would become
            // "is trigger Mutation ofed".
            return base.GetDescriptionAny(card, abilityData).
                   Replace("is casted", "triggers Mutation").
                   Replace("cast", "trigger Mutation of");
        }

        #endregion
    }
}
