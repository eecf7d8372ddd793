/*
 * Applies or lifts disabling effects on the targets of an ability, using the action data's Count
 * as a switch: zero adds effects and any other value removes them. Player targets get a
 * PlaneswalkerDisabled effect. Hand targets also become Uncastable. Creatures, cards and supports
 * get Disabled effects. Each step runs in order inside one coroutine, and every removal or
 * follow-up task is waited on before the next target is handled. Targets carrying
 * CantBeDisabledEvergreen are skipped whenever effects are being added.
 */
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.DisableCard)]
    public class DisableCardAction : ActionBase
    {
        public DisableCardAction()
        {
        }

        /// <summary>
        /// Runs in fixed stages: player targets, then the hand-only Uncastable pass, then
        /// creatures, then cards, then battlefield supports. A card that appears in more than one
        /// target list can be visited in more than one stage.
        /// </summary>
        public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext context)
        {
            // The effect goes to the controller returned by GetCurrentPlayerController, not to the
            // ability's source controller.
            if (actionData.TargetType == TargetType.AbilityController)
            {
                GameController.GetCurrentPlayerController().GetEffectController().GetOrAddEffect<PlaneswalkerDisabled>(abilityEventData.SourceController, abilityEventData.SourceCard, actionData, actionData.DurationType, actionData.NumTurnsDuration, abilityEventData.StaticTriggger);
            }

            if (actionData.TargetType == TargetType.Opponent)
            {
                // The opponent is taken to be the player after the source controller's player id
                // in turn order.
                GameController.GetNextPlayerController(abilityEventData.SourceController.Player.Id).GetEffectController().GetOrAddEffect<PlaneswalkerDisabled>(abilityEventData.SourceController, abilityEventData.SourceCard, actionData, actionData.DurationType, actionData.NumTurnsDuration, abilityEventData.StaticTriggger);
            }

            // This pass only runs in the adding mode (Count of zero). It applies when either the
            // filter or the action itself names the hand.
            if ((actionData.TargetFilter.LocationType == LocationType.Hand || actionData.LocationType == LocationType.Hand) && actionData.Count == 0)
            {
                List<Creature> lCreatures = new List<Creature>();
                List<Support> lSupports = new List<Support>();
                // This list collects only cards with the Spell type. Creatures and supports are
                // tracked in their own lists.
                List<Card> lCards = new List<Card>();

                lCreatures.AddRange(targetGroup.Creatures);
                lSupports.AddRange(targetGroup.Supports);

                for (int i = 0; i < targetGroup.Cards.Count; i++)
                {
                    Card pCard = targetGroup.Cards[i];

                    // A card's Creature or Support component is added only if the target group did
                    // not already list it, so no component receives Uncastable twice from this
                    // pass.
                    Creature pCreature = pCard.GetComponent<Creature>();
                    if (pCreature != null && !lCreatures.Contains(pCreature))
                    {
                        lCreatures.Add(pCreature);
                    }

                    Support pSupport = pCard.GetComponent<Support>();
                    if (pSupport != null && !lSupports.Contains(pSupport))
                    {
                        lSupports.Add(pSupport);
                    }

                    // Cards without the Spell type become null here and are skipped by the check
                    // below.
                    Card pCardValid = pCard.ContainsAnyType(new List<CardType> { CardType.Spell }, false) ? pCard : null;
                    if (pCardValid != null && !lCards.Contains(pCardValid))
                    {
                        lCards.Add(pCardValid);
                        // For a split card, the other half is added as well, so both halves become
                        // uncastable together.
                        if (pCard.IsSplitCard())
                        {
                            Card otherCardInSplitCard = pCard.GetSplitCard().SourceCard;
                            lCards.Add(otherCardInSplitCard);
                        }
                    }
                }

                if (lCreatures.Count > 0)
                {
                    for (int i = 0; i < lCreatures.Count; i++)
                    {
                        // Cards marked CantBeDisabledEvergreen are exempt from Uncastable, as they
                        // are from Disabled below.
                        if (lCreatures[i].Card.HasEffect<CantBeDisabledEvergreen>())
                        {
                            continue;
                        }
                        lCreatures[i].Card.GetEffectController().GetOrAddEffect<Uncastable>(abilityEventData.SourceController, abilityEventData.SourceCard, actionData, actionData.DurationType, actionData.NumTurnsDuration, abilityEventData.StaticTriggger);
                    }
                }

                if (lCards.Count > 0)
                {
                    for (int i = 0; i < lCards.Count; i++)
                    {
                        if (lCards[i].HasEffect<CantBeDisabledEvergreen>())
                        {
                            continue;
                        }
                        lCards[i].GetEffectController().GetOrAddEffect<Uncastable>(abilityEventData.SourceController, abilityEventData.SourceCard, actionData, actionData.DurationType, actionData.NumTurnsDuration, abilityEventData.StaticTriggger);
                    }
                }

                if (lSupports.Count > 0)
                {
                    for (int i = 0; i < lSupports.Count; i++)
                    {
                        if (lSupports[i].Card.HasEffect<CantBeDisabledEvergreen>())
                        {
                            continue;
                        }
                        lSupports[i].Card.GetEffectController().GetOrAddEffect<Uncastable>(abilityEventData.SourceController, abilityEventData.SourceCard, actionData, actionData.DurationType, actionData.NumTurnsDuration, abilityEventData.StaticTriggger);
                    }
                }
            }

            for (int i = 0; i < targetGroup.Creatures.Count; i++)
            {
                Creature creature = targetGroup.Creatures[i];

                // A Count of zero means disable. Any other value means remove existing Disabled
                // effects from this creature.
                if (actionData.Count == 0)
                {
                    if (creature.Card.HasEffect<CantBeDisabledEvergreen>())
                    {
                        continue;
                    }
                    Disabled componentDisabled = creature.Card.GetEffectController().GetOrAddEffect<Disabled>(abilityEventData.SourceController, abilityEventData.SourceCard, actionData, actionData.DurationType, actionData.NumTurnsDuration, abilityEventData.StaticTriggger);
                    // GetOrAddEffect can hand back an effect that already exists. Sound, trail and
                    // ability cleanup run only when the effect was just created, so re-disabling
                    // an already disabled creature has no further side effects.
                    if (componentDisabled.NewlyCreated)
                    {
                        GameSFXFactory.Instance.PlayDisable();

                        // With a source card, the trail starts at that card and takes its Mana
                        // colour. Without one, it starts at the source controller's planeswalker
                        // position and uses the player's mana colour.
                        if (abilityEventData.SourceCard != null)
                        {
                            VFXFactory.CreateColoredTrail(abilityEventData.SourceCard, creature.Card, abilityEventData.SourceCard.GetComponent<Mana>().Data);
                        }
                        else
                        {
                            VFXFactory.CreateColoredTrail(VFXFactory.GetPlaneswalkerPosition(abilityEventData.SourceController), VFXFactory.GetCardPosition(creature.Card), abilityEventData.SourceController.Player.Mana.Data);
                        }

                        // Once the creature's activated abilities are stripped, static abilities
                        // are re-run so that anything depending on the creature's state is
                        // re-evaluated. A wrapped task is started and awaited only when Prime
                        // returns true.
                        CoreTask task = CoreTask.Wrap(abilityEventData.SourceController.BattlefieldController.DoRemoveActivatedAbilitiesForCard(creature.Card));
                        if (task.Prime())
                            yield return CoroutineHelper.Instance.StartCoroutine(task);

                        task = CoreTask.Wrap(GameController.Instance.DoStaticAbilities());
                        if (task.Prime())
                            yield return CoroutineHelper.Instance.StartCoroutine(task);
                    }
                }
                else
                {
                    // When ExtraBoolValue is set, only Disabled effects whose SourceCard matches
                    // this ability's source card are removed. Example: a creature with two
                    // Disabled effects, one from this source and one from another card, loses only
                    // the first and stays disabled.
                    if (creature.IsDisabled)
                    {
                        Disabled[] disables = creature.GetComponents<Disabled>();
                        bool bOnlyAffectedBySource = actionData.ExtraBoolValue;
                        for (int pDisableIndex = 0; pDisableIndex < disables.Length; pDisableIndex++)
                        {
                            Disabled pDisabledEffect = disables[pDisableIndex];

                            bool bProceed = true;
                            if (bOnlyAffectedBySource)
                            {
                                if (pDisabledEffect.SourceCard == abilityEventData.SourceCard)
                                {
                                    bProceed = true;
                                }
                                else
                                {
                                    bProceed = false;
                                }
                            }
                            if (bProceed)
                            {
                                // The remaining duration is cleared before the effect is removed
                                // through the card's effect controller. The coroutine waits for
                                // each removal before it moves to the next effect.
                                pDisabledEffect.NumTurnsDuration = 0;

                                CoreTask task = CoreTask.Wrap(creature.Card.GetEffectController().RemoveEffect(pDisabledEffect));
                                if (task.Prime())
                                    yield return CoroutineHelper.Instance.StartCoroutine(task);
                            }
                        }
                    }
                }

                // The creature's view is refreshed in both modes, including when it was skipped or
                // already disabled.
                creature.UpdateView();
            }

            // A copy is iterated so that adding hand supports does not change the target group's
            // own card list. Supports in hand are treated as cards here, while battlefield
            // supports are handled in the last stage.
            List<Card> copyTargetGroupCards = new List<Card>(targetGroup.Cards);
            foreach (Support support in targetGroup.Supports)
            {
                if (support.Card.Location == LocationType.Hand)
                {
                    copyTargetGroupCards.Add(support.Card);
                }
            }

            foreach (Card card in copyTargetGroupCards)
            {
                if (actionData.Count == 0)
                {
                    if (card.HasEffect<CantBeDisabledEvergreen>())
                    {
                        continue;
                    }
                    // Unlike the creature path, disabling a card plays no sound or trail and runs
                    // no follow-up tasks.
                    Disabled componentDisabled = card.GetEffectController().GetOrAddEffect<Disabled>(abilityEventData.SourceController, abilityEventData.SourceCard, actionData, actionData.DurationType, actionData.NumTurnsDuration, abilityEventData.StaticTriggger);
                }
                else
                {
                    if (card.IsDisabled)
                    {
                        Disabled[] disables = card.GetComponents<Disabled>();
                        bool bOnlyAffectedBySource = actionData.ExtraBoolValue;
                        for (int pDisableIndex = 0; pDisableIndex < disables.Length; pDisableIndex++)
                        {
                            Disabled pDisabledEffect = disables[pDisableIndex];

                            bool bProceed = true;
                            if (bOnlyAffectedBySource)
                            {
                                if (pDisabledEffect.SourceCard == abilityEventData.SourceCard)
                                {
                                    bProceed = true;
                                }
                                else
                                {
                                    bProceed = false;
                                }
                            }
                            if (bProceed)
                            {
                                pDisabledEffect.NumTurnsDuration = 0;

                                CoreTask task = CoreTask.Wrap(card.GetEffectController().RemoveEffect(pDisabledEffect));
                                if (task.Prime())
                                    yield return CoroutineHelper.Instance.StartCoroutine(task);
                            }
                        }

                        // Uncastable effects are lifted only for cards in hand, and only when the
                        // card was also disabled. The same source-card filter applies.
                        if (card.Location == LocationType.Hand)
                        {
                            Uncastable[] uncastables = card.GetComponents<Uncastable>();
                            foreach (Uncastable pUncastableEffect in uncastables)
                            {
                                bool bProceed = true;
                                if (bOnlyAffectedBySource)
                                {
                                    bProceed = pUncastableEffect.SourceCard == abilityEventData.SourceCard;
                                }
                                if (!bProceed)
                                    continue;
                                pUncastableEffect.NumTurnsDuration = 0;

                                CoreTask task = CoreTask.Wrap(card.GetEffectController().RemoveEffect(pUncastableEffect));
                                if (task.Prime())
                                    yield return CoroutineHelper.Instance.StartCoroutine(task);
                            }
                        }
                    }
                }

                // The owner's whole card view is refreshed after each card, whether or not
                // anything changed.
                card.Owner.CardController.UpdateView();
            }

            // Battlefield supports are handled only when the target filter names the battlefield.
            // Hand supports were already covered through the card copy above.
            if (actionData.TargetFilter.LocationType == LocationType.Battlefield)
            {
                foreach (Support support in targetGroup.Supports)
                {
                    if (actionData.Count != 0)
                    {
                        foreach (Disabled pDisabledEffect in support.Card.GetComponents<Disabled>())
                        {
                            if (actionData.ExtraBoolValue && pDisabledEffect.SourceCard != abilityEventData.SourceCard)
                                continue;
                            pDisabledEffect.NumTurnsDuration = 0;

                            CoreTask task = CoreTask.Wrap(support.Card.GetEffectController().RemoveEffect(pDisabledEffect));
                            if (task.Prime())
                                yield return CoroutineHelper.Instance.StartCoroutine(task);
                        }
                        // In removal mode, the code moves to the next support so that no new
                        // Disabled effect is added.
                        continue;
                    }
                    if (support.Card.HasEffect<CantBeDisabledEvergreen>())
                    {
                        continue;
                    }
                    Disabled componentDisabled = support.Card.GetEffectController().GetOrAddEffect<Disabled>(abilityEventData.SourceController, abilityEventData.SourceCard, actionData, actionData.DurationType, actionData.NumTurnsDuration, abilityEventData.StaticTriggger);
                }
            }

            // Yields once more at the end so the caller resumes after the final step.
            yield return 0;
        }
    }
}
