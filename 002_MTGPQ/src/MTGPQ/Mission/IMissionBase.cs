/*
 * Defines mission checks that read mission progress, game stats, a player controller, an encounter
 * and an objective condition to report completion, current progress and its maximum, plus whether
 * progress is incremental.
 */
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;

namespace MTGPQ.Mission
{
  public interface IMissionBase
  {
    bool IsComplete(
      MissionProgress pMissionProgress,
      GameStats pGameStats,
      PlayerController pPlayerController,
      Encounter pEncounter,
      ObjectiveCondition pObjectiveCondition);

    /// <summary>
    /// Only GetProgress also takes a battle log turn.
    /// </summary>
    int GetProgress(
      MissionProgress pMissionProgress,
      GameStats pGameStats,
      BattleLogTurn pBattleLogTurn,
      PlayerController pPlayerController,
      Encounter pEncounter,
      ObjectiveCondition pObjectiveCondition);

    int GetMaxProgress(
      GameStats pGameStats,
      PlayerController pPlayerController,
      Encounter pEncounter,
      ObjectiveCondition pObjectiveCondition);

    bool IsIncremental();
  }
}
