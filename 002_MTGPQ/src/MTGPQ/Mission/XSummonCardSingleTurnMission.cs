/*
 * Mission that counts the cards the player summons, spawns as tokens or casts, where each card
 * passes the MissionBase filter. Each turn's count is stored in MissionProgress under that turn.
 * Completion tests MissionProgress.MaxProgress, not GetTotalProgress as the single-fight variant
 * does. GetProgress must run for each turn before IsComplete, so that the turn records exist.
 */
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;
using static BattleLogEntry;

namespace MTGPQ.Mission
{

    [MissionResolver(new ObjectiveType[] { ObjectiveType.XSummonCardSingleTurn })]
    public class XSummonCardSingleTurnMission : MissionBase
    {
        public XSummonCardSingleTurnMission()
        {

        }

        public override bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            bool _result = false;
            // Completion also requires an encounter.
            if (pObjectiveCondition != null
            && pObjectiveCondition.Value != null
            && pEncounter != null)
            {
                _result = pObjectiveCondition.Value.Check(pMissionProgress.MaxProgress);
            }
            return _result;
        }

        public override int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            int _result = 0;
            // With no turn or no phases, nothing is recorded and the method returns 0 rather than
            // MaxProgress. The stored value is reported only when a log turn is supplied.
            if (pBattleLogTurn != null
            && pBattleLogTurn.Phases != null)
            {
                foreach (BattleLogPhase _battleLogPhase in pBattleLogTurn.Phases)
                {
                    if (_battleLogPhase.Entries != null)
                    {
                        foreach (BattleLogEntry _battleLogEntry in _battleLogPhase.Entries)
                        {
                            // Only summon, token-spawn and cast entries are considered.
                            if((_battleLogEntry.EntryType == BattleLogEntryType.CardSummon ||
                                _battleLogEntry.EntryType == BattleLogEntryType.SpawnToken||
                                _battleLogEntry.EntryType == BattleLogEntryType.CardCast)){
                                Card _card = _battleLogEntry.SourceCard;
                                // The card must pass SatisfiesFilter, and the entry must belong to
                                // the evaluated player.
                                if (SatisfiesFilter(_card, pObjectiveCondition) && pPlayerController.Player == _battleLogEntry.SourcePlayer)
                                {
                                    // Each accepted entry adds its Stack. For example, a cast with
                                    // Stack 1 plus a summon with Stack 2 gives 3 for this turn.
                                    _result += _battleLogEntry.Stack;
                                }
                            }
                        }
                    }
                }
                // A turn with no matches records nothing.
                if (_result > 0)
                {
                    pMissionProgress.AddProgress(pBattleLogTurn.Turn, _result);
                }
                _result = pMissionProgress.MaxProgress;
            }
            return _result;
        }

        public override int GetMaxProgress(GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            int _result = 0;
            // A missing condition or missing value gives a target of 0.
            if (pObjectiveCondition != null
                && pObjectiveCondition.Value != null)
            {
                _result = pObjectiveCondition.Value.Value;
            }
            return _result;
        }

        public override bool IsIncremental()
        {
            return true;
        }
    }
}
