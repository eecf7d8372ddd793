/*
 * Resets the stored spectacle mana to zero on every targeted card, including the cards behind
 * targeted creatures and supports. The list is not deduplicated, which only repeats the same zero
 * assignment. The routine then yields once and ends.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Effects;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Actions
{
    [ActionResolver(Data.ActionType.ClearSpectacleMana)]
    public class ClearSpectacleManaAction : ActionBase
    {
        public ClearSpectacleManaAction()
        {
        }

        public override IEnumerator DoResolve(AbilityEventData pAbilityEventData, Data.ActionData pActionData, TargetGroup pTargetGroup, ActionContext pActionContext)
        {
            var lCards = new List<Card>();
            lCards.AddRange(pTargetGroup.Cards);
            for (int a = 0; a < pTargetGroup.Creatures.Count; a++)
                lCards.Add(pTargetGroup.Creatures[a].Card);
            for (int a = 0; a < pTargetGroup.Supports.Count; a++)
                lCards.Add(pTargetGroup.Supports[a].Card);

            for (int a = 0; a < lCards.Count; a++)
            {
                // The spectacle value lives in the Accumulated store of the card's Mana component.
                var pMana = lCards[a].GetComponent<Mana>();
                pMana.Accumulated.StoredSpectacle = 0;
            }
            yield return null;
        }
    }
}
