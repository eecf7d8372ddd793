/*
 * Sums the damage dealt to the selected players during the second-to-last logged turn and checks
 * the total against the filter's Count. GetDescription returns an empty string.
 */
using System.Collections.Generic;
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
    [ConditionResolver(ConditionType.DamageTakenOnLastTurn)]
    public class DamageTakenOnLastTurn : ConditionBase
    {
        //
        // Methods
        //
        public DamageTakenOnLastTurn()
        {
        }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            // At least two logged turns are needed for a previous turn to exist; otherwise the
            // condition fails.
            if (CombatLog.Instance != null && CombatLog.Instance.TurnsCount >= 2)
            {
                var combatLog = CombatLog.Instance;
                List<PlayerController> lPlayerControllers = AbilityUtils.GetPlayersFromLocation(pAbilityEventData, pConditionData.Filter, pConditionData.SourceType, GameController);

                int totalDamage = 0;
                foreach (var playerController in lPlayerControllers)
                {
                    GameStats gameStat = combatLog.CurrentGameStatByPlayer[playerController.Player];

                    // Index TurnsCount - 2 is the turn before the latest: with 5 logged turns it
                    // reads index 3. Every selected player is read from that same turn.
                    var turn = combatLog.GetTurn(combatLog.TurnsCount - 2);

                    foreach (var phase in turn.Phases)
                    {
                        foreach (var entry in phase.Entries)
                        {
                            // Only positive damage entries aimed at this player are added, into
                            // one total shared by all selected players.
                            if (entry.TargetPlayer == playerController.Player && entry.TargetDamage > 0)
                            {
                                totalDamage += entry.TargetDamage;
                            }
                        }
                    }

                }

                // Without a filter or Count the condition fails even when damage was found.
                if (pConditionData.Filter != null && pConditionData.Filter.Count != null)
                {
                    return pConditionData.Filter.Count.Check(totalDamage);
                }
            }

            return false;
        }

        public override string GetDescription(CardData pCard, ConditionData pConditionData)
        {
            return string.Empty;
        }
    }
}
