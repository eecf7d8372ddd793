/*
 * When this mark is removed from a card, the base removal runs first, and then a card still on the
 * battlefield leaves it. A creature that is not destroyed, or else a support, returns to its
 * owner's hand if that hand holds at most five cards. Otherwise a creature takes damage equal to
 * its current toughness and a support goes to its controller's graveyard. Each move is wrapped in
 * a CoreTask and run only when Prime returns true. Awake registers the effect's evergreen type.
 */
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Model;
using Newtonsoft.Json;
using System;
using System.Collections;
using UnityEngine;

namespace MTGPQ.Effects
{
    public class MarkedToReturn : EvergreenBase
    {
        #region Methods
        public override IEnumerator OnRemove()
        {
            // Base removal is awaited before the card is inspected.
            yield return StartCoroutine(base.OnRemove());

            Card card = GetCard();
            if (card != null && card.Location == LocationType.Battlefield)
            {
                Creature pCreature = GetComponent<Creature>();
                Support pSupport = GetComponent<Support>();

                if (pCreature != null && !pCreature.IsDestroyed)
                {
                    // The check is "at most five", so a hand of 5 still receives the card
                    // (becoming 6), while a hand of 6 sends the creature to the damage branch.
                    if (card.Owner.CardController.Player.Hand.Count <= 5)
                    {
                        CoreTask t = CoreTask.Wrap(card.Owner.CardController.DoMoveCardToHand(card));
                        if (t.Prime())
                            yield return CoroutineHelper.Instance.StartCoroutine(t);
                    }
                    else
                    {
                        // Destroy card
                        DamageInstance damage = DamageInstance.CreateFromPool(pCreature.CurrentToughness);
                        CoreTask t = CoreTask.Wrap(pCreature.DoTakeDamage(damage, card.Controller, card, true, true));
                        if (t.Prime())
                            yield return CoroutineHelper.Instance.StartCoroutine(t);
                    }
                }
                else if (pSupport != null)
                {
                    if (card.Owner.CardController.Player.Hand.Count <= 5)
                    {
                        CoreTask t = CoreTask.Wrap(card.Owner.CardController.DoMoveCardToHand(card));
                        if (t.Prime())
                            yield return CoroutineHelper.Instance.StartCoroutine(t);
                    }
                    else
                    {
                        CoreTask t = CoreTask.Wrap(card.Controller.CardController.DoMoveCardToGraveyard(card, StackPosition.Last, true, true));
                        if (t.Prime())
                            yield return CoroutineHelper.Instance.StartCoroutine(t);
                    }
                }
            }

            yield break;
        }

        /// <summary>
        /// The evergreen type is set right after base setup, so other code can identify this
        /// effect.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            SetEvergreenType(EvergreenType.MarkedToReturn);
        }
        #endregion
    }
}
