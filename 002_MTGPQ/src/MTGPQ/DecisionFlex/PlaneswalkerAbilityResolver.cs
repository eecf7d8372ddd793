/*
 * Resolves a planeswalker ability by running a fresh decision on every Execute and reporting
 * whether the resulting selection is valid; nothing is cached between calls.
 */
using System;
using TenPN.DecisionFlex;
using MTGPQ.AI;
using UnityEngine;

namespace MTGPQ.DecisionFlex
{
    public class PlaneswalkerAbilityResolver : DecisionTicker, IPlaneswalkerAbilityResolver
    {
        public PlaneswalkerAbilityResolver() : base()
        {
        }

        public System.String Name
        {
            get { return gameObject.name; }
        }

        public System.Boolean Execute()
        {
            MakeDecision();
            return Selection.IsValid;
        }
    }
}
