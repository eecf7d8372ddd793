/*
 * Mission that sums the GameStats per-subtype cast counters over the subtypes listed in the
 * objective condition. Both IsComplete and GetProgress compute the same sum independently from
 * GameStats, and neither touches MissionProgress or the battle log. Completion passes the sum to
 * the objective value's Check.
 */
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Mission
{
    [MissionResolver(new ObjectiveType[] { ObjectiveType.XSubTypeCast })]
    public class XSubTypeCasttMission : IMissionBase
    {
        public XSubTypeCasttMission()
        {

        }

        public bool IsComplete(MissionProgress pMissionProgress, GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            bool _result = false;
            // Any missing piece (condition, value, subtype list, stats or the counter dictionary)
            // reports incomplete.
            if (pObjectiveCondition != null
            && pObjectiveCondition.Value != null
            && pObjectiveCondition.SubTypes != null
            && pGameStats != null
            && pGameStats.XSubTypeCast != null)
            {
                int _progress = 0;

                // Each listed subtype adds its counter from the dictionary. Subtypes absent from
                // it add nothing, and a subtype listed twice is counted twice. With SubTypes [A,
                // B] and counts {A: 2, C: 5}, the sum is 2.
                for (int i = 0; i < pObjectiveCondition.SubTypes.Count; i++)
                {
                    if (pGameStats.XSubTypeCast.ContainsKey(pObjectiveCondition.SubTypes[i]))
                    {
                        _progress += pGameStats.XSubTypeCast[pObjectiveCondition.SubTypes[i]];
                    }
                }

                _result = pObjectiveCondition.Value.Check(_progress);
            }
            return _result;
        }

        public int GetProgress(MissionProgress pMissionProgress, GameStats pGameStats, BattleLogTurn pBattleLogTurn, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
        {
            int _result = 0;
            // The same guards as IsComplete apply, so a missing objective value yields 0 progress
            // even when counts exist.
            if (pObjectiveCondition != null
                && pObjectiveCondition.Value != null
                && pObjectiveCondition.SubTypes != null
                && pGameStats != null
                && pGameStats.XSubTypeCast != null)
            {
                // This loop mirrors the one in IsComplete. If one is changed without the other,
                // the shown progress and the completion test will disagree.
                for (int i = 0; i < pObjectiveCondition.SubTypes.Count; i++)
                {
                    if (pGameStats.XSubTypeCast.ContainsKey(pObjectiveCondition.SubTypes[i]))
                    {
                        _result += pGameStats.XSubTypeCast[pObjectiveCondition.SubTypes[i]];
                    }
                }
            }
            return _result;
        }

        public int GetMaxProgress(GameStats pGameStats, MTGPQ.Controller.PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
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

        public bool IsIncremental()
        {
            return true;
        }
    }
}
