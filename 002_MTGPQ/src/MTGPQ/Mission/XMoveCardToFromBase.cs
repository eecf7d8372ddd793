/*
 * Base for missions that tally matching battle-log entries turn by turn into a MissionProgress and
 * judge completion from it. A subclass supplies only Verify, which decides whether one entry
 * counts for a given player. GetProgress walks every phase and entry of the turn, sums the Stack
 * of matching entries, records the sum, and reports MaxProgress. IsComplete then passes that same
 * MaxProgress to the objective value's Check, so GetProgress must run for each turn first.
 */
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static BattleLogEntry;

namespace MTGPQ.Mission
{
    public abstract class XMoveCardToFromBase : IMissionBase
    {
        
        /// <summary>
        /// Called once per log entry with the evaluated controller's player; returning true adds
        /// the entry's Stack to the turn's tally.
        /// </summary>
        protected abstract bool Verify(BattleLogEntry pEntry, Player pPlayer);

        public int GetMaxProgress(GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            // A missing condition or missing objective value gives a target of 0.
            int _result = 0;
            if (pObjectiveCondition != null && pObjectiveCondition.Value != null)
            { 
                _result = pObjectiveCondition.Value.Value;
            }
            return _result;
        }

        public int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            int _result = 0;

            if (pBattleLogTurn != null)
            {
                foreach (BattleLogPhase _battleLogPhase in pBattleLogTurn.Phases)
                {
                    foreach (BattleLogEntry _battleLogEntry in _battleLogPhase.Entries)
                    {
                        if (Verify(_battleLogEntry, pPlayerController.Player))
                        {
                            // Each matching entry adds its Stack, so two matching entries with
                            // Stack 1 and 3 add 4.
                            _result += _battleLogEntry.Stack;
                        }
                    }
                }
            }
            // A turn with no matches writes nothing to MissionProgress. Either way the method
            // returns MaxProgress, not this turn's sum.
            if (_result > 0)
            {
                pMissionProgress.AddProgress(pBattleLogTurn.Turn, _result);
            }
            _result = pMissionProgress.MaxProgress;

            return _result;
        }

        public bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            bool _result = false;

            // Completion also needs an encounter; without one it reports incomplete.
            if (pObjectiveCondition != null
                && pObjectiveCondition.Value != null
                && pEncounter != null)
            {
                int _totalProgress = pMissionProgress.MaxProgress;
                if (pObjectiveCondition.Value.Check(_totalProgress)) { _result = true; }
            }

            return _result;
        }

        public bool IsIncremental()
        {
            return true;
        }
    }
}
