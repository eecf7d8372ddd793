/*
 * Devotion trigger that keeps every check of the adamant trigger it extends and only rewrites the
 * rules text.
 */
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using System;
using UnityEngine;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnGainDevotion)]
    public class OnGainDevotion : OnGainAdamant
    {
        public OnGainDevotion()
        {
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            string text = base.GetDescriptionAny(card, abilityData);
            // Replace changes every "adamant" in the text, including any inside the conditions
            // clause.
            return text.Replace("adamant", "devotion");
        }
    }
}
