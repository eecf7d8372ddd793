/*
 * Static helpers used while abilities resolve. They work out how large an action's count is,
 * gather cards from a chosen zone of the source player, the next player or both, test each card
 * against a FilterData, and compare the resulting counts with a ComparisonValue. The usual path is
 * that GetCardsFromLocation or GetPlayersFromLocation picks the candidates, CheckCard or
 * CheckCards filters them, and the counting helpers near the end turn a list into a single pass or
 * fail result. No state is kept between calls; CreatureDiedThisTurn reads the CombatLog singleton,
 * and DoBravery adds an effect to a card only when its enumerator is run.
 */
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Abilities;
using MTGPQ.Actions;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using MTGPQ.Utilities;
using UnityEngine;

namespace MTGPQ
{
    /// <summary>
    /// Holds only static methods, so callers use it through the type name; creating an instance
    /// gives nothing that a static call does not already give.
    /// </summary>
    class AbilityUtils
    {
        #region Methods
        /// <summary>
        /// Does nothing, because the class has no fields to set up.
        /// </summary>
        public AbilityUtils()
        { }

        /// <summary>
        /// Chooses where the count comes from in this order: structured VariableCountData, then the
        /// VariableCount enum together with its multiplier and clamp settings, then the fixed
        /// Count. It then applies the optional floor. For example, a fixed Count of 2 with
        /// iMinValue 3 returns 3, and a Count of 5 with iMinValue 3 returns 5.
        /// </summary>
        public static int GetCountValue(AbilityEventData pAbilityEventData, ActionData pActionData, int? iMinValue = null)
        {
            int iCount = 0;
            // VariableCountData is checked first, so it wins whenever it is set with a type other
            // than None, even if VariableCount is also set.
            if (pActionData.VariableCountData != null && pActionData.VariableCountData.VariableCountType != VariableCountType.None)
            {
                iCount = VariableCountUtilities.Count(pActionData.VariableCountData, pAbilityEventData);
            }
            else if (pActionData.VariableCount != ActionVariableCount.None)
            {
                // The enum form also takes its data from the event: the source controller and
                // card, plus the match result and valid matches from the event that triggered the
                // ability.
                iCount = VariableCountUtilities.Count(pActionData.VariableCount, pAbilityEventData.SourceController, pAbilityEventData.SourceCard, pActionData.VariableCountMultiplier, pActionData.MultiplierType, pActionData.ClampVariableData, pAbilityEventData.MatchResult, pAbilityEventData.ValidMatches);
            }
            else
            {
                iCount = pActionData.Count;
            }
            // A null floor means no floor at all, so a zero or negative count from the chosen
            // source is returned unchanged.
            if (iMinValue != null)
            {
                return Mathf.Max(iMinValue.Value, iCount);
            }
            else
            {
                return iCount;
            }
        }

        /// <summary>
        /// Counts the results whose ability is not trapped. A null list counts as 0. The controller
        /// argument does not affect the result.
        /// </summary>
        public static int CountActivatedAbilities(List<ActivatedAbilityResult> lActivatedAbilityResults, PlayerController pCurrentController)
        {
            int iActivatedCount = 0;
            if (lActivatedAbilityResults != null)
            {
                //Count all activated abilities that were not trapped
                foreach (ActivatedAbilityResult pResult in lActivatedAbilityResults)
                {
                    if (!pResult.ActivatedAbility.IsTrapped)
                    {
                        ++iActivatedCount;
                    }
                }
            }
            return iActivatedCount;
        }

        #region Filter cards and players
        /// <summary>
        /// Fills a list from one zone, chosen by LocationType. ControlType decides whose zone is
        /// used: Control takes the source player's, DontControl takes the player that
        /// GetNextPlayerController returns for the source's id, and any other value takes both,
        /// with the source's cards first. A null filter or null event data skips all of this and
        /// returns an empty list. Event cards are then removed, and the list is made distinct by
        /// StaticID when the filter asks for it.
        /// </summary>
        public static List<Card> GetCardsFromLocation(AbilityEventData pAbilityEventData, FilterData pFilterData, GameController pGameController)
        {
            List<Card> lCards = new List<Card>();

            if (pFilterData != null && pAbilityEventData != null)
            {
                if (pFilterData.LocationType == LocationType.Battlefield)
                {
                    if (pFilterData.ControlType == ControlType.Control)
                    {
                        // A battlefield query joins two collections, creatures first and then
                        // supports, so callers get both kinds of permanent in that order.
                        lCards.AddRange(pAbilityEventData.SourceController.Player.Battlefield.Creatures.GetCards());
                        lCards.AddRange(pAbilityEventData.SourceController.Player.Battlefield.Supports.GetCards());
                    }
                    else if (pFilterData.ControlType == ControlType.DontControl)
                    {
                        // The other side is always found through GetNextPlayerController, using
                        // the source player's id, and never through the card's own data.
                        PlayerController pOtherPlayer = pGameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
                        lCards.AddRange(pOtherPlayer.Player.Battlefield.Creatures.GetCards());
                        lCards.AddRange(pOtherPlayer.Player.Battlefield.Supports.GetCards());
                    }
                    else
                    {//This means that none was specified, then we take both.
                        // The fallback branch covers Ignore and any other ControlType that is
                        // neither Control nor DontControl.
                        lCards.AddRange(pAbilityEventData.SourceController.Player.Battlefield.Creatures.GetCards());
                        lCards.AddRange(pAbilityEventData.SourceController.Player.Battlefield.Supports.GetCards());

                        PlayerController pOtherPlayer = pGameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
                        lCards.AddRange(pOtherPlayer.Player.Battlefield.Creatures.GetCards());
                        lCards.AddRange(pOtherPlayer.Player.Battlefield.Supports.GetCards());
                    }
                }
                else if (pFilterData.LocationType == LocationType.Hand)
                {
                    if (pFilterData.ControlType == ControlType.Control)
                    {
                        lCards.AddRange(pAbilityEventData.SourceController.Player.Hand.GetCards());
                    }
                    else if (pFilterData.ControlType == ControlType.DontControl)
                    {
                        PlayerController pOtherPlayer = pGameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
                        lCards.AddRange(pOtherPlayer.Player.Hand.GetCards());
                    }
                    else
                    {//This means that none was specified, then we take both.
                        lCards.AddRange(pAbilityEventData.SourceController.Player.Hand.GetCards());
                        PlayerController pOtherPlayer = pGameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
                        lCards.AddRange(pOtherPlayer.Player.Hand.GetCards());
                    }
                }
                else if (pFilterData.LocationType == LocationType.Graveyard)
                {
                    if (pFilterData.ControlType == ControlType.Control)
                    {
                        lCards.AddRange(pAbilityEventData.SourceController.Player.Graveyard.GetCards());
                    }
                    else if (pFilterData.ControlType == ControlType.DontControl)
                    {
                        PlayerController pOtherPlayer = pGameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
                        lCards.AddRange(pOtherPlayer.Player.Graveyard.GetCards());
                    }
                    else
                    {//This means that none was specified, then we take both.
                        lCards.AddRange(pAbilityEventData.SourceController.Player.Graveyard.GetCards());
                        PlayerController pOtherPlayer = pGameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
                        lCards.AddRange(pOtherPlayer.Player.Graveyard.GetCards());
                    }
                }
                else if (pFilterData.LocationType == LocationType.Exile)
                {
                    if (pFilterData.ControlType == ControlType.Control)
                    {
                        lCards.AddRange(pAbilityEventData.SourceController.Player.Exile.GetCards());
                    }
                    else if (pFilterData.ControlType == ControlType.DontControl)
                    {
                        PlayerController pOtherPlayer = pGameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
                        lCards.AddRange(pOtherPlayer.Player.Exile.GetCards());
                    }
                    else
                    {//This means that none was specified, then we take both.
                        lCards.AddRange(pAbilityEventData.SourceController.Player.Exile.GetCards());
                        PlayerController pOtherPlayer = pGameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
                        lCards.AddRange(pOtherPlayer.Player.Exile.GetCards());
                    }
                }
                else if (pFilterData.LocationType == LocationType.Library)
                {
                    if (pFilterData.ControlType == ControlType.Control)
                    {
                        lCards.AddRange(pAbilityEventData.SourceController.Player.Library.GetCards());
                    }
                    else if (pFilterData.ControlType == ControlType.DontControl)
                    {
                        PlayerController pOtherPlayer = pGameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
                        lCards.AddRange(pOtherPlayer.Player.Library.GetCards());
                    }
                    else
                    {//This means that none was specified, then we take both.
                        lCards.AddRange(pAbilityEventData.SourceController.Player.Library.GetCards());
                        PlayerController pOtherPlayer = pGameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
                        lCards.AddRange(pOtherPlayer.Player.Library.GetCards());
                    }
                }
                else if (pFilterData.LocationType == LocationType.Deck)
                {
                    if (pFilterData.ControlType == ControlType.Control)
                    {
                        // Deck reads the BaseDeck collection directly instead of calling GetCards
                        // as the other zones do.
                        lCards.AddRange(pAbilityEventData.SourceController.Player.BaseDeck);
                    }
                    else if (pFilterData.ControlType == ControlType.DontControl)
                    {
                        PlayerController pOtherPlayer = pGameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
                        lCards.AddRange(pOtherPlayer.Player.BaseDeck);
                    }
                    else
                    {//This means that none was specified, then we take both.
                        lCards.AddRange(pAbilityEventData.SourceController.Player.BaseDeck);
                        PlayerController pOtherPlayer = pGameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
                        lCards.AddRange(pOtherPlayer.Player.BaseDeck);
                    }
                }
                else if (pFilterData.LocationType == LocationType.Swap)
                {
                    if (pFilterData.ControlType == ControlType.Control)
                    {
                        lCards.AddRange(pAbilityEventData.SourceController.Player.Swap.GetCards());
                    }
                    else if (pFilterData.ControlType == ControlType.DontControl)
                    {
                        PlayerController pOtherPlayer = pGameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
                        lCards.AddRange(pOtherPlayer.Player.Swap.GetCards());
                    }
                    else
                    {//This means that none was specified, then we take both.
                        lCards.AddRange(pAbilityEventData.SourceController.Player.Swap.GetCards());
                        PlayerController pOtherPlayer = pGameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
                        lCards.AddRange(pOtherPlayer.Player.Swap.GetCards());
                    }
                }
            }

            // Remove event cards since those place holders cards and should not affect acctions
            for (int i = lCards.Count - 1; i >= 0; --i)
            {
                if (lCards[i].IsEventCard)
                    lCards.RemoveAt(i);
            }

            // RemoveDuplicates keeps the first card for each StaticID. When both sides were
            // gathered, the source player's copy survives and the other player's copy is dropped.
            if (pFilterData != null && pFilterData.OnlyShowDistinctCards)
            {
                lCards = RemoveDuplicates(lCards);
            }

            return lCards;
        }

        /// <summary>
        /// With SourceType.Player, the result is only the source controller. Otherwise the filter
        /// decides: Control gives the source, Ignore gives the next player and then the source, and
        /// any other value gives only the next player. A null filter with a source type other than
        /// Player returns an empty list. The capacity of 2 matches the most players this can add.
        /// </summary>
        public static List<PlayerController> GetPlayersFromLocation(AbilityEventData pAbilityEventData, FilterData pFilterData, SourceType eSourceType, GameController pGameController)
        {
            List<PlayerController> lPlayers = new List<PlayerController>(2);

            if (eSourceType == SourceType.Player)
            {
                lPlayers.Add(pAbilityEventData.SourceController);
            }
            else if (pFilterData != null)
            {
                if (pFilterData.ControlType == ControlType.Control)
                {
                    lPlayers.Add(pAbilityEventData.SourceController);
                }
                else
                {
                    lPlayers.Add(pGameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id));
                    if (pFilterData.ControlType == ControlType.Ignore)
                    {
                        lPlayers.Add(pAbilityEventData.SourceController);
                    }
                }
            }
            return lPlayers;
        }

        /// <summary>
        /// Starts from the full count and subtracts one for each card that fails CheckCard, so the
        /// value compared is the number of cards that pass. For example, 5 cards with 2 failing
        /// gives Check(3). An empty list is compared as Check(0).
        /// </summary>
        public static bool CheckCards(List<Card> lCards, FilterData pFilterData, PlayerController pSourceController, AbilityEventData pAbilityEventData, ComparisonValue pComparison)
        {
            int iMatch = lCards.Count;
            for (int i = 0; i < lCards.Count; ++i)
            {
                if (!AbilityUtils.CheckCard(lCards[i], pFilterData, pSourceController, pAbilityEventData))
                {
                    iMatch--;
                }
            }
            return pComparison.Check(iMatch);
        }

        /// <summary>
        /// Tests the criteria one by one and returns false at the first one that fails. A null
        /// filter accepts any card, and a criterion that is null or has no entries is skipped. The
        /// controller and owner checks run only when pSourceController is given, and the
        /// card-instance check runs only when event data is given.
        /// </summary>
        public static bool CheckCard(Card pCard, FilterData pFilterData, PlayerController pSourceController, AbilityEventData pAbilityEventData)
        {
            if (pFilterData != null)
            {
                if (pFilterData.Power != null)
                {
                    // Base mode reads BasePower from the Stats component, and current mode reads
                    // CurrentPower from the Creature component. If the needed component is
                    // missing, power counts as 0 and is still compared.
                    if (pFilterData.UseBaseStatsComparison)
                    {
                        int power = 0;
                        Stats pCardStats = pCard.GetComponent<Stats>();
                        if (pCardStats != null)
                        {
                            power = pCardStats.BasePower;
                        }
                        if (!pFilterData.Power.Check(power, pAbilityEventData))
                            return false;
                    }
                    else
                    {
                        int iPower = 0;
                        Creature pCardCreature = pCard.GetComponent<Creature>();
                        if (pCardCreature != null)
                        {
                            iPower = pCardCreature.CurrentPower;
                        }
                        if (!pFilterData.Power.Check(iPower, pAbilityEventData))
                            return false;
                    }
                }
                if (pFilterData.Toughness != null)
                {
                    int iToughness = 0;
                    // Stats is fetched once and used in both modes. In base mode, a creature uses
                    // BaseToughness, a support uses its data's Shield, and any other card uses 0.
                    Stats pCardStats = pCard.GetComponent<Stats>();
                    if (pFilterData.UseBaseStatsComparison)
                    {
                        if (pCard.IsCreature)
                        {
                            iToughness = pCardStats.BaseToughness;
                        }
                        else if (pCard.IsSupport)
                        {
                            iToughness = pCardStats.Data.Shield;
                        }
                        if (!pFilterData.Toughness.Check(iToughness, pAbilityEventData))
                            return false;
                    }
                    else if (pCard.IsCreature)
                    {
                        if (pCard.GetComponent<Creature>() != null)
                        {
                            iToughness = pCard.GetComponent<Creature>().CurrentToughness;
                        }
                        else
                        {
                            iToughness = pCardStats.CurrentToughness;
                        }
                    }
                    else if (pCard.IsSupport)
                    {
                        iToughness = pCardStats.SupportShield;
                    }
                    if (!pFilterData.Toughness.Check(iToughness, pAbilityEventData))
                    {
                        return false;
                    }
                }
                // NoType means the filter asks for no ability tag.
                if (pFilterData.GetAbilityTag() != AbilityTagType.NoType)
                {
                    if (!pCard.HasAbilityTag(pFilterData.GetAbilityTag()))
                        return false;
                }
                // The buffed and historic filters are passed to SatisfiesFilter for every card,
                // whatever values they hold.
                if (!pCard.SatisfiesFilter(pFilterData.BuffedFilterType))
                {
                    return false;
                }
                if (!pCard.SatisfiesFilter(pFilterData.HistoricFilterType))
                {
                    return false;
                }
                // The card-instance filter compares against the event's source card, so it can
                // only run when event data is present.
                if (pAbilityEventData != null)
                {
                    if (!pCard.SatisfiesFilter(pFilterData.CardInstanceType, pAbilityEventData.SourceCard))
                    {
                        return false;
                    }
                }
                // The color criteria are inside this check, so a card with no Mana component skips
                // both of them and passes on color.
                Mana pCardMana = pCard.GetComponent<Mana>();
                if (pCardMana != null)
                {
                    if (pFilterData.ManaColorFilter != null)
                    {
                        if (!pCardMana.ContainsAnyColor(pFilterData.ManaColorFilter.ManaColors, pFilterData.ManaColorFilter.Operator))
                            return false;
                    }
                    if (pFilterData.ColorsCount != null)
                    {
                        if (!CheckCardColorsCount(pCard, pFilterData.ColorsCount))
                            return false;
                    }
                }
                // A type, subtype or tag filter with an empty list is treated as not set.
                if (pFilterData.CardTypeFilter != null && pFilterData.CardTypeFilter.CardTypes.Count > 0)
                {
                    if (!pCard.SatisfiesFilter(pFilterData.CardTypeFilter))
                    {
                        return false;
                    }
                }
                if (pFilterData.CardSubTypeFilter != null && pFilterData.CardSubTypeFilter.CardSubTypes.Count > 0)
                {
                    if (!pCard.SatisfiesFilter(pFilterData.CardSubTypeFilter))
                    {
                        return false;
                    }
                }
                if (pFilterData.EvergreenTypeFilter != null)
                {
                    // The evergreen test also receives the historic filter type, so
                    // SatisfiesFilter evaluates the evergreen match with that setting.
                    if (!pCard.SatisfiesFilter(pFilterData.EvergreenTypeFilter, pFilterData.HistoricFilterType))
                    {
                        return false;
                    }
                }
                if (pFilterData.CardTagFilter != null && pFilterData.CardTagFilter.Tags.Count > 0)
                {
                    if (!pCard.SatisfiesFilter(pFilterData.CardTagFilter))
                    {
                        return false;
                    }
                }
                // Only the base converted cost comparison receives the event data. The remaining
                // and accumulated cost checks below are given just the number.
                if (pFilterData.ConvertedCost != null)
                {
                    int iConvertedCost = pCard.Mana.ConvertedCastingCost;
                    if (!pFilterData.ConvertedCost.Check(iConvertedCost, pAbilityEventData))
                        return false;
                }
                if (pFilterData.ConvertedCostRemaining != null)
                {
                    int iConvertedCost = pCard.Mana.ConvertedCastingCostRemaining;
                    if (!pFilterData.ConvertedCostRemaining.Check(iConvertedCost))
                        return false;
                }
                if (pFilterData.ConvertedCostAccumulated != null)
                {
                    int iConvertedCost = pCard.Mana.ConvertedCastingCostAccumulated;
                    if (!pFilterData.ConvertedCostAccumulated.Check(iConvertedCost))
                        return false;
                }
                // Adds up ReinforceCount over every Reinforced component on the card. A card with
                // none counts as 0, so a comparison such as "at least 1" rejects it.
                if (pFilterData.NumberOfReinforcements != null)
                {
                    int iReinforceCount = 0;
                    Reinforced[] lReinforced = pCard.GetComponents<Reinforced>();
                    for (int i = 0; i < lReinforced.Length; ++i)
                    {
                        iReinforceCount += lReinforced[i].ReinforceCount;
                    }
                    if (!pFilterData.NumberOfReinforcements.Check(iReinforceCount))
                        return false;
                }
                // Controller and original owner are compared by reference against the source
                // controller. Control means they must match, DontControl means they must differ,
                // and Ignore adds no condition.
                if (pSourceController != null)
                {
                    switch (pFilterData.ControlType)
                    {
                        case ControlType.Control:
                            {
                                if (pSourceController != pCard.Controller)
                                    return false;
                            }
                            break;
                        case ControlType.DontControl:
                            {
                                if (pSourceController == pCard.Controller)
                                    return false;
                            }
                            break;
                        case ControlType.Ignore:
                            {

                            }
                            break;

                    }
                    switch (pFilterData.OwnerType)
                    {
                        case ControlType.Control:
                            {
                                if (pSourceController != pCard.OriginalOwner)
                                    return false;
                            }
                            break;
                        case ControlType.DontControl:
                            {
                                if (pSourceController == pCard.OriginalOwner)
                                    return false;
                            }
                            break;
                        case ControlType.Ignore:
                            {

                            }
                            break;

                    }
                }
            }
            return true;
        }
        #endregion


        #region Helper methods that remove duplicates
        /// <summary>
        /// Builds a new list and leaves the input unchanged. For each StaticID it keeps the first
        /// card, in the original order. For example, cards with ids A, B, A, C give A, B, C.
        /// HashSet.Add returns false for an id already seen.
        /// </summary>
        public static List<Card> RemoveDuplicates(List<Card> lCards)
        {
            List<Card> lNewDiscardCards = new List<Card>();
            HashSet<string> hNewDiscardCards = new HashSet<string>();
            for (int i = 0; i < lCards.Count; ++i)
            {
                if (hNewDiscardCards.Add(lCards[i].StaticID))
                {
                    lNewDiscardCards.Add(lCards[i]);
                }
            }
            return lNewDiscardCards;
        }

        /// <summary>
        /// Removes the duplicates from the list passed in. After a RemoveAt, i is stepped back so
        /// that the element moved into that slot is checked next. For example, A, B, A, C: at i=2
        /// the second A is removed, i goes back to 1, and the loop continues with C at index 2.
        /// </summary>
        public static void RemoveDuplicatesInParameter(List<Card> lCards)
        {
            HashSet<string> hNewDiscardCards = new HashSet<string>();
            for (int i = 0; i < lCards.Count; ++i)
            {
                if (!hNewDiscardCards.Add(lCards[i].StaticID))
                {
                    lCards.RemoveAt(i);
                    --i;
                }
            }
        }

        /// <summary>
        /// Creatures are matched by the StaticID of their card, so two creature instances of the
        /// same card count as duplicates.
        /// </summary>
        public static List<Creature> RemoveDuplicates(List<Creature> lCreatures)
        {
            List<Creature> lNewDiscardCreatures = new List<Creature>();
            HashSet<string> hNewDiscardCards = new HashSet<string>();
            for (int i = 0; i < lCreatures.Count; ++i)
            {
                if (hNewDiscardCards.Add(lCreatures[i].Card.StaticID))
                {
                    lNewDiscardCreatures.Add(lCreatures[i]);
                }
            }
            return lNewDiscardCreatures;
        }

        /// <summary>
        /// Same as the creature overload, but supports are matched by the StaticID of their card.
        /// </summary>
        public static List<Support> RemoveDuplicates(List<Support> lSupports)
        {
            List<Support> lNewDiscardSupports = new List<Support>();
            HashSet<string> hNewDiscardCards = new HashSet<string>();
            for (int i = 0; i < lSupports.Count; ++i)
            {
                if (hNewDiscardCards.Add(lSupports[i].Card.StaticID))
                {
                    lNewDiscardSupports.Add(lSupports[i]);
                }
            }
            return lNewDiscardSupports;
        }
        #endregion

        #region Helpers methods for specific abilities
        /// <summary>
        /// Collects the union of the gem types that match each player's Mana colors, in the order
        /// they are first seen and without repeats. An empty player list gives an empty result.
        /// </summary>
        public static List<GemType> GetPlayersGemTypes(List<PlayerController> lPlayers)
        {
            List<GemType> lGemTypes = new List<GemType>();
            for (int i = 0; i < lPlayers.Count; ++i)
            {
                List<GemType> lSourceGemTypes = Gem.ManaColorToGemTypesList(lPlayers[i].GetComponent<Mana>().Colors, false);
                for (int j = 0; j < lSourceGemTypes.Count; ++j)
                {
                    if (!lGemTypes.Contains(lSourceGemTypes[j]))
                        lGemTypes.Add(lSourceGemTypes[j]);
                }
            }
            return lGemTypes;
        }

        /// <summary>
        /// Looks only at the last turn recorded in the combat log. It returns true as soon as any
        /// entry in any phase of that turn is a card being destroyed or a card losing
        /// reinforcement. If there is no log instance, or no turn is found, it returns false.
        /// </summary>
        public static bool CreatureDiedThisTurn()
        {
            CombatLog pCombatLog = CombatLog.Instance;
            if (pCombatLog == null)
                return false;
            BattleLogTurn pCurrentTurn = pCombatLog.GetTurn(pCombatLog.TurnsCount - 1);
            if (pCurrentTurn != null)
            {
                foreach (BattleLogPhase pPhase in pCurrentTurn.Phases)
                {
                    foreach (BattleLogEntry pEntry in pPhase.Entries)
                    {
                        if (pEntry.EntryType == BattleLogEntryType.CardDestroyed || pEntry.EntryType == BattleLogEntryType.CardLoseReinforce)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A None filter type returns true without calling the comparison. Otherwise it counts the
        /// cards whose converted casting cost matches the even or odd setting, and compares that
        /// count.
        /// </summary>
        public static bool CheckCardsWithOddEvenBaseManaCost(List<Card> lCards, EvenFilterType pEvenFilterType, ComparisonValue pComparison)
        {
            if (pEvenFilterType == EvenFilterType.None)
                return true;
            int iOddOrEven = 0;
            for (int i = 0; i < lCards.Count; ++i)
            {
                Card pCard = lCards[i];
                iOddOrEven += GameUtility.IsEvenFilterMatch(pCard.Mana.ConvertedCastingCost, pEvenFilterType) ? 1 : 0;
            }
            return pComparison.Check(iOddOrEven);
        }

        /// <summary>
        /// Counts the cards whose mana data ManaUtilities reports as multicolored, and compares
        /// that count. An empty list is compared as 0.
        /// </summary>
        public static bool CheckMulticoloredCards(List<Card> lCards, ComparisonValue pComparison)
        {
            int iMulticolored = 0;
            for (int i = 0; i < lCards.Count; ++i)
            {
                Card pCard = lCards[i];
                bool isMulticolored = ManaUtilities.IsMulticolor(pCard.Mana.Data);
                iMulticolored += isMulticolored ? 1 : 0;
            }
            return pComparison.Check(iMulticolored);
        }

        /// <summary>
        /// A colorless card is compared as 0 colors, whatever its Colors list holds. Any other card
        /// is compared by the number of entries in Colors.
        /// </summary>
        public static bool CheckCardColorsCount(Card pCard, ComparisonValue pComparison)
        {
            if (ManaUtilities.IsColorless(pCard.Mana.Data))
                return pComparison.Check(0);
            return pComparison.Check(pCard.Mana.Colors.Count);
        }

        /// <summary>
        /// Groups cards by only the first entry in their data's Types list, and counts only types
        /// that appear in lTypes. It returns true if any one group's count passes the comparison.
        /// For example, cards typed X, X, Y with a comparison of at least 2 give a count of 2 for X
        /// and return true. If no card matches, it returns false even when the comparison would
        /// accept 0.
        /// </summary>
        public static bool CheckCardsShareSameType(List<Card> lCards, List<CardType> lTypes, ComparisonValue pComparison)
        {
            Dictionary<CardType, int> dTypes = new Dictionary<CardType, int>();
            for (int i = 0; i < lCards.Count; ++i)
            {
                CardType pType = lCards[i].Data.Types[0];
                if (lTypes.Contains(pType))
                {
                    if (!dTypes.ContainsKey(pType))
                    {
                        dTypes.Add(pType, 0);
                    }
                    dTypes[pType]++;
                }
            }
            foreach (KeyValuePair<CardType, int> pKV in dTypes)
            {
                if (pComparison.Check(pKV.Value))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A card counts once if at least one of its subtypes is in lSubTypes, so a card matching
        /// several listed subtypes still adds only 1.
        /// </summary>
        public static bool CheckCardsWithSubtype(List<Card> lCards, List<CardSubType> lSubTypes, ComparisonValue pComparison)
        {
            int iCount = lCards.Count;
            for (int i = 0; i < lCards.Count; ++i)
            {
                List<CardSubType> lCardSubTypes = lCards[i].SubTypes;
                bool bFound = false;
                for (int j = 0; j < lCardSubTypes.Count; ++j)
                {
                    CardSubType pSubType = lCardSubTypes[j];
                    if (lSubTypes.Contains(pSubType))
                    {
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {
                    iCount--;
                }
            }
            return pComparison.Check(iCount);
        }

        /// <summary>
        /// Compares the number of distinct converted casting costs, not the number of cards. For
        /// example, costs 2, 2 and 5 give Check(2).
        /// </summary>
        public static bool CardsWithDifferentBaseManaCost(List<Card> lCards, ComparisonValue pComparison)
        {
            HashSet<int> hBaseCost = new HashSet<int>();
            for (int i = 0; i < lCards.Count; ++i)
            {
                Card pCard = lCards[i];
                hBaseCost.Add(pCard.Mana.ConvertedCastingCost);
            }
            return pComparison.Check(hBaseCost.Count);
        }

        /// <summary>
        /// Counts the cards tagged with the enter-battlefield trigger, by subtracting each untagged
        /// card from the total, and compares that count.
        /// </summary>
        public static bool CardsWithOnEnterBattlefield(List<Card> lCards, ComparisonValue pComparison)
        {
            int iCount = lCards.Count;
            for (int i = 0; i < lCards.Count; ++i)
            {
                Card pCard = lCards[i];
                if (!pCard.HasAbilityTag(AbilityTagType.EnterBattlefieldTrigger))
                {
                    iCount--;
                }
            }
            return pComparison.Check(iCount);
        }

        /// <summary>
        /// Counts the cards tagged with an activated effect, using the same subtract-from-total
        /// pattern, and compares that count.
        /// </summary>
        public static bool CardsWithActivateAbility(List<Card> lCards, ComparisonValue pComparison)
        {
            int iCount = lCards.Count;
            for (int i = 0; i < lCards.Count; ++i)
            {
                Card pCard = lCards[i];
                if (!pCard.HasAbilityTag(AbilityTagType.ActivateEffect))
                {
                    iCount--;
                }
            }
            return pComparison.Check(iCount);
        }

        /// <summary>
        /// Counts the cards tagged with the spawn-human effect, using the same subtract-from-total
        /// pattern, and compares that count.
        /// </summary>
        public static bool CardsWithSpawnHumanEffect(List<Card> lCards, ComparisonValue pComparison)
        {
            int iCount = lCards.Count;
            for (int i = 0; i < lCards.Count; ++i)
            {
                Card pCard = lCards[i];
                if (!pCard.HasAbilityTag(AbilityTagType.SpawnHumanEffect))
                {
                    iCount--;
                }
            }
            return pComparison.Check(iCount);
        }

        /// <summary>
        /// Because this is an iterator, nothing happens until its enumerator is advanced once, for
        /// example by starting it as a coroutine. At that point it builds placeholder action data
        /// and gets or adds a BattlefieldPriority effect on the card, owned by pPlayer and lasting
        /// until end of turn. It then finishes without yielding a value.
        /// </summary>
        public static IEnumerator DoBravery(PlayerController pPlayer, Card pCard)
        {
            ActionData pBraveryAction = MTGPQ.Actions.ActionBase.CreateDummyActionData();
            pBraveryAction.DurationType = DurationType.UntilEndOfTurn;
            pBraveryAction.EvergreenType = EvergreenType.BattlefieldPriority;
            EffectController pEffectController = pCard.GetEffectController();
            BattlefieldPriority pEffect = pEffectController.GetOrAddEffect<BattlefieldPriority>(pPlayer, pCard, pBraveryAction, DurationType.UntilEndOfTurn);
            yield break;
        }
        #endregion
        #endregion
    }
}
