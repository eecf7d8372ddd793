/*
 * Compares damage taken against the filter's Count in three modes. With the condition's
 * ExtraBoolValue set, it sums every logged damage entry aimed at the selected players across all
 * turns in the combat log. Otherwise, a DifferenceGreaterEqual count compares the source's damage
 * with each target in the event's target group. Any other comparison checks the source
 * controller's player damage (SourceType.Any) or the source creature's damage. GetDescription
 * builds the matching sentence from the source type and count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MTGPQ.Abilities;
using MTGPQ.Actions;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Conditions
{
    /// <summary>
    /// Fulfilled if the target took damage.
    /// </summary>
    [ConditionResolver(ConditionType.DamageTaken)]
    public class DamageTakenCondition : ConditionBase
    {
        //
        // Methods
        //
        public DamageTakenCondition()
        {
        }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            // No filter means nothing to compare, so the condition fails in every mode.
            if (pConditionData.Filter == null)
                return false;

            if (pConditionData.ExtraBoolValue)
            {
                if (CombatLog.Instance != null)
                {
                    var combatLog = CombatLog.Instance;
                    // GetPlayersFromLocation picks the players whose damage is summed, based on
                    // the filter and source type.
                    List<PlayerController> lPlayerControllers = AbilityUtils.GetPlayersFromLocation(pAbilityEventData, pConditionData.Filter, pConditionData.SourceType, GameController);

                    int totalDamage = 0;
                    foreach (var playerController in lPlayerControllers)
                    {
                        GameStats gameStat = combatLog.CurrentGameStatByPlayer[playerController.Player];

                        // Turn indexes 0 to TurnsCount - 1 cover the whole logged game; only
                        // entries with positive TargetDamage aimed at this player count, so two
                        // hits of 3 and 2 give 5.
                        for (int i = 0; i < combatLog.TurnsCount; i++)
                        {
                            var turn = combatLog.GetTurn(i);

                            foreach (var phase in turn.Phases)
                            {
                                foreach (var entry in phase.Entries)
                                {
                                    if (entry.TargetPlayer == playerController.Player && entry.TargetDamage > 0)
                                    {
                                        totalDamage += entry.TargetDamage;
                                    }
                                }
                            }
                        }
                    }

                    if (pConditionData.Filter != null && pConditionData.Filter.Count != null)
                    {
                        return pConditionData.Filter.Count.Check(totalDamage);
                    }
                }

                // Reached when there is no combat log or no Count; damage is never checked then.
                return false;
            }

            FilterData filter = pConditionData.Filter;
            TargetGroup targetGroup = pAbilityEventData.TargetGroup;

            // Stays null when there is no source card or when it has no Creature component.
            Creature creature = null;
            if (pAbilityEventData.SourceCard != null)
            {
                creature = pAbilityEventData.SourceCard.GetComponent<Creature>();
            }

            if (filter.Count != null)
            {
                // Passes only if the source took at least as much damage as every target: a source
                // player with 4 against a target player with 6 fails, while 6 against 6 passes.
                // With no targets in the group it passes.
                if (filter.Count.ComparisonType == ComparisonType.DifferenceGreaterEqual)
                {
                    for (int i = 0; i < targetGroup.Players.Count; i++)
                    {
                        if (targetGroup.Players[i] != null && pAbilityEventData.SourceController.Player.DamageTaken <
                             targetGroup.Players[i].Player.DamageTaken)
                        {
                            return false;
                        }
                    }

                    for (int i = 0; i < targetGroup.Creatures.Count; i++)
                    {
                        // If the source card is not a creature, any target creature makes this
                        // fail.
                        if (creature == null || creature.DamageTaken < targetGroup.Creatures[i].DamageTaken)
                        {
                            return false;
                        }
                    }

                    return true;
                }

                // Any reads the source controller's player damage; every other source type reads
                // the source creature's damage.
                if (pConditionData.SourceType == SourceType.Any)
                {
                    if (pAbilityEventData.SourceController != null && pAbilityEventData.SourceController.Player != null)
                    {
                        return pConditionData.Filter.Count.Check(pAbilityEventData.SourceController.Player.DamageTaken);
                    }
                }
                else
                {
                    if (creature != null)
                    {
                        return pConditionData.Filter.Count.Check(creature.DamageTaken);
                    }
                }
            }

            // Reached without a Count, without the needed creature, or when SourceType.Any lacks a
            // controller or player.
            return false;
        }

        public override string GetDescription(CardData cardData, ConditionData conditionData)
        {
            FilterData filterData = conditionData.Filter;

            if (filterData.Count == null)
                return string.Empty;

            StringBuilder sb = new StringBuilder();

            switch (conditionData.SourceType)
            {
                case SourceType.This:
                    sb.AppendFormat("{0} has", cardData.Title);
                    break;
                case SourceType.Any:
                    sb.AppendFormat("{0} has", "the owner of the card");
                    break;
            }

            sb.AppendFormat(" {0} damage taken", DescriptionGenerator.GetComparisonValue(filterData.Count));

            if (filterData.Count.ComparisonType == ComparisonType.DifferenceGreaterEqual)
            {
                sb.Append(" than the target of the ability");
            }

            return sb.ToString();
        }
    }
}
