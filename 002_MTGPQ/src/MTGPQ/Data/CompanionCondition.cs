/*
 * Checks deck-building requirements on players' base decks for companion-style conditions. Check
 * gathers the base deck of the source player, the opponent or both, according to the filter's
 * ControlType. It runs a generic AbilityUtils.CheckCards pass and ANDs in one specialised check
 * chosen by CompanionConditionType. When the condition's ExtraBoolValue is set, the game
 * controller caches the result per source controller and condition, and later calls return that
 * cached value. GetDescription names the player side and whether the Companion wording applies.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Abilities;
using MTGPQ.Conditions;
using System.Text;
using MTGPQ.Controller;
using MTGPQ.Model;
using MTGPQ.Actions;
using MTGPQ.Selectors;

namespace MTGPQ.Data
{
    [ConditionResolver(ConditionType.Companion)]
    public class CompanionCondition : ConditionBase
    {
        public CompanionCondition()
        {
        }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            FilterData sourceFilterData = pConditionData.Filter;
            FilterData filterData = pConditionData.FilterDataExtra;
            FilterData additiveFilterData = pConditionData.AdditiveFilterData;
            // This is the condition-level ExtraBoolValue and controls caching; the filter's own
            // ExtraBoolValue, used below, controls the generic check.
            bool add = pConditionData.ExtraBoolValue;

            // Without a filter or Count there is nothing to require, so the condition passes.
            if (sourceFilterData == null || sourceFilterData.Count == null)
                return true;

            // Gets All the players cards of the deck
            List<Card> playerCards = new List<Card>();

            PlayerController opponentController = GameController.Instance.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
            // ControlType values other than Any, Control and DontControl leave the list empty.
            if (sourceFilterData.ControlType == ControlType.Any)
            {
                playerCards.AddRange(opponentController.Player.BaseDeck);
                playerCards.AddRange(pAbilityEventData.SourceController.Player.BaseDeck);
            }
            else if (sourceFilterData.ControlType == ControlType.Control)
            {
                playerCards.AddRange(pAbilityEventData.SourceController.Player.BaseDeck);
            }
            else if (sourceFilterData.ControlType == ControlType.DontControl)
            {
                playerCards.AddRange(opponentController.Player.BaseDeck);
            }

            //Check is player contains cache
            if (add && GameController.Instance.PlayerContainsCompanionCache(pAbilityEventData.SourceController, pConditionData))
                return GameController.Instance.GetPlayerCompanionCacheValue(pAbilityEventData.SourceController, pConditionData);

            // Reaching here means no cached value was returned; check starts true so that, when
            // the generic pass is skipped, only the specialised check below decides.
            bool check = true;

            // Generic card check, skipped only when the extra bool is set together with a specific companion condition type
            if (!sourceFilterData.ExtraBoolValue || pConditionData.CompanionConditionType == CompanionConditionType.None)
                check = AbilityUtils.CheckCards(playerCards, sourceFilterData, pAbilityEventData.SourceController, pAbilityEventData, sourceFilterData.Count);

            // Each specialised check is ANDed in, so with MulticoloredCards and the filter's
            // ExtraBoolValue false, both the generic pass and the multicolored count must succeed;
            // None and unlisted types add nothing.
            switch (pConditionData.CompanionConditionType)
            {
                case CompanionConditionType.CardsWithOddEvenBaseManaCost:
                    check &= AbilityUtils.CheckCardsWithOddEvenBaseManaCost(playerCards, pConditionData.EvenFilterType, sourceFilterData.Count);
                    break;
                case CompanionConditionType.MulticoloredCards:
                    check &= AbilityUtils.CheckMulticoloredCards(playerCards, sourceFilterData.Count);
                    break;
                case CompanionConditionType.CardsWithSameCardType:
                    // Uses the filter's CardTypeFilter; the subtype case below likewise uses
                    // CardSubTypeFilter.
                    check &= AbilityUtils.CheckCardsShareSameType(playerCards, sourceFilterData.CardTypeFilter.CardTypes, sourceFilterData.Count);
                    break;
                case CompanionConditionType.CardsWithSubtypes:
                    check &= AbilityUtils.CheckCardsWithSubtype(playerCards, sourceFilterData.CardSubTypeFilter.CardSubTypes, sourceFilterData.Count);
                    break;
                case CompanionConditionType.CardsWithDifferentBaseManaCost:
                    check &= AbilityUtils.CardsWithDifferentBaseManaCost(playerCards, sourceFilterData.Count);
                    break;
                case CompanionConditionType.CardsWithEnterBattlefield:
                    check &= AbilityUtils.CardsWithOnEnterBattlefield(playerCards, sourceFilterData.Count);
                    break;
                case CompanionConditionType.CardsWithActivate:
                    check &= AbilityUtils.CardsWithActivateAbility(playerCards, sourceFilterData.Count);
                    break;
                case CompanionConditionType.CardsWithSpawnHumanEffect:
                    check &= AbilityUtils.CardsWithSpawnHumanEffect(playerCards, sourceFilterData.Count);
                    break;
                case CompanionConditionType.None:
                    break;
                default:
                    break;
            }

            // Stores the freshly computed result so that the next call with caching enabled
            // returns it without rechecking the decks.
            if (add)
                GameController.Instance.AddPlayerCompanionCache(pAbilityEventData.SourceController, pConditionData, check);

            return check;
        }

        public override string GetDescription(CardData cardData, ConditionData conditionData)
        {
            FilterData sourceFilterData = conditionData.Filter;

            if (sourceFilterData.Count == null)
                return string.Empty;

            StringBuilder description = new StringBuilder();

            // The description never mentions the Count; it only names the side and, when the
            // condition's ExtraBoolValue is set, adds Companion.
            if (conditionData.SourceType == SourceType.This)
            {
                description.Append(" ERROR, 'this' not supported ");
            }
            else
            {
                if (sourceFilterData.ControlType == ControlType.Control)
                {
                    description.Append("You");
                }
                else if (sourceFilterData.ControlType == ControlType.DontControl)
                {
                    description.Append("Your Opponent");
                }
                else
                {
                    description.Append("Any player");
                }
                description.Append(" has");

                if (conditionData.ExtraBoolValue)
                {
                    description.Append(" Companion");
                }
            }

            return description.ToString();
        }
    }
}
