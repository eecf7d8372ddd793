/*
 * Resolves a move-card action in three passes. First, for each targeted player, it scans the hand,
 * graveyard or library named by the target filter and moves matching cards until Count is reached.
 * Next, targeted cards, supports and creatures go into their owner's staging zone, are moved from
 * there to the destination, and any card still in staging afterwards goes back to the filter's
 * zone. Each move is recorded as MoveData before it happens, so the move's starting zone is kept.
 * That list then feeds the combat log, TargetGroupResult and the protection-colour update. Staging
 * must run before the destination moves, because only cards in Staging or Battlefield take part in
 * the later passes.
 */
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Conditions;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using MTGPQ.Utilities;
using MTGPQ.View;
using Solmevio.Utils.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.Actions
{
    /// <summary>
    /// The ActionResolver attribute ties this class to ActionType.MoveCard; the resolution logic is
    /// all in DoResolve.
    /// </summary>
    [ActionResolver(ActionType.MoveCard)]
    public class MoveCardAction : ActionBase
    {
        public MoveCardAction()
        {

        }

        /// <summary>
        /// Coroutine that yields each wrapped sub-task in turn, so moves, VFX and triggers run one
        /// after another. The destination is actionData.LocationType and the source zone is
        /// actionData.TargetFilter.LocationType. Each move is appended to lMoveData, which is
        /// processed only at the end.
        /// </summary>
        public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
        {
            // Collects every move made by any pass. A MoveData reads the card's Location when it
            // is built, so entries are created just before the move call they describe.
            List<MoveData> lMoveData = new List<MoveData>();
            // Flag value 1 in ExtraBoolBitwise is passed to MoveCardToSwap as its extra true
            // argument in all three Swap branches.
            bool dontChangePreviousLocation = actionData.ExtraBoolBitwise.Has((short)1);
            foreach (var player in targetGroup.Players)
            {
                int iCardCount = 0;
                // The scanned zone comes from the filter unless the target is the ability's own
                // card; in that case the zone is wherever the source card currently sits in its
                // controller's zones.
                LocationType targetLocation = actionData.TargetFilter.LocationType;
                if (actionData.TargetType == TargetType.Self) 
                    targetLocation = abilityEventData.SourceCard.Controller.Player.GetCardLocation( abilityEventData.SourceCard );

                // Only Hand, Graveyard and Library are scanned here; any other filter zone leaves
                // this player with no moves in the first pass.
                switch ( targetLocation )
                {
                    case LocationType.Hand:
                        {
                            // The count and list are captured once before the loop; iteration is
                            // bounded by the count taken at that moment.
                            int handCount = player.Player.Hand.Count;
                            List<Card> cards = player.Player.Hand.GetCards();
                            iCardCount = 0;
                            for (int i = 0; i < handCount; i++)
                            {
                                Card pCard = cards[i];
                                // A card with an active fetch replacement gets the Instead actions
                                // run and is not moved or counted.
                                if (WillPreventFetchCard(actionData, pCard))
                                {
                                    yield return CoreTask.Wrap(PreventFetchCard(actionData, abilityEventData, targetGroup, pCard));
                                    continue;
                                }
                                // A card must pass all four filters (type, subtype, evergreen with
                                // historic mode, tag) to be moved.
                                if (pCard.SatisfiesFilter(actionData.TargetFilter.CardTypeFilter)
                                && pCard.SatisfiesFilter(actionData.TargetFilter.CardSubTypeFilter)
                                && pCard.SatisfiesFilter(actionData.TargetFilter.EvergreenTypeFilter, actionData.TargetFilter.HistoricFilterType)
                                 && pCard.SatisfiesFilter(actionData.TargetFilter.CardTagFilter))

                                {
                                    // From the hand only Graveyard and Library destinations are
                                    // handled; a matching card with any other destination stays
                                    // and is not counted.
                                    if (actionData.LocationType == LocationType.Graveyard)
                                    {
                                        lMoveData.Add(new MoveData(pCard, LocationType.Graveyard));
                                        yield return CoreTask.Wrap(player.CardController.DoMoveCardToGraveyard(pCard, actionData.PositionInStack, true, true));
                                        iCardCount++;
                                    }
                                    else if (actionData.LocationType == LocationType.Library)
                                    {
                                        lMoveData.Add(new MoveData(pCard, LocationType.Library));
                                        yield return CoreTask.Wrap(player.CardController.DoMoveCardToLibrary(pCard, actionData.PositionInStack));
                                        iCardCount++;
                                    }
                                }
                                // The limit is checked after every examined card, matched or not.
                                // With Count 2 and matches at indices 1 and 3 of a five-card hand,
                                // the loop stops at index 3. With Count 0, it stops after the
                                // first card.
                                if (iCardCount >= actionData.Count)
                                    break;
                            }
                        }
                        break;
                    case LocationType.Graveyard:
                        {
                            int graveyardCount = player.Player.Graveyard.Count;
                            List<Card> cards = player.Player.Graveyard.GetCards();
                            iCardCount = 0;
                            for (int i = 0; i < graveyardCount; i++)
                            {
                                Card pCard = cards[i];
                                // Every graveyard creature is healed before the filter check, so
                                // non-matching creatures are healed too. For a double-sided card,
                                // its source card's creature is healed as well.
                                if (pCard.IsCreature)
                                {
                                    Creature pCreature = pCard.GetComponent<Creature>();
                                    pCreature.Heal();

                                    DoubleSidedBase transform = pCreature.Card.GetComponent<DoubleSidedBase>();
                                    if (transform != null)
                                        transform.SourceCard.GetComponent<Creature>().Heal();
                                }
                                if (pCard.SatisfiesFilter(actionData.TargetFilter.CardTypeFilter)
                                && pCard.SatisfiesFilter(actionData.TargetFilter.CardSubTypeFilter)
                                && pCard.SatisfiesFilter(actionData.TargetFilter.EvergreenTypeFilter, actionData.TargetFilter.HistoricFilterType)
                                 && pCard.SatisfiesFilter(actionData.TargetFilter.CardTagFilter))

                                {
                                    // A card goes to the hand only while the hand is below
                                    // kMaxHandSize. Once it is full, matching cards fail this
                                    // test; they still move if the destination is Library.
                                    if (actionData.LocationType == LocationType.Hand && player.Player.Hand.Count < Constants.kMaxHandSize)
                                    {
                                        lMoveData.Add(new MoveData(pCard, LocationType.Hand));
                                        // A buried card has its stored mana cleared and its cost
                                        // permanently re-modified using its converted casting
                                        // cost, before it leaves the graveyard.
                                        if (pCard.HasBuried())
                                        {
                                            pCard.Mana.Clear();
                                            yield return CoreTask.Wrap(ModifyCostAction.DoModifyCost(pCard, pCard.Mana.Data.GetConvertedCastingCost(), pCard.Controller, pCard, null, false, DurationType.Permanent, 0, false, true));
                                        }
                                        // ExtraBoolValue is forwarded unchanged as the hand-move
                                        // option.
                                        yield return CoreTask.Wrap(player.CardController.DoMoveCardToHand(pCard, actionData.ExtraBoolValue));
                                        iCardCount++;
                                    }
                                    else if (actionData.LocationType == LocationType.Library)
                                    {
                                        lMoveData.Add(new MoveData(pCard, LocationType.Library));
                                        if (pCard.HasBuried())
                                        {
                                            pCard.Mana.Clear();
                                            yield return CoreTask.Wrap(ModifyCostAction.DoModifyCost(pCard, pCard.Mana.Data.GetConvertedCastingCost(), pCard.Controller, pCard, null, false, DurationType.Permanent, 0, false, true));
                                        }
                                        yield return CoreTask.Wrap(player.CardController.DoMoveCardToLibrary(pCard, actionData.PositionInStack));
                                        iCardCount++;
                                    }
                                }
                                if (iCardCount >= actionData.Count)
                                    break;
                            }
                        }
                        break;
                    case LocationType.Library:
                        // The library may be topped up with cards fitting the filter and Count
                        // before scanning, so there can be enough matching cards to fetch.
                        if (player.Player.Library.ShouldReplenishLibrary(actionData.TargetFilter, actionData.Count, null, abilityEventData))
                        {
                            player.Player.GenerateLibraryCards( false,  actionData.TargetFilter, actionData.Count, null, abilityEventData);
                        }
                        // The count is read after any replenish, so freshly generated cards are
                        // included in the scan.
                        int libCount = player.Player.Library.Count;
                        {
                            List<Card> cards = player.Player.Library.GetCards();
                            iCardCount = 0;

                            for (int i = 0; i < libCount; i++)
                            {
                                Card pCard = cards[i];

                                if (pCard.SatisfiesFilter(actionData.TargetFilter.CardTypeFilter)
                                && pCard.SatisfiesFilter(actionData.TargetFilter.CardSubTypeFilter)
                                && pCard.SatisfiesFilter(actionData.TargetFilter.EvergreenTypeFilter, actionData.TargetFilter.HistoricFilterType)
                                 && pCard.SatisfiesFilter(actionData.TargetFilter.CardTagFilter))
                                {
                                    // Card art is loaded before any move, since cards taken from
                                    // the library may be shown in hand or graveyard.
                                    player.CardController.LoadCardArt(pCard);
                                    // A matching card is counted only when it actually moves; with
                                    // a full hand and a Hand destination, nothing moves and the
                                    // scan continues.
                                    if (actionData.LocationType == LocationType.Hand && player.Player.Hand.Count < Constants.kMaxHandSize)
                                    {
                                        lMoveData.Add(new MoveData(pCard, LocationType.Hand));
                                        yield return CoreTask.Wrap(player.CardController.DoMoveCardToHand(pCard, actionData.ExtraBoolValue));
                                        iCardCount++;
                                    }
                                    else if (actionData.LocationType == LocationType.Graveyard)
                                    {
                                        lMoveData.Add(new MoveData(pCard, LocationType.Graveyard));
                                        yield return CoreTask.Wrap(player.CardController.DoMoveCardToGraveyard(pCard, actionData.PositionInStack, true, true));
                                        iCardCount++;
                                    }
                                
                                    // The configuration switch is read for every matching card.
                                    // The alternative mode adds one card whenever no card with the
                                    // same StaticID remains in the library. The default adds one
                                    // only when the library has run empty.
                                    bool bUseAlternativeReplenish = GameUtility.GetConfigurationValueBool("use_alternative_replenish", false);
                                    if (bUseAlternativeReplenish)
                                    {
                                        if (pCard != null && player.Player.Library.FindCardByStaticID(pCard.StaticID) == null)
                                            player.Player.GenerateLibraryCards( false, null, 1, null, null );
                                    }
                                    else 
                                    {
                                        if (player.Player.Library.Count <= 0) {
                                            player.Player.GenerateLibraryCards( false, null, 1, null, null );
                                        }
                                    }
                                }
                                // Stops once Count cards have moved, as in the other zones; the
                                // replenish above has already run for the last matching card.
                                if (iCardCount >= actionData.Count)
                                    break;
                            }
                        }
                        break;
                }
                
            }

            // Back by a list , because: if we do want to fetch a card from the library and put it in play, it won't be in the stack, thus this group will be empty, but the library will be replenished, thus 'resurrecting' the card.
            List<Card> targetCards = new List<Card>();
            // Targeted cards are merged with the cards behind targeted supports, skipping
            // duplicates. Cards [A] plus supports on A and B give [A, B].
            targetCards.AddRange(targetGroup.Cards);
            for (int iOther = 0; iOther < targetGroup.Supports.Count; iOther++)
            {
                if (!targetCards.Contains(targetGroup.Supports[iOther].Card))
                    targetCards.Add(targetGroup.Supports[iOther].Card);
            }

            for (int i = 0; i < targetCards.Count; i++)
            {
                Card pCard = targetCards[i];
                // Fetch replacements are checked per target; a replaced card skips staging and
                // every later pass for this list.
                if (WillPreventFetchCard(actionData, pCard))
                {
                    yield return CoreTask.Wrap(PreventFetchCard(actionData, abilityEventData, targetGroup, pCard));
                    continue;
                }
                LocationType eLocation = pCard.Location;
                // Battlefield cards are not staged and are moved straight from the battlefield in
                // the pass below; tokens already out of the game are skipped entirely.
                if (eLocation == LocationType.Battlefield || (pCard.IsToken && eLocation == LocationType.OutOfGame)) continue;

                // A card milled from the library into the graveyard needs its art loaded, since it
                // becomes visible.
                if (actionData.LocationType == LocationType.Graveyard && eLocation == LocationType.Library)
                    pCard.Owner.CardController.LoadCardArt(pCard);

                // A card leaving the hand plays the discard VFX while its mini-card view is
                // hidden, then the view is restored before staging.
                if (eLocation == LocationType.Hand)
                {
                    UGUIMiniCardView cardView = pCard.Controller.CardController.MiniCardHandView.GetMiniCardView(pCard);
                    if (cardView != null) cardView.Hide(true);

                    yield return CoreTask.Wrap(VFXFactory.Instance.DoDiscardVFX(pCard));

                    if (cardView != null) cardView.Hide(false);
                }
                // Staging makes every non-battlefield target share one intermediate zone, so the
                // next pass only has to test for Staging or Battlefield.
                pCard.Owner.Player.Staging.AddCard(pCard, StackPosition.Last);
                if(eLocation == LocationType.Hand)
                {
                    // The hand view is refreshed only when the card is headed for exile or the
                    // graveyard; other destinations refresh later through their own move calls.
                    if(actionData.LocationType == LocationType.Exile || actionData.LocationType == LocationType.Graveyard)
                        pCard.Owner.CardController.UpdateView(true);
                }    
            }
            // Targeted creatures are staged by the same rule as cards, so creatures not on the
            // battlefield reach the creature pass from Staging.
            for (int i = 0; i < targetGroup.Creatures.Count; i++)
            {
                Card pCard = targetGroup.Creatures[i].Card;
                LocationType eLocation = pCard.Location;
                if (eLocation == LocationType.Battlefield || (pCard.IsToken && eLocation == LocationType.OutOfGame)) continue;

                if (eLocation == LocationType.Graveyard && eLocation == LocationType.Hand)
                {
                    UGUIMiniCardView cardView = pCard.Controller.CardController.MiniCardHandView.GetMiniCardView(pCard);
                    if (cardView != null) cardView.Hide(true);

                    yield return CoreTask.Wrap(VFXFactory.Instance.DoDiscardVFX(pCard));

                    if (cardView != null) cardView.Hide(false);
                }

                pCard.Owner.Player.Staging.AddCard(pCard, StackPosition.Last);
            }

            // Ensure correct ordering.
            if (actionData.LocationType == LocationType.Library && actionData.TargetFilter.LocationType == LocationType.Library)
            {
                // Cards are placed one at a time at PositionInStack. For a library-to-library
                // move, the list order therefore decides the final order in the library, so the
                // list is flipped first.
                targetCards.Reverse();
            }

            for (int i = 0; i < targetCards.Count; i++)
            {
                Card pCard = targetCards[i];

                // Cards that stayed outside Staging and Battlefield, such as those whose fetch was
                // replaced or tokens already out of the game, get no destination move here.
                if (pCard.Location == LocationType.Staging || pCard.Location == LocationType.Battlefield)
                {
                    // A support that can't be destroyed is left in place unless its
                    // PreviousLocation is Event.
                    if (pCard.IsSupport && pCard.HasCantBeDestroyed)
                    {
                        if (pCard.PreviousLocation != LocationType.Event)
                        {
                            continue;
                        }
                    }

                    if (actionData.LocationType == LocationType.Exile)
                    {
                        // A card that can't be exiled is skipped entirely, including the
                        // graveyard-leave triggers and library replenish below for this card.
                        if (pCard.HasCantBeExiled)
                            continue;
                        lMoveData.Add(new MoveData(pCard, LocationType.Exile));
                        yield return CoreTask.Wrap(pCard.Owner.CardController.DoMoveCardToExile(pCard, abilityEventData.SourceController));
                    }
                    else if (actionData.LocationType == LocationType.Graveyard)
                    {
                        lMoveData.Add(new MoveData(pCard, LocationType.Graveyard));
                        yield return CoreTask.Wrap(pCard.Owner.CardController.DoMoveCardToGraveyard(pCard, actionData.PositionInStack, true, true));
                    }
                    else if (actionData.LocationType == LocationType.Library)
                    {
                        lMoveData.Add(new MoveData(pCard, LocationType.Library));
                        yield return CoreTask.Wrap(pCard.Owner.CardController.DoMoveCardToLibrary(pCard, actionData.PositionInStack));

                        // Creatures returned to the library are healed after the move, including
                        // the source creature of a double-sided card, so they come back undamaged.
                        if (pCard.gameObject != null && pCard.IsCreature)
                        {
                            Creature pCardCreature = pCard.GetComponent<Creature>();

                            pCardCreature.Heal();

                            DoubleSidedBase transform = pCardCreature.Card.GetComponent<DoubleSidedBase>();
                            if (transform != null)
                            {
                                Creature pTransformSourceCardCreature = transform.SourceCard.GetComponent<Creature>();
                                if (pTransformSourceCardCreature != null)
                                {
                                    pTransformSourceCardCreature.Heal();
                                }
                            }
                        }
                    }
                    else if (actionData.LocationType == LocationType.Hand)
                    {
                        // The hand limit is checked against the owner's hand. ForcedAction
                        // bypasses it.
                        int iHandCount = pCard.Owner.Player.Hand.Count;
                        bool bForced = actionData.ForcedAction;

                        if (bForced || iHandCount < Constants.kMaxHandSize)
                        {
                            lMoveData.Add(new MoveData(pCard, LocationType.Hand));
                            CardController ownerCardController = pCard.Owner.CardController;
                            // The return-to-hand VFX plays only for creatures bounced from the
                            // battlefield, before the actual move.
                            if (actionData.TargetFilter.LocationType == LocationType.Battlefield && pCard.IsCreature)
                            {
                                yield return CoreTask.Wrap(VFXFactory.DoReturnToHand(pCard));
                            }
                            // The third argument is true only for library fetches without
                            // TriggerDraw. With TriggerDraw set, OnDrawCard triggers are run after
                            // the move instead.
                            bool triggerFetch = actionData.TargetFilter.LocationType == LocationType.Library;
                            yield return CoreTask.Wrap(pCard.Owner.CardController.DoMoveCardToHand(pCard, actionData.ExtraBoolValue, triggerFetch && !actionData.TriggerDraw));

                            if (pCard.gameObject != null && pCard.IsCreature)
                            {
                                Creature pCardCreature = pCard.GetComponent<Creature>();
                                pCardCreature.Heal();

                                DoubleSidedBase transform = pCardCreature.Card.GetComponent<DoubleSidedBase>();
                                if (transform != null)
                                {
                                    Creature pTransformSourceCardCreature = transform.SourceCard.GetComponent<Creature>();
                                    if (pTransformSourceCardCreature != null)
                                    {
                                        pTransformSourceCardCreature.Heal();
                                    }
                                }
                            }

                            if (actionData.TargetFilter.LocationType == LocationType.Library && actionData.TriggerDraw) {
                                yield return CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(abilityEventData, TriggerType.OnDrawCard));
                            }

                            // The owner controller was captured before the move, so this refresh
                            // targets the owner who received the card.
                            ownerCardController.UpdateView(true);

                        } else {
                            // With a full hand and no ForcedAction, a support still on the
                            // battlefield is destroyed instead: a destroy trail plays, then it
                            // goes to the bottom of its controller's graveyard. Indestructible
                            // supports are left in place.
                            if (pCard.IsSupport && pCard.Location == LocationType.Battlefield){
                                if (pCard.IsSupport && pCard.HasCantBeDestroyed) {
                                    continue;
                                }
                                lMoveData.Add(new MoveData(pCard, LocationType.Battlefield));
                                yield return VFXFactory.CreateDestroyTrail(GetTrailOrigin(abilityEventData), VFXFactory.GetCardPosition(pCard));
                                yield return CoreTask.Wrap(pCard.Controller.CardController.DoMoveCardToGraveyard(pCard, StackPosition.Last, true, true));
                            }
                        }
                    }
                    else if (actionData.LocationType == LocationType.Battlefield)
                    {
                        lMoveData.Add(new MoveData(pCard, LocationType.Battlefield));

                        // Spells are cast with their cast ability enabled; other card types are
                        // cast without it.
                        bool doCastAbility = pCard.IsSpell;

                        if (pCard.IsCreature)
                        {
                            Creature pCardCreature = pCard.GetComponent<Creature>();
                            pCardCreature.Heal();

                            DoubleSidedBase transform = pCardCreature.Card.GetComponent<DoubleSidedBase>();
                            if (transform != null)
                            {
                                Creature pTransformSourceCardCreature = transform.SourceCard.GetComponent<Creature>();
                                if (pTransformSourceCardCreature != null)
                                {
                                    pTransformSourceCardCreature.Heal();
                                }
                            }
                        }

                        // Chroma - Clear BEFORE the card is moved to the battlefield.
                        if (!actionData.ExtraBoolValue)
                        {
                            // The card is cleared before entering the battlefield unless
                            // ExtraBoolValue is set, per the Chroma comment above.
                            yield return CoreTask.Wrap(pCard.Owner.CardController.DoClearCard(pCard, false, false));
                        }

                        // Cards returning from the graveyard or exile also have their stored mana
                        // cleared.
                        bool clearStoredMana = pCard.PreviousLocation == LocationType.Graveyard || pCard.PreviousLocation == LocationType.Exile;
                        if (clearStoredMana)
                        {
                            yield return CoreTask.Wrap(pCard.Controller.CardController.DoClearCardMana(pCard));
                        }
                        pCard.Owner.CardController.LoadCardArt(pCard);
                        bool doEnterBattlefield = actionData.DontActivateEnterBattlefield;
                        // The fourth argument is the negation of DontActivateEnterBattlefield, so
                        // enter-the-battlefield effects run unless that flag is set.
                        yield return CoreTask.Wrap(pCard.Owner.CardController.DoCastCard(pCard, true, doCastAbility, !doEnterBattlefield, actionData.GetReinforcementCountParameter()));
                    }
                    else if (actionData.LocationType == LocationType.Swap)
                    {
                        // For Swap, ExtraBoolValue means clear the card first; the Battlefield
                        // branch uses the opposite meaning.
                        if (actionData.ExtraBoolValue)
                        {
                            yield return CoreTask.Wrap(pCard.Controller.CardController.DoClearCard(pCard, false, false));
                        }
                        if (dontChangePreviousLocation)
                        {
                            pCard.Controller.CardController.Player.MoveCardToSwap(pCard, true);
                        }
                        else
                        {
                            pCard.Controller.CardController.Player.MoveCardToSwap(pCard);
                        }
                    }
                    else if (actionData.LocationType == LocationType.OutOfGame)
                    {
                        yield return CoreTask.Wrap(pCard.Controller.CardController.DoMoveCardToOutOfGame(pCard, true));
                    }

                    // Any card whose PreviousLocation is Graveyard fires OnLeaveGraveyard with a
                    // cloned event whose TriggerCard is this card. Buried cards have their cost
                    // reset first, as in the first pass.
                    if (pCard.PreviousLocation == LocationType.Graveyard)
                    {
                        AbilityEventData pTriggerEvent = abilityEventData.Clone();
                        pTriggerEvent.TriggerCard = pCard;
                        if (pCard.HasBuried())
                        {
                            pCard.Mana.Clear();
                            yield return CoreTask.Wrap(ModifyCostAction.DoModifyCost(pCard, pCard.Mana.Data.GetConvertedCastingCost(), pCard.Controller, pCard, null, false, DurationType.Permanent, 0, false, true));
                        }
                        yield return CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pTriggerEvent, TriggerType.OnLeaveGraveyard));
                    }
                }

                // This runs for every target card, moved or not, whose PreviousLocation is
                // Library. The alternative mode replaces a card only when no copy of its StaticID
                // remains. The default tops up by filter and Count, or adds one card when the
                // library is empty.
                if (pCard.PreviousLocation == LocationType.Library)
                {
                    bool bUseAlternativeReplenish = GameUtility.GetConfigurationValueBool("use_alternative_replenish", false);
                    if (bUseAlternativeReplenish)
                    {
                        if (pCard != null && pCard.Controller.Player.Library.FindCardByStaticID(pCard.StaticID) == null)
                        {
                            pCard.Controller.Player.GenerateLibraryCards( false, null, 1, null, null );
                        }
                    }
                    else
                    {
                        if (pCard.Controller.Player.Library.ShouldReplenishLibrary(actionData.TargetFilter, actionData.Count, null, abilityEventData))
                        {
                            pCard.Controller.Player.GenerateLibraryCards( false, actionData.TargetFilter, actionData.Count, null, abilityEventData);
                        }
                        else if (pCard.Controller.Player.Library.Count <= 0)
                        {
                            pCard.Controller.Player.GenerateLibraryCards( false, null, 1, null, null );
                        }
                    }
                }

            }

            // Set when a creature is destroyed because a hand was full, so the destroyed-creature
            // cleanup runs once after the loop.
            bool destroyedCard = false;
            for (int i = 0; i < targetGroup.Creatures.Count; i++)
            {
                Card pCard = targetGroup.Creatures[i].Card;
                
                // Creatures that were not staged or left on the battlefield, such as tokens
                // already out of the game, are ignored.
                if (pCard.Location == LocationType.Staging || pCard.Location == LocationType.Battlefield)
                {
                    // Every handled creature is healed before it moves, including the source
                    // creature behind a double-sided card.
                    targetGroup.Creatures[i].Heal();

                    DoubleSidedBase transformEffect = targetGroup.Creatures[i].Card.GetComponent<DoubleSidedBase>();
                    if (transformEffect != null && transformEffect.SourceCard != null)
                    {
                        Creature pTransformSourceCreature = transformEffect.SourceCard.GetComponent<Creature>();
                        if (pTransformSourceCreature != null)
                        {
                            pTransformSourceCreature.Heal();
                        }
                    }

                    // OnLeaveGraveyard fires only when the creature is leaving the graveyard for
                    // another zone; a graveyard-to-graveyard move fires nothing.
                    if (actionData.LocationType != LocationType.Graveyard && pCard.PreviousLocation == LocationType.Graveyard)
                    {
                        AbilityEventData pTriggerEvent = abilityEventData.Clone();
                        pTriggerEvent.TriggerCard = pCard;
                        if (pCard.HasBuried())
                        {
                            pCard.Mana.Clear();
                            yield return CoreTask.Wrap(ModifyCostAction.DoModifyCost(pCard, pCard.Mana.Data.GetConvertedCastingCost(), pCard.Controller, pCard, null, false, DurationType.Permanent, 0, false, true));
                        }
                        yield return CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pTriggerEvent, TriggerType.OnLeaveGraveyard));
                    }

                    switch (actionData.LocationType)
                    {
                        case LocationType.Hand:
                            bool bShouldDestroy = false;
                            // A full owner's hand destroys the creature instead of returning it,
                            // unless ForcedAction is set.
                            if (pCard.Owner.Player.Hand.Count >= Constants.kMaxHandSize)
                            {
                                if (!actionData.ForcedAction)
                                    bShouldDestroy = true;
                            }

                            if (bShouldDestroy)
                            {
                                yield return VFXFactory.CreateDestroyTrail(GetTrailOrigin(abilityEventData), VFXFactory.GetCardPosition(pCard));

                                // The damage equals current toughness, so a 3/4 creature takes 4.
                                // The last DoTakeDamage argument is true when the event carries
                                // planeswalker ability data.
                                DamageInstance damageInstance = DamageInstance.CreateFromPool(targetGroup.Creatures[i].CurrentToughness);

                                 yield return CoreTask.Wrap(targetGroup.Creatures[i].DoTakeDamage(damageInstance, 
                                                                                                   abilityEventData.SourceController,
                                                                                                   abilityEventData.SourceCard,
                                                                                                   true,
                                                                                                   true,
                                                                                                   abilityEventData.SourcePlaneswalkerAbilityData != null ? true : false));
                                // The pooled instance is released only after the damage coroutine
                                // has finished with it.
                                damageInstance.Release();
                                damageInstance = null;

                                destroyedCard = true;
                            }
                            else 
                            {
                                lMoveData.Add(new MoveData(pCard, LocationType.Hand));
                                yield return CoreTask.Wrap(VFXFactory.DoReturnToHand(pCard));
                                yield return CoreTask.Wrap(pCard.Owner.CardController.DoMoveCardToHand(pCard, actionData.ExtraBoolValue));
                            }
                            break;
                        case LocationType.Battlefield:
                            {
                                lMoveData.Add(new MoveData(pCard, LocationType.Battlefield));
                                // With DontActivateEnterBattlefield, the creature is cast with
                                // every flag false and is neither cleared nor stripped of mana.
                                if (actionData.DontActivateEnterBattlefield)
                                {
                                    yield return CoreTask.Wrap(pCard.Owner.CardController.DoCastCard(pCard, false, false, false, actionData.GetReinforcementCountParameter()));
                                }
                                else 
                                {
                                    // Chroma - Clear if moving from BF to BF
                                    bool clearStoredMana = pCard.PreviousLocation == LocationType.Graveyard || pCard.PreviousLocation == LocationType.Exile;
                                    // Unless ExtraBoolValue is set, the card is cleared; the
                                    // clearStoredMana value is passed to that clear as well as to
                                    // the separate mana clear.
                                    if (!actionData.ExtraBoolValue)
                                    {
                                        yield return CoreTask.Wrap(pCard.Controller.CardController.DoClearCard(pCard, clearStoredMana, false));
                                    }
                                    if (clearStoredMana)
                                    {
                                        yield return CoreTask.Wrap(pCard.Controller.CardController.DoClearCardMana(pCard));
                                    }
                                    // Chroma - Clear if moving from BF to BF END
                                    yield return CoreTask.Wrap(pCard.Owner.CardController.DoCastCard(pCard, true, false, true, actionData.GetReinforcementCountParameter()));
                                }
                            }
                            break;
                        case LocationType.Exile:
                            // This continue applies to the for loop, so a creature that can't be
                            // exiled is skipped with no record.
                            if (pCard.HasCantBeExiled)
                                continue;
                            lMoveData.Add(new MoveData(pCard, LocationType.Exile));
                            yield return CoreTask.Wrap(pCard.Owner.CardController.DoMoveCardToExile(pCard, abilityEventData.SourceController));
                            break;
                        case LocationType.Graveyard:
                            lMoveData.Add(new MoveData(pCard, LocationType.Graveyard));
                            yield return CoreTask.Wrap(pCard.Owner.CardController.DoMoveCardToGraveyard(pCard, actionData.PositionInStack, true, true));
                            break;
                        case LocationType.Library:
                            lMoveData.Add(new MoveData(pCard, LocationType.Library));
                            yield return CoreTask.Wrap(pCard.Owner.CardController.DoMoveCardToLibrary(pCard, actionData.PositionInStack));
                            break;
                        case LocationType.Swap:
                            {
                                lMoveData.Add(new MoveData(pCard, LocationType.Swap));
                                // The view is refreshed after the swap and the optional clear,
                                // since MoveCardToSwap is a plain player call with no coroutine of
                                // its own.
                                if (dontChangePreviousLocation)
                                {
                                    pCard.Controller.CardController.Player.MoveCardToSwap(pCard, true);
                                }
                                else
                                {
                                    pCard.Controller.CardController.Player.MoveCardToSwap(pCard);
                                }
                                if (actionData.ExtraBoolValue)
                                {
                                    yield return CoreTask.Wrap(pCard.Controller.CardController.DoClearCard(pCard, false, false));
                                }
                                pCard.Controller.CardController.UpdateView();
                            }
                            break;
                        case LocationType.OutOfGame: 
                            {
                                yield return CoreTask.Wrap(pCard.Controller.CardController.DoMoveCardToOutOfGame(pCard, true));
                            }
                            break;

                    }

                }
            }

            if(destroyedCard) {
                // The cleanup coroutine is started only when Prime returns true; otherwise it is
                // not yielded.
                CoreTask destroyTask = CoreTask.Wrap(GameController.DoDiscardDestoyedCreatures());
                if (destroyTask.Prime())
                    yield return CoroutineHelper.Instance.StartCoroutine(destroyTask);
            }

            // Static abilities are re-evaluated once after all moves, in the same Prime-then-start
            // pattern.
            CoreTask taskStatic = CoreTask.Wrap(GameController.Instance.DoStaticAbilities());
            if (taskStatic.Prime())
                yield return CoroutineHelper.Instance.StartCoroutine(taskStatic);

            for (int i = 0; i < targetCards.Count; i++)
            {
                Card pCard = targetCards[i];

                // A card still in Staging here was not moved by any branch, for example an
                // indestructible support, a card that can't be exiled, or a hand destination with
                // a full hand. It is sent back to the filter's zone.
                if (pCard.Location == LocationType.Staging)
                {
                    switch (pCard.PreviousLocation)
                    {
                        // A library card leaving only to staging, for instance for a utility
                        // activation, still needs the library topped up.
                        case LocationType.Library:
                            // Ensure library replenish in the case where a card has utility activation and is not put into any other zone
                            if (pCard.Controller.Player.Library.ShouldReplenishLibrary(actionData.TargetFilter, actionData.Count, null, abilityEventData) && pCard.PreviousLocation == LocationType.Library)
                            {
                                pCard.Controller.Player.GenerateLibraryCards( false, actionData.TargetFilter, actionData.Count, null, abilityEventData);
                            }
                            break;
                    }

                    // These are direct player calls without animation, except for OutOfGame, which
                    // uses the controller coroutine.
                    switch (actionData.TargetFilter.LocationType) 
                    {
                        case LocationType.Library:
                            lMoveData.Add(new MoveData(pCard, LocationType.Library));
                            pCard.Owner.Player.MoveCardToLibrary(pCard, StackPosition.Last);
                            break;
                        case LocationType.Hand:
                            lMoveData.Add(new MoveData(pCard, LocationType.Hand));
                            pCard.Owner.Player.MoveCardToHand(pCard);
                            break;
                        case LocationType.Graveyard:
                            lMoveData.Add(new MoveData(pCard, LocationType.Graveyard));
                            pCard.Owner.Player.MoveCardToGraveyard(pCard, StackPosition.Last);
                            break;
                        case LocationType.Battlefield:
                            lMoveData.Add(new MoveData(pCard, LocationType.Battlefield));
                            pCard.Owner.Player.MoveCardToGraveyard(pCard, StackPosition.Last);
                            break;
                        case LocationType.Swap:
                            lMoveData.Add(new MoveData(pCard, LocationType.Swap));
                            if (dontChangePreviousLocation)
                            {
                                pCard.Owner.Player.MoveCardToSwap(pCard, true);
                            }
                            else
                            {
                                pCard.Owner.Player.MoveCardToSwap(pCard);
                            }
                            break;
                        case LocationType.OutOfGame: 
                            yield return CoreTask.Wrap(pCard.Owner.CardController.DoMoveCardToOutOfGame(pCard, true));
                            break;
                        case LocationType.Exile:
                            lMoveData.Add(new MoveData(pCard, LocationType.Exile));
                            pCard.Owner.Player.MoveCardToExile(pCard);
                            break;
                    }
                }
            }

            for (int i = 0; i < targetGroup.Creatures.Count; i++)
            {
                Creature pCreature = targetGroup.Creatures[i];

                // Staged creatures left behind by the creature pass go back to the filter's zone
                // by the same mapping, without Swap or OutOfGame cases.
                if (pCreature.Card.Location == LocationType.Staging)
                {
                    switch (actionData.TargetFilter.LocationType)
                    {
                        case LocationType.Library:
                            lMoveData.Add(new MoveData(pCreature.Card, LocationType.Library));
                            pCreature.Card.Owner.Player.MoveCardToLibrary(pCreature.Card, StackPosition.Last);
                            break;
                        case LocationType.Hand:
                            lMoveData.Add(new MoveData(pCreature.Card, LocationType.Hand));
                            pCreature.Card.Owner.Player.MoveCardToHand(pCreature.Card);
                            break;
                        case LocationType.Graveyard:
                            lMoveData.Add(new MoveData(pCreature.Card, LocationType.Graveyard));
                            pCreature.Card.Owner.Player.MoveCardToGraveyard(pCreature.Card, StackPosition.Last);
                            break;
                        case LocationType.Battlefield:
                            lMoveData.Add(new MoveData(pCreature.Card, LocationType.Battlefield));
                            pCreature.Card.Owner.Player.MoveCardToGraveyard(pCreature.Card, StackPosition.Last);
                            break;
                        case LocationType.Exile:
                            lMoveData.Add(new MoveData(pCreature.Card, LocationType.Exile));
                            pCreature.Card.Owner.Player.MoveCardToExile(pCreature.Card);
                            break;
                    }
                }
            }

            // Collects the distinct controllers whose cards left the battlefield, so each has its
            // protection colour updated once.
            HashSet<PlayerController> pMovedCardsPlayer = new HashSet<PlayerController>();
            Player pSourcePlayer = abilityEventData.SourceController.Player;

            foreach (MoveData pMoveData in lMoveData)
            {
                LocationType eSourceLocation = pMoveData.m_eSourceLocation;
                LocationType eDestinationLocation = pMoveData.m_eDestinationLocation;

                // Moves whose destination equals the recorded source are not logged, but they are
                // still added to the result group below.
                if (eDestinationLocation != eSourceLocation)
                {
                    // A move made from Staging is logged with the card's PreviousLocation as its
                    // source, so the log shows the real zone. The card's state is read at log
                    // time, not when it was recorded.
                    if (eSourceLocation == LocationType.Staging)
                    {
                        eSourceLocation = pMoveData.m_pCard.PreviousLocation;
                    }
                    CombatLog.Instance.LogMoveCard(pMoveData.m_pCard, pSourcePlayer, eSourceLocation, eDestinationLocation);
                }

                // Every recorded card, logged or not, goes into TargetGroupResult, which later
                // chained actions can read.
                abilityEventData.TargetGroupResult.Cards.Add(pMoveData.m_pCard);
                if (eSourceLocation == LocationType.Battlefield)
                {
                    pMovedCardsPlayer.Add(pMoveData.m_pCard.Controller);
                }
            }

            yield return CoreTask.Wrap(GameUtility.UpdateProtectionColor(pMovedCardsPlayer));

            // Picking several library cards and sending them to the graveyard with an ActionFilter
            // set counts as a surveil. OnSurveil fires with the source card as TriggerCard and no
            // SourceCard.
            if (actionData.TargetType == TargetType.PickMultiple && actionData.LocationType == LocationType.Graveyard && actionData.ActionFilter != null && actionData.TargetFilter.LocationType == LocationType.Library)
            {
                // On surveil
                AbilityEventData pOnSurveyEventData = abilityEventData.Clone();
                pOnSurveyEventData.TriggerCard = abilityEventData.SourceCard;
                pOnSurveyEventData.SourceCard = null;
                yield return CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pOnSurveyEventData, TriggerType.OnSurveil));
            }
        }

        /// <summary>
        /// Returns true only for a library card about to move to the hand without TriggerDraw, when
        /// its owner has a WouldFetchCardReplacementTrigger whose Instead list is non-null, doesn't
        /// already contain this action, and whose source card isn't disabled. The Contains test
        /// keeps an action from that list from being replaced again.
        /// </summary>
        private bool WillPreventFetchCard(ActionData pSourceAction, Card pCard)
        {
            
            if (pCard.Location == LocationType.Library && pSourceAction.LocationType == LocationType.Hand && !pSourceAction.TriggerDraw)
            {
                WouldFetchCardReplacementTrigger pWouldFetchCardReplacementTrigger = pCard.Owner.GetComponent<WouldFetchCardReplacementTrigger>();
                if (pWouldFetchCardReplacementTrigger != null &&
                    pWouldFetchCardReplacementTrigger.Instead != null &&
                    !pWouldFetchCardReplacementTrigger.Instead.Contains(pSourceAction) &&
                    !pWouldFetchCardReplacementTrigger.SourceCard.IsDisabled)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the Instead actions of the replacement trigger on the chosen player in place of
        /// fetching pPreventedCard. Each action that passes its conditions is executed through an
        /// ActionRunner, and the cards it targeted replace the prevented card in the source target
        /// group.
        /// </summary>
        private IEnumerator PreventFetchCard(ActionData pSourceAction, AbilityEventData pSourceAbilityEventData, TargetGroup pSourceTargetGroup, Card pPreventedCard)
        {
            PlayerController pSourcePlayer = pSourceAbilityEventData.SourceController;
            // When the filter targets cards the source controller doesn't control, the replacement
            // is looked up on the next player after the source controller.
            if ( pSourceAction.TargetFilter.ControlType == ControlType.DontControl ) 
            {
                pSourcePlayer = GameController.Instance.GetNextPlayerController( pSourceAbilityEventData.SourceController.Player.Id );
            }
            PlayerController pTriggerController = pSourceAbilityEventData.TriggerController;

            WouldFetchCardReplacementTrigger pWouldFetchCardReplacementTrigger = pSourcePlayer.GetComponent<WouldFetchCardReplacementTrigger>();
            if (pWouldFetchCardReplacementTrigger != null &&
                pWouldFetchCardReplacementTrigger.Instead != null &&
                !pWouldFetchCardReplacementTrigger.Instead.Contains(pSourceAction) &&
                !pWouldFetchCardReplacementTrigger.SourceCard.IsDisabled)
            {
                // A fresh event with only the two controllers set is used, so the Instead actions
                // don't inherit the source event's cards or targets.
                AbilityEventData pConditionEventData = new AbilityEventData
                {
                    SourceController = pSourcePlayer,
                    TriggerController = pTriggerController
                };

                List<ActionData> lInstead = pWouldFetchCardReplacementTrigger.Instead;
                
                bool bResetNextGroup = false;
                foreach (ActionData pInstead in lInstead)
                {
                    if (ConditionRunner.Check(pConditionEventData, pInstead.Conditions, pInstead.HasOptionalConditions, true))
                    {
                        // After a ChainResult action, the next action that isn't a Chain clears
                        // the accumulated result group first. A Chain action keeps the group
                        // growing.
                        if (bResetNextGroup && pInstead.TargetType != TargetType.Chain) 
                        {
                            pConditionEventData.TargetGroupResult.Clear();
                            bResetNextGroup = false;
                        }
                        // A ChainResult action targets the results gathered by earlier actions
                        // instead of its own target group.
                        if (pInstead.TargetType == TargetType.ChainResult) 
                        {
                            pConditionEventData.TargetGroup = pConditionEventData.TargetGroupResult;
                        }

                        ActionRunner pActionRunner = new ActionRunner(pConditionEventData, pInstead, pConditionEventData.TargetGroup, false);                        
                        
                        // The runner executes through the chosen player's Selector and is yielded
                        // only when Prime returns true.
                        CoreTask task = CoreTask.Wrap(pActionRunner.DoExecute(pSourcePlayer.Selector));
                        if (task.Prime())
                            yield return CoroutineHelper.Instance.StartCoroutine(task);

                        if (pInstead.TargetType == TargetType.ChainResult)
                        {
                            bResetNextGroup = true;
                        }

                        // Runs after every executed action. Remove drops the first occurrence each
                        // time, so after the first replacement later calls usually only append
                        // more cards.
                        ReplaceItems<Card>(pSourceTargetGroup.Cards, pPreventedCard, pActionRunner.TargetGroup.Cards);

                    }
                }

                yield break;
            }
        }

        protected void ReplaceItems<T>(List<T> lSource, T pOld, List<T> lNew)
        {
            // Nothing changes when either list is empty, so an action that targeted nothing leaves
            // the prevented card in place. Source [A, B], old A and new [C] give [B, C]; Remove
            // takes only the first match.
            if (lSource.Count > 0 && lNew.Count > 0)
            {
                lSource.Remove(pOld);
                lSource.AddRange(lNew);
            }
        }

        /// <summary>
        /// Class that stores data needed for logging, along with the original card's location that may get overridden after it's been moved.
        /// </summary>
        private class MoveData
        {
            /// <summary>
            /// The moved card; later zone and controller lookups in the log loop read its current
            /// state.
            /// </summary>
            public Card m_pCard;
            /// <summary>
            /// Location when the record was made, which can be Staging and is then swapped for
            /// PreviousLocation when logged.
            /// </summary>
            public LocationType m_eSourceLocation;
            /// <summary>
            /// The zone the move was made toward.
            /// </summary>
            public LocationType m_eDestinationLocation;
            /// <summary>
            /// Must be built before the move call runs, since the source is read from
            /// pCard.Location at construction.
            /// </summary>
            public MoveData(Card pCard, LocationType eDestinationLocation)
            {
                m_pCard = pCard;
                m_eSourceLocation = pCard.Location;
                m_eDestinationLocation = eDestinationLocation;
            }
        
        }
    }
}
